using System.Collections.Generic;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Container class for the result of TimApi.vasCheckoutInfoAsync(Constants.NexoConverterInput)
    /// </summary>
    public class VasCheckoutInformation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="loyaltyCoupons"><see cref="LoyaltyCoupon"/></param>
        /// <param name="loyaltyInformation"><see cref="LoyaltyInformation"/></param>
        /// <param name="provideBasket">Shall the TIM provide a Basket in subsequent sale transactions</param>
        /// <param name="vasInformationList"><see cref="VasInformationList"/></param>
        public VasCheckoutInformation(List<LoyaltyCoupon> loyaltyCoupons, List<LoyaltyInformation> loyaltyInformation, bool provideBasket, List<VasInformationList> vasInformationList)
        {
            // A new list is built and each coupon is passed through the LoyaltyCoupon constructor.
            // Adding to or removing from the caller's list afterwards does not change this object.
            if (loyaltyCoupons != null )
            {
                LoyaltyCoupons = new List<LoyaltyCoupon>();
                foreach( var coupon in loyaltyCoupons )
                {
                    LoyaltyCoupons.Add( new LoyaltyCoupon( coupon ) );
                }
            }
            else
            {
                // A null input stays null instead of becoming an empty list, so readers must check
                // for null.
                LoyaltyCoupons = null;
            }

            if (loyaltyInformation != null)
            {
                LoyaltyInformation = new List<LoyaltyInformation>();
                foreach (var couty in loyaltyInformation)
                {
                    LoyaltyInformation.Add( new SOLVEFEN.TimApi.LoyaltyInformation( couty ) );
                }
            }
            else
            {
                LoyaltyInformation = null;
            }

            ProvideBasket = provideBasket;
            // Unlike the two lists above, null is not handled here: the List copy constructor
            // throws ArgumentNullException. The copy holds the same element references as the
            // caller's list.
            VasInformationList = new List<VasInformationList>( vasInformationList );
        }

        /// <summary>
        /// List of selected coupons
        /// </summary>
        public List<LoyaltyCoupon> LoyaltyCoupons { get; }

        /// <summary>
        /// List of selected loyalties
        /// </summary>
        public List<LoyaltyInformation> LoyaltyInformation { get; }

        /// <summary>
        /// Shall the TIM provide a Basket in subsequent sale transactions
        /// </summary>
        public bool ProvideBasket { get; }

        /// <summary>
        /// List of VasInformationList objects
        /// </summary>
        public List<VasInformationList> VasInformationList { get; }
    }
}
