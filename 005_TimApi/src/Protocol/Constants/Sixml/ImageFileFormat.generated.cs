using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Maps image file formats to and from protocol strings. The three pairs must match in both
    /// tables.
    /// </summary>
    public static class ImageFileFormat
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.ImageFileFormat, String> timApi2Protocol =
            new Dictionary<SOLVEFEN.TimApi.Constants.ImageFileFormat, String>();

        private static Dictionary<String, SOLVEFEN.TimApi.Constants.ImageFileFormat> protocol2TimApi =
            new Dictionary<String, SOLVEFEN.TimApi.Constants.ImageFileFormat>();

        static ImageFileFormat()
        {
            // The wire strings are exactly "Jpeg", "Png" and "Bmp". Lookups are case-sensitive, so
            // "JPEG" or "png" are not recognised.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ImageFileFormat.Jpeg, "Jpeg");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ImageFileFormat.Png, "Png");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ImageFileFormat.Bmp, "Bmp");

            protocol2TimApi.Add("Jpeg", SOLVEFEN.TimApi.Constants.ImageFileFormat.Jpeg);
            protocol2TimApi.Add("Png", SOLVEFEN.TimApi.Constants.ImageFileFormat.Png);
            protocol2TimApi.Add("Bmp", SOLVEFEN.TimApi.Constants.ImageFileFormat.Bmp);
        }

        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static String convert(SOLVEFEN.TimApi.Constants.ImageFileFormat value)
        {
            // Unknown has no entry and throws KeyNotFoundException.
            return timApi2Protocol[value];
        }

        /// <exception cref="T:System.ArgumentNullException">value is null</exception>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static SOLVEFEN.TimApi.Constants.ImageFileFormat convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// If the given string value is convertable to a TimApi constant, the converted value is returned, otherwise the unknown
        /// value is returned.
        /// <param name="value">value to convert (can be null)</param>
        /// <returns>converted TimApi constant</returns>
        /// <since>3.22.0</since>
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ImageFileFormat convertIfValid(String value)
        {
            // Null is tested first because ContainsKey throws on a null key.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.ImageFileFormat.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
