/*
 * Runs an HDLC-style, byte-stuffed framed link over a serial port and carries length-prefixed
 * messages across it as numbered, acknowledged information frames. Opening the port starts three
 * worker threads. Receive unframes incoming bytes, checks the FCS, answers information frames with
 * RR and corrupt frames with REJ, wakes Send on RR or REJ, and turns UA and RD frames into
 * state-machine events. Ready reassembles the received payload chunks into SIXmlMsgData and raises
 * MessageReceived, while Send frames each outgoing chunk and waits for its acknowledgement. Link
 * setup and teardown run in a state machine fed through MessageHandler events, resending SABM or
 * DISC on a timer until a UA arrives or the retries run out.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections;
using System.IO.Ports;

using SOLVEFEN.TimApi.Utility;
using SOLVEFEN.TimApi.Utility.Logger;
using SOLVEFEN.TimApi.Backends;

namespace SOLVEFEN.TimApi.Comm
{
    /// <summary>
    /// MessageHandler.MsgSend and SetTimer are given this instance as the target, and OnMessage
    /// passes each message it gets to OnEventSm. So Connect, Disconnect and the timer act only
    /// through the state machine, never directly.
    /// </summary>
    public class SerialCommEndpoint : CommEndpoint, MessageTarget
    {
        public static string LOGGER_NAME = "TimApi.Comm";
        public static string CLASS_NAME = "SIX.TimApi.Comm.SerialCommEndpoint";

        /// <summary>
        /// Sizes receiveBuffer, and bounds payload chunks at 4096 - 40 = 4056 bytes in
        /// SendSIXmlMsg. sendBuffer is twice this size because byte stuffing can turn every byte
        /// into two.
        /// </summary>
        public const int HDLC_MAX_FRAME_SIZE = 4096;
        /// <summary>
        /// Milliseconds: the period of the SABM/DISC retry timer, and the base of the Send thread's
        /// wait for an RR or REJ.
        /// </summary>
        public const int TIMEOUT_ACK = 700;
        /// <summary>
        /// Sets both the number of timer expiries before connect or disconnect gives up, and the
        /// number of writes per information frame.
        /// </summary>
        public const int MAX_RETRY = 3;
        /// <summary>
        /// Stuffing rule used by IntoSendBuffer, IntoRrBuffer and ReadRaw: a data byte equal to the
        /// flag or the escape is sent as escape followed by byte XOR 0x20. For example, 0x7E goes
        /// out as 7D 5E and 0x7D as 7D 5D.
        /// </summary>
        public const int HDLC_FLAG = 0x7E;
        public const int HDLC_ESC = 0x7D;
        public const int HDLC_ESCMASK = 0x20;
        public const int HDLC_ADDRESS = 0xFF;
        /// <summary>
        /// Control-byte layouts decoded in Receive: an information frame has bit 0 clear and its
        /// send number in bits 1-3. A supervisory frame has low bits 01 and its number in bits 5-7,
        /// and an unnumbered frame has low bits 11. FT_UNKNOWN is only an internal marker for
        /// frames to drop.
        /// </summary>
        public const int FT_I_DATA = 0x00;
        public const int FT_U_DATA = 0x03;
        public const int FT_RR = 0x01;
        public const int FT_REJ = 0x05;
        public const int FT_SABM = 0x2F;
        public const int FT_DISC = 0x43;
        public const int FT_UA = 0x73;
        public const int FT_RD = 0x53;
        public const int FT_UNKNOWN = 0xFF;
        /// <summary>
        /// The FCS starts at FCS_INIT and is complemented before sending, low byte first. Receive
        /// runs HDLC_CRC over address, control, data and the two FCS bytes, and accepts the frame
        /// only if the result equals FCS_GOOD.
        /// </summary>
        public const int FCS_INIT = 0xFFFF;
        public const int FCS_GOOD = 0xF0B8;

        /// <summary>
        /// Each thread sets its running flag when it starts. CloseSerialPort clears the flag and
        /// then aborts the thread, whose loop breaks on ThreadAbortException at its blocking
        /// points.
        /// </summary>
        private Thread receiveThread = null;
        private bool receiveThreadRunning = false;
        private Thread sendThread = null;
        private bool sendThreadRunning = false;
        private Thread readyThread = null;
        private bool readyThreadRunning = false;

        Logger logger = null;

        private ImmutableTerminalSettings m_Settings;

        internal SerialCommEndpoint(Backends.Backend backend, ImmutableTerminalSettings settings)
        {
            this.logger = new Logger(LOGGER_NAME, backend.Terminal.logger);
            this.logger.LogMethod(CLASS_NAME, "<constructor>", new Logger.CodeBlock(() =>
            {
                this.m_Settings = settings;
                // Besides opening the port, speed feeds the Send thread's per-frame
                // acknowledgement timeout.
                this.speed = settings.SerialBaudrate;
            }));

            // The port and its threads start as soon as the object exists, before any Connect. If
            // opening fails, the failure is only logged here, and the connect handler tries to
            // open the port again.
            this.OpenSerialPort();
        }

        //Comm.CommEndpoint events
        public override event DisconnectedHandler OnDisconnected;
        public override event ConnectedHandler OnConnected;
        public override event ConnectFailedHandler OnConnectFailed;
        public override event MessageReceivedHandler MessageReceived;
        /// <summary>
        /// Handles every event delivered for this endpoint. smLog collects the trace that
        /// OnEventSm, ProcessHandler and SetStateSm append for this one event, and it is logged as
        /// a single line afterwards. An exception from the state machine is logged and reported as
        /// false.
        /// </summary>
        public bool OnMessage(Utility.Message msg)
        {
            bool ret = false;

            smLog = "";
            try
            {
                ret = OnEventSm(msg.type, msg);
            }
            catch (Exception e)
            {
                this.logger.log(Level.SEVERE, string.Format("OnEventSm: {0}", e.ToString()));
            }
            if (smLog.Length > 1)
            {
                this.logger.log(Level.FINE, smLog);
            }

            return ret;
        }
        public string GetClassName()
        {
            return "SIXmlSerialPort";
        }
        public string GetStateName()
        {
            return StateName(state);
        }
        //Comm.CommEndpoint Members:
        public override void Connect()
        {
            // Only posts E_CONNECT. OnEventSm acts on it in SP_DISCONNECTED and ignores it in
            // every other state.
            MessageHandler.MsgSend(Utility.MessageType.E_CONNECT, this);
        }
        public override void Disconnect()
        {
            // Only posts E_DISCONNECT, which OnEventSm handles only in SP_CONNECTED.
            MessageHandler.MsgSend(Utility.MessageType.E_DISCONNECT, this);
        }
        public override void Dispose()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Queues a whole message. If it is now the only queued message and the link is
        /// SP_CONNECTED, it is sent at once. Otherwise it waits for the Send thread, or for entry
        /// into SP_CONNECTED, to call SendNextSendMsg. The mutex is released before that call,
        /// because SendNextSendMsg takes sendQueueMutex itself to dequeue. The result is true in
        /// every case.
        /// </summary>
        public bool SendMessage(SIXmlMsgData msg)
        {
            sendQueueMutex.WaitOne();
            sixmlMsgQueue.Enqueue(msg);
            if ((sixmlMsgQueue.Count == 1) && (state == StateType.SP_CONNECTED))
            {
                sendQueueMutex.ReleaseMutex();
                SendNextSendMsg();
                return true;
            }

            sendQueueMutex.ReleaseMutex();
            return true;
        }

        public override void SendMessage(int channel, byte[] message)
        {
            SIXmlMsgData msg = new SIXmlMsgData(channel, message);
            this.SendMessage(msg);
        }

        /// <summary>
        /// Reflects Connected, DisConnected and RaiseExceptionConnect, not the state field, so it
        /// can differ from state.
        /// </summary>
        public override bool isConnected()
        {
            return m_isConnected;
        }

        /// <summary>
        /// Posts E_DISCONNECT and then stops the worker threads and closes the port immediately,
        /// without waiting for that event to be handled.
        /// </summary>
        public void Cleanup()
        {
            Disconnect();
            this.CloseSerialPort();
        }

        /// <summary>
        /// State-machine adapter. It returns 1 so that ProcessHandler and SetStateSm count it as
        /// success even when nothing was queued.
        /// </summary>
        private int SendNextSendMsg(Utility.Message msg)
        {
            SendNextSendMsg();
            return 1;
        }
        /// <summary>
        /// Takes at most one message off sixmlMsgQueue and hands it to SendSIXmlMsg, which splits
        /// it into chunks for the Send thread. An empty queue returns without effect. This method
        /// does not look at the link state; callers decide when to call it.
        /// </summary>
        protected void SendNextSendMsg()
        {
            SIXmlMsgData msg = null;
            sendQueueMutex.WaitOne();
            if (sixmlMsgQueue.Count > 0)
            {
                msg = (SIXmlMsgData)sixmlMsgQueue.Dequeue();
            }
            else
            {
                sendQueueMutex.ReleaseMutex();
                return;
            }
            sendQueueMutex.ReleaseMutex();

            if (msg == null)
            {
                return;
            }

            SendSIXmlMsg(msg);
        }

        #region SIXmlSerialport rewrite
        int speed = 115200;
        /// <summary>
        /// Chunks built by SendSIXmlMsg and consumed by the Send thread, guarded by mutexSend.
        /// </summary>
        Queue<byte[]> SendQueue = new Queue<byte[]>();
        Mutex mutexSend = new Mutex();
        /// <summary>
        /// Serializes com.Write between the Send thread, the Receive thread's RR/REJ replies and
        /// the state machine's SABM/DISC frames, so two frames never interleave on the wire.
        /// </summary>
        Mutex mutexComWrite = new Mutex();
        /// <summary>
        /// Receive sets isAcked (true for RR, false for REJ) before signalling this event, and Send
        /// reads isAcked only after its wait returns.
        /// </summary>
        private AutoResetEvent eventReceiveReady = new AutoResetEvent(false);
        bool isAcked = false;
        SerialPort com = null;
        /// <summary>
        /// Holds the unstuffed bytes of the frame being received, without the flags. iReceiveBuffer
        /// counts them, and receiveState is 0 between frames, 1 inside a frame and 2 right after an
        /// escape byte.
        /// </summary>
        byte[] receiveBuffer = new byte[HDLC_MAX_FRAME_SIZE];
        int iReceiveBuffer = 0;
        private int receiveState = 0;
        byte[] sendBuffer = new byte[2 * HDLC_MAX_FRAME_SIZE];
        private int iSendBuffer = 0;
        /// <summary>
        /// Builds short control frames. SABM is the longest: flag, address, control and version
        /// make 4 bytes, the stuffed FCS adds up to 4, and the closing flag brings it to 9, which
        /// fits in 10.
        /// </summary>
        private byte[] rrBuffer = new byte[10];
        private int iRrBuffer = 0;
        private AutoResetEvent newSendEvent = new AutoResetEvent(false);
        /// <summary>
        /// Incremented before every information frame, so the first frame after ClearAll carries
        /// number 1. Only the low three bits go on the wire, cycling 1..7, 0.
        /// </summary>
        private byte sendFN = 0;
        private byte receiveFN = 0xFF;
        /// <summary>
        /// The last accepted information-frame number, used to drop retransmitted duplicates. 0xFF
        /// can never equal a 3-bit number, so the first frame after a reset is always accepted.
        /// </summary>
        private byte oldReceiveFN = 0xFF;
        private AutoResetEvent newReadyEvent = new AutoResetEvent(false);
        /// <summary>
        /// Payload chunks passed from Receive to Ready, guarded by mutexReady, with newReadyEvent
        /// set after each enqueue.
        /// </summary>
        Queue<byte[]> ReadyQueue = new Queue<byte[]>();
        Mutex mutexReady = new Mutex();
        /// <summary>
        /// Reset to MAX_RETRY by ClearAll on every state entry, and counted down by IsRetryFinish.
        /// </summary>
        private int retryCounter = MAX_RETRY;
        /// <summary>
        /// Sent as the single information byte of the SABM frame.
        /// </summary>
        private byte m_TransportLayerVersion = 0x01;

        /// <summary>
        /// Does nothing if the port is already open. The port uses 8 data bits, no parity and one
        /// stop bit. The 10 s ReadTimeout makes Receive's blocking read throw TimeoutException now
        /// and then, which Receive catches and retries. The threads start only after a successful
        /// Open, and false tells the connect handler to report a failed connect.
        /// </summary>
        private bool OpenSerialPort()
        {
            if (com != null)
            {
                return true;
            }
            try
            {
                com = new SerialPort(m_Settings.SerialPort, speed, Parity.None, 8, StopBits.One);
                com.ReadTimeout = 10000;
                com.Open();
            }
            catch (Exception ex)
            {
                logger.log(Level.SEVERE, "ERROR: SIXmlPort could not open port {0}", ex.ToString());
                com = null;
                return false;
            }
            receiveThread = new Thread(new ThreadStart(Receive));
            receiveThread.Priority = ThreadPriority.AboveNormal;
            receiveThread.Start();
            sendThread = new Thread(new ThreadStart(Send));
            sendThread.Start();
            readyThread = new Thread(new ThreadStart(Ready));
            readyThread.Start();
            return true;
        }
        private bool CloseSerialPort()
        {
            if (com == null)
            {
                return true;
            }
            if (receiveThread != null)
            {
                receiveThreadRunning = false;
                receiveThread.Abort();
                receiveThread = null;
            }
            if (sendThread != null)
            {
                sendThreadRunning = false;
                sendThread.Abort();
                sendThread = null;
            }
            if (readyThread != null)
            {
                readyThreadRunning = false;
                readyThread.Abort();
                readyThread = null;
            }
            try
            {
                if (com != null)
                {
                    com.Close();
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.SEVERE, "ERROR: SIXmlPort could not close port {0}", ex.ToString());
            }
            com = null;
            return true;
        }
        /// <summary>
        /// Rebuilds messages from chunks. The first chunk of a message starts with a big-endian
        /// two-byte length equal to payload length + 1, then the protocol byte, then data. For
        /// example, a 10000-byte payload arrives as a header 0x27 0x11 (10001) and chunks of 4056,
        /// 4056 and 1888 data bytes. MessageReceived fires once iBuffer reaches 10000.
        /// </summary>
        private void Ready()
        {
            SIXmlMsgData msg = null;
            readyThreadRunning = true;
            int iBuffer = 0;
            int maxBuffer = 0;
            byte[] buffer;
            while (readyThreadRunning)
            {
                // The loop drains everything queued before waiting. Because the event auto-resets
                // and is set after each enqueue, a chunk added between the Count check and WaitOne
                // leaves it signalled, so no chunk is missed.
                while (ReadyQueue.Count > 0)
                {
                    mutexReady.WaitOne();
                    try
                    {
                        buffer = ReadyQueue.Dequeue();
                        mutexReady.ReleaseMutex();
                    }
                    catch
                    {
                        mutexReady.ReleaseMutex();
                        break;
                    }

                    // iBuffer == 0 means the next chunk must be a header chunk. A chunk shorter
                    // than 3 bytes, or with a zero length field, is skipped.
                    if (iBuffer == 0)
                    {
                        if (buffer.Length < 3)
                        {
                            continue;
                        }
                        maxBuffer = (buffer[0] << 8) + buffer[1];
                        if (maxBuffer < 1)
                        {
                            continue;
                        }
                        msg = new SIXmlMsgData();
                        msg.prot = (ProtocolTypes)buffer[2];
                        // Subtracts the protocol byte counted in the length field. A length field
                        // of 1 gives an empty payload, which is delivered right away because 0 >=
                        // 0.
                        maxBuffer--;
                        msg.message = new byte[maxBuffer];
                        try
                        {
                            Array.Copy(buffer, 3, msg.message, 0, buffer.Length - 3);
                            iBuffer = buffer.Length - 3;
                        }
                        catch
                        {
                            // A chunk that does not fit the announced length throws in Array.Copy.
                            // Resetting iBuffer drops the partial message, and the next chunk is
                            // parsed as a new header.
                            iBuffer = 0;
                        }
                    }
                    else
                    {
                        try
                        {
                            Array.Copy(buffer, 0, msg.message, iBuffer, buffer.Length);
                            iBuffer += buffer.Length;
                        }
                        catch
                        {
                            iBuffer = 0;
                        }
                    }
                    if (iBuffer >= maxBuffer)
                    {
                        if (MessageReceived != null)
                        {
                            MessageReceived(msg);
                        }
                        iBuffer = 0;
                        msg = null;
                    }
                }
                try
                {
                    newReadyEvent.WaitOne();
                }
                catch (ThreadAbortException)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Sends a SABM frame: flag, address, control, version, FCS, flag. The address, control and
        /// version bytes are written unstuffed and none of their current values equals HDLC_FLAG or
        /// HDLC_ESC; only the FCS bytes go through IntoRrBuffer. If the port cannot be opened, it
        /// reports a failed connect and returns 0, so the state machine stays where it is.
        /// </summary>
        private int Connect(Utility.Message msg)
        {
            if (!OpenSerialPort())
            {
                RaiseExceptionConnect(msg);
                return 0;
            }
            ushort fcs = FCS_INIT;

            rrBuffer[0] = HDLC_FLAG;
            rrBuffer[1] = HDLC_ADDRESS;
            fcs = HDLC_CRC(fcs, rrBuffer[1]);
            rrBuffer[2] = FT_SABM;
            fcs = HDLC_CRC(fcs, rrBuffer[2]);
            rrBuffer[3] = m_TransportLayerVersion;
            fcs = HDLC_CRC(fcs, rrBuffer[3]);
            iRrBuffer = 4;

            // The FCS is complemented and sent low byte first, matching what Receive checks
            // against FCS_GOOD.
            fcs = (ushort)~fcs;
            IntoRrBuffer((byte)(fcs & 0xFF));
            IntoRrBuffer((byte)((fcs >> 8) & 0xFF));
            rrBuffer[iRrBuffer++] = HDLC_FLAG;
            logger.log(Level.FINER, "serial <-", rrBuffer, iRrBuffer);
            mutexComWrite.WaitOne();
            com.Write(rrBuffer, 0, iRrBuffer);
            mutexComWrite.ReleaseMutex();

            return 1;
        }

        /// <summary>
        /// Same layout as the SABM frame but with control FT_DISC and no version byte, so the FCS
        /// covers only the address and control bytes.
        /// </summary>
        private int Disconnect(Utility.Message msg)
        {
            ushort fcs = FCS_INIT;
            rrBuffer[0] = HDLC_FLAG;
            rrBuffer[1] = HDLC_ADDRESS;
            fcs = HDLC_CRC(fcs, rrBuffer[1]);
            rrBuffer[2] = FT_DISC;
            fcs = HDLC_CRC(fcs, rrBuffer[2]);
            iRrBuffer = 3;

            fcs = (ushort)~fcs;
            IntoRrBuffer((byte)(fcs & 0xFF));
            IntoRrBuffer((byte)((fcs >> 8) & 0xFF));
            rrBuffer[iRrBuffer++] = HDLC_FLAG;
            logger.log(Level.FINER, "serial <-", rrBuffer, iRrBuffer);
            mutexComWrite.WaitOne();
            com.Write(rrBuffer, 0, iRrBuffer);
            mutexComWrite.ReleaseMutex();

            return 1;
        }

        /// <summary>
        /// Runs on the UA that ends SP_CONNECTING, and is the point where isConnected turns true
        /// and OnConnected fires.
        /// </summary>
        private int Connected(Utility.Message msg)
        {
            m_isConnected = true;
            if (OnConnected != null)
            {
                OnConnected();
            }
            return 1;
        }

        /// <summary>
        /// Runs on every entry into SP_DISCONNECTED, through SetStateSm, and directly for
        /// E_SOCKET_CLOSED.
        /// </summary>
        private int DisConnected(Utility.Message msg)
        {
            m_isConnected = false;
            if (OnDisconnected != null)
            {
                OnDisconnected();
            }
            return 1;
        }

        /// <summary>
        /// Runs when the port cannot be opened and when connect retries run out.
        /// </summary>
        private int RaiseExceptionConnect(Utility.Message msg)
        {
            m_isConnected = false;
            if (OnConnectFailed != null)
            {
                OnConnectFailed(1);
            }
            return 1;
        }

        /// <summary>
        /// Resets the link to its starting point: both send queues are emptied, the frame numbers
        /// return to their initial values, the retry budget is refilled and any partly received
        /// frame is discarded. receiveFN is left unchanged.
        /// </summary>
        private int ClearAll(Utility.Message msg)
        {
            this.SendQueue.Clear();
            this.sendFN = 0;
            this.oldReceiveFN = 0xFF;
            this.retryCounter = MAX_RETRY;
            this.receiveState = 0;
            this.iReceiveBuffer = 0;
            this.sixmlMsgQueue.Clear();
            return 1;
        }
        /// <summary>
        /// Arms E_TIMER to fire after TIMEOUT_ACK. SetStateSm stops it when leaving SP_CONNECTING
        /// or SP_DISCONNECTING.
        /// </summary>
        private int StartRRTimer(Utility.Message msg)
        {
            MessageHandler.SetTimer(TIMEOUT_ACK, MessageType.E_TIMER, this);
            return 1;
        }
        private int StopRRTimer(Utility.Message msg)
        {
            MessageHandler.ClearTimer(MessageType.E_TIMER, this);
            return 1;
        }
        /// <summary>
        /// Decrements before testing. With MAX_RETRY = 3, the first two timer events return E_NO,
        /// which resends SABM or DISC, and the third returns E_YES, which gives up. So three frames
        /// go out in total. The result is fed back into OnEventSm as an event, so E_YES and E_NO
        /// must stay positive, because ProcessHandler results of 0 or less abort the transition.
        /// </summary>
        private int IsRetryFinish(Utility.Message msg)
        {
            if (--retryCounter == 0)
            {
                return (int)MessageType.E_YES;
            }
            return (int)MessageType.E_NO;
        }

        /// <summary>
        /// Between frames (receiveState 0), the read blocks for up to 5 bytes. Inside a frame, it
        /// polls BytesToRead every 10 ms and reads whatever has arrived, capped at the 200-byte
        /// scratch array.
        /// </summary>
        private void Receive()
        {
            int iBytes = 0;
            receiveState = 0;
            iReceiveBuffer = 0;
            byte[] receiveChar = new byte[200];
            receiveThreadRunning = true;
            while (receiveThreadRunning)
            {
                try
                {
                    if (this.receiveState == 0)
                    {
                        iBytes = com.Read(receiveChar, 0, 5);
                    }
                    else
                    {
                        int i = 0;
                        while (i == 0)
                        {
                            System.Threading.Thread.Sleep(10);
                            i = com.BytesToRead;
                        }
                        if (i > receiveChar.Length)
                        {
                            i = receiveChar.Length;
                        }
                        iBytes = com.Read(receiveChar, 0, i);
                    }
                }
                catch (ThreadAbortException)
                {
                    break;
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    logger.log(Level.WARNING, "ERROR: SIXmlPort Receive error {0}", ex.ToString());
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
                if (iBytes < 1)
                {
                    continue;
                }
                // ReadRaw returns true only on the closing flag. The frame must be handled here,
                // before the next byte, because ReadRaw resets iReceiveBuffer when it sees the
                // next byte in state 0.
                for (int i=0; i<iBytes; i++)
                {
                    bool s = ReadRaw(receiveChar[i]);
                    if (!s)
                    {
                        continue;
                    }
                    // Anything shorter than address, control and two FCS bytes is dropped
                    // silently.
                    if (iReceiveBuffer < 4)
                    {
                        continue;
                    }
                    if (receiveBuffer[0] != HDLC_ADDRESS)
                    {
                        logger.log(Level.FINER, "serial wrong address -> (7E)", receiveBuffer, iReceiveBuffer);
                        continue;
                    }
                    ushort crc = FCS_INIT;
                    for (int j=0; j<iReceiveBuffer; j++)
                    {
                        crc = HDLC_CRC(crc, receiveBuffer[j]);
                    }
                    logger.log(Level.FINER, "serial -> (7E)", receiveBuffer, iReceiveBuffer);
                    // A corrupt frame is answered with REJ, whose number is read from bits 1-3 as
                    // if the frame were an information frame. For example, control 0x06 gives
                    // number 3, so REJ control = 0x05 | (3 << 5) = 0x65.
                    if (crc != FCS_GOOD)
                    {
                        receiveFN = (byte)((receiveBuffer[1] >> 1) & 0x07);
                        crc = FCS_INIT;
                        rrBuffer[0] = HDLC_FLAG;
                        rrBuffer[1] = HDLC_ADDRESS;
                        crc = HDLC_CRC(crc, rrBuffer[1]);
                        rrBuffer[2] = (byte)(FT_REJ | ((receiveFN & 0x07) << 5));
                        crc = HDLC_CRC(crc, rrBuffer[2]);
                        iRrBuffer = 3;

                        crc = (ushort)~crc;
                        IntoRrBuffer((byte)(crc & 0xFF));
                        IntoRrBuffer((byte)((crc >> 8) & 0xFF));
                        rrBuffer[iRrBuffer++] = HDLC_FLAG;
                        mutexComWrite.WaitOne();
                        logger.log(Level.FINER, "serial <-", rrBuffer, iRrBuffer);
                        try
                        {
                            com.Write(rrBuffer, 0, iRrBuffer);
                        }
                        catch
                        {
                        }
                        mutexComWrite.ReleaseMutex();
                    }
                    else
                    {
                        // Removes the two FCS bytes, leaving address, control and information.
                        iReceiveBuffer -= 2;
                        byte receiveFrameType = (byte)receiveBuffer[1];
                        byte receiveFrame = 0;
                        // For unnumbered frames, UA becomes E_RR_RECEIVED and RD becomes
                        // E_SOCKET_CLOSED. Every other unnumbered type, 0x03 included (which first
                        // sets receiveFN to 0), ends up as FT_UNKNOWN and is dropped.
                        if ((receiveFrameType & 0x03) == 0x03)
                        {
                            if (receiveFrameType == 0x03)
                            {
                                receiveFrameType = FT_U_DATA;
                                receiveFN = 0;
                            }
                            if (receiveFrameType == FT_UA)
                            {
                                MessageHandler.MsgSend(MessageType.E_RR_RECEIVED, this);
                                continue; // receiveState is already zero
                            }
                            else if (receiveFrameType == FT_RD)
                            {
                                MessageHandler.MsgSend(MessageType.E_SOCKET_CLOSED, this);
                                continue; // receiveState is already zero
                            }
                            receiveFrameType = FT_UNKNOWN;
                        }
                        else if ((receiveFrameType & 0x03) == 0x01)
                        {
                            // For a supervisory frame, the number is in bits 5-7 and the low
                            // nibble picks the type. For example, 0x41 is RR with number 2, and
                            // 0xA5 is REJ with number 5.
                            receiveFrame = (byte)((receiveFrameType >> 5) & 0x7);
                            if ((receiveFrameType & 0x0F) == 0x01)
                            {
                                receiveFrameType = FT_RR;
                            }
                            else if ((receiveFrameType & 0x0F) == 0x05)
                            {
                                receiveFrameType = FT_REJ;
                            }
                            else
                            {
                                receiveFrameType = FT_UNKNOWN;
                            }
                        }
                        else
                        {
                            receiveFN = (byte)((receiveFrameType >> 1) & 0x07);
                            receiveFrameType = FT_I_DATA;
                        }
                        if (receiveFrameType == FT_UNKNOWN)
                        {
                            continue;
                        }
                        if (receiveFrameType == FT_RR)
                        {
                            // An RR or REJ only wakes Send when it carries the same 3-bit number
                            // as the frame just sent. Any other number is ignored, and Send times
                            // out.
                            if (receiveFrame == (byte)(sendFN & 0x07))
                            {
                                isAcked = true;
                                eventReceiveReady.Set();
                            }
                        }
                        else if (receiveFrameType == FT_REJ)
                        {
                            if (receiveFrame == (byte)(sendFN & 0x07))
                            {
                                isAcked = false;
                                eventReceiveReady.Set();
                            }
                        }
                        else if (receiveFrameType == FT_I_DATA)
                        {
                            // A retransmitted frame repeats the last number, so it is not queued
                            // again. It is still acknowledged below, so the peer stops resending.
                            // The queued chunk is the information field, without address and
                            // control.
                            if (oldReceiveFN != receiveFN)
                            {
                                byte[] buffer = new byte[iReceiveBuffer - 2];
                                Array.Copy(receiveBuffer, 2, buffer, 0, iReceiveBuffer - 2);
                                mutexReady.WaitOne();
                                ReadyQueue.Enqueue(buffer);
                                mutexReady.ReleaseMutex();
                                newReadyEvent.Set();
                                oldReceiveFN = receiveFN;
                            }
                            crc = FCS_INIT;
                            rrBuffer[0] = HDLC_FLAG;
                            rrBuffer[1] = HDLC_ADDRESS;
                            crc = HDLC_CRC(crc, rrBuffer[1]);
                            // The RR echoes the received frame's own number, which is the number
                            // the peer's Send loop waits for.
                            rrBuffer[2] = (byte)(FT_RR | ((receiveFN & 0x07) << 5));
                            crc = HDLC_CRC(crc, rrBuffer[2]);
                            iRrBuffer = 3;

                            crc = (ushort)~crc;
                            IntoRrBuffer((byte)(crc & 0xFF));
                            IntoRrBuffer((byte)((crc >> 8) & 0xFF));
                            rrBuffer[iRrBuffer++] = HDLC_FLAG;
                            mutexComWrite.WaitOne();
                            logger.log(Level.FINER, "serial <-", rrBuffer, iRrBuffer);
                            try
                            {
                                com.Write(rrBuffer, 0, iRrBuffer);
                            }
                            catch
                            {
                            }
                            mutexComWrite.ReleaseMutex();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Appends one byte to rrBuffer, stuffing flag and escape bytes as HDLC_FLAG describes.
        /// </summary>
        private void IntoRrBuffer(byte b)
        {
            if (b == HDLC_FLAG)
            {
                rrBuffer[iRrBuffer++] = HDLC_ESC;
                rrBuffer[iRrBuffer++] = (byte)(b ^ HDLC_ESCMASK);
            }
            else if (b == HDLC_ESC)
            {
                rrBuffer[iRrBuffer++] = HDLC_ESC;
                rrBuffer[iRrBuffer++] = (byte)(b ^ HDLC_ESCMASK);
            }
            else
            {
                rrBuffer[iRrBuffer++] = b;
            }
        }
        /// <summary>
        /// Unframes one byte at a time. In state 0, flags between frames are skipped and an escape
        /// or data byte opens a frame. In state 1, a flag closes the frame, and in state 2 the byte
        /// is unescaped. If the buffer fills, the state drops to 0, so the bytes that follow start
        /// a new frame.
        /// </summary>
        private bool ReadRaw(byte c)
        {
            switch (receiveState)
            {
                case 0:
                    iReceiveBuffer = 0;
                    if (c == HDLC_FLAG)
                    {
                        return false;
                    }
                    else if (c == HDLC_ESC)
                    {
                        receiveState = 2;
                    }
                    else
                    {
                        this.receiveBuffer[this.iReceiveBuffer++] = c;
                        receiveState = 1;
                    }
                    break;
                case 1:
                    if (c == HDLC_ESC)
                    {
                        receiveState = 2;
                    }
                    else if (c == HDLC_FLAG)
                    {
                        receiveState = 0;
                        return true;
                    }
                    else
                    {
                        this.receiveBuffer[this.iReceiveBuffer++] = c;
                    }
                    break;
                case 2:
                    this.receiveBuffer[this.iReceiveBuffer++] = (byte)(c ^ HDLC_ESCMASK);
                    receiveState = 1;
                    break;
            }
            if (this.iReceiveBuffer >= this.receiveBuffer.Length)
            {
                receiveState = 0;
                logger.log(Level.WARNING, "serial ->", "receive buffer overflow -> destroy");
            }
            return false;
        }

        /// <summary>
        /// Splits one message into chunks of at most 4056 data bytes, with a 3-byte header on the
        /// first chunk, and queues them in order for the Send thread. The header holds payload
        /// length + 1 in two bytes, so only payloads up to 65534 bytes fit. An empty message queues
        /// nothing.
        /// </summary>
        public bool SendSIXmlMsg(SIXmlMsgData msg)
        {
            int len = HDLC_MAX_FRAME_SIZE - 40;
            this.mutexSend.WaitOne();
            int start = 0;
            int restlen = msg.message.Length;
            while (restlen > 0)
            {
                int curlen = 0;
                if (restlen > len)
                {
                    curlen = len;
                }
                else
                {
                    curlen = restlen;
                }
                byte[] buffer;
                if (start == 0)
                {
                    buffer=new byte[curlen+3];
                    buffer[0]=(byte)((msg.message.Length+1)/256);
                    buffer[1]=(byte)(msg.message.Length+1);
                    buffer[2]=(byte)msg.prot;
                    Array.Copy(msg.message,0,buffer,3,curlen);
                }
                else
                {
                    buffer=new byte[curlen];
                    Array.Copy(msg.message,start,buffer,0,curlen);
                }
                SendQueue.Enqueue(buffer);
                start += curlen;
                restlen -= curlen;
            }
            this.mutexSend.ReleaseMutex();
            newSendEvent.Set();
            return true;
        }
        /// <summary>
        /// For each chunk, the loop builds one information frame and writes it up to MAX_RETRY
        /// times, waiting after each write for a matching RR or REJ. A REJ ends the wait early with
        /// isAcked false, which causes an immediate rewrite. Each failed attempt posts E_ERROR, and
        /// after the last one the chunk is dropped.
        /// </summary>
        private void Send()
        {
            sendThreadRunning = true;
            while (sendThreadRunning)
            {
                while (SendQueue.Count > 0)
                {
                    mutexSend.WaitOne();
                    byte[] buffer;
                    try
                    {
                        buffer = SendQueue.Dequeue();
                        mutexSend.ReleaseMutex();
                    }
                    catch
                    {
                        mutexSend.ReleaseMutex();
                        break;
                    }

                    // Incremented once per chunk, not per retry, so retransmissions keep their
                    // number and the receiver can drop duplicates.
                    sendFN++;
                    ushort fcs = FCS_INIT;
                    sendBuffer[0] = HDLC_FLAG;
                    sendBuffer[1] = HDLC_ADDRESS;
                    fcs = HDLC_CRC(fcs, sendBuffer[1]);
                    // The control byte is the send number shifted into bits 1-3, giving values
                    // 0x00-0x0E, none of which needs stuffing. The worst-case stuffed frame for a
                    // 4059-byte chunk is 1 + 2 + 8118 + 4 + 1 = 8126 bytes, within sendBuffer.
                    sendBuffer[2] = (byte)(0 | ((sendFN & 0x07) << 1));
                    fcs = HDLC_CRC(fcs, sendBuffer[2]);
                    iSendBuffer = 3;
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        fcs = HDLC_CRC(fcs, buffer[i]);
                        IntoSendBuffer(buffer[i]);
                    }
                    fcs = (ushort)~fcs;
                    IntoSendBuffer((byte)(fcs & 0xFF));
                    IntoSendBuffer((byte)((fcs >> 8) & 0xFF));
                    sendBuffer[iSendBuffer++] = HDLC_FLAG;
                    bool successful = false;
                    for (int j = 0; j < MAX_RETRY; j++)
                    {
                        mutexComWrite.WaitOne();
                        logger.log(Level.FINER, "serial <-", sendBuffer, iSendBuffer);
                        try
                        {
                            com.Write(sendBuffer, 0, iSendBuffer);
                        }
                        catch (Exception)
                        {
                        }
                        mutexComWrite.ReleaseMutex();
                        // The wait grows with frame length. The byte count is multiplied by 15,
                        // scaled to milliseconds and divided by the baud rate. For example, 8126
                        // bytes at 115200 adds 121890000 / 115200 = 1058, giving 1758 ms, while a
                        // short frame adds 0 and waits 700 ms.
                        int addTimeOut = (1000 * (iSendBuffer * 15) / speed);
                        int timeout = (TIMEOUT_ACK + addTimeOut);
                        if (eventReceiveReady.WaitOne(timeout, false) && isAcked)
                        {
                            successful = true;
                            break;
                        }
                        else if (!successful)
                        {
                            MessageHandler.MsgSend(MessageType.E_ERROR, this);
                        }
                    }
                }
                // Pulling the next message refills SendQueue and sets newSendEvent, so WaitOne
                // returns at once and the loop continues. With nothing queued, the thread sleeps
                // until SendSIXmlMsg signals.
                try
                {
                    SendNextSendMsg();
                    newSendEvent.WaitOne();
                }
                catch (ThreadAbortException)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Appends one byte to sendBuffer, stuffing flag and escape bytes like IntoRrBuffer.
        /// </summary>
        private void IntoSendBuffer(byte b)
        {
            if (b == HDLC_FLAG)
            {
                sendBuffer[iSendBuffer++] = HDLC_ESC;
                sendBuffer[iSendBuffer++] = (byte)(b ^ HDLC_ESCMASK);
            }
            else if (b == HDLC_ESC)
            {
                sendBuffer[iSendBuffer++] = HDLC_ESC;
                sendBuffer[iSendBuffer++] = (byte)(b ^ HDLC_ESCMASK);
            }
            else
            {
                sendBuffer[iSendBuffer++] = b;
            }
        }
        /// <summary>
        /// Folds one byte into a 16-bit FCS using XOR, a byte swap and shifts, with no lookup
        /// table. Callers chain it over every byte starting from FCS_INIT.
        /// </summary>
        private ushort HDLC_CRC(ushort fcs_init, byte b)
        {
            ushort fcs = fcs_init;
            fcs ^= b;
            fcs = (ushort)((fcs >> 8) | (fcs << 8));
            fcs ^= (ushort)((fcs & 0xFF00) << 4);
            fcs ^= (ushort)(fcs >> 12);
            fcs ^= (ushort)((fcs & 0xFF00) >> 5);
            return fcs;
        }

        #endregion

        //State machine:
        enum HandlerType
        {
            /// <summary>
            /// The handlers ProcessHandler can run; each one's name also becomes its label in
            /// smLog.
            /// </summary>
            eDisConnected,
            eClearAll,
            eConnect,
            eStartRRTimer,
            eStopRRTimer,
            eConnected,
            eIsRetryFinish,
            eRaiseExceptionConnect,
            eDisconnect,
            eSendNextSendMsg,
            Invalid_Handler
        }
        public enum StateType
        {
            SP_DISCONNECTED,
            SP_CONNECTING,
            SP_DISCONNECTING,
            SP_CONNECTED,
            INVALID_STATE
        }
        /// <summary>
        /// Changed only by SetStateSm, which runs the exit and entry actions around the change.
        /// </summary>
        protected StateType state = StateType.SP_DISCONNECTED;

        /// <summary>
        /// Passed as the message argument to handlers run from SetStateSm. No handler in this class
        /// reads its message argument except Connect, which only forwards it to
        /// RaiseExceptionConnect.
        /// </summary>
        protected Message msg0 = null;
        /// <summary>
        /// Whole outgoing messages waiting for their turn, guarded by sendQueueMutex.
        /// </summary>
        private Queue<SIXmlMsgData> sixmlMsgQueue = new Queue<SIXmlMsgData>();
        private Mutex sendQueueMutex = new Mutex();

        /// <summary>
        /// Runs one event through the link state machine and returns false when the event does not
        /// apply to the current state or a handler returns 0 or less. E_START is accepted with no
        /// effect, and E_SOCKET_CLOSED drops to SP_DISCONNECTED from any state.
        /// </summary>
        public bool OnEventSm(MessageType smevent, Message msg)
        {
            int h;
            if (smevent == MessageType.E_START)
            {
                return true;
            }
            if (smevent == MessageType.E_SOCKET_CLOSED)
            {
                if ((h = DisConnected(msg)) <= 0)
                {
                    return false;
                }
                SetStateSm(StateType.SP_DISCONNECTED);
                return true;
            }
            smLogBuf = string.Format("event {0}: {1} -> ", Message.Name(smevent), StateName(state));
            smLog += smLogBuf;
            switch (state)
            {
                case StateType.SP_DISCONNECTED:
                    switch (smevent)
                    {
                        // This path reaches SP_CONNECTED through ClearAll only, without a SABM
                        // exchange. Entering SP_CONNECTED then starts sending queued messages.
                        case MessageType.E_SOCKET_CONNECTED:
                            if ((h = ProcessHandler(HandlerType.eClearAll, msg)) <= 0)
                            {
                                return false;
                            }
                            SetStateSm(StateType.SP_CONNECTED);
                            return true;
                        case MessageType.E_CONNECT:
                            if ((h = ProcessHandler(HandlerType.eConnect, msg)) <= 0)
                            {
                                return false;
                            }
                            // Entry into SP_CONNECTING runs ClearAll, which refills the retry
                            // budget, and arms the timer.
                            SetStateSm(StateType.SP_CONNECTING);
                            return true;
                    }
                    break;
                case StateType.SP_CONNECTING:
                    switch (smevent)
                    {
                        case MessageType.E_RR_RECEIVED:
                            if ((h = ProcessHandler(HandlerType.eConnected, msg)) <= 0)
                            {
                                return false;
                            }
                            SetStateSm(StateType.SP_CONNECTED);
                            return true;
                        case MessageType.E_TIMER:
                            if ((h = ProcessHandler(HandlerType.eIsRetryFinish, msg)) <= 0)
                            {
                                return false;
                            }
                            // Recurses with E_YES or E_NO in the same state.
                            return OnEventSm((MessageType)h, msg);
                        case MessageType.E_YES:
                            if ((h = ProcessHandler(HandlerType.eRaiseExceptionConnect, msg)) <= 0)
                            {
                                return false;
                            }
                            SetStateSm(StateType.SP_DISCONNECTED);
                            return true;
                        // The state does not change, so SetStateSm runs no entry actions and
                        // retryCounter keeps counting down across attempts.
                        case MessageType.E_NO:
                            if ((h = ProcessHandler(HandlerType.eStartRRTimer, msg)) <= 0)
                            {
                                return false;
                            }
                            if ((h = ProcessHandler(HandlerType.eConnect, msg)) <= 0)
                            {
                                return false;
                            }
                            return true;
                    }
                    break;
                case StateType.SP_DISCONNECTING:
                    switch (smevent)
                    {
                        case MessageType.E_RR_RECEIVED:
                            if ((h = ProcessHandler(HandlerType.eClearAll, msg)) <= 0)
                            {
                                return false;
                            }
                            SetStateSm(StateType.SP_DISCONNECTED);
                            return true;
                        case MessageType.E_TIMER:
                            if ((h = ProcessHandler(HandlerType.eIsRetryFinish, msg)) <= 0)
                            {
                                return false;
                            }
                            return OnEventSm((MessageType)h, msg);
                        // Gives up waiting for the UA and falls back to SP_DISCONNECTED without
                        // raising OnConnectFailed.
                        case MessageType.E_YES:
                            SetStateSm(StateType.SP_DISCONNECTED);
                            return true;
                        case MessageType.E_NO:
                            if ((h = ProcessHandler(HandlerType.eStartRRTimer, msg)) <= 0)
                            {
                                return false;
                            }
                            if ((h = ProcessHandler(HandlerType.eDisconnect, msg)) <= 0)
                            {
                                return false;
                            }
                            return true;
                    }
                    break;
                // In SP_CONNECTED, only E_DISCONNECT is handled. Late UA or timer events are
                // ignored.
                case StateType.SP_CONNECTED:
                    if (smevent == MessageType.E_DISCONNECT)
                    {
                        if ((h = ProcessHandler(HandlerType.eDisconnect, msg)) <= 0)
                        {
                            return false;
                        }
                        SetStateSm(StateType.SP_DISCONNECTING);
                        return true;
                    }
                    break;
                default:
                    break;
            }
            return false;
        }

        public static string StateName(StateType s)
        {
            switch (s)
            {
                case StateType.SP_DISCONNECTED: return "SP_DISCONNECTED";
                case StateType.SP_CONNECTING: return "SP_CONNECTING";
                case StateType.SP_DISCONNECTING: return "SP_DISCONNECTING";
                case StateType.SP_CONNECTED: return "SP_CONNECTED";
                default: return "(unknown)";
            }
        }
        /// <summary>
        /// Runs the named handler and appends "Name(result)" to smLog. An unknown value returns 0,
        /// which callers treat as failure.
        /// </summary>
        private int ProcessHandler(HandlerType s, Message msg)
        {
            string sBuf;
            int ret;
            switch (s)
            {
                case HandlerType.eDisConnected:
                    sBuf = "DisConnected";
                    ret = DisConnected(msg);
                    break;
                case HandlerType.eClearAll:
                    sBuf = "ClearAll";
                    ret = ClearAll(msg);
                    break;
                case HandlerType.eConnect:
                    sBuf = "Connect";
                    ret = Connect(msg);
                    break;
                case HandlerType.eStartRRTimer:
                    sBuf = "StartRRTimer";
                    ret = StartRRTimer(msg);
                    break;
                case HandlerType.eStopRRTimer:
                    sBuf = "StopRRTimer";
                    ret = StopRRTimer(msg);
                    break;
                case HandlerType.eConnected:
                    sBuf = "Connected";
                    ret = Connected(msg);
                    break;
                case HandlerType.eIsRetryFinish:
                    sBuf = "IsRetryFinish";
                    ret = IsRetryFinish(msg);
                    break;
                case HandlerType.eRaiseExceptionConnect:
                    sBuf = "RaiseExceptionConnect";
                    ret = RaiseExceptionConnect(msg);
                    break;
                case HandlerType.eDisconnect:
                    sBuf = "Disconnect";
                    ret = Disconnect(msg);
                    break;
                case HandlerType.eSendNextSendMsg:
                    sBuf = "SendNextSendMsg";
                    ret = SendNextSendMsg(msg);
                    break;
                default:
                    sBuf = "(unknown)";
                    ret = 0;
                    break;
            }
            smLogBuf = string.Format(" {0}({1})", sBuf, ret);
            smLog += smLogBuf;
            return ret;
        }
        /// <summary>
        /// A transition to the current state does nothing. Otherwise, leaving SP_CONNECTING or
        /// SP_DISCONNECTING stops the retry timer, then the new state's entry actions run. Entering
        /// SP_DISCONNECTED clears and reports the disconnect. Entering SP_CONNECTING or
        /// SP_DISCONNECTING clears and arms the timer. Entering SP_CONNECTED sends the next queued
        /// message.
        /// </summary>
        private void SetStateSm(StateType s)
        {
            if (this.state == s)
            {
                return;
            }
            smLogBuf = string.Format(" -> {0} ", StateName(s));
            smLog += smLogBuf;

            int i;
            switch (state)
            {
                case StateType.SP_CONNECTING:
                    i = ProcessHandler(HandlerType.eStopRRTimer, msg0);
                    break;
                case StateType.SP_DISCONNECTING:
                    i = ProcessHandler(HandlerType.eStopRRTimer, msg0);
                    break;
            }
            state = s;
            i = 1;
            switch (s)
            {
                case StateType.SP_DISCONNECTED:
                    i = ProcessHandler(HandlerType.eClearAll, msg0);
                    i = ProcessHandler(HandlerType.eDisConnected, msg0);
                    break;
                case StateType.SP_CONNECTING:
                    i = ProcessHandler(HandlerType.eClearAll, msg0);
                    i = ProcessHandler(HandlerType.eStartRRTimer, msg0);
                    break;
                case StateType.SP_DISCONNECTING:
                    i = ProcessHandler(HandlerType.eClearAll, msg0);
                    i = ProcessHandler(HandlerType.eStartRRTimer, msg0);
                    break;
                case StateType.SP_CONNECTED:
                    i = ProcessHandler(HandlerType.eSendNextSendMsg, msg0);
                    break;
            }
            if (i > 0)
            {
                smIdleLogFlag = 0;
            }
        }

        /// <summary>
        /// Trace text for the current event, reset by OnMessage. smLogBuf only holds each piece
        /// before it is appended.
        /// </summary>
        protected string smLog;
        protected string smLogBuf;
        protected int smIdleLogFlag;

        /// <summary>
        /// Read by isConnected, and changed only by Connected, DisConnected and
        /// RaiseExceptionConnect.
        /// </summary>
        private bool m_isConnected = false;
    }
}
