using System.Collections.Generic;
using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// VAS information of the card.
    /// </summary>
    public class VasInformationList
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vasInfoListType"><see cref="Constants.VasInfoListType"/></param>
        /// <param name="vasInformation">Map of the enum value and the content</param>
        public VasInformationList(Constants.VasInfoListType vasInfoListType, Dictionary<Constants.VasInfoType, string> vasInformation)
        {
            VasInfoListType = vasInfoListType;
            // Copies the entries into a new dictionary, so the caller's later changes do not reach
            // this object. A null argument throws ArgumentNullException from the Dictionary
            // constructor.
            VasInformation = new Dictionary<Constants.VasInfoType, string>(vasInformation);
        }

        /// <summary>
        /// Type of this list
        /// </summary>
        public Constants.VasInfoListType VasInfoListType { get; }

        /// <summary>
        /// Map of the enum value and the content
        /// </summary>
        public Dictionary<Constants.VasInfoType, string> VasInformation { get; }

        /// <summary>
        /// Converts this class into a string representation.
        /// </summary>
        /// <returns>A string containing the values of this class</returns>
        public override string ToString()
        {
            var result = new StringBuilder("VasInformationList(");
            result.Append("vasInforListType=" + VasInfoListType);
            result.Append(" vasInformation=" + VasInformation);
            result.Append(")");
            return result.ToString();
        }
    }
}
