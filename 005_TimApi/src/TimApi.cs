using System;
using System.IO;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;

namespace SOLVEFEN.TimApi
{	
	/// <summary>
	/// Holds the print data and sequence counter of an activation. The fields are internal, so code
	/// in the same assembly can change them after construction.
	/// </summary>
	public class ActivateResponse
	{
		internal PrintData m_printData;
		internal int m_actSeqCounter;

		public ActivateResponse(PrintData printData, int actSeqCounter)
		{
			this.m_printData = printData;
			this.m_actSeqCounter = actSeqCounter;
		}

		public PrintData PrintData
		{
			get { return m_printData; }
		}

		public int ActSeqCounter
		{
			get { return m_actSeqCounter; }
		}

		public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("ActivateResponse(");

			// With null print data, the output starts "ActivateResponse( actSeqCounter=".
			if (m_printData != null)
				buffer.Append("printData:").Append(m_printData.ToString());

			buffer.Append(" actSeqCounter=").Append(this.m_actSeqCounter);
			buffer.Append(")");
			return buffer.ToString();
		}
	}
	
	public class BalanceResponse
	{
		internal PrintData m_printData;
		internal CounterList m_counters;
		internal List<TimException> partialExceptions;

		public BalanceResponse(PrintData printData, CounterList counters, List<TimException> partialExceptions)
		{
			this.m_printData = printData;
			this.m_counters = counters;
			// The list is copied so later changes to the caller's list do not show here, and null
			// stays null. The getter hands out this copy directly, so callers can still change it.
			this.partialExceptions = partialExceptions != null ? new List<TimException>(partialExceptions) : null;
		}

		public PrintData PrintData
		{
			get { return m_printData; }
		}

		public CounterList Counters
		{
			get { return m_counters; }
		}

		public List<TimException> PartialExceptions
		{
			get { return partialExceptions; }
		}

		public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("BalanceResponse(");

			if (m_printData != null)
				buffer.Append("printData:").Append(m_printData.ToString());
			if (m_counters != null)
			{
				buffer.Append(" counters");
				buffer.Append(m_counters);
			}

			if (partialExceptions != null)
				buffer.Append(" partialExceptions=").Append(partialExceptions);

			buffer.Append(")");
			return buffer.ToString();
		}
	}

	/// <summary>
	/// Same shape as ActivateResponse, with counters in place of the sequence counter. Either value
	/// may be null, and ToString skips null ones.
	/// </summary>
	public class DeactivateResponse
	{
		internal PrintData m_printData;
		internal CounterList m_counters;

		public DeactivateResponse(PrintData printData, CounterList counters)
		{
			this.m_printData = printData;
			this.m_counters = counters;
		}

		public PrintData PrintData
		{
			get { return m_printData; }
		}

		public CounterList Counters
		{
			get { return m_counters; }
		}

		public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("DeactivateResponse(");
			if (m_printData != null)
				buffer.Append("printData=").Append(m_printData.ToString());
			if (m_counters != null)
				buffer.Append(" counters=").Append(m_counters);
			buffer.Append(")");
			return buffer.ToString();
		}
	}
	
	public class HardwareInformationResponse
	{
		/// <summary>
		/// An (unmodifiable) list of hardware items.
		/// </summary>
		private List<Hardware> hardwares;

		/// <summary>
		/// An (unmodifiable) map of kernel types and version strings.
		/// </summary>
		private Dictionary<Constants.KernelType, string> kernelVersions;

		/// <summary>
		/// An (unmodifiable) map of settings.
		/// </summary>
		private Dictionary<Constants.SettingType, string> settings;

		/// <summary>
		/// An (unmodifiable) map of statistics.
		/// </summary>
		private Dictionary<string, string> statistics;
		public readonly int BatteryLevel;
		public readonly bool BatteryCharging;

		/// <summary>
		/// Stores the given list and maps by reference. Nothing here copies them or makes them
		/// read-only.
		/// </summary>
		public HardwareInformationResponse(List<Hardware> hardwares, Dictionary<Constants.KernelType, string> kernelVersions, Dictionary<Constants.SettingType, string> settings, Dictionary<string, string> statistics, int batteryLevel, bool batteryCharging)
		{
			this.hardwares = hardwares;
			this.kernelVersions = kernelVersions;
			this.settings = settings;
			this.statistics = statistics;
			BatteryLevel = batteryLevel;
			BatteryCharging = batteryCharging;
		}

		public List<Hardware> Hardwares
		{
			get { return hardwares; }
		}

		public Dictionary<Constants.KernelType, string> KernelVersions
		{
			get { return kernelVersions; }
		}

		public Dictionary<Constants.SettingType, string> Settings
		{
			get { return settings; }
		}

		public Dictionary<String, String> Statistics
		{
			get { return statistics; }
		}

        public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("HardwareInformationResponse(");
			buffer.Append("hardwares=").Append(hardwares);
			buffer.Append(" kernelVersions=").Append(kernelVersions);
			buffer.Append(" settings=").Append(settings);
			buffer.Append(" statistics=").Append(statistics);
			buffer.Append(")");
			return buffer.ToString();
		}
	}
	
	public class LoginRequest
	{
		private String posId = null;
		private List<PrintOption> printOptions = null;
		private String integratorId = null;
		private int manufacturerFlags = 0;

		public LoginRequest()
		{ }

		public String PosId
		{
			get
			{
				return posId;
			}
			set {
				this.posId = value;
			}
		}
		
		public List<PrintOption> PrintOptions
		{
			get
			{
				return printOptions;
			}
			set {
				this.printOptions = value;
			}
		}
		
		public String IntegratorId
		{
			get
			{
				return integratorId;
			}
			set {
				this.integratorId = value;
			}
		}
		
		public int ManufacturerFlags
		{
			get
			{
				return manufacturerFlags;
			}
			set {
				this.manufacturerFlags = value;
			}
		}

		public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("LoginRequest(");

			// posId and integratorId are left out when null or empty. printOptions is always
			// labelled, and a null list appends nothing after the label.
			if (!string.IsNullOrEmpty(posId))
			{
				buffer.Append("posId=");
				buffer.Append(this.posId);
			}

			buffer.Append(" printOptions=");
			buffer.Append(this.printOptions);

			if (!string.IsNullOrEmpty(integratorId))
			{
				buffer.Append(" integratorId=");
				buffer.Append(this.integratorId);
			}

                // ManufacturerFlags defaults to 0 and is always printed.
                buffer.Append(" manufacturerFlags=");
                buffer.Append(this.manufacturerFlags);
                buffer.Append(")");
			
			return buffer.ToString();
		}
	}
	
	public class ReceiptRequestResponse
	{
		internal PrintData m_printData;
		internal bool m_hasMoreReceipts;

		public ReceiptRequestResponse(PrintData printData, bool hasMoreReceipts)
		{
			this.m_printData = printData;
			this.m_hasMoreReceipts = hasMoreReceipts;
		}

		public PrintData PrintData
		{
			get { return m_printData; }
		}

		public bool HasMoreReceipts
		{
			get { return m_hasMoreReceipts; }
		}
		
        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("ReceiptRequestResponse(");
            if (m_printData != null)
                buffer.Append("printDataAppend").Append(m_printData);


            buffer.Append(" hasMoreReceipts=");
            buffer.Append(m_hasMoreReceipts);
            buffer.Append(")");
            return buffer.ToString();

        }

    }
	
	public class ReconciliationResponse
	{
		internal CounterList m_counters;
		internal PrintData m_printData;

		public ReconciliationResponse(CounterList counters, PrintData printData)
		{
			this.m_counters = counters;
			this.m_printData = printData;
		}

		public CounterList Counters
		{
			get { return m_counters; }
		}

		public PrintData PrintData
		{
			get { return m_printData; }
		}

		public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("ReconciliationResponse(");

			if (m_printData != null) 
				buffer.Append("printData").Append(m_printData);

			// Counters are appended even when null, which leaves the label with nothing after it.
			buffer.Append("counters").Append(m_counters);
       
			buffer.Append(")");
			return buffer.ToString();
		}
	}
	
	public class SystemInformationResponse
	{
		internal NetworkInformation m_networkInformation;

		public SystemInformationResponse(NetworkInformation networkInformation)
		{
			this.m_networkInformation = networkInformation;
		}

		public NetworkInformation NetworkInformation
		{
			get { return m_networkInformation; }
		}

		public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("SystemInformationResponse(");
			buffer.Append(m_networkInformation);
			buffer.Append(")");
			return buffer.ToString();
		}
	}
	
	public class TransactionRequest
	{
		internal Amount m_amount = null;
		// field name diverts from the Java API because of the deprecated field tipAmount
		internal Amount m_AmountTip = null;
		internal AmountDiscount m_AmountDiscount = null;
		internal TransactionData m_transactionData = null;
		internal List<MerchantOption> m_merchantOptions = null;
		internal AccessibilityOptionList m_accessibilityOptionList = null;
		internal List<LoyaltyCoupon> m_loyaltyCouponList = null;
		internal int m_usrId = 0;
		internal bool m_retainCard = false;
		private Dictionary<long, String> additionalInfo = new Dictionary<long, String>();
		private Dictionary<Constants.CustomerDataType, String> customerData = new Dictionary<Constants.CustomerDataType, String>();
		private Basket basket = null;
		private Amount amountOther = null;

		public TransactionRequest()
		{ }

		/// <summary>
		/// Deep copy the fields but only use references to immutable fields.
		/// </summary>
		/// <param name="request">The request to copy</param>
		public TransactionRequest(TransactionRequest request)
		{
			// Copying again AmountType would be pointless, as it is always taken from the TransactionData:
			this.m_usrId = request.m_usrId;
			// The amount, tip, discount and other amount are shared by reference with the source.
			// Only TransactionData, the basket and the collections get new instances.
			this.m_amount = request.m_amount;
			this.m_transactionData = new TransactionData(request.m_transactionData);
			// A null list in the source stays null here, so the lazy getter still creates it on
			// first access. The new list holds the same MerchantOption objects, so changing an
			// option changes it in both requests.
			if (request.m_merchantOptions != null)
			{
				this.m_merchantOptions = new List<MerchantOption>();
				foreach (MerchantOption merchantOption in request.m_merchantOptions)
					this.m_merchantOptions.Add(merchantOption);
			}
			// Same as merchant options: the null state is kept and the coupons themselves are
			// shared.
			if (request.m_loyaltyCouponList != null)
			{
				this.m_loyaltyCouponList = new List<LoyaltyCoupon>();
				foreach (LoyaltyCoupon coupon in request.m_loyaltyCouponList)
					this.m_loyaltyCouponList.Add(coupon);
			}
			// When the source map is null, this request keeps the empty map from the field
			// initializer instead of null.
			if (request.customerData != null)
			{
				this.customerData = new Dictionary<Constants.CustomerDataType, String>();
				foreach (KeyValuePair<Constants.CustomerDataType, String> pair in request.customerData)
					this.customerData.Add(pair.Key, pair.Value);
			}
			this.m_AmountTip = request.m_AmountTip;
			this.m_AmountDiscount = request.m_AmountDiscount;
			// Copying again DccData would be pointless, as it is always taken from the TransactionData:
			if (request.basket != null)
				this.basket = new Basket(request.basket);
            // As with customerData, a null source map leaves the initializer's empty map.
            // Otherwise keys and values are copied into a new dictionary.
            if (request.additionalInfo != null)
				this.additionalInfo = new Dictionary<long, String>(request.additionalInfo);

			this.amountOther = request.amountOther;
			// Only the flag is copied. UserId is copied at the top, and AmountType and DccData are
			// not copied at all.
			this.m_retainCard = request.m_retainCard;
			// We can only copy the reference since the accessibility option list is immutable.
			this.m_accessibilityOptionList = request.m_accessibilityOptionList;
		}

		/// <summary>
		/// The transaction request amount (representing the payment amount). This usually corresponds to the total of all payment methods. 
		/// The payment amount is increased by the tip amount and decreased by the discount amount. It therefore represents the total amount that should be paid (and non-anonymous debited) with the transaction's means of payment (debit, credit, voucher...). 
		/// If no basket is sent, this amount is not validated before being sent to the clearing. 
		/// If a basket is sent, the amount has to match the complete basket total (as sent in the same request) 
		/// <br/>default, e.g. after a STATUS result of the 'last' transaction request, or after the reset or end transaction request. 
		/// <br/>1 if not already executed, 
		/// <br/>2 subsequent transactions of the basket sequence after the STATUS result of the first transaction request, 
		/// <br/>3 subsequent after the 3rd transaction request, 
		/// <br/>4 subsequent after the 4th request...
		/// </summary>
		public Amount Amount
		{
			set {
				this.m_amount = value;
			}
			get {
				return m_amount;
			}
		}
		
		/// <summary>
		/// The tip amount should be configured if the cardholder can tip the vendor using the card. 
		/// If the option <i>change</i> is activated in MerchantOption, the tip amount is taken from the overstroked amount. 
		/// The payment amount field will also be modified, so that the amount to authorize now corresponds to the whole amount (amount + tipAmount). The information about the tip amount then appears in the PAR. 
		/// <br/>If the option <i>print</i> is activated, the PAR will contain three lines, i.e. line 71 "final amount of the transaction", line 72 "thereof amount without tip", and line 73 "tip amount". If the tip amount of the current transaction needs to be read out, the result data for tag DF8107 has to exclude tag 7A (EMV trailer); e.g. R060101E2E8EF70424630020BDF8107090000000000330DDF81080A00002140015987759BDF812101DF812201DF812401015F24031709245F25030706055F280201565F3401039F02060000000004019F03060000000000009F04043C716A669F0506C45000002C9F060560000085849F0906C45000002C9F1A0200569F1C0836710009601274929F2608C8AA13BA80F96A869F2701809F3303E0F8C89F3501219F360200049F370468A4E1739F3901059F3D068210100004409F3F19C4107771172059410097080090139F1E0831323334B95031273905009F220108DF8107050000000007DF812101DF8122010000000000415B010100
		/// </summary>
		public Amount AmountTip
		{
			set
			{
				this.m_AmountTip = value;
			}
			get
			{
				return this.m_AmountTip;
			}
		}
   
		/// <summary>
		/// The discount amount should be configured if the vendor can grant discount to the cardholder, e.g., for volume purchases.
		/// <br/>The discount amount field will also be modified, but now the amount to authorize corresponds to the amount minus the discountAmount. 
		/// </summary>
		public AmountDiscount AmountDiscount
		{
			set
			{
				this.m_AmountDiscount = value;
			}
			get
			{
				return this.m_AmountDiscount;
			}
		}

		/// <summary>
		/// A transaction data instance holding the transaction data fields like transaction time, reference number and transaction type. 
		/// </summary>
		public TransactionData TransactionData
		{
			set
			{
				this.m_transactionData = value;
			}
			get
			{
				// Reading TransactionData never returns null. It creates and stores an empty
				// instance, so after the first read ToString also shows transactionData. Setting
				// null is allowed, and the next read creates a new one.
				if (m_transactionData == null) 
					m_transactionData = new TransactionData();
				return m_transactionData;
			}
		}

		/// <summary>
		/// The list of merchant options. Merchant options are used to override the default configuration. There can be up to 256 entries. 
		/// </summary>
		public List<MerchantOption> MerchantOptions
		{
			get
			{
				// Reading the property turns a null list into a stored empty list, so callers can
				// Add without a null check. Setting null resets it to that state.
				if (m_merchantOptions == null)	
					m_merchantOptions = new List<MerchantOption>();			
				return m_merchantOptions;
			}
			set {
				this.m_merchantOptions = value;
			}
		}

        /// <summary>
        /// The accessibility option list holds all accessibilty aspects supported by the client application.
        /// </summary>
        public AccessibilityOptionList AccessibilityOptionList
        {
            // Not lazily created. This returns null until a list is set.
            get
            {
                return m_accessibilityOptionList;
            }
            set
            {
                m_accessibilityOptionList = value;
            }
        }
        
		/// <summary>
		/// The loyalty coupon list. Loyalty coupons are loyalty cards eligible (or restricted) for loyalty transactions. Optional field. 
		/// </summary>
		public List<LoyaltyCoupon> LoyaltyCouponList
		{
			get
			{
				// Lazily created like MerchantOptions, so a read alone makes loyaltyCouponList
				// appear in ToString.
				if (m_loyaltyCouponList == null) 	
					m_loyaltyCouponList = new List<LoyaltyCoupon>();			
				return m_loyaltyCouponList;
			}
			set {
				this.m_loyaltyCouponList = value;
			}
		}
						
		/// <summary>
		/// User Id to be used for all POS interactions
		/// </summary>
		public int UserId
		{
			get
			{
				return m_usrId;
			}
			set {
				this.m_usrId = value;
			}
		}

		/// <summary>
		/// Whether the card used in this transaction should be retained (supported by the PinPad's "retain-card" function only)
		/// </summary>
		public bool RetainCard
		{
			get
			{
				return m_retainCard;
			}
			set {
				this.m_retainCard = value;
			}
		}

		/// <summary>
		/// The map of additional request parameters. 
		/// </summary>
		public Dictionary<long, String> AdditionalInfo
		{
			get
			{
				return additionalInfo;
			}
			set {
				this.additionalInfo = value;
			}
		}

		/// <summary>
		/// The map of customer data like card information or the name of the card holder. 
		/// </summary>
		public Dictionary<Constants.CustomerDataType, String> CustomerData
		{
			get
			{
				return customerData;
			}
			set {
				this.customerData = value;
			}
		}

		/// <summary>
		/// Basket to transfer to SUMVendor. Optional field.
		/// </summary>
		public Basket Basket
		{
			get
			{
				return basket;
			}
			set {
				this.basket = value;
			}
		}

		/// <summary>
		/// Deprecated! Payment amount of with the intended payment, minus a subsequent amount, e.g. a tip. Optional field. <br/>
		/// Not applicable for procedure TransactionData.ECR.
		/// </summary>
		[Obsolete("Use AmountTip instead.")]
		public Amount TipAmount
		{
			// The obsolete TipAmount and AmountTip both use m_AmountTip, so setting one replaces
			// the value read through the other.
			set
			{
				this.m_AmountTip = value;
			}
			get
			{
				return m_AmountTip;
			}
		}

		/// <summary>
		/// Payment amount of with the intended payment, minus a subsequent amount, e.g. a tip. Optional field. <br/>
		/// </summary>
		public Amount AmountOther
		{
			set
			{
				this.amountOther = value;
			}
			get
			{
				return this.amountOther;
			}
		}

		public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("TransactionRequest(");

			buffer.Append("usrId=");
			buffer.Append(this.m_usrId);
			// ToString reads the fields, not the properties, so it never triggers the lazy
			// creation in the getters.
			if (m_amount != null)
				buffer.Append(" amount").Append(m_amount);
			if (m_transactionData != null)
				buffer.Append(" transactionData=").Append(m_transactionData);
			if (m_merchantOptions != null)
				buffer.Append(" merchantOptions=").Append(m_merchantOptions);
			if (m_accessibilityOptionList != null)
				buffer.Append(" accessibilityOptionList=").Append(m_accessibilityOptionList);
			// Empty maps are left out of the output, just like null references above.
			if (customerData.Count > 0)
				buffer.Append(" customerData=").Append(customerData);
			if (additionalInfo.Count > 0)
				buffer.Append(" additionalInfo=").Append(additionalInfo);
			if (basket != null)
				buffer.Append(" basket=").Append(basket);
			if (m_AmountDiscount != null)
				buffer.Append(" amountDiscount=").Append(m_AmountDiscount);
			if (m_AmountTip != null)
				buffer.Append(" amountTip=").Append(m_AmountTip);
            if (amountOther != null)
                buffer.Append(" amountOther=").Append(amountOther);

            buffer.Append(" retainCard=").Append(m_retainCard);
            if (m_loyaltyCouponList != null)
				buffer.Append(" loyaltyCouponList=").Append(m_loyaltyCouponList);

			buffer.Append(")");
			return buffer.ToString();
		}
    }

    public class ShowDialogRequest
    {
        /// <summary>
        /// Set of brand presentation modes.
        /// </summary>
        private List<Constants.BrandBarBrand> brandBar = new List<Constants.BrandBarBrand>();

        /// <summary>
        /// Type of brand presentation.
        /// </summary>
        private Constants.BrandMode brandMode = Constants.BrandMode.All;

        /// <summary>
        /// Resource of the PinPad dialog.
        /// </summary>
        private Constants.ResourceId resourceId = Constants.ResourceId.PostWelcomeCard;

        /// <summary>
        /// Color and layout theme of the PinPad dialog.
        /// </summary>
        private Constants.Theme theme = Constants.Theme.Solvefen;

        /// <summary>
        /// Timeout in seconds.
        /// </summary>
        private int timeout = 60;

        /// <summary>
        /// Language.
        /// </summary>
        private String language = null;

        /// <summary>
        /// Map of placeholders (custom text elements, e.g. amount) and their content.
        /// </summary>
        private Dictionary<int, String> placeholderItems = new Dictionary<int, String>();

        /// <summary>
        /// Map of resource parameters
        /// </summary>
        private Dictionary<Constants.ResourceParameterType, String> resourceParameters = new Dictionary<Constants.ResourceParameterType, String>();

        public ShowDialogRequest()
        {
        }

        /// <summary>
        /// Copies the fields but creates references to immutable fields only.
        /// </summary>
        /// <param name="request">The request to copy</param>
        public ShowDialogRequest(ShowDialogRequest request)
        {
            // The lists and maps are copied into new containers, so adding to the copy does not
            // change the source. The source's BrandBar, PlaceholderItems and ResourceParameters
            // must be non-null, because the List and Dictionary copy constructors throw
            // ArgumentNullException for null. Enum, int and string values are copied directly.
            this.brandBar = new List<Constants.BrandBarBrand>(request.brandBar);
            this.brandMode = request.brandMode;
            this.resourceId = request.resourceId;
            this.theme = request.theme;
            this.timeout = request.timeout;
            this.language = request.language;
            this.placeholderItems = new Dictionary<int, String>(request.placeholderItems);
            this.resourceParameters = new Dictionary<Constants.ResourceParameterType, String>(request.resourceParameters);
        }

        /// <summary>
        /// Set of brand presentation modes. Optional.
        /// The first teo trand names from the list will be displayed in the upper and lower corners respectively. This is also referred to as the branding bar.
        /// </summary>
        public List<Constants.BrandBarBrand> BrandBar
        {
            get
            {
                return this.brandBar;
            }
            // Accepts null and replaces the list. A later copy of this request then fails in the
            // copy constructor.
            set
            {
                this.brandBar = value;
            }
        }
 
        /// <summary>
        /// Type of brand presentation. Optional.
        /// </summary>
        public Constants.BrandMode BrandMode
        {
            get
            {
                return this.brandMode;
            }
            set
            {
                this.brandMode = value;
            }
        }
 
        /// <summary>
        /// Resource of the PinPad dialog. Required.
        /// </summary>
        public Constants.ResourceId ResourceId
        {
            get
            {
                return this.resourceId;
            }
            set
            {
                this.resourceId = value;
            }
        }
 
        /// <summary>
        /// Color and layout theme of the PinPad dialog. Optional.
        /// </summary>
        public Constants.Theme Theme
        {
            get
            {
                return this.theme;
            }
            set
            {
                this.theme = value;
            }
        }

        /// <summary>
        /// Timeout in seconds. Optional.
        /// </summary>
        public int Timeout
        {
            get
            {
                return this.timeout;
            }
            // No range check here, unlike ShowSignatureCaptureRequest.Timeout. Any int, including
            // negative values, is stored. The default is 60 seconds.
            set
            {
                this.timeout= value;
            }
        }

        /// <summary>
        /// Language (ISO 639-1 code). Optional.
        /// </summary>
        public String Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        /// <summary>
        /// Map of placeholders (custom text elements, e.g. amount) and their content.
        /// </summary>
        public Dictionary<int, String> PlaceholderItems
        {
            get
            {
                return this.placeholderItems;
            }
            set
            {
                this.placeholderItems = value;
            }
        }

        /// <summary>
        /// Map of resource parameters
        /// </summary>
        public Dictionary<Constants.ResourceParameterType, String> ResourceParameters
        {
            get
            {
                return this.resourceParameters;
            }
            set
            {
                this.resourceParameters = value;
            }
        }
    }

    /// <summary>
    /// Represents the response send by the dialog
    /// </summary>
    public class ShowDialogResponse
    {
        /// <summary>
        /// Indicates the reason for the responds
        /// </summary>
        private Constants.Reason reason;

        private String userInput;
  
        private CardData cardData;

        public ShowDialogResponse(Constants.Reason reason, String userInput, CardData cardData)
        {
            this.reason = reason;
            this.userInput = userInput;
            this.cardData = cardData;
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("ShowDialogResponse");
            buffer.Append("(");
            buffer.Append("reason=").Append(this.reason);
            buffer.Append(" userInput=").Append(this.userInput);
            buffer.Append(" cardData=").Append(this.cardData);
            buffer.Append(")");
            return buffer.ToString();
        }

        /// <summary>
        /// Indicates the reason for the responds
        /// </summary>
        public Constants.Reason Reason
        {
            get { return this.reason; }
            set { this.reason = value; }
        }

        public String UserInput
        {
            get
            {
                return userInput;
            }
            set
            {
                this.userInput = value;
            }
        }
  
        public CardData CardData
        {
            get { return this.cardData; }
            set { this.cardData = value; }
        }
    }

    public class ShowSignatureCaptureRequest
    {
        /// <summary>
        /// Set of brand presentation modes.
        /// </summary>
        private List<Constants.BrandBarBrand> brandBar = new List<Constants.BrandBarBrand>();

        /// <summary>
        /// Type of brand presentation.
        /// </summary>
        private Constants.BrandMode brandMode = Constants.BrandMode.All;

        /// <summary>
        /// Color of background
        /// </summary>
        private String backgroundColor = "FFFFFF";

        /// <summary>
        /// File format of the signature.
        /// </summary>
        private Constants.ImageFileFormat imageFileFormat = Constants.ImageFileFormat.Png;

        /// <summary>
        /// Width of the signature in pixels.
        /// </summary>
        private int imageFileWidth = 200;

        /// <summary>
        /// Height of the signature in pixels.
        /// </summary>
        private int imageFileHeight = 150;

        /// <summary>
        /// Resource of the PinPad dialog.
        /// </summary>
        private Constants.ResourceId resourceId = Constants.ResourceId.PostEmptyDialog;

        /// <summary>
        /// Color of signature.
        /// </summary>
        private String signatureColor = "000000";

        /// <summary>
        /// Color and layout theme of the PinPad dialog.
        /// </summary>
        private Constants.Theme theme = Constants.Theme.Solvefen;

        /// <summary>
        /// Timeout in seconds.
        /// </summary>
        private int timeout = 60;

        /// <summary>
        /// Language.
        /// </summary>
        private String language = null;

        /// <summary>
        /// Color of watermarks on the signature panel.
        /// </summary>
        private String watermarkColor = "000000";

        /// <summary>
        /// Formatted texts used as watermarks. Position and orientation of watermarks is configurable in the PinPad parameters.
        /// </summary>
        private List<String> watermarkItems = new List<String>();

        public ShowSignatureCaptureRequest()
        {
        }

        /// <summary>
        /// Copies the fields but creates references to immutable fields only.
        /// </summary>
        /// <param name="request">The request to copy</param>
        public ShowSignatureCaptureRequest(ShowSignatureCaptureRequest request)
        {
            // New containers for brandBar and watermarkItems, so both must be non-null in the
            // source. Colors, sizes, format, resource, theme, timeout and language are copied as
            // values.
            this.brandBar = new List<Constants.BrandBarBrand>(request.brandBar);
            this.brandMode = request.brandMode;
            this.backgroundColor = request.backgroundColor;
            this.imageFileFormat = request.imageFileFormat;
            this.imageFileWidth = request.imageFileWidth;
            this.imageFileHeight = request.imageFileHeight;
            this.resourceId = request.resourceId;
            this.signatureColor = request.signatureColor;
            this.theme = request.theme;
            this.timeout = request.timeout;
            this.language = request.language;
            this.watermarkColor = request.watermarkColor;
            this.watermarkItems = new List<String>(request.watermarkItems);
        }

        /// <summary>
        /// Set of brand presentation modes. Optional.
        /// </summary>
        public List<Constants.BrandBarBrand> BrandBar
        {
            get
            {
                return this.brandBar;
            }
            set
            {
                this.brandBar = value;
            }
        }

        /// <summary>
        /// Type of brand presentation. Optional.
        /// </summary>
        public Constants.BrandMode BrandMode
        {
            get
            {
                return this.brandMode;
            }
            set
            {
                this.brandMode = value;
            }
        }

        /// <summary>
        /// Color of background. Optional.
        /// </summary>
        public String BackgroundColor 
        {
            get
            {
                return this.backgroundColor;
            }
            set
            {
                // Null is rejected with ArgumentException. The text itself is not checked, so any
                // non-null string, including an empty one, is stored.
                if (value == null) throw new ArgumentException();
                this.backgroundColor = value;
            }
        }

        /// <summary>
        /// File format of the image data. Optional.
        /// </summary>
        public Constants.ImageFileFormat ImageFileFormat
        {
            get
            {
                return this.imageFileFormat;
            }
            set
            {
                this.imageFileFormat= value;
            }
        }

        /// <summary>
        /// Width of the image file in pixels. Optional.
        /// </summary>
        public int ImageFileWidth
        {
            get
            {
                return this.imageFileWidth;
            }
            set
            {
                // Negative values throw ArgumentException, and zero is accepted. The default size
                // is 200 by 150 pixels.
                if (value < 0) throw new ArgumentException();
                this.imageFileWidth = value;
            }
        }

        /// <summary>
        /// Height of the image file in pixels. Optional.
        /// </summary>
        public int ImageFileHeight
        {
            get
            {
                return this.imageFileHeight;
            }
            set
            {
                // Same rule as ImageFileWidth: negative values throw, zero passes.
                if (value < 0) throw new ArgumentException();
                this.imageFileHeight = value;
            }
        }

        /// <summary>
        /// Resource of the PinPad dialog. Required
        /// </summary>
        public Constants.ResourceId ResourceId
        {
            get
            {
                return this.resourceId;
            }
            set
            {
                this.resourceId = value;
            }
        }

        /// <summary>
        /// Color of signature. Optional
        /// </summary>
        public String SignatureColor
        {
            get
            {
                return this.signatureColor;
            }
            set
            {
                if (value == null) throw new ArgumentException();
                this.signatureColor = value;
            }
        }

        /// <summary>
        /// Color and layout theme of the PinPad dialog. Optional.
        /// </summary>
        public Constants.Theme Theme
        {
            get
            {
                return this.theme;
            }
            set
            {
                this.theme = value;
            }
        }

        /// <summary>
        /// Timeout in seconds. Optional
        /// </summary>
        public int Timeout
        {
            get
            {
                return this.timeout;
            }
            set
            {
                // Negative timeouts throw ArgumentException, and zero is accepted. The default is
                // 60 seconds.
                if (value < 0) throw new ArgumentException();
                this.timeout = value;
            }
        }

        /// <summary>
        /// Language (ISO 639-1 code). Optional.
        /// </summary>
        public String Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        /// <summary>
        /// Color of watermarks on the signature panel. Optional.
        /// </summary>
        public String WatermarkColor
        {
            get
            {
                return this.watermarkColor;
            }
            set
            {
                if (value == null) throw new ArgumentException();
                this.watermarkColor = value;
            }
        }

        /// <summary>
        /// Formatted texts used as watermarks. Position and orientation of watermarks can be configured in the PinPad parameters. Optional.
        /// </summary>
        public List<String> WatermarkItems
        {
            get
            {
                return this.watermarkItems;
            }
            set
            {
                // Unlike the color setters, this accepts null, which makes the copy constructor
                // throw later.
                this.watermarkItems = value;
            }
        }
    }

    /// <summary>
    /// Represents the response send by the signature capture
    /// </summary>
    public class ShowSignatureCaptureResponse
    {
        /// <summary>
        /// Indicates the reason for the responds
        /// </summary>
        private Constants.Reason reason;

        private Constants.ImageFileFormat imageFileFormat;

        private int imageWidth;

        private int imageHeight;

        private byte[] imageData;

        /// <summary>
        /// Stores the image array without copying it.
        /// </summary>
        public ShowSignatureCaptureResponse(Constants.Reason reason, Constants.ImageFileFormat imageFileFormat, int imageWidth, int imageHeight, byte[] imageData)
        {
            this.reason = reason;
            this.imageFileFormat = imageFileFormat;
            this.imageWidth = imageWidth;
            this.imageHeight = imageHeight;
            this.imageData = imageData;
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("ShowSignatureCaptureResponse(");
            buffer.Append("Reason=").Append(this.reason);
            buffer.Append(" ImageFileFormat=").Append(this.imageFileFormat);
            buffer.Append(" ImageWidth=").Append(this.imageWidth);
            buffer.Append(" ImageHeight=").Append(this.imageHeight);
            // Only the byte count is printed, and 0 when imageData is null. For example, a
            // 2048-byte image gives " ImageData=2048 Bytes".
            buffer.Append(" ImageData=").Append(this.imageData != null ? this.imageData.Length : 0).Append(" Bytes");
            buffer.Append(")");
            return buffer.ToString();
        }

        public Constants.Reason Reason
        {
            get
            {
                return reason;
            }
        }
 
        public Constants.ImageFileFormat ImageFileFormat
        {
            get
            {
                return imageFileFormat;
            }
        }
 
        public int ImageWidth
        {
            get
            {
                return imageWidth;
            }
        }
 
        public int ImageHeight
        {
            get
            {
                return imageHeight;
            }
        }
 
        /// <summary>
        /// Returns the stored array itself, so changes made by the caller alter this response.
        /// </summary>
        public byte[] ImageData
        {
            get
            {
                return imageData;
            }
        }
    }
	
	/// <summary>
	/// All three values are set once in the constructor and are read-only afterwards. The exception
	/// may be null.
	/// </summary>
	public class TimEvent
	{
		public TimEvent(Terminal terminal, TimException exception, RequestTypes requestType)
		{
			Terminal = terminal;
			Exception = exception;
            RequestType = requestType;
        }

        /// <summary>
        /// Get-only auto-property, so a TimEvent can be handed to several listeners without any of
        /// them changing it.
        /// </summary>
        public Terminal Terminal { get; }

        public TimException Exception { get; }

        public RequestTypes RequestType { get; }
    }
	
	/// <summary>
	/// Carries a result code plus optional details. ResultCode, ErrorMessage and the other get-only
	/// members are fixed at construction.
	/// </summary>
	public class TimException : Exception
	{
		/// <summary>
		/// Exception.Message is the result code name here, whatever the English table holds.
		/// </summary>
		public TimException(Constants.ResultCode resultCode) : base(resultCode.ToString())
		{
			ResultCode = resultCode;
			_LocalizedMessage = ErrorMessages.GetErrorMessageOrNull(resultCode, "en");
			// ErrorMessage is still null at this point, so LocalizedMessage returns the English
			// table text or, when the table has none, the result code name. ErrorMessage therefore
			// never ends up null in this constructor. _LocalizedMessage must be assigned above
			// this line, or the table text would be skipped.
			ErrorMessage = LocalizedMessage;
			NativeError = null;
			PpInfo = null;
			AdditionalErrorInfo = new Dictionary<String, String>();
			PrintData = null;
            RejectedBasket = null;
        }

        /// <summary>
        /// Passes a fresh empty map, so AdditionalErrorInfo is non-null for this constructor. The
        /// seven-argument constructor stores whatever map it receives, including null.
        /// </summary>
        public TimException(Constants.ResultCode resultCode, String errorMessage) : this(resultCode, errorMessage, null, null, new Dictionary<String, String>(), null, null)
        {
        }

        /// <summary>
        /// The localized text always comes from the English table here, whatever language
        /// errorMessage is written in. Exception.Message is errorMessage.
        /// </summary>
        public TimException(Constants.ResultCode resultCode, String errorMessage, NativeError nativeError, PpInfo ppInfo, Dictionary<String, String> additionalErrorInfo, PrintData printData, Basket rejectedBasket) : base(errorMessage)
		{
			ResultCode = resultCode;
			ErrorMessage = errorMessage;
			_LocalizedMessage = ErrorMessages.GetErrorMessageOrNull(resultCode, "en");
			NativeError = nativeError;
			PpInfo = ppInfo;
			AdditionalErrorInfo = additionalErrorInfo;
			PrintData = printData;
            RejectedBasket = rejectedBasket;
        }

        /// <summary>
        /// Stores the localized text as given, without a table lookup. Null is allowed and makes
        /// LocalizedMessage fall back to ErrorMessage or the code name.
        /// </summary>
        public TimException(Constants.ResultCode resultCode, String errorMessage, String localizedMessage, NativeError nativeError, PpInfo ppInfo, Dictionary<String, String> additionalErrorInfo, PrintData printData, Basket rejectedBasket) : base(errorMessage)
		{
			ResultCode = resultCode;
			ErrorMessage = errorMessage;
            _LocalizedMessage = localizedMessage;
			NativeError = nativeError;
			PpInfo = ppInfo;
			AdditionalErrorInfo = additionalErrorInfo;
			PrintData = printData;
            RejectedBasket = rejectedBasket;
        }

        public Constants.ResultCode ResultCode { get; }

        public String ErrorMessage { get; }

        private String _LocalizedMessage;

        public String LocalizedMessage
        {
            // Fallback order is the stored localized text, then ErrorMessage if it is non-empty,
            // then the result code name. With no table entry and an empty error message, the code
            // name is returned, never null or empty.
            get
            {
                if (_LocalizedMessage != null)
                {
                    return _LocalizedMessage;
                }
                else if (!String.IsNullOrEmpty(ErrorMessage))
                {
                    return ErrorMessage;
                }
                return ResultCode.ToString();
            }
        }

        /// <summary>
        /// Looks the text up for the given language on every call and ignores the stored localized
        /// text, including one passed to the eight-argument constructor. The fallbacks are the same
        /// as in LocalizedMessage.
        /// </summary>
        public String LocalizeMessage(String language)
        {
            String result = ErrorMessages.GetErrorMessageOrNull(ResultCode, language);
            if (result != null)
            {
                return result;
            }
            else if (!String.IsNullOrEmpty(ErrorMessage))
            {
                return ErrorMessage;
            }
            return ResultCode.ToString();
        }

        public NativeError NativeError { get; }

        public PpInfo PpInfo { get; }

        public Dictionary<String, String> AdditionalErrorInfo { get; }

        /// <summary>
        /// A plain public field, unlike the get-only members, so print data can still be attached
        /// or replaced after the exception is created.
        /// </summary>
        public PrintData PrintData;

        public Basket RejectedBasket { get; }

        public override String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("TimException");
			buffer.Append("(");
			buffer.Append("resultCode=").Append(this.ResultCode);
			if (this.ErrorMessage != null)
				buffer.Append(" errorMessage='").Append(this.ErrorMessage).Append('\'');
			// Prints only the stored localized text, not the LocalizedMessage fallback. An
			// exception without a table entry or explicit localized text shows no localizedMessage
			// part.
			if (this._LocalizedMessage != null)
				buffer.Append(" localizedMessage='").Append(this._LocalizedMessage).Append('\'');
			if (this.NativeError != null)
				buffer.Append(" nativeError=").Append(this.NativeError);
			if (this.PpInfo != null)
				buffer.Append(" ppInfo=").Append(this.PpInfo);
			if (this.AdditionalErrorInfo != null)
			{
				buffer.Append(" additionalErrorInfo={");
				// Each entry gets its own braces. For example, the map {code: 12} prints "
				// additionalErrorInfo={{code: 12}}", and an empty map prints "
				// additionalErrorInfo={}".
				foreach (KeyValuePair<String, String> entry in this.AdditionalErrorInfo)
				{
					buffer.Append("{").Append(entry.Key).Append(": ").Append(entry.Value).Append("}");
				}
				buffer.Append("}");
			}
			if (this.PrintData != null)
				buffer.Append(" printData=").Append(this.PrintData);
            if (this.RejectedBasket != null)
                buffer.Append(" RejectedBasket=").Append(this.RejectedBasket);
            buffer.Append(")");
			return buffer.ToString();
		}
	}
}
