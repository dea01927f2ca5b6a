using System;
using System.Linq;
using System.Text;

using System.Net.Sockets;

using System.Runtime.InteropServices;

using System.IO;


namespace NFCDll
{
    ///Exported class. Method invocation is performed by scripting language
    [ClassInterface(ClassInterfaceType.AutoDual)] //---v.4.1.35. Export class methods as properties for use with documents
    [ComVisible(true)]
    public class GaltevexNFCPayment
    {
        //---v.4.1.35. Function for debug purposes
        [ComVisible(false)]
        private void writeToLog(string logMsg)
        {
            // Appends to nfc-log.txt in the current working directory, creating the file if it
            // does not exist.
            using (StreamWriter sw = new StreamWriter("nfc-log.txt", true))
            {
                sw.WriteLine(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss ") + logMsg);
            }
        }

        [ComVisible(true)]
        public String pay(int amount)
        {
            // Sends the amount to a local listener and returns the listener's text reply.
            try
            {
                /////////////
                //---v.4.1.35. Major change pay() method is now acting as client to listener terminal application. That creates decoupling between scripting interface and real NFC reader between processes and among other fixes socket error (#10013) during execution of pay() method.

                TcpClient client = new TcpClient("127.0.0.1", 31337);
                NetworkStream stream = client.GetStream();

                // Send request to listener. Send amount to pay.
                Byte[] amountToPayArr = BitConverter.GetBytes(amount);
                stream.Write(amountToPayArr, 0, amountToPayArr.Length);

                // Received response from listener. Wait for wallet or debit card to payment to finish.
                Byte[] galtevexResp = new Byte[64];
                // Takes only what this single Read returns, at most 64 bytes, and decodes it as
                // ASCII.
                Int32 bytes = stream.Read(galtevexResp, 0, galtevexResp.Length);

                client.Close();

                string galtevexStringResp = System.Text.Encoding.ASCII.GetString(galtevexResp, 0, bytes);

                return galtevexStringResp;
            }
            catch (Exception x)
            {
                writeToLog(x.Message);
                writeToLog(x.StackTrace);

                // Every failure is logged, and the caller receives "NE" instead of an exception.
                return "NE";
            }
        }

        [ComVisible(true)]
        public int terminateConnection()
        {
            // Always returns 0. powerOn and powerOff below have empty bodies.
            return 0;
        }

        [ComVisible(true)]
        public void powerOn()
        {
        }

        [ComVisible(true)]
        public void powerOff()
        {
        }

    }

}
