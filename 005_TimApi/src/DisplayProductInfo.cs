using SOLVEFEN.TimApi.Constants;
using System;
using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Stores information on how to present additional goods or services during exchange of information between ECR and Terminal.
    /// This information is displayed by the Terminal on the Screensaver screen for CardholderDisplay.
    /// </summary>
    public class DisplayProductInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DisplayProductInfo()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="dpi"></param>
        public DisplayProductInfo(DisplayProductInfo dpi)
        {
            // Copy constructor; dpi must not be null. The image bytes are copied into a new array,
            // so the two objects never share it. Strings are immutable and can be shared.
            ImageFileFormat = dpi.ImageFileFormat;
            ImageFileWidth = dpi.ImageFileWidth;
            ImageFileHeight = dpi.ImageFileHeight;
            // A null image stays null in the copy.
            if (dpi.ImageData != null)
            {
                ImageData = new byte[dpi.ImageData.Length];
                dpi.ImageData.CopyTo(ImageData, 0);
            }
            ProductDisplayName = dpi.ProductDisplayName;
            BackgroundColor = dpi.BackgroundColor;
        }

        /// <summary>
        /// Specifies the format of the image data
        /// </summary>
        public ImageFileFormat ImageFileFormat { get; set; }

        /// <summary>
        /// The width of the image, in pixels.
        /// </summary>
        public int ImageFileWidth { get; set; }

        /// <summary>
        /// The height of the image, in pixels.
        /// </summary>
        public int ImageFileHeight { get; set; }

        /// <summary>
        /// Image data without header and with length = imageFileWidth * imageFileHeight * bpp/8.
        /// Maximum supported resolution is 720 x 720 pixels.
        /// </summary>
        public byte[] ImageData { get; set; }

        /// <summary>
        /// The name of the product, e.g. “Skipass”, “ThirdParty App Availability”, “ThirdParty Login Popup”.
        /// </summary>
        public string ProductDisplayName { get; set; }

        /// <summary>
        /// Background color, hexadecimal RGB format, six uppercase characters
        /// Default is "FFFFFF" for a white background
        /// </summary>
        public string BackgroundColor { get; set; } = "FFFFFF";

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("DisplayProductInfo(");

                sb.Append("imageFileFormat=" + ImageFileFormat);

                sb.Append(" imageFileWidth=" + ImageFileWidth);
            sb.Append(" imageFileHeight=" + ImageFileHeight);
            // Only the byte count is logged, never the image bytes. A null image shows as 0 Bytes.
            // By the length rule for ImageData, 720 x 720 pixels at 24 bpp would be 720*720*3 =
            // 1555200 bytes.
            sb.Append(" imageData="+ (ImageData != null ? ImageData.Length : 0) +" Bytes");
            sb.Append(" productDisplayName=" + ProductDisplayName);
            sb.Append(" backgroundColor=" + BackgroundColor);

            sb.Append(")");

            return sb.ToString();
        }
    }
}
