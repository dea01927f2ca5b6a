using System;
using System.Collections.Generic;
using System.Text;
using SOLVEFEN.TimApi;


namespace SOLVEFEN.TimApi {


	/// <summary>
	/// Terminal settings that are considered immutable.<br/>
	/// Use <see cref="SIX.TimApi.IFeatures.getEffectiveTerminalSettings"/> to get these settings.
	/// </summary>
	public class ImmutableTerminalSettings {
    
		/// <summary>
		/// Snapshot of settings taken at construction. settings must be non-null, and so must its
		/// Guides, PreferOmniChannel and EnabledHacks, because new List&lt;T&gt;(null) throws
		/// ArgumentNullException. All other members are copied as they are, with no range or null
		/// check.
		/// </summary>
		public ImmutableTerminalSettings(TerminalSettings settings) { 
			this.TerminalId = settings.TerminalId;
			this.ConnectionMode = settings.ConnectionMode;
			this.ConnectionIPString = settings.ConnectionIPString;
			this.ConnectionIPPort = settings.ConnectionIPPort;
			this.ConnectionListenIPString = settings.ConnectionListenIPString;
			this.ConnectionListenIPPort = settings.ConnectionListenIPPort;
			this.BroadcastInterface = settings.BroadcastInterface;
			this.ConnectionListen = settings.ConnectionListen;
			this.SerialPort = settings.SerialPort;
			this.SerialBaudrate = settings.SerialBaudrate;
			this.ProtocolType = settings.ProtocolType;
			this.LogDir = settings.LogDir;
			this.LogTerminal = settings.LogTerminal;
			this.LogBackend = settings.LogBackend;
			this.LogStateMachine = settings.LogStateMachine;
			this.LogComm = settings.LogComm;
			this.IntegratorId = settings.IntegratorId;
			// Copied into a new list so that later edits to settings.Guides do not change this
			// snapshot.
			this.Guides = new List<Constants.Guides>(settings.Guides);
			this.ManufacturerFlags = settings.ManufacturerFlags;
			// The six Auto* switches for connect, login, activate, deactivate, logout and
			// disconnect are always false here, whatever the settings hold.
			this.AutoConnect = false;
			this.AutoLogin = false;
			this.SilentLogin = settings.SilentLogin;
			this.FetchBrands = settings.FetchBrands;
			// An explicit AutoCommit wins. If it is unset, the default depends on the Unattended
			// guide. Example: unset with Guides {Unattended} gives false, and unset with no guides
			// gives true. This reads settings.Guides, which at this point has the same content as
			// the copy above.
			this.AutoCommit = settings.AutoCommit.HasValue
				? settings.AutoCommit.Value
				: !settings.Guides.Contains(Constants.Guides.Unattended);
			this.AutoActivate = false;
			this.AutoDeactivate = false;
			this.AutoLogout = false;
			this.AutoDisconnect = false;
			this.AutoShiftManagement = settings.AutoShiftManagement;
			this.AutoShutterManagement = settings.AutoShutterManagement;
			// True only when PartialCommit is explicitly true and the Unattended guide is present.
			// Unset gives false, and true without Unattended also gives false.
			this.PartialCommit = settings.PartialCommit.HasValue && settings.PartialCommit.Value && settings.Guides.Contains(Constants.Guides.Unattended);
			this.AutoSysInfo = settings.AutoSysInfo;
			this.CardInsertionTimeout = settings.CardInsertionTimeout;
			this.CardRemovalTimeout = settings.CardRemovalTimeout;
			this.CommitTimeout = settings.CommitTimeout;
			this.Dcc = settings.Dcc;
			this.PartialApproval = settings.PartialApproval;
			this.ProceedTimeout = settings.ProceedTimeout;
			this.TipAllowed = settings.TipAllowed;
			this.FastNtfMode = settings.FastNtfMode;
			this.LateCheckinTimeout = settings.LateCheckinTimeout;
			this.QRCTimeout = settings.QRCTimeout;
			this.RequestRepetition = settings.RequestRepetition;
			this.EnableKeepAlive = settings.EnableKeepAlive;
			this.PersistentState = settings.PersistentState;
			this.WakeupTimeout = settings.WakeupTimeout;
			this.AllowClosedCardInsert = settings.AllowClosedCardInsert;
			this.SaferpayTerminalId = settings.SaferpayTerminalId;
			this.SaferpayCredentials = settings.SaferpayCredentials;
			this.SaferpayCustomerId = settings.SaferpayCustomerId;
			this.LogRetainArchiveCount = settings.LogRetainArchiveCount;
			this.LogRetainFileCount = settings.LogRetainFileCount;
			this.LogFileCountPerArchive = settings.LogFileCountPerArchive;
			this.SaferpayBaseUrl = settings.SaferpayBaseUrl;
			this.OmnichannelAPIKey = settings.OmnichannelAPIKey;
			this.OmnichannelAPISecret = settings.OmnichannelAPISecret;
			this.OmnichannelHostURL = settings.OmnichannelHostURL;
			this.OmnichannelHostTimeout = settings.OmnichannelHostTimeout;
			// Copied into a new list so that later edits to the source do not change this
			// snapshot.
			this.PreferOmniChannel = new List<Constants.TransactionType>(settings.PreferOmniChannel);
			this.SIXmlRequestTimeout = settings.SIXmlRequestTimeout;
			this.MaxWaitForIdleAfterBusy = settings.MaxWaitForIdleAfterBusy;
			this.ConnectTimeout = settings.ConnectTimeout;
			// Copied into a new list. getEnabledHacks hands out this copy, not the list held by
			// settings.
			this.EnabledHacks = new List<int>(settings.EnabledHacks);
		}


		/// <summary>
		/// Get terminal id.
		/// </summary>
		public String TerminalId { get; }
		/// <summary>
		/// Get value for property <code>ConnectionMode</code>.
		/// </summary>
		public Constants.ConnectionMode ConnectionMode { get; }
		/// <summary>
		/// Get the IP address of the payment terminal.
		/// </summary>
		public string ConnectionIPString { get; }
		/// <summary>
		/// Get the IP port of the payment terminal
		/// </summary>
		public int ConnectionIPPort { get; }
		/// <summary>
		/// Get connectionListenIPString.
		/// </summary>
		public string ConnectionListenIPString { get; }
		/// <summary>
		/// Get connectionListenIPPort.
		/// </summary>
		public int ConnectionListenIPPort { get; }
		/// <summary>
		/// Get broadcastInterface.
		/// </summary>
		public string BroadcastInterface { get; }
		/// <summary>
		/// Get connectionListen.
		/// </summary>
		public bool ConnectionListen { get; }
		/// <summary>
		/// Get serialPort.
		/// </summary>
		public string SerialPort { get; }
		/// <summary>
		/// Get serialBaudrate.
		/// </summary>
		public int SerialBaudrate { get; }
		/// <summary>
		/// Get value for property <code>ProtocolType</code>.
		/// </summary>
		public Constants.ProtocolType ProtocolType { get; }
		/// <summary>
		/// Get directory path to log files.
		/// Must be at least a valid UNICODE string. No UTF-8 meta characters allowed.
		/// </summary>
		public string LogDir { get; }
		/// <summary>
		/// Get value for sink level TIM_TERMINAL, see <see cref="TimConstants::LogSink::Terminal"/>.<br/>
		/// Pass one of .NET class <code>Microsoft.Extensions.Logging.LogLevel</code> (trace, debug,
		/// information, warning, error, critical, none, ...) as a string though.
		/// </summary>
		public string LogTerminal { get; }
		/// <summary>
		/// Get value for sink level BACKEND, see .NET class <code>TimConstants::LogSink::Backend</code>.
		/// </summary>
		public string LogBackend { get; }
		/// <summary>
		/// Get value for sink level TIM_STATE_MACHINE, see <see cref="TimConstants::LogSink::StateMachine"/>.
		/// </summary>
		public string LogStateMachine { get; }
		/// <summary>
		/// Get value for sink level TIM_COMM, see <see cref="TimConstants::LogSink::Comm"/>.
		/// </summary>
		public string LogComm { get; }
		/// <summary>
		/// Get integratorId.
		/// </summary>
		public string IntegratorId { get; }
		/// <summary>
		/// Get guides.
		/// </summary>
		public List<SOLVEFEN.TimApi.Constants.Guides> Guides { get; }
		/// <summary>
		/// Get manufacturerFlags.
		/// </summary>
		public int ManufacturerFlags { get; }
		/// <summary>
		/// Get how balance check during login should be handled
		/// </summary>
		public int SilentLogin { get; }
		/// <summary>
		/// Get fetchBrands.
		/// </summary>
		public bool FetchBrands { get; }
		/// <summary>
		/// Is auto connect activated?
		/// </summary>
		public bool AutoConnect { get; }
		/// <summary>
		/// Is auto login activated?
		/// </summary>
		public bool AutoLogin { get; }
		/// <summary>
		/// Is auto commit activated?
		/// </summary>
		public bool AutoCommit { get; }
		/// <summary>
		/// Is auto activate activated?
		/// </summary>
		public bool AutoActivate { get; }
		/// <summary>
		/// Is auto deactivate activated?
		/// </summary>
		public bool AutoDeactivate { get; }
		/// <summary>
		/// Is auto logout activated?
		/// </summary>
		public bool AutoLogout { get; }
		/// <summary>
		/// Is auto disconnect activated?
		/// </summary>
		public bool AutoDisconnect { get; }
		/// <summary>
		/// Is auto shift management requested (used for TER/SAL/REV transactions)?
		/// </summary>
		public bool AutoShiftManagement { get; }
		/// <summary>
		/// Is partial commit enabled during login / auto commit?
		/// </summary>
		public bool PartialCommit { get; }
		/// <summary>
		/// AutoShutterManagement.
		/// </summary>
		public bool AutoShutterManagement { get; }
		/// <summary>
		/// AutoSysInfo.
		/// </summary>
		public bool AutoSysInfo { get; }
		/// <summary>
		/// CardInsertionTimeout.
		/// </summary>
		public int CardInsertionTimeout { get; }
		/// <summary>
		/// CardRemovalTimeout.
		/// </summary>
		public int CardRemovalTimeout { get; }
		/// <summary>
		/// CommitTimeout.
		/// </summary>
		public int CommitTimeout { get; }
		/// <summary>
		/// Dcc.
		/// </summary>
		public bool Dcc { get; }
		/// <summary>
		/// PartialApproval.
		/// </summary>
		public bool PartialApproval { get; }
		/// <summary>
		/// ProceedTimeout.
		/// </summary>
		public int ProceedTimeout { get; }
		/// <summary>
		/// TipAllowed.
		/// </summary>
		public bool TipAllowed { get; }
		/// <summary>
		/// FastNtfMode.
		/// </summary>
		public bool FastNtfMode { get; }
		/// <summary>
		/// Timeout while waiting for late checkin.<br/>
		/// Used if Check-in-Cards are supported by hardware and marked as valid.<br/>
		/// If a card is provided it will wait until late checkin is given or timeout starts.<br/>
		/// But if a (valid) card SHOULD be provided via checkin it will always wait for checkin.
		/// </summary>
		public int LateCheckinTimeout { get; }
		/// <summary>
		/// Get <code>QRCTimeout</code> (in ms, see also <see cref="TimConstants::Timeout"/>).
		/// </summary>
		public int QRCTimeout { get; }
		/// <summary>
		/// Get <code>requestRepetition</code>
		/// </summary>
		public int RequestRepetition { get; }
		/// <summary>
		/// Get enableKeepAlive.
		/// </summary>
		public bool EnableKeepAlive { get; }
		/// <summary>
		/// Get persistentState.
		/// </summary>
		public bool PersistentState { get; }
		/// <summary>
		/// Get wakeupTimeout.
		/// </summary>
		public int WakeupTimeout { get; }
		/// <summary>
		/// Get allowClosedCardInsert.
		/// </summary>
		public bool AllowClosedCardInsert { get; }
		/// <summary>
		/// Get "saferpayTerminalId".
		/// </summary>
		public string SaferpayTerminalId { get; }
		/// <summary>
		/// Get saferpayCredentials.
		/// </summary>
		public string SaferpayCredentials { get; }
		/// <summary>
		/// Get "saferpayCustomerId".
		/// </summary>
		public string SaferpayCustomerId { get; }
		/// <summary>
		/// Get logRetainArchiveCount.
		/// </summary>
		public int LogRetainArchiveCount { get; }
		/// <summary>
		/// Get logRetainFileCount.
		/// </summary>
		public int LogRetainFileCount { get; }
		/// <summary>
		/// Get logFileCountPerArchive.
		/// </summary>
		public int LogFileCountPerArchive { get; }
		/// <summary>
		/// Get base URL for Saferpay SZN.
		/// </summary>
		public string SaferpayBaseUrl { get; }
		/// <summary>
		/// Get API key for omni channel host.
		/// </summary>
		public string OmnichannelAPIKey { get; }
		/// <summary>
		/// Get API secret for omni channel host.
		/// </summary>
		public string OmnichannelAPISecret { get; }
		/// <summary>
		/// Get omni channel host.
		/// </summary>
		public string OmnichannelHostURL { get; }
		/// <summary>
		/// Get omni channel host timeout.
		/// </summary>
		public int OmnichannelHostTimeout { get; }
		/// <summary>
		/// Get a list of transaction types for which omni channel should be used (if supported).
		/// </summary>
		public List<SOLVEFEN.TimApi.Constants.TransactionType> PreferOmniChannel { get; }
		/// <summary>
		/// Get timeout for responses to SIXml requests (currently transactions).
		/// </summary>
		public int SIXmlRequestTimeout { get; }
		/// <summary>
		/// Get value for property <code>maxWaitForIdleAfterBusy</code>.
		/// </summary>
		public int MaxWaitForIdleAfterBusy { get; }
		/// <summary>
		/// Get value for property <code>connectTimeout</code>.
		/// </summary>
		public int ConnectTimeout { get; }
		/// <summary>
		/// Get list of enabled hacks, see <code>TerminalSettings::Hacks</code>.
		/// </summary>
		public List<int> EnabledHacks { get; }


		/// <summary>
		/// Returns the stored list itself, not a copy, so a change made through it is seen by every
		/// later reader of EnabledHacks.
		/// </summary>
		internal List<int> getEnabledHacks() {
			return EnabledHacks;
		}


		/// <summary>
		/// Get a string representation of all terminal settings.
		/// </summary>
		/// <returns>Dump of all terminal settings (multi-line).</returns>
		public override string ToString() {
			// The key and secret are dereferenced with no null check, so ToString requires both to
			// be non-null. The mask keeps only the length: a 6-character key prints as ******.
			string hiddenAPIKey = new String('*', this.OmnichannelAPIKey.Length);
			string hiddenAPISecret = new String('*', this.OmnichannelAPISecret.Length);
			// Unlike the key and secret, credentials may be null. Null appends nothing after
			// "saferpayCredentials=".
			string hiddenSaferpayCredentials = this.SaferpayCredentials != null ? new String('*', this.SaferpayCredentials.Length) : null;

			StringBuilder sb = new StringBuilder();
			sb.Append("ImmutableTerminalSettings(");
			// One line, not grouped as declared: logging settings come first. SerialPort,
			// SerialBaudrate, the Log* sink levels and EnableKeepAlive are never printed.
			sb.Append(" logdir='").Append(this.LogDir).Append('\'');
			sb.Append(" logRetainArchiveCount=").Append(this.LogRetainArchiveCount);
			sb.Append(" logRetainFileCount=").Append(this.LogRetainFileCount);
			sb.Append(" logFileCountPerArchive=").Append(this.LogFileCountPerArchive);
			sb.Append(" terminalId='").Append(this.TerminalId).Append('\'');
			sb.Append(" connectionMode=").Append(this.ConnectionMode);
			sb.Append(" connectionIPString='").Append(this.ConnectionIPString).Append('\'');
			sb.Append(" connectionIPPort=").Append(this.ConnectionIPPort);
			sb.Append(" connectionListenIPString='").Append(this.ConnectionListenIPString).Append('\'');
			sb.Append(" connectionListenIPPort=").Append(this.ConnectionListenIPPort);
			sb.Append(" broadcastInterface=").Append(this.BroadcastInterface);
			sb.Append(" connectionListen=").Append(this.ConnectionListen);
			sb.Append(" protocolType=").Append(this.ProtocolType);
			sb.Append(" integratorId=").Append(this.IntegratorId);
			sb.Append(" guides={");
			// Each guide is followed by a comma, so two guides print as {A,B,} and an empty list
			// prints as {}.
			foreach (var guide in this.Guides)
				sb.Append(guide).Append(",");
			sb.Append("}");
			sb.Append(" manufacturerFlags=").Append(this.ManufacturerFlags);
			sb.Append(" SilentLogin=").Append(this.SilentLogin);
			sb.Append(" fetchBrands=").Append(this.FetchBrands);
			sb.Append(" autoCommit=").Append(this.AutoCommit);
			sb.Append(" autoShiftManagement=").Append(this.AutoShiftManagement);
			sb.Append(" autoShutterManagement=").Append(this.AutoShutterManagement);
			sb.Append(" partialCommit=").Append(this.PartialCommit);
			sb.Append(" autoSysInfo=").Append(this.AutoSysInfo);
			sb.Append(" cardInsertionTimeout=").Append(this.CardInsertionTimeout);
			sb.Append(" cardRemovalTimeout=").Append(this.CardRemovalTimeout);
			sb.Append(" commitTimeout=").Append(this.CommitTimeout);
			sb.Append(" dcc=").Append(this.Dcc);
			sb.Append(" partialApproval=").Append(this.PartialApproval);
			sb.Append(" proceedTimeout=").Append(this.ProceedTimeout);
			sb.Append(" allowClosedCardInsert=").Append(this.AllowClosedCardInsert);
			sb.Append(" tipAllowed=").Append(this.TipAllowed);
			sb.Append(" fastNtfMode=").Append(this.FastNtfMode);
			sb.Append(" qrcTimeout=").Append(this.QRCTimeout);
			sb.Append(" lateCheckinTimeout=").Append(this.LateCheckinTimeout);
			sb.Append(" requestRepetition=").Append(this.RequestRepetition);
			sb.Append(" persistentState=").Append(this.PersistentState);
			sb.Append(" wakeupTimeout=").Append(this.WakeupTimeout);
			sb.Append(" saferpayTerminalId=").Append(this.SaferpayTerminalId);
			sb.Append(" saferpayCredentials=").Append(hiddenSaferpayCredentials);
			sb.Append(" saferpayCustomerId=").Append(this.SaferpayCustomerId);
			sb.Append(" preferOmniChannel={");
			foreach (var transactionType in this.PreferOmniChannel)
				sb.Append(transactionType).Append(",");
			sb.Append("}");
			sb.Append(" OmnichannelAPIKey=").Append(hiddenAPIKey);
			sb.Append(" OmnichannelAPISecret=").Append(hiddenAPISecret);
			sb.Append(" OmnichannelHostURL=").Append(this.OmnichannelHostURL);
			sb.Append(" OmnichannelHostTimeout=").Append(this.OmnichannelHostTimeout);
			sb.Append(" SIXmlRequestTimeout=").Append(this.SIXmlRequestTimeout);
			sb.Append(" MaxWaitForIdleAfterBusy=").Append(this.MaxWaitForIdleAfterBusy);
			sb.Append(" ConnectTimeout=").Append(this.ConnectTimeout);
			// The hacks entry is omitted entirely when the list is empty.
			if (this.EnabledHacks.Count > 0) {
				sb.Append(" hacks=").Append(this.EnabledHacks);
			}
			sb.Append(")");
			return sb.ToString();
		} // ToString


	} // class ImmutableTerminalSettings
} // namespace SIX.TimApi
