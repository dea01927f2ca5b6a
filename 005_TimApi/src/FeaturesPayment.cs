/*
 * Holds a snapshot of payment feature flags that are filled once through the constructor and read
 * back through one getter per flag. Sixteen flags live in private readonly fields, which only the
 * constructor sets. The age-check level and CtapAvailable are public writable fields, so they can
 * differ from the values passed in. ToString renders every value as name=value pairs in a single
 * line.
 */
using System;
using System.Text;
using SOLVEFEN.TimApi;
using SOLVEFEN.TimApi.Constants;


namespace SOLVEFEN.TimApi {
	/// <summary>
	/// Class that maps to functionality of Transaction Interface Manager regarding payment features.<br/>
	/// Use <see cref="IFeatures.getFeaturesPayment()"/> to get an instance of this class.
	/// </summary>
	public class FeaturesPayment {

		/// <summary>
		/// Enum for age check support (FeaturesPayment::Ep2AgeCheck).
		/// </summary>
		public enum AgeCheckSupport {
			/// <summary>
			/// Age check is not supported.
			/// </summary>
			NotSupported,

			/// <summary>
			/// Cpp::TimConstants::AgeCheckSupport::OnlyAgeCheck is supported.
			/// </summary>
			OnlyAgeCheck,

			/// <summary>
			/// Cpp::TimConstants::AgeCheckSupport::TransactionAgeCheck is supported.
			/// </summary>
			TransactionAgeCheck
		}


		/// <summary>
		/// This is a public field that is not readonly, so any holder of the object can overwrite
		/// it after construction. ToString prints its current value by enum name, for example
		/// TransactionAgeCheck. NotSupported is the enum's first member and therefore its default
		/// value.
		/// </summary>
		public FeaturesPayment.AgeCheckSupport Ep2AgeCheck;

		/// <summary>
		/// This is also a writable public field, and unlike the flags below it has no getter
		/// method, so it is read and assigned directly.
		/// </summary>
		public bool CtapAvailable;


		// Normal features
		private readonly bool dcc;
		private readonly bool declinedReceipts;
		private readonly bool partialApproval;
		private readonly bool partialCommit;

		// EP2 features
		private readonly bool ep2Available;
		/// <summary>
		/// accountSelection, mcr, surcharge and accessibility also sit under this heading, but
		/// ToString lists them after the EP2 entries and the age-check value.
		/// </summary>
		private readonly bool ep2Dcc;
		private readonly bool ep2DeclinedReceipts;
		private readonly bool ep2MultiAccountSelection;
		private readonly bool ep2MultiContractSelection;
		private readonly bool ep2Installment;
		private readonly bool ep2Giftcard;
		private readonly bool ep2OwnRisk2;
		private readonly bool accountSelection;
		private readonly bool mcr;
		private readonly bool surcharge;
		private readonly bool accessibility;


		/// <summary>
		/// All sixteen bool parameters are positional and of the same type. Passing them in another
		/// order still compiles and silently moves a flag into the wrong field, so callers must
		/// keep exactly this order, with the enum and ctapAvailable last. Nothing is validated, and
		/// every combination is stored as given.
		/// </summary>
		public FeaturesPayment(
			bool dcc, bool declinedReceipts, bool partialApproval, bool partialCommit,
			bool ep2Available, bool ep2Dcc, bool ep2DeclinedReceipts,
			bool ep2MultiAccountSelection, bool ep2MultiContractSelection, bool ep2Installment,
			bool ep2Giftcard, bool ep2OwnRisk2, bool accountSelection, bool mcr,
			bool surcharge, bool accessibility,FeaturesPayment.AgeCheckSupport ep2AgeCheck,
			bool ctapAvailable) { 

			this.dcc = dcc;
			this.declinedReceipts = declinedReceipts;
			this.partialApproval = partialApproval;
			this.partialCommit = partialCommit;

			this.ep2Available = ep2Available;
			this.ep2Dcc = ep2Dcc;
			this.ep2DeclinedReceipts = ep2DeclinedReceipts;
			this.ep2MultiAccountSelection = ep2MultiAccountSelection;
			this.ep2MultiContractSelection = ep2MultiContractSelection;
			this.ep2Installment = ep2Installment;
			this.ep2Giftcard = ep2Giftcard;
			this.ep2OwnRisk2 = ep2OwnRisk2;
			this.accountSelection = accountSelection;
			this.mcr = mcr;
			this.surcharge = surcharge;
			this.accessibility = accessibility;
			// The last two assignments fill the public fields, which, unlike the readonly flags
			// above, may be reassigned later.
			this.Ep2AgeCheck = ep2AgeCheck;
			this.CtapAvailable = ctapAvailable;
		}

		/// <summary>
		/// Each getter returns its stored flag unchanged. None of them consults ep2Available, so an
		/// EP2 getter can return true while isEp2Available returns false.
		/// </summary>
		public bool canDcc() {
			return dcc;
		}

		public bool canDeclinedReceipts() {
			return declinedReceipts;
		}

		public bool canPartialApproval() { 
			return partialApproval;
		}

		public bool canPartialCommit() { 
			return partialCommit;
		}

		public bool isEp2Available() {
			return ep2Available;
		}

		public bool canEp2Dcc() {
			return ep2Dcc;
		}

		public bool canEp2DeclinedReceipts() {
			return ep2DeclinedReceipts;
		}

		public bool canEp2MultiAccountSelection() {
			return ep2MultiAccountSelection;
		}

		public bool canEp2MultiContractSelection() {
			return ep2MultiContractSelection;
		}

		public bool canEp2Installment() {
			return ep2Installment;
		}

		public bool canEp2Giftcard() {
			return ep2Giftcard;
		}

		public bool canEp2OwnRisk2() {
			return ep2OwnRisk2;
		}
			
		public bool canAccountSelection() {
			return accountSelection;
		}

		public bool canMcr() {
			return mcr;
		}

		public bool canSurcharge() { 
			return surcharge;
		}

		public bool canAccessibility() {
			return accessibility;
		}

		/// <summary>
		/// Builds one line such as FeaturesPayment(dcc=True declinedReceipts=False ...), with each
		/// bool printed as True or False. The key order follows the normal/EP2 grouping rather than
		/// the constructor order.
		/// </summary>
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("FeaturesPayment");
			sb.Append("(");
			sb.Append("dcc=").Append(dcc);
			sb.Append(" declinedReceipts=").Append(declinedReceipts);
			sb.Append(" partialApproval=").Append(partialApproval);
			sb.Append(" partialCommit=").Append(partialCommit);

			sb.Append(" ep2Available=").Append(ep2Available);
			sb.Append(" ep2Dcc=").Append(ep2Dcc);
			sb.Append(" ep2DeclinedReceipts=").Append(ep2DeclinedReceipts);
			sb.Append(" ep2MultiAccountSelection=").Append(ep2MultiAccountSelection);
			sb.Append(" ep2MultiContractSelection=").Append(ep2MultiContractSelection);
			sb.Append(" ep2Installment=").Append(ep2Installment);
			sb.Append(" ep2Giftcard=").Append(ep2Giftcard);
			sb.Append(" ep2OwnRisk2=").Append(ep2OwnRisk2);
			// The age-check value is printed inside the EP2 block, between ep2OwnRisk2 and
			// accountSelection, although it is the seventeenth constructor argument.
			sb.Append(" ep2AgeCheck=").Append(Ep2AgeCheck);

			sb.Append(" accountSelection=").Append(accountSelection);
			sb.Append(" mcr=").Append(mcr);
			sb.Append(" surcharge=").Append(surcharge);
			sb.Append(" accessibility=").Append(accessibility);
			// CtapAvailable comes last and shows whatever value the field holds at the moment
			// ToString is called.
			sb.Append(" ctapAvailable=").Append(CtapAvailable);
			sb.Append(")");
			return sb.ToString();
		}



	} // FeaturesPayment


} // SIX.TimApi
