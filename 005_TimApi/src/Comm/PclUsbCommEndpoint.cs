using System;
using System.Runtime.InteropServices;
using SOLVEFEN.TimApi.Utility.Logger;

using System.Threading;


namespace SOLVEFEN.TimApi.Comm
{
    public class PclUsbCommEndpoint : CommEndpoint
    {
        #region Protocol events
        /// <summary>
        /// Protocol Disconnected event
        /// </summary>        
        public override event DisconnectedHandler OnDisconnected;

        /// <summary>
        /// Protocol Connected event
        /// </summary>
        public override event ConnectedHandler OnConnected;

        /// <summary>
        /// Protocol ConnectFailed event
        /// </summary>
        public override event ConnectFailedHandler OnConnectFailed;

        /// <summary>
        /// Protocol MessageReceived event
        /// </summary>
        public override event MessageReceivedHandler MessageReceived;
        #endregion

        #region Static Fields
        public static string LOGGER_NAME = "TimApi.Comm";
        public static string CLASS_NAME = "SIX.TimApi.Comm.PclUsbCommEndpoint";

        /// <summary>
        /// Process-wide flags, set once the service has started and once the bridge exists, so
        /// StartPclBridge does each step at most once until Dispose clears them.
        /// </summary>
        static bool IsServiceStarted = false;
        static bool IsBridgeCreated = false;
        #endregion

        private Utility.Logger.Logger logger;
        private Backends.Backend Backend;
        private ImmutableTerminalSettings Settings;

        /// <summary>
        /// Only one member of each Linux/Windows pair is set. Which one is non-null is what later
        /// code uses to choose between the Linux and Windows native calls, since those calls are
        /// static.
        /// </summary>
        private static LibPclUtilitiesLinux _LibPclUtilitiesLinux;
        private static LibPclUtilitiesWindows _LibPclUtilitiesWindows;
        private static LibPclServiceLinux _LibPclServiceLinux;
        private static LibPclServiceWindows _LibPclServiceWindows;

        /// <summary>
        /// Holds the device chosen by ActivateDevice; while either field is set, ActivateDevice
        /// returns at once, and Dispose does not clear them.
        /// </summary>
        private static LibPclUtilitiesLinux.UsbCompanionInfo? ActivatedDeviceLinux = null;
        private static LibPclUtilitiesWindows.UsbCompanionInfo? ActivatedDeviceWindows = null;

        /// <summary>
        /// Internal socket
        /// </summary>
        SocketCommEndpoint SocketEndpoint = null;

        internal PclUsbCommEndpoint(Backends.Backend backend, ImmutableTerminalSettings settings)
        {
            this.logger = new Utility.Logger.Logger(LOGGER_NAME, backend.Terminal.logger);
            // The steps run in this order because ActivateDevice and StartPclBridge choose their
            // native calls from the wrappers that LoadLibraries sets. The socket endpoint is
            // created only after the bridge on its port has been set up. If any step throws, the
            // later steps do not run.
            this.logger.LogMethod(CLASS_NAME, "<constructor>",
                delegate ()
                {
                    this.Backend = backend;
                    this.Settings = settings;

                    LoadLibraries();
                    ActivateDevice();
                    StartPclBridge();

                    this.CreateSocketEndpoint();
                }
            );
        }

        public override void Connect()
        {
            // Does nothing when the socket endpoint was never created.
            if (SocketEndpoint != null)
            {
                SocketEndpoint.Connect();
            }
        }

        public override void Disconnect()
        {
            if (SocketEndpoint != null) 
            {
                SocketEndpoint.Disconnect();
            }
        }

        public override void Dispose()
        {
            this.logger.LogMethod(CLASS_NAME, "Dispose",
                delegate ()
                {
                    // Disconnects the socket but leaves SocketEndpoint set. The service is stopped
                    // only if the shared flag shows it was started, and the Linux or Windows stop
                    // call is chosen by which service wrapper is loaded.
                    if (SocketEndpoint != null)
                        SocketEndpoint.Disconnect();

                    if (IsServiceStarted)
                    {
                        if (_LibPclServiceLinux != null)
                        {
                            LibPclServiceLinux.stopPclService();
                        }
                        else
                        {
                            LibPclServiceWindows.stopPclService();
                        }
                        IsServiceStarted = false;
                        logger.info("PCL service stopped");
                    }
                    // Clearing the bridge flag makes the next constructor add the bridge again.
                    // The activated device and the loaded wrappers stay in place, so activation is
                    // not repeated.
                    IsBridgeCreated = false;
                }
            );
        }

        /// <summary>
        /// Send a message
        /// </summary>
        /// <param name="msg">Message to send</param>
        public bool SendMessage(SIXmlMsgData msg)
        {
            // Returns the socket endpoint's result, or true when there is no socket endpoint.
            if (SocketEndpoint != null) 
            {
                return SocketEndpoint.SendMessage(msg);
            }
            return true;
        }

        /// <summary>
        /// Send a message
        /// </summary>
        /// <param name="channel">Channel to use [0/1/2]</param>
        /// <param name="message">Message byte array to send</param>
        public override void SendMessage(int channel, byte[] message)
        {
            if (SocketEndpoint != null)
            {
                SocketEndpoint.SendMessage(channel, message);
            }
        }

        /// <summary>
        /// Check if connection is established
        /// </summary>
        /// <returns>Returns true if connection is established, false otherwise</returns>
        public override bool isConnected()
        {
            if (SocketEndpoint != null)
            {
                return SocketEndpoint.isConnected();
            }
            return false;
        }

        public static bool IsLinux
        {
            get
            {
                // Numeric platform values 4, 6 and 128 count as Linux; every other value selects
                // the Windows libraries.
                int p = (int)Environment.OSVersion.Platform;
                return (p == 4) || (p == 6) || (p == 128);
            }
        }

        private void LoadLibraries()
        {
            // Each pair is created only when neither member exists yet, so once any instance has
            // loaded a wrapper, later calls load nothing. Creating the wrapper object only records
            // the OS choice; the native library is bound when one of its static extern methods is
            // first called.
            if ((_LibPclUtilitiesLinux == null) && (_LibPclUtilitiesWindows == null))
            {
                if (IsLinux)
                {
                    if (_LibPclUtilitiesLinux == null)
                    {
                        logger.info("Loading library PclUtilities");
                        _LibPclUtilitiesLinux = new LibPclUtilitiesLinux();
                    }
                }
                else
                {
                    if (_LibPclUtilitiesWindows == null)
                    {
                        logger.info("Loading library PclUtilities");
                        _LibPclUtilitiesWindows = new LibPclUtilitiesWindows();
                    }
                }    
            }

            if ((_LibPclServiceLinux == null) && (_LibPclServiceWindows == null))
            {
                if (IsLinux)
                {
                    logger.info("Loading library PCLService");
                    _LibPclServiceLinux = new LibPclServiceLinux();
                }
                else
                {
                    logger.info("Loading library PCLService");
                    _LibPclServiceWindows = new LibPclServiceWindows();
                }
            }
        }

        private void ActivateDevice()
        {
            // Runs once per process: a device activated by an earlier instance is reused, even
            // after Dispose.
            if (ActivatedDeviceLinux != null || ActivatedDeviceWindows != null)
            {
                return;
            }

            int _zero = 0;
            int _dwSize = 0;
           
            int _result;

            // The Windows branch is taken when the Windows utilities wrapper is loaded; otherwise
            // the Linux one is used.
            if (_LibPclUtilitiesWindows != null)
            {
                // The first call passes no buffer, to learn the needed size: _zero receives the
                // size value and _dwSize the entry count. ERROR_NOT_ENOUGH_MEMORY is accepted
                // alongside SUCCESS because there was no buffer to fill.
                _result = LibPclUtilitiesWindows.getUSBDevices(null, ref _zero, ref _dwSize);
                if ((_result != LibPclUtilitiesWindows.SUCCESS) && (_result != LibPclUtilitiesWindows.ERROR_NOT_ENOUGH_MEMORY))
                    throw new System.Exception("Listing devices failed: " + _result);

                // Turns the size into an array length with one extra slot; for example, a size of
                // 520 gives 520 / 260 + 1 = 3 entries.
                int size = _zero / LibPclUtilitiesWindows.SIZE_USBCOMPANIONINFO + 1;

                LibPclUtilitiesWindows.UsbCompanionInfo[] _usbCompanions = new LibPclUtilitiesWindows.UsbCompanionInfo[size];

                // The second call fills the array, and this time only SUCCESS is accepted.
                _result = LibPclUtilitiesWindows.getUSBDevices(_usbCompanions, ref _zero, ref _dwSize);
                if (_result != LibPclUtilitiesWindows.SUCCESS)
                    throw new System.Exception("Listing devices failed: " + _result);

                logger.info(string.Format("Found PCL devices: {0}", _dwSize));
                // Logs every array slot, including any slot beyond the reported entry count.
                foreach (LibPclUtilitiesWindows.UsbCompanionInfo p in _usbCompanions)
                {
                    logger.info(string.Format("- port='{0}' name='{1}' activated={2}", new string(p.szPort), new string(p.szName), p.fActivated != 0 ? "yes" : "no"));
                }

                // An empty device list throws here, before any device is activated.
                if (_dwSize == 0)
                {
                    logger.log(Level.SEVERE, "No PCL device found.");
                    throw new System.Exception("No PCL device found");
                }

                logger.info(string.Format("Using PCL device '{0}', port '{1}'", new string(_usbCompanions[0].szName), new string(_usbCompanions[0].szPort)));
                // The first listed device is always the one activated. Any non-zero result throws,
                // and 0 is also the Windows SUCCESS value.
                _result = LibPclUtilitiesWindows.activateUSBDevice(_usbCompanions[0].szPort);
                if (_result != 0)
                {
                    logger.log(Level.SEVERE, string.Format("PCL activate device failed: Unknown PCL error {0}", _result));
                    throw new System.Exception(string.Format("PCL activate device failed: Unknown PCL error {0}", _result));
                }
                else
                {
                    logger.info("PCL device activated");
                    ActivatedDeviceWindows = _usbCompanions[0];
                }
            }
            else
            {
                
                // Same two-call pattern as on Windows, but the Linux library has its own codes
                // (SUCCESS is 1), and the array is sized from the entry count rather than the size
                // value.
                _result = LibPclUtilitiesLinux.getUSBDevices(null, ref _zero, ref _dwSize);
                switch (_result)
                {
                    case LibPclUtilitiesLinux.SUCCESS:
                    case LibPclUtilitiesLinux.ERROR_NOT_ENOUGH_MEMORY:
                        break;
                    default:
                        throw new System.Exception("Listing devices failed: " + _result);
                }

                LibPclUtilitiesLinux.UsbCompanionInfo[] _usbCompanions = new LibPclUtilitiesLinux.UsbCompanionInfo[_dwSize];

                _result = LibPclUtilitiesLinux.getUSBDevices(_usbCompanions, ref _zero, ref _dwSize);
                if (_result != LibPclUtilitiesLinux.SUCCESS)
                    throw new System.Exception("Listing devices failed: " + _result);

                logger.info(string.Format("Found PCL devices: {0}", _dwSize));
                foreach (LibPclUtilitiesLinux.UsbCompanionInfo p in _usbCompanions)
                {
                    logger.info(string.Format("- port='{0}' name='{1}' activated={2}", new string(p.szPort), new string(p.szName), p.fActivated != 0 ? "yes" : "no"));
                }

                // With no entries the array is empty, so the loop above logs nothing before this
                // throw.
                if (_dwSize == 0)
                {
                    logger.log(Level.SEVERE, "No PCL device found.");
                    throw new System.Exception("No PCL device found");
                }

                logger.info(string.Format("Using PCL device '{0}', port '{1}'", new string(_usbCompanions[0].szName), new string(_usbCompanions[0].szPort)));
                _result = LibPclUtilitiesLinux.activateUSBDevice(_usbCompanions[0].szPort);
                // Every result other than SUCCESS throws. 3 and 4 equal
                // ERROR_UNABLE_TO_READ_COM_PORT and ERROR_READ_NOTHING and share one message.
                switch (_result)
                {
                    case LibPclUtilitiesLinux.SUCCESS:
                        logger.info("PCL device activated");
                        ActivatedDeviceLinux = _usbCompanions[0];
                        break;
                    case LibPclUtilitiesLinux.ERROR_UNABLE_TO_WRITE_PROPERTIES_FILE://PCL activate device failed
                        logger.log(Level.SEVERE, "PCL activate device failed: COM port can't be write in properties file. This may be due to issue during creation of directory in home.");
                        throw new System.Exception("PCL activate device failed: COM port can't be write in properties file. This may be due to issue during creation of directory in home.");
                    case LibPclUtilitiesLinux.ERROR_NAME_IS_NULL:
                        logger.log(Level.SEVERE, "PCL activate device failed: Name of terminal is null. This may be due to trace activated or no terminal on some port.");
                        throw new System.Exception("PCL activate device failed: Name of terminal is null. This may be due to trace activated or no terminal on some port.");
                    case 3:
                        logger.log(Level.SEVERE, "PCL activate device failed: This may be due to port which is doesn't mounted");
                        throw new System.Exception("PCL activate device failed: This may be due to port which is doesn't mounted");
                    case 4:
                        logger.log(Level.SEVERE, "PCL activate device failed: This may be due to port which is doesn't mounted");
                        throw new System.Exception("PCL activate device failed: This may be due to port which is doesn't mounted");
                    default:
                        logger.log(Level.SEVERE, string.Format("PCL activate device failed: Unknown PCL error {0}", _result));
                        throw new System.Exception(string.Format("PCL activate device failed: Unknown PCL error {0}", _result));
                }


            }

        }

        private void StartPclBridge()
        {
            // Both service libraries report a successful start as 1. Any other value throws and
            // leaves IsServiceStarted false, so a later instance tries again.
            if (!IsServiceStarted)
            {
                if (_LibPclServiceLinux != null)
                {
                    if (LibPclServiceLinux.startPclService() != 1)
                    {
                        throw new System.Exception("Failed starting PCL service");
                    }
                }
                else
                {
                    if (LibPclServiceWindows.startPclService() != 1)
                    {
                        throw new System.Exception("Failed starting PCL service");
                    }
                }


                logger.info("PCL service started");
                IsServiceStarted = true;
            }

            if (!IsBridgeCreated)
            {
                int result;

                if (_LibPclServiceLinux != null)
                {
                    // Port 7784 must match ConnectionIPPort in CreateSocketEndpoint, because the
                    // socket endpoint is configured for that same local port.
                    result = LibPclServiceLinux.addDynamicBridge(7784, 0);
                }
                else
                {
                    result = LibPclServiceWindows.addDynamicBridge(7784, 0);
                }



                // Retries only while the result is -5, making up to five more calls 200 ms apart,
                // so at most about one extra second is spent. For example, the sequence -5, -5, 0
                // succeeds after roughly 400 ms; any other code ends the loop at once.
                for (int i = 0; (result == -5) && (i < 5); i++)
                {
                    Thread.Sleep(200);
                    if (_LibPclServiceLinux != null)
                    {
                        result = LibPclServiceLinux.addDynamicBridge(7784, 0);
                    }
                    else
                    {
                        result = LibPclServiceWindows.addDynamicBridge(7784, 0);
                    }
                }


                // -2, a bridge that already exists, is treated like 0 and sets IsBridgeCreated.
                // Every other code throws, including a -5 still present after all retries.
                switch (result)
                {
                    case 0:
                        logger.info("PCL bridge created");                        
                        IsBridgeCreated = true;
                        break;
                    case -1:
                        logger.log(Level.SEVERE, "PCL bridge failed: No more dynamic bridges available");
                        throw new System.Exception("PCL bridge failed: No more dynamic bridges available");
                    case -2:
                        logger.info("PCL bridge failed: Bridge already exists");                        
                        IsBridgeCreated = true;
                        break;
                    case -3:
                        logger.log(Level.SEVERE, "PCL bridge failed: Issue during thread creation");
                        throw new System.Exception("PCL bridge failed: Issue during thread creation");
                    case -4:
                        logger.log(Level.SEVERE, "PCL bridge failed: Bridge initialization failed");
                        throw new System.Exception("PCL bridge failed: Bridge initialization failed");
                    case -5:
                        logger.log(Level.SEVERE, "PCL bridge failed: PCL service is not started");
                        throw new System.Exception("PCL bridge failed: PCL service is not started");
                    default:
                        logger.log(Level.SEVERE, "PCL bridge failed: Unknown PCL error");
                        throw new System.Exception("PCL bridge failed: Unknown PCL error");
                }
            }
        }

        /// <summary>
        /// These handlers re-raise the socket endpoint's events as this endpoint's own; the null
        /// check skips the call when nobody has subscribed.
        /// </summary>
        public void internalOnConnected()
        {
            if (this.OnConnected != null)
            {
                this.OnConnected();
            }
        }

        public void internalOnConnectFailed(int error)
        {
            if (this.OnConnectFailed != null)
            {
                this.OnConnectFailed(error);
            }
        }

        public void internalOnDisconnected()
        {
            if (this.OnDisconnected != null)
            {
                this.OnDisconnected();
            }
        }

        public void internalMessageReceived(SIXmlMsgData data)
        {
            if (this.MessageReceived != null)
            {
                this.MessageReceived(data);
            }
        }

        #region Linux native methods
        public class LibPclUtilitiesLinux
        {
            public const string DllPath = "libPclUtilities.so";

            public const int PORT_SIZE = 16;

            public const int MAX_NAME_SIZE = 248;

            /// <summary>
            /// Linux codes differ from the Windows ones: success is 1 here, and ERROR_NAME_IS_NULL
            /// is 0.
            /// </summary>
            public const int SUCCESS = 1;

            /// <summary>
            /// Name = NULL
            /// </summary>
            public const int ERROR_NAME_IS_NULL = 0;

            public const int ERROR_NOT_ENOUGH_MEMORY = 2;

            public const int ERROR_UNABLE_TO_READ_COM_PORT = 3;
            
            public const int ERROR_READ_NOTHING = 4;

            /// <summary>
            /// Failed to write com port information in properties file
            /// because failed to create properties file
            /// </summary>
            public const int ERROR_UNABLE_TO_WRITE_PROPERTIES_FILE = 6;

            /// <summary>
            /// Field order and the SizeConst values must match the native structure, because
            /// ByValArray places each array inline at that fixed length.
            /// </summary>
            public struct UsbCompanionInfo
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = PORT_SIZE)]
                public char[] szPort;
                public int fActivated;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_NAME_SIZE)]
                public char[] szName;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = PORT_SIZE)]
                public char[] szSymbPort;
            }

            /// <summary>
            /// getUSBDevices writes the size into pdwSize and the entry count into pdwEntries.
            /// ActivateDevice also calls it with a null array to query those values.
            /// </summary>
            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int getUSBDevices([Out] UsbCompanionInfo[] pCompanions, ref int pdwSize, ref int pdwEntries);

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int activateUSBDevice(char[] pCom);            
        }
        #endregion

        #region Windows native methods
        public class LibPclUtilitiesWindows
        {
            public const string DllPath = "PclUtilities.dll";
            /// <summary>
            /// PORT_SIZE is 7 here against 16 on Linux, and this struct has no symbolic port field,
            /// so the two structs are not interchangeable.
            /// </summary>
            public const int PORT_SIZE = 7;
            public const int MAX_NAME_SIZE = 248;
            public const int SUCCESS = 0;
            public const int ERROR_NOT_ENOUGH_MEMORY = 8;

            /// <summary>
            /// Divisor that ActivateDevice uses to turn the size value from getUSBDevices into an
            /// array length.
            /// </summary>
            public const int SIZE_USBCOMPANIONINFO = 260;
            /// <summary>
            /// CharSet.Unicode marshals the char arrays as UTF-16, matching the Unicode entry
            /// points declared below.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public struct UsbCompanionInfo
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = PORT_SIZE)]
                public char[] szPort;
                public int fActivated;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_NAME_SIZE)]
                public char[] szName;
            }

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            public static extern int getUSBDevices([Out] UsbCompanionInfo[] pCompanions, ref int pdwSize, ref int pdwEntries);

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            public static extern int activateUSBDevice(char[] pCom);
            


        }
        #endregion

        #region Linux native methods
        /// <summary>
        /// startPclService reports success as 1, and addDynamicBridge returns 0 or one of the
        /// negative codes that StartPclBridge handles.
        /// </summary>
        public class LibPclServiceLinux
        {
            public const string DllPath = "libPCLService.so";

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int startPclService();

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int stopPclService();

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int addDynamicBridge(int port, int direction);
        }
        #endregion

        #region Windows native methods
        /// <summary>
        /// Same three entry points and result codes as the Linux service wrapper, bound to the
        /// Windows library.
        /// </summary>
        public class LibPclServiceWindows
        {
            public const string DllPath = "PCLService.dll";

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int startPclService();

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int stopPclService();

            [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
            public static extern int addDynamicBridge(int port, int direction);
        }
        #endregion

        private void CreateSocketEndpoint()
        {
            TerminalSettings settings = new TerminalSettings();
            settings.TerminalId = this.Settings.TerminalId;
            settings.ConnectionMode = Constants.ConnectionMode.ON_FIX_IP;
            settings.ConnectionIPPort = 7784;
            settings.LogFileCountPerArchive = this.Settings.LogFileCountPerArchive;
            settings.LogRetainArchiveCount = this.Settings.LogRetainArchiveCount;
            settings.LogRetainFileCount = this.Settings.LogRetainFileCount;
            settings.ConnectionIPString = "127.0.0.1";
            settings.LogDir = this.Settings.LogDir;


            this.SocketEndpoint = new SocketCommEndpoint(this.Backend, new ImmutableTerminalSettings(settings));

            // These subscriptions are what carry the socket's events to this endpoint's
            // subscribers through the internal handlers.
            this.SocketEndpoint.OnConnected += this.internalOnConnected;
            this.SocketEndpoint.OnConnectFailed += this.internalOnConnectFailed;
            this.SocketEndpoint.OnDisconnected += this.internalOnDisconnected;
            this.SocketEndpoint.MessageReceived += this.internalMessageReceived;
        }
    }
}
