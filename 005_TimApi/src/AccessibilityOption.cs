/*
 * Holds one accessibility setting as a type plus a string value, and rejects volume values outside
 * 0 to 100. The same check runs in the constructor and in the value setter, so a Volume option
 * never keeps a non-numeric or out-of-range value at the moment it is assigned. The check uses the
 * type current at that moment, and changing the type afterwards does not recheck the stored value.
 * ToString builds a debug text that leaves out a zero type and an empty value.
 */
using System;
using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary> Encapsulates accessibility parameters related to certain regular accessibility mode. </summary>
    public class AccessibilityOption
    {
        private Constants.AccessibilityOptionType m_accessibilityOptionType;
        private string m_accessibilityOptionValue;
        public AccessibilityOption(Constants.AccessibilityOptionType accessibilityOptionType, string accessibilityOptionValue)
        {
            m_accessibilityOptionType = accessibilityOptionType;
            if (accessibilityOptionType == Constants.AccessibilityOptionType.Volume)
            {
                // For Volume, "50" passes, while "101", "-1", "abc" and null fail TryParse or the
                // range test and throw; other types accept any string, null included.
                int tan = 0;
                if (!int.TryParse(accessibilityOptionValue, out tan) || tan < 0 || tan > 100)
                {
                    throw new ArgumentOutOfRangeException("accessibilityOptionValue", "Volume value must be a number between 0 and 100.");
                }
            }
            m_accessibilityOptionValue = accessibilityOptionValue;
        }

        /// <summary> AccessibilityOptionType is used to define the options for accessibility mode. </summary>
        public Constants.AccessibilityOptionType AccessibilityOptionType
        {
            get
            {
                return m_accessibilityOptionType;
            }
            set
            {
                m_accessibilityOptionType = value;
            }
        }

        /// <summary> Value representing the accessibility option type. </summary>
        /// <remarks>
        ///  <para>  
        /// Volume: integer from 0 to 100, by default device volume.<br/>
        /// AmountOption: Yes (1) or No (0).<br/>
        /// </para>
        /// </remarks>
        public string AccessibilityOptionValue
        {
            get
            {
                return m_accessibilityOptionValue;
            }
            set
            {
                // Compares against the current type, so set AccessibilityOptionType first when
                // switching an option to Volume.
                if (AccessibilityOptionType == Constants.AccessibilityOptionType.Volume)
                {
                    int tan = 0;
                    if (!int.TryParse(value, out tan) || tan < 0 || tan > 100)
                    {
                        throw new ArgumentOutOfRangeException("value", "Volume value must be a number between 0 and 100.");
                    }
                }
                m_accessibilityOptionValue = value;
            }
        }

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder("AccessibilityOption(");
            // A type whose integer value is 0 is left out of the text.
            if ((int)AccessibilityOptionType != 0)
            {
                strBuilder.Append("accessibilityOptionType=").Append((object)m_accessibilityOptionType);
            }
            if (!(string.IsNullOrEmpty(m_accessibilityOptionValue)))
            {
                strBuilder.Append(", accessibilityOptionValue=").Append((string)m_accessibilityOptionValue);
            }
            strBuilder.Append(")");
            return strBuilder.ToString();
        }
    }
}
