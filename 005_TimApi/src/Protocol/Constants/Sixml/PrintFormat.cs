/*
 * Converts the PrintFormat enum to the strings written into protocol messages and parses such
 * strings back, using two mirrored dictionaries set up once in the static constructor. Six formats
 * are mapped, and the string for each equals the member's name.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class PrintFormat
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.PrintFormat, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.PrintFormat> protocol2TimApi;

        /// <summary>
        /// Entries are listed pairwise in both tables. Keeping them in step matters, because
        /// convert(string) would throw on a value that is present only in the forward table.
        /// </summary>
        static PrintFormat()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.PrintFormat, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFormat.NoPrint,"NoPrint");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFormat.Normal,"Normal");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFormat.OnDevice,"OnDevice");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFormat.FieldsOnly,"FieldsOnly");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFormat.OnDeviceWithReceipt,"OnDeviceWithReceipt");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PrintFormat.OnDeviceWithFields,"OnDeviceWithFields");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.PrintFormat>();
            protocol2TimApi.Add("NoPrint",SOLVEFEN.TimApi.Constants.PrintFormat.NoPrint);
            protocol2TimApi.Add("Normal",SOLVEFEN.TimApi.Constants.PrintFormat.Normal);
            protocol2TimApi.Add("OnDevice",SOLVEFEN.TimApi.Constants.PrintFormat.OnDevice);
            protocol2TimApi.Add("FieldsOnly",SOLVEFEN.TimApi.Constants.PrintFormat.FieldsOnly);
            protocol2TimApi.Add("OnDeviceWithReceipt",SOLVEFEN.TimApi.Constants.PrintFormat.OnDeviceWithReceipt);
            protocol2TimApi.Add("OnDeviceWithFields",SOLVEFEN.TimApi.Constants.PrintFormat.OnDeviceWithFields);
        }

        public static string convert(SOLVEFEN.TimApi.Constants.PrintFormat value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unlisted string and ArgumentNullException for null;
        /// for values read from a message, convertIfValid is the alternative that does not throw.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.PrintFormat convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// The null test short-circuits before ContainsKey, which would throw on null. A string
        /// such as "normal" returns Unknown because matching is exact and case-sensitive.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.PrintFormat convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.PrintFormat.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
