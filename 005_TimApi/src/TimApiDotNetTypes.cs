/*
 * Holds the settings and status types that callers exchange with the terminal API.
 * TerminalSettings starts from built-in defaults, and either constructor overlays one section of a
 * key=value configuration file. loadConfigFile reads every section into nested dictionaries.
 * applyLoadedConfig then maps each key onto a property through its clamping setter, and throws on
 * unknown keys or values. TerminalStatus holds connection, management, card reader and transaction
 * state, which can be reset to disconnected or copied. ThirdPartyAppPayload, Total and TrxDetail
 * are mostly read-only carriers filled by their constructors, and each type's ToString builds a
 * one-line text form.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using System.Reflection;

namespace SOLVEFEN.TimApi
{
    /**
     * Terminal configuration
     */
    public class TerminalSettings
    {
        /** Terminal Id. */
        public string TerminalId { get; set; } = "";

        /** Connection type. */
        public Constants.ConnectionMode ConnectionMode { get; set; } = Constants.ConnectionMode.BROADCAST;

        /** TCP destination IP. */
        public string ConnectionIPString { get; set; } = "";

        /** TCP destination port. */
        public int ConnectionIPPort { get; set; } = 7784;

        /** TCP listen IP. */
        public string ConnectionListenIPString { get; set; } = "";

        /** TCP listen port. */
        public int ConnectionListenIPPort { get; set; } = 7784;

        /** Broadcast interface address used, use 0.0.0.0 for default. */
        public string BroadcastInterface { get; set; } = "";

        /** TCP listen mode for incoming connection. */
        public bool ConnectionListen { get; set; } = false;

        /** Serial port device, use COM1 for default. */
        public string SerialPort { get; set; } = "COM1";

        /** Serial port baudrate, use 115200 for default. */
        public int SerialBaudrate { get; set; } = 115200;

        /** Protocol type */
        public Constants.ProtocolType ProtocolType { get; set; } = Constants.ProtocolType.Sixml;

        /** Logging target directory */
        public string LogDir { get; set; } = ".";

        /// <summary>
        /// The four Log* strings have no default and stay null unless the configuration file sets
        /// them; applyLoadedConfig copies the file text across without any check.
        /// </summary>
        public string LogTerminal { get; set; }
        public string LogBackend { get; set; }
        public string LogStateMachine { get; set; }
        public string LogComm { get; set; }

        /** Retain logfile which has been archived because of log rotation (days) */
        public int LogRetainArchiveCount { get; set; } = 3;

        /** Retain count of logfiles (count = RetainLogFileCount + 1 [the current one]) */
        public int LogRetainFileCount { get; set; } = 7;

        /** Logfiles per Archive */
        public int LogFileCountPerArchive { get; set; } = 30;

        /// <summary>
        /// Kept as text and defaulting to "0"; the file's IntegratorId key overwrites it verbatim.
        /// </summary>
        public string IntegratorId { get; set; } = "0";

        /** Guides to be activated. */
        public List<Constants.Guides> Guides { get; set; } = new List<Constants.Guides> {
            Constants.Guides.Retail };

        /** Flags gathered from ManufacturerFlags enum. */
        public int ManufacturerFlags { get; set; } = 0;

        /** Bit mask of SilentLogin guides. */
        public int SilentLogin { get; set; } = 0;

        /** Automatic fetching of terminal brands. */
        public bool FetchBrands { get; set; } = false;


        /** Automatic committing of batch data. */
        public bool? AutoCommit { get; set; } = null;

        /** Automatic fetching and opening of transaction shift. */
        public bool AutoShiftManagement { get; set; } = true;

        /** Automatically manage the terminal's shutter state according to the terminal's state. */
        public bool AutoShutterManagement { get; set; } = true;

        /** Allow partial commit if possible. */
        public bool? PartialCommit { get; set; } = true;


        /** Query terminal info synchronously after StartOfDay. */
        public bool AutoSysInfo { get; set; } = true;

        /** Wait n seconds for successful card insert. */
        public int CardInsertionTimeout { get; set; } = 60;

        /** Wait for n seconds for successful card removement. */
        public int CardRemovalTimeout { get; set; } = 60;

        /** Wait for n seconds until the batch has been committed. */
        public int CommitTimeout { get; set; } = 60;


        /** Disable Dynamic Currency Conversion by setting this member to false. */
        public bool Dcc { get; set; } = true;

        /** Allow partial approvals. */
        public bool PartialApproval { get; set; } = false;

        /** Wait for n seconds before sending a proceed to the terminal after pressing correct key. */
        public int ProceedTimeout { get; set; } = 60;

        /** You can tell the terminal to suppress the tip input. */
        public bool TipAllowed { get; set; } = true;

        /** Enable fast NOTIFICATION transitions */
        public bool FastNtfMode { get; set; } = false;


        /** Wait for n seconds until the local QRC transaction is confirmed by the web user. */
        public int QRCTimeout { get; set; } = 600;

        /** Terminal resets transaction state after n seconds (or 0 to to not reset at all) */
        public int LateCheckinTimeout { get; set; } = 0;

        /** Repeat request after host timeout n times */
        public int RequestRepetition { get; set; } = 0;

        /** ConnectionStatus, ManagementStatus, ... (typically up to 20 seconds) remain stored on
              every connect. Otherwise, the State is reset on every connect */
        public bool PersistentState { get; set; } = false;

        /** Wait n seconds for terminal wakeup */
        public int WakeupTimeout { get; set; } = 20;

        /** Send Keep Alive Messages (enabled by default) */
        public bool EnableKeepAlive { get; set; } = true;

        /** Allow classic card insert / transaction without available open shift */
        public bool AllowClosedCardInsert { get; set; } = false;

        /** Saferpay Terminal Id */
        public string SaferpayTerminalId { get; set; } = null;

        /** Saferpay Credentials */
        public string SaferpayCredentials { get; set; } = null;

        /** Saferpay Customer Id */
        public string SaferpayCustomerId { get; set; } = null;

        /** Omnichannel API Key */
        public string OmnichannelAPIKey { get; set; } = null;

        /** Omnichannel API Secret */
        public string OmnichannelAPISecret { get; set; } = null;

        /** Omnichannel API Host URL, if present used instead of production url */
        public string OmnichannelHostURL { get; set; } = null;

        /// <summary>
        /// Backing value for OmnichannelHostTimeout; its starting value of 20 already meets the
        /// setter's minimum of 10.
        /// </summary>
        private int _omnichannelHostTimeout = 20;

        /** Timeout OMC TimApi Host in seconds (for integration test, min value 10 seconds) */
        public int OmnichannelHostTimeout
        {
            get { return _omnichannelHostTimeout; }
            // Clamps rather than rejects: any value under 10 is stored as 10, so 5 becomes 10
            // while 15 stays 15. Once written through this property, the getter never returns less
            // than 10.
            set
            {
                long min_timeout = 10;
                if (value < min_timeout)
                {
                    _omnichannelHostTimeout = (int)min_timeout;
                }
                else
                {
                    _omnichannelHostTimeout = value;
                }
            }
        }

        /** Saferpay BaseUrl */
        public string SaferpayBaseUrl { get; set; } = "https://www.saferpay.com/api";

        /** Ogone BaseUrl */
        public string OgoneBaseUrl { get; set; } = null;

        /** Prefer OmnichannelAPI for given transaction types */
        public List<Constants.TransactionType> PreferOmniChannel { get; set; } = new List<Constants.TransactionType>();

        /// <summary>
        /// Backing value for SIXmlRequestTimeout, starting at 300 seconds.
        /// </summary>
        private int _SIXmlRequestTimeout = 300;

        /** SIXmlBackend SIXml reqeust and response timeout in seconds */
        public int SIXmlRequestTimeout
        {
            get { return _SIXmlRequestTimeout; }
            // Values under 3 are raised to 3, so 0 or a negative number becomes 3 while 45 stays
            // 45; no upper limit is applied.
            set
            {
                long min_timeout = 3;
                if (value < min_timeout)
                {
                    _SIXmlRequestTimeout = (int)min_timeout;
                }
                else
                {
                    _SIXmlRequestTimeout = value;
                }
            }
        }

        /**
         * workaround for M0558 (Sleep Mode) terminal firmware problems
         * --> set to 0 to disable the workaround
         */
        public int _MaxWaitForIdleAfterBusy = 10; // 10 secs

        /// <summary>
        /// Reads and writes the public _MaxWaitForIdleAfterBusy field, whose default of 10 is
        /// already even; assigning the field directly skips this setter's rounding.
        /// </summary>
        public int MaxWaitForIdleAfterBusy
        {
            get
            {
                return _MaxWaitForIdleAfterBusy;
            }
            set
            {
                // Negative input is first raised to 0, then integer division by 2 followed by
                // multiplication by 2 drops an odd remainder: 7 gives 6, 1 gives 0, -4 gives 0 and
                // 10 stays 10. The stored result is always an even number of zero or more.
                _MaxWaitForIdleAfterBusy = Math.Max(value, 0) / 2 * 2; /* use only even numbers >= 0 */
            }
        }

        /// <summary>
        /// Public backing field for ConnectTimeout, 30 by default; like _MaxWaitForIdleAfterBusy,
        /// it can be assigned without going through the setter's clamp.
        /// </summary>
        public int _ConnectTimeout = 30;

        /** Timeout to connect to terminal
         *
         * (currently only for Bug-4877). OTHER PARTS OF THIS API HAVE CONNECT TIMEOUTS THAT AREN'TS
         * OBEYING THIS SETTING YET.
         */
        public int ConnectTimeout
        {
            get
            {
                return _ConnectTimeout;
            }
            set
            {
                // Negative values are stored as 0 and there is no other bound, so -5 gives 0 and
                // 45 stays 45.
                this._ConnectTimeout = Math.Max(value, 0);
            }
        }
        
        /** Whether to enable hacks, using [Hacks] pseudo-enum */
        public List<int> EnabledHacks { get; set; } = new List<int>();

        /// <summary>
        /// Static and writable, so each TerminalSettings instance reads whatever file name this
        /// holds at construction time; loadConfigFile combines it first with the current directory
        /// and then with the assembly's directory.
        /// </summary>
        public static string PathTimApiCfg = "TimApi.cfg";

        /// <summary>
        /// Starts from the property defaults and overlays only the [global] section, if the file
        /// has one; a missing file or section leaves every default in place. Any ArgumentException
        /// or number conversion error raised by applyLoadedConfig escapes this constructor.
        /// </summary>
        public TerminalSettings()
        {
            var cfg = loadConfigFile(PathTimApiCfg);
            if (cfg.ContainsKey("global"))
            {
                var globalSettings = cfg["global"];
                if (globalSettings != null)
                {
                    this.applyLoadedConfig(globalSettings);
                }
            }
        }

        /// <summary>
        /// Prefers a section named exactly deviceId and falls back to [global] only when no such
        /// section exists. The two sections are never merged, so a device section must repeat any
        /// global key it needs; with sections [global] and [T1], new TerminalSettings("T1") applies
        /// only [T1].
        /// </summary>
        public TerminalSettings(string deviceId)
        {
            var cfg = loadConfigFile(PathTimApiCfg);
            Dictionary<string, string> termSettings;
            // TryGetValue leaves termSettings null when the key is absent, and the fallback test
            // below relies on that.
            cfg.TryGetValue(deviceId, out termSettings);
            if (termSettings == null)
                cfg.TryGetValue("global", out termSettings);
            if (termSettings != null)
            {
                this.applyLoadedConfig(termSettings);
            }
        }

        /// <summary>
        /// Parses a simple INI-style file into a map of section name to key/value pairs. Each line
        /// is trimmed; lines shorter than three characters and lines starting with '#' are ignored.
        /// A line of the form [name] opens a new section, and any other line is split at its first
        /// '=' and added to the current section. Key lines that come before any section header are
        /// dropped.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> loadConfigFile(string filename)
        {
            var cfgContent = new Dictionary<string, Dictionary<string, string>>();

            // Looks in the process's current directory first and only then next to the executing
            // assembly, so a file in the working directory wins.
            string filePath = Directory.GetCurrentDirectory();
            filePath = Path.Combine(filePath, filename);
            if (!File.Exists(filePath))
            {
                // The first module's FullyQualifiedName is the path of the assembly's module file;
                // its directory becomes the second search location.
                filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                filePath = Path.Combine(filePath, filename);
            }
            if (!File.Exists(filePath))
            {
                // When neither location has the file, an empty dictionary is returned, which both
                // constructors treat as having no overrides.
                return cfgContent;
            }
            try
            {
                // The using block closes the reader even when a parse error jumps to the catch
                // below.
                using (var reader = new StreamReader(filePath))
                {
                    string line;
                    Dictionary<string, string> currSection = null;
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();
                        // Drops blank lines and lines too short to hold a key, '=' and a value:
                        // "a=" has two characters and is skipped, while "a=1" is kept.
                        if (line.Length < 3)
                        {
                            continue;
                        }
                        // Only a '#' in the first column after trimming marks a comment; a '#'
                        // later in a line stays part of the key or value.
                        if (line[0] == '#')
                        {
                            continue;
                        }
                        // A line that starts with '[' but lacks a closing ']' is skipped entirely
                        // rather than parsed as a key line.
                        if (line[0] == '[')
                        {
                            if (line[line.Length - 1] == ']')
                            {
                                string sectionName = line.Substring(1, line.Length - 2).Trim();
                                currSection = new Dictionary<string, string>();
                                // Dictionary.Add throws on a repeated section name; the catch
                                // below absorbs the exception, so parsing stops there and only the
                                // sections read so far are returned.
                                cfgContent.Add(sectionName, currSection);
                            }
                            else
                            {
                                continue;
                            }
                        }
                        // Section header lines also reach this split; "[global]" has no '=',
                        // yields one piece and is skipped by the length test. Limiting the split
                        // to two pieces keeps any further '=' in the value, so "Url=a=b" gives key
                        // "Url" and value "a=b".
                        string[] item = line.Split(new[] { '=' }, 2);
                        if (item.Length != 2)
                        {
                            continue;
                        }
                        if (currSection != null)
                        {
                            // Key and value are both trimmed, so "Dcc = On" stores "Dcc" mapped to
                            // "On". A key repeated within one section makes Add throw, which also
                            // ends parsing through the catch.
                            currSection.Add(item[0].Trim(), item[1].Trim());
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached both after a full read and after an exception, so the result may hold only
            // the sections and keys read before a failure.
            return cfgContent;
        }

        /// <summary>
        /// Applies each key of one section to its matching property, in dictionary enumeration
        /// order. An unknown key or enum-like value throws ArgumentException, and Convert.ToInt32
        /// throws on non-numeric text, so the first bad entry aborts the call. All key and value
        /// comparisons are case-sensitive.
        /// </summary>
        private void applyLoadedConfig(Dictionary<string, string> config)
        {
            foreach (var keyval in config)
            {
                switch (keyval.Key)
                {
                    case "LogDir":
                        this.LogDir = keyval.Value;
                        break;
                    case "LogRetainArchiveCount":
                        this.LogRetainArchiveCount = Convert.ToInt32(keyval.Value);
                        break;
                    case "LogRetainFileCount":
                        this.LogRetainFileCount = Convert.ToInt32(keyval.Value);
                        break;
                    case "LogFileCountPerArchive":
                        this.LogFileCountPerArchive = Convert.ToInt32(keyval.Value);
                        break;
                    case "LogTerminal":
                        this.LogTerminal = keyval.Value;
                        break;
                    case "LogBackend":
                        this.LogBackend = keyval.Value;
                        break;
                    case "LogStateMachine":
                        this.LogStateMachine = keyval.Value;
                        break;
                    case "LogComm":
                        this.LogComm = keyval.Value;
                        break;
                    case "TerminalId":
                        this.TerminalId = keyval.Value;
                        break;
                    case "ConnectionMode":
                        // Maps the file's names onto the enum: Broadcast, OnFixIP, Serial and
                        // None. Anything else, including a different letter case, throws
                        // ArgumentException.
                        switch (keyval.Value)
                        {
                            case "Broadcast":
                                this.ConnectionMode = Constants.ConnectionMode.BROADCAST;
                                break;
                            case "OnFixIP":
                                this.ConnectionMode = Constants.ConnectionMode.ON_FIX_IP;
                                break;
                            case "Serial":
                                this.ConnectionMode = Constants.ConnectionMode.SERIAL;
                                break;
                            case "None":
                                this.ConnectionMode = Constants.ConnectionMode.NONE;
                                break;
                            default:
                                throw new ArgumentException("Unknown value '" + keyval.Value + "'");
                        }
                        break;
                    case "ConnectionIPString":
                        this.ConnectionIPString = keyval.Value;
                        break;
                    case "ConnectionIPPort":
                        // Port numbers are converted but not range-checked, so a value such as 0
                        // or 70000 is stored as written.
                        this.ConnectionIPPort = Convert.ToInt32(keyval.Value);
                        break;
                    case "ConnectionListenIPString":
                        this.ConnectionListenIPString = keyval.Value;
                        break;
                    case "ConnectionListenIPPort":
                        this.ConnectionListenIPPort = Convert.ToInt32(keyval.Value);
                        break;
                    case "BroadcastInterface":
                        this.BroadcastInterface = keyval.Value;
                        break;
                    case "ConnectionListen":
                        // Boolean keys treat only the exact texts "On" and "Yes" as true; any
                        // other text, including "on" or "true", sets false rather than keeping the
                        // default.
                        this.ConnectionListen = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "SerialPort":
                        this.SerialPort = keyval.Value;
                        break;
                    case "SerialBaudrate":
                        this.SerialBaudrate = Convert.ToInt32(keyval.Value);
                        break;
                    case "ProtocolType":
                        // Only "SIXMLTCP" is accepted, and it maps to
                        // Constants.ProtocolType.Sixml; any other text throws.
                        switch (keyval.Value)
                        {
                            case "SIXMLTCP":
                                this.ProtocolType = Constants.ProtocolType.Sixml;
                                break;
                            default:
                                throw new ArgumentException("Unknown value '" + keyval.Value + "'");
                        }
                        break;
                    case "SilentLogin":
                        this.SilentLogin = Convert.ToInt32(keyval.Value);
                        break;
                    case "FetchBrands":
                        this.FetchBrands = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "AutoCommit":
                        // AutoCommit is nullable, but the file can only make it true or false; it
                        // stays null only when the key is absent.
                        this.AutoCommit = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "AutoShiftManagement":
                        this.AutoShiftManagement = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "AutoShutterManagement":
                        //Compatibiltiy functionality if the old parameter is used replace its value
                        if (keyval.Value == "On" || keyval.Value == "Yes")
                        {
                            this.PartialCommit = true;
                        }
                        else if (keyval.Value == "Off" || keyval.Value == "No")
                        {
                            this.PartialCommit = false;
                        }
                        else
                        {
                            this.PartialCommit = null;
                        }
                        break;
                    case "PartialCommit":
                        this.PartialCommit = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "AutoSysInfo":
                        this.AutoSysInfo = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "CardInsertionTimeout":
                        this.CardInsertionTimeout = Convert.ToInt32(keyval.Value);
                        break;
                    case "CardRemovalTimeout":
                        this.CardRemovalTimeout = Convert.ToInt32(keyval.Value);
                        break;
                    case "CommitTimeout":
                        this.CommitTimeout = Convert.ToInt32(keyval.Value);
                        break;
                    case "Dcc":
                        this.Dcc = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "PartialApproval":
                        this.PartialApproval = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "ProceedTimeout":
                        this.ProceedTimeout = Convert.ToInt32(keyval.Value);
                        break;
                    case "TipAllowed":
                        this.TipAllowed = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "FastNtfMode":
                        this.FastNtfMode = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "QRCTimeout":
                        this.QRCTimeout = Convert.ToInt32(keyval.Value);
                        break;

                    case "LateCheckinTimeout":
                        this.LateCheckinTimeout = Convert.ToInt32(keyval.Value);
                        break;
                    case "AllowClosedCardInsert":
                        this.AllowClosedCardInsert = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "RequestRepetition":
                        this.RequestRepetition = Convert.ToInt32(keyval.Value);
                        break;
                    case "EnableKeepAlive":
                        this.EnableKeepAlive = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "PersistentState":
                        this.PersistentState = (keyval.Value == "On" || keyval.Value == "Yes");
                        break;
                    case "WakeupTimeout":
                        this.WakeupTimeout = Convert.ToInt32(keyval.Value);
                        break;
                    case "SaferpayTerminalId":
                        this.SaferpayTerminalId = keyval.Value;
                        break;
                    case "SaferpayCredentials":
                        this.SaferpayCredentials = keyval.Value;
                        break;
                    case "SaferpayCustomerId":
                        this.SaferpayCustomerId = keyval.Value;
                        break;
                    case "SaferpayBaseUrl":
                        this.SaferpayBaseUrl = keyval.Value;
                        break;
                    case "PreferOmniChannel":
                        this.PreferOmniChannel.Clear();
                        // Replaces the existing list instead of appending to it. Entries are split
                        // on ',' without trimming, so "Credit,CancelReservation" works but
                        // "Credit, CancelReservation" throws on the leading space. An empty value
                        // also throws, because splitting it yields one empty entry.
                        foreach (var item in keyval.Value.Split(new[] { ',' }))
                        {
                            switch (item)
                            {
                                case "Credit":
                                    this.PreferOmniChannel.Add(Constants.TransactionType.Credit);
                                    break;
                                case "PurchaseReservation":
                                    this.PreferOmniChannel.Add(Constants.TransactionType.PurchaseReservation);
                                    break;
                                case "CancelReservation":
                                    this.PreferOmniChannel.Add(Constants.TransactionType.CancelReservation);
                                    break;
                                default:
                                    throw new ArgumentException("Unknown value '" + item + "'");
                            }
                        }
                        break;
                    case "OmnichannelAPIKey":
                        this.OmnichannelAPIKey = keyval.Value;
                        break;
                    case "OmnichannelAPISecret":
                        this.OmnichannelAPISecret = keyval.Value;
                        break;
                    case "OmnichannelHostURL":
                        this.OmnichannelHostURL = keyval.Value;
                        break;
                    case "OmnichannelHostTimeout":
                        long min_timeout = 10;
                        this.OmnichannelHostTimeout = Convert.ToInt32(keyval.Value);
                        if (this.OmnichannelHostTimeout < min_timeout)
                        {
                            this.OmnichannelHostTimeout = (int)min_timeout;
                            throw new ArgumentException("Omnichannel host timeout is too low, min value is '" + min_timeout + "' seconds, value '" + keyval.Value + "'");
                        }
                        break;
                    case "IntegratorId":
                        this.IntegratorId = keyval.Value;
                        break;
                    case "SIXmlRequestTimeout":
                        // Routed through the SIXmlRequestTimeout setter, so a file value below 3
                        // is raised to 3.
                        this.SIXmlRequestTimeout = Convert.ToInt32(keyval.Value);
                        break;
                    case "MaxWaitForIdleAfterBusy":
                        // Routed through the setter, so an odd file value is rounded down to an
                        // even one: 15 becomes 14.
                        this.MaxWaitForIdleAfterBusy = Convert.ToInt32(keyval.Value);
                        break;
                    case "ConnectTimeout":
                        // A negative file value becomes 0 through the ConnectTimeout setter.
                        this.ConnectTimeout = Convert.ToInt32(keyval.Value);
                        break;
                    case "_EnableHacks_":
                        // Builds a fresh list rather than clearing the old one; each
                        // comma-separated entry is trimmed before conversion, so "1, 2" gives 1
                        // and 2, while a non-number throws.
                        this.EnabledHacks = new List<int>();
                        foreach (var item in keyval.Value.Split(new[] { ',' }))
                        {
                            this.EnabledHacks.Add(Convert.ToInt32(item.Trim()));
                        }
                        break;
                    default:
                        // A misspelt or unrecognised key throws instead of being ignored, so a
                        // section may hold only the names handled above.
                        throw new ArgumentException("Unknown key '" + keyval.Key + "'");
                }
            }
        }

        /// <summary>
        /// Builds a one-line description for logs with secret values masked: SaferpayCredentials,
        /// OmnichannelAPIKey and OmnichannelAPISecret are replaced by the same number of asterisks,
        /// so only their lengths show.
        /// </summary>
        public override string ToString()
        {
            var closedOmniChannelAPIKey = default(string);
            var closedOmniChannelAPISecret = default(string);
            // The key and secret are masked only as a pair; if either one is null, both masked
            // values stay null and neither is printed.
            if (this.OmnichannelAPIKey != null &&
                this.OmnichannelAPISecret != null)
            {
                closedOmniChannelAPIKey = new String('*', this.OmnichannelAPIKey.Length);
                closedOmniChannelAPISecret = new String('*', this.OmnichannelAPISecret.Length);
            }
            var closedSaferpayCredentials = default(string);
            if (this.SaferpayCredentials != null)
            {
                closedSaferpayCredentials = new String('*', this.SaferpayCredentials.Length);
            }

            var sb = new StringBuilder();
            sb.Append("TerminalSettings(");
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

            // Each guide is followed by a comma, so the default list prints as guides={Retail,}.
            sb.Append(" guides={");
            foreach (var item in this.Guides)
            {
                sb.Append(item).Append(",");
            }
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
            // A null credential leaves the masked value null, and appending a null string adds
            // nothing, so the output then reads "saferpayCredentials=".
            sb.Append(" saferpayCredentials=").Append(closedSaferpayCredentials);
            sb.Append(" saferpayCustomerId=").Append(this.SaferpayCustomerId);

            sb.Append(" preferOmniChannel={");
            foreach (var item in this.PreferOmniChannel)
            {
                sb.Append(item).Append(",");
            }
            sb.Append("}");

            // Prints the key and the secret only when both were set, in line with the masking
            // above.
            if( closedOmniChannelAPIKey != null &&
                closedOmniChannelAPISecret != null )
            {
                sb.Append(" OmnichannelAPIKey=").Append(closedOmniChannelAPIKey);
                sb.Append(" OmnichannelAPISecret=").Append(closedOmniChannelAPISecret);
            }
            sb.Append(" OmnichannelHostURL=").Append(this.OmnichannelHostURL);
            sb.Append(" OmnichannelHostTimeout=").Append(this.OmnichannelHostTimeout);
            sb.Append(" SIXmlRequestTimeout=").Append(this.SIXmlRequestTimeout);
            sb.Append(" MaxWaitForIdleAfterBusy=").Append(this.MaxWaitForIdleAfterBusy);
            sb.Append(" ConnectTimeout=").Append(this.ConnectTimeout);

            // The hacks entry is added only when at least one hack number is listed.
            if (this.EnabledHacks.Count > 0)
            {
                sb.Append(" hacks=").Append(this.EnabledHacks);
            }
            sb.Append(")");
            return sb.ToString();
        }
    }

    /*
     * Terminal status to be returned from GetTerminalStatus().
     */
    public class TerminalStatus
    {
        /// <summary>
        /// Used by Copy; starts from the disconnected state. m_sleepModeStatus keeps its field
        /// initializer WakingUp, because setDisconnected does not touch it.
        /// </summary>
        internal TerminalStatus()
        {
            this.setDisconnected();
        }

        /// <summary>
        /// Stores each argument as given; the displayContent list and the cardData and finalAmount
        /// objects are kept by reference, so later changes to them show through this status.
        /// </summary>
        public TerminalStatus(
                List<string> displayContent,
                Constants.ConnectionStatus connectionStatus,
                Constants.ManagementStatus managementStatus,
                Constants.CardReaderStatus cardReaderStatus,
                Constants.TransactionStatus transactionStatus,
                Constants.SleepModeStatus sleepModeStatus,
                bool receiptInformation,
                CardData cardData,
                bool swUpdateAvailable,
                AmountFinal finalAmount,
                bool OwnRisk2ActivationStatus)
        {
            this.m_displayContent = displayContent;
            this.m_ConnectionStatus = connectionStatus;
            this.m_managementStatus = managementStatus;
            this.m_cardReaderStatus = cardReaderStatus;
            this.m_transactionStatus = transactionStatus;
            this.m_sleepModeStatus = sleepModeStatus;
            this.m_receiptInformation = receiptInformation;
            this.m_cardData = cardData;
            this.m_swUpdateAvailable = swUpdateAvailable;
            this.m_finalAmount = finalAmount;
            this.OwnRisk2ActivationStatus = OwnRisk2ActivationStatus;
        }

        /// <summary>
        /// Written by the constructors, Copy, setDisconnected and the ConnectionStatus setter; the
        /// other status fields have no public setter.
        /// </summary>
        Constants.ConnectionStatus m_ConnectionStatus;
        public Constants.ConnectionStatus ConnectionStatus
        {
            get
            {
                return this.m_ConnectionStatus;
            }
            // Writes only when the value differs; the stored result is the same either way.
            set
            {
                if (this.m_ConnectionStatus != value)
                {
                    this.m_ConnectionStatus = value;
                }
            }
        }

        Constants.ManagementStatus m_managementStatus;
        public Constants.ManagementStatus ManagementStatus
        {
            get
            {
                return this.m_managementStatus;
            }
        }

        Constants.CardReaderStatus m_cardReaderStatus;
        public Constants.CardReaderStatus CardReaderStatus
        {
            get
            {
                return this.m_cardReaderStatus;
            }
        }

        Constants.TransactionStatus m_transactionStatus;
        public Constants.TransactionStatus TransactionStatus
        {
            get
            {
                return this.m_transactionStatus;
            }
        }

        /// <summary>
        /// Starts as WakingUp; only the public constructor and Copy overwrite it, and
        /// setDisconnected leaves it unchanged.
        /// </summary>
        Constants.SleepModeStatus m_sleepModeStatus = Constants.SleepModeStatus.WakingUp; 
        public Constants.SleepModeStatus SleepModeStatus
        {
            get
            {
                return this.m_sleepModeStatus;
            }
        }

        bool m_receiptInformation;
        public bool ReceiptInformation
        {
            get
            {
                return this.m_receiptInformation;
            }
        }

        CardData m_cardData;
        public CardData CardData
        {
            get
            {
                return this.m_cardData;
            }
        }

        bool m_swUpdateAvailable;
        public bool SwUpdateAvailable
        {
            get
            {
                return this.m_swUpdateAvailable;
            }
        }

        /// <summary>
        /// The internal constructor fills this initial list with "Disconnected"; the public
        /// constructor replaces it with the caller's list.
        /// </summary>
        List<string> m_displayContent = new List<string>();
        public List<string> DisplayContent
        {
            get
            {
                // Returns the live list rather than a copy, so a caller that adds or removes lines
                // changes this status object.
                return this.m_displayContent;
            }
        }

        AmountFinal m_finalAmount;
        public AmountFinal FinalAmount
        {
            get
            {
                return this.m_finalAmount;
            }
        }

        /// <summary>
        /// Private setter: set only by the constructors, Copy and setDisconnected.
        /// </summary>
        public bool OwnRisk2ActivationStatus
        {
            get;
            private set;
        }

        /// <summary>
        /// Makes a new status whose display lines sit in a separate list, so editing the copy's
        /// DisplayContent leaves this one alone. The copy's card data is set to null, and
        /// finalAmount is shared by reference rather than cloned.
        /// </summary>
        public TerminalStatus Copy()
        {
            // The internal constructor first gives the copy the disconnected state, with
            // "Disconnected" as its only display line, and the assignments below then overwrite
            // it.
            var copy = new TerminalStatus();
            copy.m_ConnectionStatus = this.m_ConnectionStatus;
            copy.m_managementStatus = this.m_managementStatus;
            copy.m_cardReaderStatus = this.m_cardReaderStatus;
            copy.m_transactionStatus = this.m_transactionStatus;
            copy.m_receiptInformation = this.m_receiptInformation;
            copy.m_sleepModeStatus = this.m_sleepModeStatus;
            copy.m_cardData = null;
            // Removes the "Disconnected" line added by setDisconnected before copying, so the
            // copy's display lines match this object's exactly.
            copy.m_displayContent.Clear();
            foreach (var item in m_displayContent)
            {
                copy.m_displayContent.Add(item);
            }
            copy.m_finalAmount = this.m_finalAmount;
            copy.OwnRisk2ActivationStatus = this.OwnRisk2ActivationStatus;
            return copy;
        }

        /// <summary>
        /// Resets to disconnected: management closed, card reader closed, transaction idle, a
        /// single "Disconnected" display line, and no card data or final amount. Sleep mode,
        /// receipt information and the software-update flag keep their current values.
        /// </summary>
        internal void setDisconnected()
        {
            this.m_ConnectionStatus = Constants.ConnectionStatus.Disconnected;
            this.m_managementStatus = Constants.ManagementStatus.Closed;
            this.m_cardReaderStatus = Constants.CardReaderStatus.CardReaderClosed;
            this.m_transactionStatus = Constants.TransactionStatus.Idle;
            this.m_displayContent.Clear();
            this.m_displayContent.Add("Disconnected");
            this.m_cardData = null;
            this.m_finalAmount = null;
            this.OwnRisk2ActivationStatus = false;
        }

        /// <summary>
        /// Status fields whose enum value is numerically 0 are left out, so the zero member of each
        /// enum never appears. Each display line is followed by a backslash, so lines "A" and "B"
        /// print as DisplayContent=( A\B\).
        /// </summary>
        public override string ToString()
        {
            var strBuf = new StringBuilder();
            strBuf.Append("SIXmlTerminalStatus");
            strBuf.Append("(");
            if (this.m_ConnectionStatus != 0)
            {
                strBuf.Append(" ConnectionStatus=").Append(this.m_ConnectionStatus);
            }
            if (this.m_managementStatus != 0)
            {
                strBuf.Append(" ManagementStatus=").Append(this.m_managementStatus);
            }
            if (this.m_cardReaderStatus != 0)
            {
                strBuf.Append(" CardReaderStatus=").Append(this.m_cardReaderStatus);
            }
            if (this.m_transactionStatus != 0)
            {
                strBuf.Append(" TransactionStatus=").Append(this.m_transactionStatus);
            }
            if (this.m_cardData != null)
            {
                strBuf.Append(" CardData=").Append(this.m_cardData);
            }
            if (this.m_displayContent != null)
            {
                strBuf.Append(" DisplayContent=( ");
                foreach (var item in m_displayContent)
                {
                    strBuf.Append(item).Append("\\");
                }
                strBuf.Append(")");
            }
            if (this.m_finalAmount != null)
            {
                strBuf.Append(" finalAmount=").Append(this.m_finalAmount);
            }
            strBuf.Append(" SwUpdateAvailable=").Append(this.m_swUpdateAvailable);
            strBuf.Append(" OwnRisk2ActivationStatus=").Append(OwnRisk2ActivationStatus);
            strBuf.Append(")");
            return strBuf.ToString();
        }
    }

    /**
     * >> THIRD PARTY APP MODE INTERFACE
     */
    public class ThirdPartyAppPayload
    {
        /// <summary>
        /// Both values are stored as given; the byte array is kept by reference, so changes the
        /// caller makes to it afterwards show in Data.
        /// </summary>
        public ThirdPartyAppPayload(
                Constants.ThirdPartyAppId thirdPartyAppId,
                byte[] data)
        {
            this.ThirdPartyAppId = thirdPartyAppId;
            this.Data = data;
        }

        /** Third party application ID */
        public Constants.ThirdPartyAppId ThirdPartyAppId
        {
            // Get-only auto-properties can be assigned only in the constructor, so the id and the
            // array reference never change afterwards.
            get;
        }

        /** Application data */
        public byte[] Data
        {
            get;
        }

        public override string ToString()
        {
            var strBuf = new StringBuilder();
            strBuf.Append("ThirdPartyAppPayload(");
            strBuf.Append("thirdPartyAppId=").Append(this.ThirdPartyAppId);
            strBuf.Append(" data=").Append(this.Data);
            strBuf.Append(")");
            return strBuf.ToString();
        }
    }
    /**
     * << THIRD PARTY APP MODE INTERFACE
     */

    public class Total
    {
        /// <summary>
        /// Keeps the supplied trxDetails list itself as childNodes, replacing the field's
        /// initializer list; currency and exponent are stored unchanged and returned by getCurrency
        /// and getExponent.
        /// </summary>
        public Total( int count,
                      Amount amountSum,
                      Amount amountSumTip,
                      Amount amountSumOther,
                      List<TrxDetail> trxDetails,
                      string currency,
                      int exponent )
        {
            this.m_count = count;
            this.m_amountSum = amountSum;
            this.m_amountSumTip = amountSumTip;
            this.m_amountSumOther = amountSumOther;
            this.childNodes = trxDetails;
            this.m_currency = currency;
            this.m_exponent = exponent;
        }

        /// <summary>
        /// Empties the list shared with whoever built this Total, because childNodes is the
        /// caller's list rather than a copy; Count and the sums keep their values.
        /// </summary>
        internal void ClearChilds()
        {
            childNodes.Clear();
        }

        /// <summary>
        /// Internal fields let code in this assembly set the totals directly, while outside callers
        /// see only read-only properties.
        /// </summary>
        internal int m_count;
        public int Count
        {
            get
            {
                return m_count;
            }
        }

        internal Amount m_amountSum;
        public Amount AmountSum
        {
            get
            {
                return m_amountSum;
            }
        }

        internal Amount m_amountSumTip;
        public Amount AmountSumTip
        {
            get
            {
                return m_amountSumTip;
            }
        }

        internal Amount m_amountSumOther;
        public Amount AmountSumOther
        {
            get
            {
                return m_amountSumOther;
            }
        }

        internal string m_currency;
        internal int m_exponent;
        /// <summary>
        /// This empty initializer list is replaced in the constructor by the caller's list.
        /// </summary>
        internal List<TrxDetail> childNodes = new List<TrxDetail>();

        public string getCurrency()
        {
            return m_currency;
        }

        public int getExponent()
        {
            return m_exponent;
        }

        /// <summary>
        /// Returns the same list object as childNodes, so it is empty after ClearChilds and
        /// reflects any change made through the caller's reference.
        /// </summary>
        public List<TrxDetail> TrxDetails
        {
            get
            {
                return childNodes;
            }
        }

        /// <summary>
        /// Null amounts, a null detail list and a null currency are left out; count is never
        /// printed and exponent always is.
        /// </summary>
        public override string ToString()
        {
            var strBuf = new StringBuilder("Total(");
            if (this.m_amountSum != null)
            {
                strBuf.Append("amountSum=").Append(this.m_amountSum);
            }
            if (this.m_amountSumTip != null)
            {
                strBuf.Append(" amountSumTip=").Append(this.m_amountSumTip);
            }
            if (this.m_amountSumOther != null)
            {
                strBuf.Append(" amountSumOther=").Append(this.m_amountSumOther);
            }
            if (this.childNodes != null)
            {
                strBuf.Append(" trxDetails=").Append(this.childNodes);
            }
            if (this.m_currency != null)
            {
                strBuf.Append(" currency=").Append(this.m_currency);
            }
            strBuf.Append(" exponent=").Append(this.m_exponent);
            return strBuf.ToString();
        }
    }

    public class TrxDetail
    {
        /// <summary>
        /// Stores every argument unchanged; markup and markupExponent are kept as two separate
        /// values that nothing here combines. DccFlag is the only value that can change afterwards,
        /// through its public setter.
        /// </summary>
        public TrxDetail( bool dccFlag,
                          Constants.TransactionType transactionType,
                          int count,
                          Amount amountSum,
                          Amount amountSumTip,
                          Amount amountSumOther,
                          string aid,
                          long markup,
                          long markupExponent )
        {
            this.m_dccFlag = dccFlag;
            this.m_transactionType = transactionType;
            this.m_count = count;
            this.m_amountSum = amountSum;
            this.m_amountSumTip = amountSumTip;
            this.m_amountSumOther = amountSumOther;
            this.m_aid = aid;
            this.m_markup = markup;
            this.m_markupExponent = markupExponent;
        }

        /// <summary>
        /// The false and 0 initializers are always overwritten, because the constructor is the only
        /// way to create an instance.
        /// </summary>
        internal bool m_dccFlag = false;
        public bool DccFlag
        {
            get
            {
                return m_dccFlag;
            }
            set
            {
                m_dccFlag = value;
            }
        }

        internal Constants.TransactionType m_transactionType;
        public Constants.TransactionType TransactionType
        {
            get
            {
                return m_transactionType;
            }
        }

        internal int m_count = 0;
        public int Count
        {
            get
            {
                return m_count;
            }
        }

        internal Amount m_amountSum;
        public Amount AmountSum
        {
            get
            {
                return m_amountSum;
            }
        }

        internal Amount m_amountSumTip;
        public Amount getAmountSumTip()
        {
            return m_amountSumTip;
        }

        internal Amount m_amountSumOther;
        public Amount getAmountSumOther()
        {
            return m_amountSumOther;
        }

        internal string m_aid;
        public string getAid()
        {
            return m_aid;
        }

        internal long m_markup;
        public long getMarkup()
        {
            return m_markup;
        }

        internal long m_markupExponent;
        public long getMarkupExponent()
        {
            return m_markupExponent;
        }

        /// <summary>
        /// A transaction type with numeric value 0 and null amounts or aid are left out; dccFlag,
        /// count, markup and markupExponent are always printed.
        /// </summary>
        public override string ToString()
        {
            var strBuf = new StringBuilder("TrxDetail(");
            strBuf.Append("dccFlag=").Append(this.m_dccFlag);
            if (this.m_transactionType != 0)
            {
                strBuf.Append(" transactionType=").Append(this.m_transactionType);
            }
            strBuf.Append(" count=").Append(this.m_count);
            if (this.m_amountSum != null)
            {
                strBuf.Append(" amountSum =").Append(this.m_amountSum);
            }
            if (this.m_amountSumTip != null)
            {
                strBuf.Append(" amountSumTip=").Append(this.m_amountSumTip);
            }
            if (this.m_amountSumOther != null)
            {
                strBuf.Append(" amountSumOther=").Append(this.m_amountSumOther);
            }
            if (this.m_aid != null)
            {
                strBuf.Append(" aid=").Append(this.m_aid);
            }
            strBuf.Append(" markup=").Append(this.m_markup);
            strBuf.Append(" markupExponent=").Append(this.m_markupExponent);
            strBuf.Append(")");
            return strBuf.ToString();
        }
    }

} // SIX.TimApi
