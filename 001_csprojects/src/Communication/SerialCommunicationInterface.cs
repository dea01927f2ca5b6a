/*
 * Drives a serial COM port by opening and closing it, writing byte blocks under a time limit, and
 * passing bytes from the port's receive event on to RaiseDataReceived. The port must be opened by
 * Connect before Send, or SerialPort rejects the write and it surfaces as
 * ECRCommunicationException. Port failures are wrapped in ECR exception types with the original
 * exception kept as the inner one.
 */
using System;
using System.IO.Ports;

using ECR_API.Exceptions;

namespace ECR_API.Communication
{
    public class SerialCommunicationInterface : CommunicationInterface
    {
        /// <summary>
        /// Milliseconds; 5000 unless changed, and 0 means no limit (see Send).
        /// </summary>
        public UInt32 WriteTimeout { get; set; }

        private SerialPort comPort = null;

        /// <summary>
        /// 9600 baud, one stop bit and RequestToSend handshake; parity true selects Even, false
        /// selects None.
        /// </summary>
        public SerialCommunicationInterface(int port, bool parity, int dataBits) :
                            this(port, 9600, parity ? Parity.Even : Parity.None, dataBits, StopBits.One, Handshake.RequestToSend) { }

        public SerialCommunicationInterface(int port, int baudRate, bool parity, int dataBits, bool stopBit, Handshake handshake) :
                                this(port, baudRate, parity ? Parity.Even : Parity.None, dataBits, StopBits.One, handshake) { }

        /// <summary>
        /// The port number becomes the device name, so 3 gives "COM3". The port is only configured
        /// and the receive handler subscribed here; it opens in Connect.
        /// </summary>
        public SerialCommunicationInterface(int port, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake)
        {
            WriteTimeout = 5 * 1000;
            comPort = new SerialPort("COM" + port, baudRate, parity, dataBits, stopBits);
            comPort.Handshake = handshake;
            comPort.DataReceived += new SerialDataReceivedEventHandler(ComPortDataReceivedHandle);
        }

        protected internal override void Connect()
        {
            try
            {
                comPort.Open();
            }
            catch (Exception e)
            {
                throw new ECRException("Connection attempt to COM port failed: '" + e.Message + "'", e);
            }
        }

        protected internal override void Disconnect()
        {
            try
            {
                comPort.Close();
            }
            catch (Exception e)
            {
                throw new ECRException("Disconnect attempt from the COM port failed: '" + e.Message + "'", e);
            }
        }

        /// <summary>
        /// Null or empty data returns at once without touching the port.
        /// </summary>
        protected internal override void Send(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return;
            }

            try
            {
                // 0 becomes UInt32.MaxValue, which the unchecked cast turns into -1, SerialPort's
                // infinite timeout; 5000 passes through unchanged.
                comPort.WriteTimeout = unchecked((int)(this.WriteTimeout == 0 ? UInt32.MaxValue : WriteTimeout));
                comPort.Write(data, 0, data.Length);
            }
            catch (TimeoutException e)
            {
                throw new ECRTimeoutException(e.Message, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ECRCommunicationException("COM port error: " + e.Message, e);
            }
            catch (Exception e)
            {
                throw new ECRException("Unknown error during data transmission.", e);
            }
        }

        /// <summary>
        /// Reads whatever is buffered into a new array; if reading throws, those bytes are dropped
        /// and no event is raised.
        /// </summary>
        private void ComPortDataReceivedHandle(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] incomingData;
            try
            {
                SerialPort comPort = (SerialPort)sender;
                incomingData = new byte[comPort.BytesToRead];
                comPort.Read(incomingData, 0, comPort.BytesToRead);
            }
            catch (Exception)
            {
                return;
            }

            RaiseDataReceived(incomingData);
        }
    }
}
