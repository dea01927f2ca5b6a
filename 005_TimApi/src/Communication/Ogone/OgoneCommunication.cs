using System;
	using SOLVEFEN.TimApi.Utility.Logger;

	/// <summary>
	/// Interface to communicate with the payment instrument 
	/// </summary>
namespace SOLVEFEN.TimApi.Communication.Ogone
{
    public class OgoneCommunication
    {
        public OgoneCommunication()
        {
        }

        /// <summary>
        /// Virtual so a subclass can supply the endpoint; the private setter can only be used by
        /// this class itself.
        /// </summary>
        public virtual System.Uri ApiEndpoint { get; private set; }

        public OgoneMetaDataProvider OgoneMetaDataProvider { get; private set; }

    }
}
