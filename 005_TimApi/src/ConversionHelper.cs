using System;
using System.Collections.Generic;
using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Static helpers only. An instance holds no state.
    /// </summary>
    public class ConversionHelper
    {
        public ConversionHelper()
        {
        }

        /// <summary> Converts a byte array into the corresponding hex string. </summary>
        /// <param name="bytes"> A byte array </param>
        /// <returns> The corresponding string </returns>
        public static string byteToHexString(byte[] bytes)
        {
            // Uppercase, two characters per byte with the high nibble first. For example, {0x0A,
            // 0xFF} gives "0AFF". Empty input gives "". Null throws NullReferenceException.
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                int v = (b & 0xF0) >> 4;
                if (v < 10)
                {
                    sb.Append((char)('0' + v));
                }
                else
                {
                    sb.Append((char)('A' + (v - 10)));
                }
                v = b & 0xF;
                if (v < 10)
                {
                    sb.Append((char)('0' + v));
                }
                else
                {
                    sb.Append((char)('A' + (v - 10)));
                }
            }
            return sb.ToString();
        }

        /// <summary> Converts a byte array into the corresponding hex string or returns the empty string in case of null. </summary>
        /// <param name="bytes"> A byte array </param>
        /// <returns> The corresponding string </returns>
        public static string byteOrNullToHexString(byte[] bytes)
        {
            // Null gives "", unlike ToStringOrNull, which gives "null".
            if (bytes == null)
            {
                return "";
            }
            return byteToHexString(bytes);
        }

        /// <summary> Converts a byte array into the corresponding base64 string. </summary>
        /// <param name="bytes"> A byte array </param>
        /// <returns> The corresponding string </returns>
        public static string byteToBase64String(byte[] bytes)
        {
            // Convert.ToBase64String throws ArgumentNullException on null.
            return Convert.ToBase64String(bytes);
        }

        /// <summary> Converts a byte array into the corresponding base64 string or returns the empty string in case of null. </summary>
        /// <param name="bytes"> A byte array </param>
        /// <returns> The corresponding string </returns>
        public static string byteOrNullToBase64String(byte[] bytes)
        {
            if (bytes == null)
            {
                return "";
            }
            return byteToBase64String(bytes);
        }

        /// <summary> Converts a String representing a byte array (as hex codes) to the corresponding byte array </summary>
        /// <param name="s"> A string representing a byte array </param>
        /// <returns> The corresponding byte array </returns>
        public static byte[] hexStringToByte(String s)
        {
            // Expects an even number of characters. With an odd count, the last character indexes
            // past the array and throws IndexOutOfRangeException.
            int size = s.Length;
            byte[] result = new byte[size / 2];
            int i = 0;
            int kind = 4;
            for (int j = 0; j < result.Length; j++)
            {
                result[j] = 0;
            }
            for (int j = 0; j < size; j++)
            {
                char c = s[j];
                // A character that is not hex adds no bits but still uses a nibble slot. For
                // example, "G1" gives 0x01.
                if ((c >= '0') && (c <= '9'))
                {
                    result[i] |= (byte)(((c - '0') & 0xFF) << kind);
                }
                else if ((c >= 'a') && (c <= 'f'))
                {
                    result[i] |= (byte)(((c - 'a' + 10) & 0xFF) << kind);
                }
                else if ((c >= 'A') && (c <= 'F'))
                {
                    result[i] |= (byte)(((c - 'A' + 10) & 0xFF) << kind);
                }
                // The shift alternates 4 then 0, high nibble then low, and the index advances
                // after the low nibble. For example, "a1" gives 0xA1.
                if (kind == 4)
                {
                    kind = 0;
                }
                else
                {
                    i++;
                    kind = 4;
                }
            }
            return result;
        }

        /// <summary> Converts a String representing a byte array (as Base64 codes) to the corresponding byte array </summary>
        /// <param name="s"> A string representing a base64 byte array </param>
        /// <returns> The corresponding byte array </returns>
        public static byte[] base64StringToByte(String s)
        {
            // Null or empty gives an empty array. Malformed Base64 throws FormatException.
            if (string.IsNullOrEmpty(s))
            {
                return new byte[0];
            }
            return Convert.FromBase64String(s);
        }

        /// <summary>
        /// Elements are joined by "," without spaces, for example "[1,2]". Null elements add
        /// nothing. A null list throws.
        /// </summary>
        public static string ToString<T>(List<T> array)
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append("[");
            bool first = true;
            foreach (T element in array)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    strBuilder.Append(",");
                }
                strBuilder.Append((object)element);
            }
            strBuilder.Append("]");
            return strBuilder.ToString();
        }

        public static string ToStringOrNull<T>(List<T> array)
        {
            return array != null ? ToString(array) : "null";
        }

        public static string ToString<T1, T2>(Dictionary<T1, T2> map)
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append("{");
            bool first = true;
            foreach (KeyValuePair<T1, T2> e in map)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    strBuilder.Append(",");
                }
                strBuilder.Append((object)e.Key).Append("=>");
                // byte[] values print as hex. Any other value prints through its own ToString.
                byte[] b = e.Value as byte[];
                if (b != null)
                {
                    strBuilder.Append(byteOrNullToHexString(b));
                }
                else
                {
                    strBuilder.Append((object)e.Value);
                }
            }
            strBuilder.Append("}");
            return strBuilder.ToString();
        }

        public static string ToStringOrNull<T1, T2>(Dictionary<T1, T2> map)
        {
            return map != null ? ToString(map) : "null";
        }

        /// <summary>
        /// Null gives "&lt;null&gt;", which is not the "null" marker that ToStringOrNull uses.
        /// </summary>
        public static string QuotedOrNull(string s)
        {
            return s != null ? string.Format("'{0}'", s) : "<null>";
        }

        /// <summary>
        /// Null gives "&lt;null&gt;". Anything else uses its own ToString.
        /// </summary>
        public static string ToString<T>(T s)
        {
            return s != null ? s.ToString() : "<null>";
        }
    }
}
