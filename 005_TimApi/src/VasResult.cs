using System.Collections.Generic;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Class to communicate with the "Value Added Services" (coupons, loyalty) of the payment processing layer [TIM PC].
    /// </summary>
    public class VasResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vasInformationList"><see cref="VasInformationList"/></param>
        public VasResult(List<VasInformationList> vasInformationList)
        {
            // The list is new but holds the same VasInformationList objects as the caller's. A
            // null argument throws ArgumentNullException from the List constructor.
            VasInformationList = new List<VasInformationList>( vasInformationList );
        }

        /// <summary>
        /// List of coupons that were applied during the stored value trx or qualified loyalty transaction, and the amount yielded due to the coupon.
        /// </summary>
        public List<VasInformationList> VasInformationList { get; }

        /// <summary>
        /// Converts this class into a string representation.
        /// </summary>
        /// <returns>A string containing the values of this class</returns>
        public override string ToString()
        {
            var result = new System.Text.StringBuilder("VasResult(");
            result.Append("vasInformationList=" + VasInformationList);
            result.Append(")");
            return result.ToString();
        }
    }
}
