/*
 * Exercises VoucherImageClient and TerminalClient end to end against an EVoucherService on a free
 * local port. The tests cover lotto, scratch-ticket, MojaIgra and voucher purchases, cancels,
 * payouts, timeouts, printing and config settings. Before each test the constructor picks the
 * port, starts the service, writes the shipped config to the fixed path with the port swapped in,
 * and clears the printer file. Each test therefore starts from the shipped settings, and Dispose
 * stops the service afterwards. Setting reads or rewrites one keyed entry of that config between
 * calls, and Suffix builds the Base64 ending that ticket text is compared against.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Stubs;
using VoucherImageDll;
using VoucherImageDll.Domain;
using Xunit;

namespace Tests
{
    // VoucherImageDll reads and rewrites C:\GaltevexDSDS\VoucherImageDll.config, a file of that name in the working
    // directory, and prints into the file \\MACHINE\VoucherPrinter there: these tests must not run in parallel.
    // Each test gets its own EVoucherWS stand-in on a free port and a fresh copy of the shipped config pointing at it.
    [Collection("VoucherImageDll config")]
    public class VoucherTests : IDisposable
    {
        /// <summary>
        /// The fixed path the library reads from, overwritten by every test.
        /// </summary>
        const string Config = @"C:\GaltevexDSDS\VoucherImageDll.config";
        /// <summary>
        /// Printed output is read back from this file under the local machine's name.
        /// </summary>
        static readonly string PrinterFile = @"\\" + Environment.MachineName + @"\VoucherPrinter";
        /// <summary>
        /// Created per test in the constructor and disposed in Dispose.
        /// </summary>
        readonly EVoucherService service;
        readonly VoucherImageClient client = new VoucherImageClient();

        public VoucherTests()
        {
            // Binding to port 0 lets the OS choose a free port, which is read and then released so
            // that EVoucherService can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            service = new EVoucherService(port);
            string shipped = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VoucherImageDll.config"));
            // The shipped port is replaced only where it sits between a colon and a slash, as in
            // the host:port/ part of a URL, so other numbers that equal it stay unchanged.
            File.WriteAllText(Config, shipped.Replace(":" + EVoucherService.DefaultPort + "/", ":" + port + "/"));
            // File.Delete does nothing when the file is absent, and clearing it here means later
            // reads see only this test's printing.
            File.Delete(PrinterFile);
        }

        public void Dispose() => service.Dispose();

        /// <summary>
        /// With no value, returns the entry's current value. With a value, it first writes that
        /// value into the config file and returns it. Single throws unless exactly one add element
        /// carries the key.
        /// </summary>
        static string Setting(string key, string value = null)
        {
            XDocument doc = XDocument.Load(Config);
            XElement add = doc.Descendants("add").Single(a => (string)a.Attribute("key") == key);
            if (value != null) { add.SetAttributeValue("value", value); doc.Save(Config); }
            return (string)add.Attribute("value");
        }

        /// <summary>
        /// Ticket text is checked by its ending, which is the Base64 of the UTF-8 bytes of a word
        /// such as Purchased or Encrypted.
        /// </summary>
        static string Suffix(string word) => Convert.ToBase64String(Encoding.UTF8.GetBytes(word));

        [Fact]
        public void V1_LottoPurchaseCancelAndTimeout()
        {
            ResponseLoto sold = client.LotoImagePurchase("ivana", "L645", "300");
            Assert.Equal("000", sold.ResponseCode);
            Assert.NotNull(sold.TransactionId);
            ResponseLoto cancelled = client.LotoImageCancel("ivana", "L645", sold.ProductBarcode);
            // A cancel must echo the sold amount and serial number along with 000.
            Assert.Equal(new[] { "000", "300", sold.SerialNumber }, new[] { cancelled.ResponseCode, cancelled.Amount, cancelled.SerialNumber });
            client.LotoImagePurchase("ivana", "L735", "100");
            // A timeout for the same game and amount as the preceding purchase succeeds.
            Assert.True(client.LotoImageTimeout("ivana", "L735", "100").Success);
        }

        [Fact]
        public void V2_LottoPayoutCheckPayoutAndPayoutTimeout()
        {
            ResponseLoto sold = client.LotoImagePurchase("ivana", "L645", "200");
            ResponseLoto check = client.LotoImagePayoutCheck("ivana", sold.ProductBarcode);
            // A ticket bought for 200 is expected to check out at a payout of 400.
            Assert.Equal(new[] { "000", "400" }, new[] { check.ResponseCode, check.Amount });
            ResponseLoto paid = client.LotoImagePayout("ivana", sold.ProductBarcode);
            Assert.Equal("000", paid.ResponseCode);
            Assert.NotNull(paid.TransactionId);
            Assert.True(client.LotoImagePayoutTimeout("ivana", sold.ProductBarcode).Success);
        }

        [Fact]
        public void V3_ScratchTicketVerifyPurchasePayoutAndCancel()
        {
            // The barcode comes from EVoucherService and the pin is derived from it, so both match
            // what the service accepts.
            string barcode = EVoucherService.ScratchBarcode("101", 4711), pin = EVoucherService.ScratchPin(barcode);
            Assert.True(client.LotoImageScrVerify("ivana", barcode).Success);
            Assert.Equal("200", client.LotoImageScrPurchase("ivana", barcode).Amount);
            Assert.Equal("400", client.LotoImageScrPayoutCheck("ivana", barcode, pin).Amount);
            Assert.Equal("000", client.LotoImageScrPayout("ivana", barcode, pin).ResponseCode);
            Assert.True(client.LotoImageScrPayoutTimeout("ivana", barcode).Success);
            Assert.Equal("000", client.LotoImageScrCancel("ivana", barcode).ResponseCode);
        }

        [Fact]
        public void V4_MojaIgraTemplatePurchaseCancelAndTimeout()
        {
            MojaIgraTemplate template = client.LotoImageMojaIgraGetTemplate("ivana", "MI", "79927398713", "1");
            Assert.True(template.IsSuccess);
            // Uses the second template item, whose CouponPrice is sent back as the purchase amount
            // text.
            VoucherImageDll.EVoucherWS.TemplateItem item = template.Items[1];
            string price = item.CouponPrice.ToString();
            ResponseLoto sold = client.LotoImageMojaIgraPurchase("ivana", item.Service, price, item.TemplateCode);
            Assert.Equal("000", client.LotoImageMojaIgraCancel("ivana", item.Service, sold.ProductBarcode).ResponseCode);
            client.LotoImageMojaIgraPurchase("ivana", item.Service, price, item.TemplateCode);
            Assert.True(client.LotoImageMojaIgraTimeout("ivana", item.Service, price).Success);
        }

        [Fact]
        public void V5_VoucherPurchaseCancelAndTimeout()
        {
            ResponseVoucher sold = client.VoucherImagePurchase("ivana", "PIN", "941", "1000");
            Assert.Equal(new[] { "000", "1000" }, new[] { sold.ResponseCode, sold.Amount });
            ResponseVoucher cancelled = client.VoucherImageCancel("ivana", "PIN", "941", "1000", sold.ProductSerialNumber);
            Assert.Equal(new[] { "000", sold.ProductSerialNumber }, new[] { cancelled.ResponseCode, cancelled.ProductSerialNumber });
            client.VoucherImagePurchase("ivana", "PIN", "942", "2500");
            Assert.True(client.VoucherImageTimeout("ivana", "PIN", "942", "2500").Success);
        }

        [Fact]
        public void V6_PrintsPurchasedTicketAfterPrintLogAndPlainCancelImage()
        {
            ResponseLoto sold = client.LotoImagePurchase("ivana", "L645", "100");
            // A direct-link purchase ticket ends with Suffix of Purchased, and after printing, the
            // printer file must show the barcode.
            Assert.EndsWith(Suffix("Purchased"), sold.Ticket);
            Assert.True(client.PrintLotoImage(sold.Ticket, sold.TransactionId.Value));
            Assert.Contains("Barcode: " + sold.ProductBarcode, File.ReadAllText(PrinterFile));
            ResponseVoucher voucher = client.VoucherImagePurchase("ivana", "PIN", "941", "500");
            ResponseVoucher cancelled = client.VoucherImageCancel("ivana", "PIN", "941", "500", voucher.ProductSerialNumber);
            // A cancel image is printed without any transaction id.
            Assert.True(client.PrintVoucherCancelImage(cancelled.Ticket));
            Assert.Contains("Serial: " + voucher.ProductSerialNumber, File.ReadAllText(PrinterFile));
        }

        [Fact]
        public void V7_TerminalClientListsServicesByCodeSortedAndChecksEmployeeLogin()
        {
            TerminalClient terminal = new TerminalClient();
            // Services are keyed by operator code, and denominations for 941 come back in numeric
            // order, 500 before 1000, which a plain string sort would place after 2000.
            Assert.Equal(new[] { "500", "1000", "2000" }, terminal.ListAvailableServices()["941"].Select(s => s.DenominationValue));
            Assert.True(terminal.LoginEmployee("ivana", "482913"));
            // A pin that differs only in its last digit is refused.
            Assert.False(terminal.LoginEmployee("ivana", "482914"));
        }

        [Fact]
        public void V8_LibraryVersionIsTheFileVersion()
        {
            string fileVersion = typeof(VoucherImageClient).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version;
            // GetLibraryVersion must equal the assembly's file version attribute, not its assembly
            // version.
            Assert.Equal(fileVersion, client.GetLibraryVersion());
        }

        [Fact]
        public void ResponseCodesOtherThan000AreFailures()
        {
            // Within this test no purchase precedes the timeout, and the timeout is expected to
            // report failure.
            Assert.False(client.LotoImageTimeout("ivana", "L645", "100").Success);
            // This barcode is expected to fail verification.
            Assert.False(client.LotoImageScrVerify("ivana", "101000047110").Success);
            // This number differs from the one in the MojaIgra test only in its last digit. The
            // failure must be reported with the number in its message.
            MojaIgraTemplate template = client.LotoImageMojaIgraGetTemplate("ivana", "MI", "79927398710", "1");
            Assert.False(template.IsSuccess);
            Assert.Contains("79927398710", template.ErrorMessage);
        }

        [Fact]
        public void PurchaseWritesTheRequestIdBackIncrementedAndTimeoutUsesIt()
        {
            // Seeds the counter. The purchase must store 000000042, keeping nine digits with
            // leading zeros, and the following timeout is expected to succeed with that stored id.
            Setting("requestId", "000000041");
            client.LotoImagePurchase("ivana", "L645", "100");
            Assert.Equal("000000042", Setting("requestId"));
            Assert.True(client.LotoImageTimeout("ivana", "L645", "100").Success);
        }

        [Fact]
        public void CentralLinkTicketIsEncryptedAndPrintedWithTheKeyFromImageGetKey()
        {
            // With directLink set to 0, the ticket comes back encrypted. Printing is expected to
            // fail for transaction id 999 and to succeed for the sale's own id, whose key decrypts
            // the ticket.
            Setting("directLink", "0");
            ResponseVoucher sold = client.VoucherImagePurchase("ivana", "PIN", "941", "2000");
            Assert.EndsWith(Suffix("Encrypted"), sold.Ticket);
            Assert.False(client.PrintVoucherPurchaseImage(sold.Ticket, 999));
            Assert.True(client.PrintVoucherPurchaseImage(sold.Ticket, sold.TransactionId.Value));
            Assert.Contains("Serial: " + sold.ProductSerialNumber, File.ReadAllText(PrinterFile));
        }

        [Fact]
        public void AsynchronousOperators945And948SendTheDenominationAsBarcode()
        {
            // Operators 945 and 948 take the denomination argument as a barcode string, and the
            // sale reports an amount of 0.
            ResponseVoucher sold = client.VoucherImagePurchase("ivana", "QR", "945", "VIBER-7731");
            Assert.Equal(new[] { "000", "0" }, new[] { sold.ResponseCode, sold.Amount });
            Assert.True(client.VoucherImageTimeout("ivana", "QR", "945", "VIBER-7731").Success);
            // The same barcode text sent to operator 941 is answered with 010.
            Assert.Equal("010", client.VoucherImagePurchase("ivana", "QR", "941", "VIBER-7731").ResponseCode);
        }

        [Fact]
        public void UnknownBarcodeIsRefused()
        {
            // An unknown barcode gets 020 and no transaction id, both for a payout check and for a
            // cancel.
            ResponseLoto check = client.LotoImagePayoutCheck("ivana", "2000099999999");
            Assert.Equal("020", check.ResponseCode);
            Assert.Null(check.TransactionId);
            Assert.Equal("020", client.LotoImageCancel("ivana", "L645", "2000099999999").ResponseCode);
        }
    }
}
