/*
 * Holds a set of feature capabilities as twenty-six get-only properties, all set by a single
 * constructor. Fourteen are plain bool flags. Three use the Support enum to state DISABLED,
 * SUPPORTED or MANDATORY, and nine are lists of enum values. The lists are kept as the references
 * the caller passes, so the object shares them rather than owning copies. ToString joins every
 * property into one name=value line.
 */
using System;
using System.Text;
using System.Collections.Generic;
using SOLVEFEN.TimApi;
using SOLVEFEN.TimApi.Constants;


namespace SOLVEFEN.TimApi {


	/// <summary>
	/// Class that maps to functionality of Transaction Interface Manager regarding features.<br/>
	/// Use <see cref="IFeatures.getFeaturesSixml()"/> to get an instance of this class.
	/// </summary>
	public class FeaturesSixml {


		/// <summary>
		/// Enum for supported features like autoCommit.
		/// </summary>
		public enum Support
		{
		    /// <summary>
		    /// DISABLED is the first member, so it is the value of a default Support. ToString
		    /// prints these values by name.
		    /// </summary>
		    DISABLED,
		    SUPPORTED,
		    MANDATORY
		}


		/// <summary>
		/// Takes twenty-six arguments positionally. Many neighbouring parameters are bools, so a
		/// swapped pair compiles and lands in the wrong property. Nothing is validated: null lists
		/// are stored as null, and duplicate entries inside a list are kept.
		/// </summary>
		public FeaturesSixml(List<AdminFunctions> adminFunctions, 
			Support autoCommit, 
			Support autoShiftManagement, 
			Support autoShutterManagement, 
			bool requestRepetition, 
			List<FinancialTransactions> financialFunctions, 
			List<Guides> guides, 
			List<NonFinancialTransactions> nonFinancialFunctions, 
			List<ProtocolLevel> protocolLevels, 
			bool sleepTimer,
			List<StatusFunctions> statusFunctions,
			List<DialogFunctions> dialogFunctions,
			bool allowClosedCardInsertion,
			bool fastNtfMode,
			bool persistentState,
			bool ep2ReferencedTransaction,
			bool ep2DeferredAuthorisation,
			bool deferredAuthorisation,
			bool ep2CredentialOnFile,
			bool credentialOnFile,
			List<RemoteFunctions> remoteFunctions,
			bool customInitTrxScreen,
			bool wakeUp,
			bool longEcrInfoSupported,
			bool swUpdateInformation,
			List<ThirdPartyApps> thirdPartyApps) {
			// Each list argument is assigned by reference, not copied. Later changes the caller
			// makes to that list show through the property, and changes made through the property
			// reach the caller's list.
			this.AdminFunctions = adminFunctions;
			this.AutoCommit = autoCommit;
			this.AutoShiftManagement = autoShiftManagement;
			this.AutoShutterManagement = autoShutterManagement;
			this.RequestRepetition = requestRepetition;
			this.FinancialFunctions = financialFunctions;
			this.Guides = guides;
			this.NonFinancialFunctions = nonFinancialFunctions;
			this.ProtocolLevels = protocolLevels;
			this.SleepTimer = sleepTimer;
			this.StatusFunctions = statusFunctions;
			this.DialogFunctions = dialogFunctions;
			this.AllowClosedCardInsertion = allowClosedCardInsertion;
			this.FastNtfMode = fastNtfMode;
			this.PersistentState = persistentState;
			this.Ep2ReferencedTransaction = ep2ReferencedTransaction;
			this.Ep2DeferredAuthorisation = ep2DeferredAuthorisation;
			this.DeferredAuthorisation = deferredAuthorisation;
			this.Ep2CredentialOnFile = ep2CredentialOnFile;
			this.CredentialOnFile = credentialOnFile;
			this.RemoteFunctions = remoteFunctions;
			this.CustomInitTrxScreen = customInitTrxScreen;
			this.WakeUp = wakeUp;
			this.LongEcrInfoSupported = longEcrInfoSupported;
			this.SwUpdateInformation = swUpdateInformation;
			this.ThirdPartyApps = thirdPartyApps;
		}


		/// <summary>
		/// Produces a single line such as FeaturesSixml(adminFunctions=... autoCommit=SUPPORTED ...
		/// requestRepetition=True ...). A null list appends nothing, because StringBuilder.Append
		/// ignores null, which leaves an empty value after its key.
		/// </summary>
		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("FeaturesSixml");
			sb.Append("(");
			sb.Append("adminFunctions=");
			sb.Append(this.AdminFunctions);
			sb.Append(" autoCommit=");
			sb.Append(this.AutoCommit);
			sb.Append(" autoShiftManagement=");
			sb.Append(this.AutoShiftManagement);
			sb.Append(" autoShutterManagement=");
			sb.Append(this.AutoShutterManagement);
			sb.Append(" requestRepetition=").Append(this.RequestRepetition);
			sb.Append(" financialFunctions=");
			sb.Append(this.FinancialFunctions);
			sb.Append(" guides=");
			sb.Append(this.Guides);
			sb.Append(" nonFinancialFunctions=");
			sb.Append(this.NonFinancialFunctions);
			// The key reads protocolLevel although the property is ProtocolLevels, so anything
			// matching the output must use this exact text.
			sb.Append(" protocolLevel=");
			sb.Append(this.ProtocolLevels);
			sb.Append(" sleepTimer=");
			sb.Append(this.SleepTimer);
			sb.Append(" statusFunctions=");
			sb.Append(this.StatusFunctions);
			sb.Append(" dialogFunctions=");
			sb.Append(this.DialogFunctions);
			// remoteFunctions is written here, ahead of the bool flags, although the constructor
			// takes it near the end of its parameter list.
			sb.Append(" remoteFunctions=").Append(this.RemoteFunctions);
			sb.Append(" allowClosedCardInsertion=").Append(this.AllowClosedCardInsertion);
			sb.Append(" fastNtfMode=").Append(this.FastNtfMode);
			sb.Append(" persistentState=").Append(this.PersistentState);
			sb.Append(" ep2ReferencedTransaction=").Append(this.Ep2ReferencedTransaction);
			sb.Append(" ep2DeferredAuthorisation=").Append(this.Ep2DeferredAuthorisation);
			sb.Append(" deferredAuthorisation=").Append(this.DeferredAuthorisation);
			sb.Append(" ep2CredentialOnFile=").Append(this.Ep2CredentialOnFile);
			sb.Append(" credentialOnFile=").Append(this.CredentialOnFile);
			sb.Append(" customInitTrxScreen=");
			sb.Append(this.CustomInitTrxScreen);
			sb.Append(" wakeUp=");
			sb.Append(this.WakeUp);
			sb.Append(" longEcrInfoSupported=");
			sb.Append(this.LongEcrInfoSupported);
			sb.Append(" swUpdateInformation=");
			sb.Append(this.SwUpdateInformation);
			sb.Append(" thirdPartyApps=");
			sb.Append(this.ThirdPartyApps);
			sb.Append(")");
			return sb.ToString();
		}


		/// <summary>
		/// These get-only auto-properties can be assigned only in the constructor, so the enum and
		/// bool values are fixed for the object's lifetime. The list contents stay mutable through
		/// the shared references.
		/// </summary>
		public List<AdminFunctions> AdminFunctions { get; }
		public Support AutoCommit { get; }
		public Support AutoShiftManagement { get; }
		public Support AutoShutterManagement { get; }
		public bool RequestRepetition { get; }
		public List<FinancialTransactions> FinancialFunctions { get; }
		public List<Guides> Guides { get; }
		public List<NonFinancialTransactions> NonFinancialFunctions { get; }
		public List<ProtocolLevel> ProtocolLevels { get; }
		public bool SleepTimer { get; }
		public List<StatusFunctions> StatusFunctions { get; }
		public List<DialogFunctions> DialogFunctions { get; }
		public List<RemoteFunctions> RemoteFunctions { get; }
		public bool AllowClosedCardInsertion { get; }
		public bool FastNtfMode { get; }
		public bool PersistentState { get; }
		public bool Ep2ReferencedTransaction { get; }
		public bool Ep2DeferredAuthorisation { get; }
		public bool DeferredAuthorisation { get; }
		public bool Ep2CredentialOnFile { get; }
		public bool CredentialOnFile { get; }
		public bool CustomInitTrxScreen { get; }
		public bool WakeUp { get; }
		public bool LongEcrInfoSupported { get; }
		public bool SwUpdateInformation { get; }
		public List<ThirdPartyApps> ThirdPartyApps { get; }


	} // FeaturesSixml
}
