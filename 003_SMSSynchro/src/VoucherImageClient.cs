/*
 * Exposes lottery ticket, scratch ticket, template and mobile voucher operations to COM callers as
 * a thin wrapper over the EVoucherWS SOAP client, and prints the receipt images that come back.
 * Each public operation reads its settings, credentials and endpoint from a mapped config file,
 * builds a request, calls a freshly built service client and copies the reply into a domain
 * response object. Exceptions are logged to a text file and never thrown to the caller. Purchase,
 * payout, verify and template calls advance a request counter stored in the config file, while
 * cancel and timeout calls resend the counter's current value. Direct and central purchase images
 * get a 12-character Base64 marker, which the print methods strip to decide whether to log the
 * print on the server, fetch a decryption key, or print the image as it is.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Text;
using VoucherImageDll.EVoucherWS;
using VoucherImageDll.Domain;
using VoucherImageDll.Print;
using System.Diagnostics;

namespace VoucherImageDll
{
    /// <summary>
    /// ComVisible with an AutoDual class interface lets COM clients bind to the public methods both
    /// early and late. Public members without their own attribute, such as the version getter, take
    /// their visibility from this class-level setting.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class VoucherImageClient
    {
        /// <summary>
        /// Holds the configuration most recently opened by GetConfigValue. GetNextRequestId reads
        /// its FilePath, so it is only set once at least one GetConfigValue call has run on this
        /// instance.
        /// </summary>
        private Configuration configuration;
        /// <summary>
        /// Fallback receipt width in characters, kept as a string because it is sent as-is in the
        /// request Width fields. It is used when the width setting is missing or empty.
        /// </summary>
        private string DEFAULT_MAX_CHARS_IN_LINE = "42";
        /// <summary>
        /// Fallback service timeout in seconds, kept as a string like the setting it replaces. It
        /// is used when the timeout setting is missing, empty or outside the 30 to 60 window.
        /// </summary>
        private string DEFAULT_TIMEOUT = "30";

        /// <summary>
        /// Reopens the config file on every call, so a counter value saved by GetNextRequestId is
        /// seen on the next read. It returns the appSettings value for key, or null when the key is
        /// absent; only the width and timeout keys get defaults.
        /// </summary>
        private string GetConfigValue(string key)
        {
			string result = null;
			
			// Maps a fixed file path instead of the host executable's own config, so every COM
			// caller on the machine reads the same settings file.
			ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
			fileMap.ExeConfigFilename = @"C:\GaltevexDSDS\VoucherImageDll.config";
			// Assigning the field here is a side effect that GetNextRequestId relies on to find
			// the file it rewrites.
			configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
			KeyValueConfigurationCollection config = configuration.AppSettings.Settings;

            // The collection indexer yields null for an absent key, so this check leaves result
            // null in that case.
            if (config[key] != null)
            {
				result = config[key].Value;
            }

			if (key.Equals("width"))
			{
				// The length test and the empty-string test overlap; any null or zero-length value
				// falls back to 42 characters.
				if (result == null || !(result.Length > 0) || result.Equals(""))
				{
					result = DEFAULT_MAX_CHARS_IN_LINE;
				}
			}
			
			if (key.Equals("timeout"))
			{
				// Clamps the timeout to its window: for example "45" is kept, while "10" or "90"
				// become "30". A non-numeric value makes int.Parse throw, and that exception ends
				// up in the calling operation's catch block.
				if (result == null || !(result.Length > 0) || result.Equals("") || int.Parse(result) < 30 || int.Parse(result) > 60)
				{
					result = DEFAULT_TIMEOUT;
				}
			}
			
			return result;
        }

        /// <summary>
        /// Increments the stored request counter and returns the new value as a zero-padded
        /// nine-digit string. For example a stored "000000041" yields and saves "000000042".
        /// </summary>
        private string GetNextRequestId()
        {
            // This read must come first, because it is the call that fills the configuration field
            // used for the file path below.
            string requestId = GetConfigValue("requestId");
            int nextRequestId = int.Parse(requestId) + 1;
            // D9 pads to at least nine digits, so 42 becomes "000000042"; the padded form is what
            // gets written back and sent.
            string nextRequestIdString = string.Format("{0:D9}", nextRequestId);
            // Edits the raw XML of the same file that GetConfigValue opened, then saves it, so the
            // new counter survives across calls and processes.
            XmlDocument doc = new XmlDocument();
            doc.Load(configuration.FilePath);

            // The XPath searches the whole document, so the first appSettings element found
            // anywhere is used.
            XmlNode root = doc.SelectSingleNode("//appSettings");

            if (root == null)
                throw new System.InvalidOperationException("the root node section not found in config file.");

            try
            {
                // Also a document-wide search; the config file must already hold an add element
                // with key requestId for this edit to succeed.
                XmlElement newElement = ((XmlElement)root.SelectSingleNode("//add[@key='requestId']"));
                newElement.SetAttribute("value", nextRequestIdString);
                doc.Save(configuration.FilePath);
            }
            catch (Exception e)
            {
                throw e;
            }
            // Drops the cached appSettings section so later reads through ConfigurationManager
            // load it again.
            ConfigurationManager.RefreshSection("appSettings");

            return nextRequestIdString;

        }

        /// <summary>
        /// Builds a UNC path to a printer shared on the local machine. For example, machine POS1
        /// with printerName Receipt gives \\POS1\Receipt.
        /// </summary>
        private string PrinterName
        {
			get { return String.Format(@"\\{0}\{1}", System.Environment.MachineName, GetConfigValue("printerName")); }
        }

        /// <summary>
        /// True for any directLink value other than "0", so "1", "yes" or an empty string all
        /// select the direct link.
        /// </summary>
        private bool IsSdkDirectLink
        {
            get
            {
                if (!(GetConfigValue("directLink").Equals("0")))
                    return true;

                return false;
            }
        }
        /// <summary>
        /// Only the exact value "1" selects the test environment; any other value means production.
        /// </summary>
        private bool UseTestEnironment
        {
            get
            {
				return GetConfigValue("useTestEnvironment").Equals("1");
            }
        }

        /// <summary>
        /// Builds fresh credentials from three settings on each call, reading the config file once
        /// for each of them.
        /// </summary>
        private Credentials CreateCredentials()
        {
            Credentials credentials = new Credentials()
            {
                TID = GetConfigValue("deviceTid"),
                Password = GetConfigValue("password"),
                Prefix = GetConfigValue("prefix")

            };
            return credentials;
        }

        /// <summary>
        /// Creates a new proxy on every access and picks its endpoint from two switches. Direct
        /// link plus the test flag gives the test link, direct link alone gives the production
        /// link, and anything else gives the central link.
        /// </summary>
        private EVoucherWSService Client
        {
            get
            {
				EVoucherWSService client = new EVoucherWSService();

				if (IsSdkDirectLink)
				{
					if (UseTestEnironment)
					{
						client.Url = GetConfigValue("testEnvironmentLink");
					}
					else
					{
						client.Url = GetConfigValue("productionEnvironmentLink");
					}
				}
				else
				{
					client.Url = GetConfigValue("centralWSDLlink");
				}

				// The setting is in seconds and the proxy timeout is in milliseconds, so the
				// default "30" becomes 30000.
				client.Timeout = int.Parse(GetConfigValue("timeout")) * 1000;
				return client;
            }
        }

        /// <summary>
        /// Always targets the test or production link, whatever directLink says, and sets no
        /// timeout here. The print-log update and the key request both go through this client.
        /// </summary>
        private EVoucherWSService GaltevexClient
        {
            get
            {
				EVoucherWSService client = new EVoucherWSService();
				if (UseTestEnironment)
				{
					client.Url = GetConfigValue("testEnvironmentLink");
				}
				else
				{
					client.Url = GetConfigValue("productionEnvironmentLink");
				}
				return client;
            }
        }

        /**
         *  Method for purchase loto tickets
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImagePurchase(string employee, string service, string amount, string customData = null)
        {
            // Created before the try block so it is returned even when the call fails; after an
            // exception the caller gets an object whose fields were never filled.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImagePurchaseRequest request = new LotoImagePurchaseRequest();
                request.Credentials = credentials;
                // Purchases advance the stored counter, so a later cancel or timeout call resends
                // this same id.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Service = service;
                request.Amount = amount;
                request.Format = GetConfigValue("format");
                request.Width = GetConfigValue("width");
                // Tells the server which link this client uses, matching the marker chosen below.
                request.SdkDirectLink = IsSdkDirectLink;
                request.CustomData = customData;

                // call server code and get response
                LotoImagePurchaseResponse result = Client.LotoImagePurchase(request);

                // Base64 of a nine-byte word is exactly 12 characters with no padding, which is
                // why the print methods cut off the last 12 characters to read this marker back.
                if (IsSdkDirectLink)
                {
                    string addition = Convert.ToBase64String(Encoding.UTF8.GetBytes("Purchased"));
                    // With no image in the reply, Ticket stays unset and no marker is appended.
                    if (result.Image != null)
                    {
                        response.Ticket = result.Image + addition;
                    }
                }
                else
                {
                    string addition = Convert.ToBase64String(Encoding.UTF8.GetBytes("Encrypted"));
                    if (result.Image != null)
                    {
                        response.Ticket = result.Image + addition;
                    }
                }
                response.ResponseCode = result.ResponseCode;
                // A zero transaction id from the server is passed on as null.
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.ProductBarcode = result.ProductBarcode;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;
                response.SerialNumber = result.SerialNumber;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for cancel loto purchase
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImageCancel(string employee, string service, string productBarcode, string customData = null)
        {
            // Cancels by product barcode and returns the server's image without any marker, so
            // printing it later takes the plain path with no print-log update.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageCancelRequest request = new LotoImageCancelRequest();
                request.Credentials = credentials;
                // Reads the counter without advancing it, so the request carries the id of the
                // last counter-advancing call.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Service = service;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImageCancelResponse result = Client.LotoImageCancel(request);

                response.Ticket = result.Image;
                response.ResponseCode = result.ResponseCode;
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;
                response.SerialNumber = result.SerialNumber;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for timeout (reversal) loto purchase
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseSuccess LotoImageTimeout(string employee, string service, string amount, string customData = null)
        {
            // Reduces the reply to a success flag plus custom data; other reply fields are
            // dropped.
            ResponseSuccess response = new ResponseSuccess();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageTimeoutRequest request = new LotoImageTimeoutRequest();
                request.Credentials = credentials;
                // Resends the current counter value instead of advancing it.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Service = service;
                request.Amount = amount;
                request.Width = GetConfigValue("width");
                // False marks a plain ticket reversal; LotoImageMojaIgraTimeout sends the same
                // request type with this set to true.
                request.IsMojaIgra = false;
                request.CustomData = customData;

                // call server code and get response
                LotoImageTimeoutResponse result = Client.LotoImageTimeout(request);

                // Only the code "000" counts as success; every other code sets Success to false.
                if (result.ResponseCode.Equals("000"))
                {
                    response.Success = true;
                }
                else
                {
                    response.Success = false;
                }
                response.CustomData = result.CustomData;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         * Method for payout check of loto tickets
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImagePayoutCheck(string employee, string productBarcode, string customData = null)
        {
            // Asks the server about a payout for a barcode and returns its image, code and amount.
            // No Service is sent and, unlike the purchase methods, SerialNumber is not copied.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImagePayoutCheckRequest request = new LotoImagePayoutCheckRequest();
                request.Credentials = credentials;
                // Payout checks advance the counter just as purchases do.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImagePayoutCheckResponse result = Client.LotoImagePayoutCheck(request);

                response.Ticket = result.Image;
                response.ResponseCode = result.ResponseCode;
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;

            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         * Method for payout of loto tickets
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImagePayout(string employee, string productBarcode, string customData = null)
        {
            // Same request shape and field mapping as the payout check, using the payout request
            // type. The image is returned unmarked.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImagePayoutRequest request = new LotoImagePayoutRequest();
                request.Credentials = credentials;
                // Advances the counter, so a following payout timeout resends this id.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImagePayoutResponse result = Client.LotoImagePayout(request);

                response.Ticket = result.Image;
                response.ResponseCode = result.ResponseCode;
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for timeout (reversal) loto payout
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseSuccess LotoImagePayoutTimeout(string employee, string productBarcode, string customData = null)
        {
            // Reverses a payout and reduces the reply to a success flag plus custom data.
            ResponseSuccess response = new ResponseSuccess();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImagePayoutTimeoutRequest request = new LotoImagePayoutTimeoutRequest();
                request.Credentials = credentials;
                // Resends the current counter value rather than advancing it.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImagePayoutTimeoutResponse result = Client.LotoImagePayoutTimeout(request);

                if (result.ResponseCode.Equals("000"))
                {
                    response.Success = true;
                }
                else
                {
                    response.Success = false;
                }
                response.CustomData = result.CustomData;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         * Method for scratch ticket verification
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseSuccess LotoImageScrVerify(string employee, string productBarcode, string customData = null)
        {
            // Verifies a scratch ticket and reduces the reply to a yes or no flag taken from the
            // response code.
            ResponseSuccess response = new ResponseSuccess();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageScrVerifyRequest request = new LotoImageScrVerifyRequest();
                request.Credentials = credentials;
                // Verification advances the counter like a purchase.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImageScrVerifyResponse result = Client.LotoImageScrVerify(request);

                if (result.ResponseCode.Equals("000"))
                {
                    response.Success = true;
                }
                else
                {
                    response.Success = false;
                }
                response.CustomData = result.CustomData;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         * Method for purchase scratch tickets
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImageScrPurchase(string employee, string productBarcode, string customData = null)
        {
            // Scratch purchase returns the server image without a marker, unlike the draw
            // purchase. Printing it therefore takes the plain path with no print-log update.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageScrPurchaseRequest request = new LotoImageScrPurchaseRequest();
                request.Credentials = credentials;
                // Advances the counter, so a scratch cancel that follows resends this id.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImageScrPurchaseResponse result = Client.LotoImageScrPurchase(request);

                response.Ticket = result.Image;
                response.ResponseCode = result.ResponseCode;
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;
                response.SerialNumber = result.SerialNumber;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for cancel scratch purchase
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImageScrCancel(string employee, string productBarcode, string customData = null)
        {
            // Mirrors the scratch purchase mapping, including SerialNumber, but reuses the current
            // counter value.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageScrCancelRequest request = new LotoImageScrCancelRequest();
                request.Credentials = credentials;
                // Resends the current counter value rather than advancing it.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImageScrCancelResponse result = Client.LotoImageScrCancel(request);

                response.Ticket = result.Image;
                response.ResponseCode = result.ResponseCode;
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;
                response.SerialNumber = result.SerialNumber;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         * Method for payout check of scratch tickets
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImageScrPayoutCheck(string employee, string productBarcode, string securePIN, string customData = null)
        {
            // Like the draw payout check, but also sends the caller's secure PIN unchanged
            // alongside the barcode.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageScrPayoutCheckRequest request = new LotoImageScrPayoutCheckRequest();
                request.Credentials = credentials;
                // Advances the counter before the check is sent.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.SecurePIN = securePIN;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImageScrPayoutCheckResponse result = Client.LotoImageScrPayoutCheck(request);

                response.Ticket = result.Image;
                response.ResponseCode = result.ResponseCode;
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;

            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         * Method for payout of scratch tickets
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImageScrPayout(string employee, string productBarcode, string securePIN, string customData = null)
        {
            // Scratch payout with the secure PIN passed through; the result mapping matches the
            // payout check.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageScrPayoutRequest request = new LotoImageScrPayoutRequest();
                request.Credentials = credentials;
                // Advances the counter, so a scratch payout timeout that follows resends this id.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.SecurePIN = securePIN;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImageScrPayoutResponse result = Client.LotoImageScrPayout(request);

                response.Ticket = result.Image;
                response.ResponseCode = result.ResponseCode;
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for timeout (reversal) scratch payout
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseSuccess LotoImageScrPayoutTimeout(string employee, string productBarcode, string customData = null)
        {
            // Reverses a scratch payout and reduces the reply to a success flag plus custom data.
            ResponseSuccess response = new ResponseSuccess();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageScrPayoutTimeoutRequest request = new LotoImageScrPayoutTimeoutRequest();
                request.Credentials = credentials;
                // Resends the current counter value rather than advancing it.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImageScrPayoutTimeoutResponse result = Client.LotoImageScrPayoutTimeout(request);

                if (result.ResponseCode.Equals("000"))
                {
                    response.Success = true;
                }
                else
                {
                    response.Success = false;
                }
                response.CustomData = result.CustomData;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         * Method for get moja igra templates
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public MojaIgraTemplate LotoImageMojaIgraGetTemplate(string employee, string service, string cardNumber, string cardType, string customData = null)
        {

            // Filled only when the server answers "000"; otherwise the response keeps no item
            // list.
            List<EVoucherWS.TemplateItem> items = new List<EVoucherWS.TemplateItem>();
            MojaIgraTemplate response = new MojaIgraTemplate();

            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();

                LotoImageMojaIgraTemplateRequest request = new LotoImageMojaIgraTemplateRequest();
                request.Credentials = credentials;
                // Template lookups also advance the counter.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Service = service;
                request.CardNumber = cardNumber;
                request.CardType = cardType;
                request.CustomData = customData;


                // call server code and get response
                LotoImageMojaIgraTemplateResponse result;
                result = Client.LotoImageMojaIgraTemplate(request);

                // On any code other than "000" only IsSuccess, ErrorMessage and CustomData are set
                // on the response.
                if (result.ResponseCode.Equals("000"))
                {
                    // Copies each server item field by field into a new item, keeping the server's
                    // order, so the response holds its own list.
                    foreach (EVoucherWS.TemplateItem items1 in result.Items)
                    {

                        EVoucherWS.TemplateItem item = new EVoucherWS.TemplateItem();

                        item.TemplateCode = items1.TemplateCode;
                        item.TemplateDescription = items1.TemplateDescription;
                        item.GameName = items1.GameName;
                        item.OrderNumber = items1.OrderNumber;
                        item.CouponPrice = items1.CouponPrice;
                        item.Service = items1.Service;


                        items.Add(item);
                    }
                    response.CardNumber = result.CardNumber;
                    response.CardType = result.CardType;
                    response.GroupCode = result.GroupCode;
                    response.Items = items;
                    response.IsSuccess = true;
                }
                else
                {
                    response.IsSuccess = false;
                    response.ErrorMessage = result.ErrorMessage;
                }
                // Custom data is copied for both outcomes.
                response.CustomData = result.CustomData;
            }
            catch (Exception e)
            {

                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }
            return response;

        }

        /**
         *  Method for purchase moja igra tickets
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImageMojaIgraPurchase(string employee, string service, string amount, string templateCode, string customData = null)
        {

            // Reuses the draw purchase request with a TemplateCode added, and marks the image with
            // the same 12-character suffix as LotoImagePurchase.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImagePurchaseRequest request = new LotoImagePurchaseRequest();
                request.Credentials = credentials;
                // Advances the counter, so a following MojaIgra cancel or timeout resends this id.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Service = service;
                request.Amount = amount;
                request.Format = GetConfigValue("format");
                request.Width = GetConfigValue("width");
                request.TemplateCode = templateCode;
                request.CustomData = customData;
                request.SdkDirectLink = IsSdkDirectLink;

                // call server code and get response
                LotoImagePurchaseResponse result;
                result = Client.LotoImagePurchase(request);

                // Same marker rule as the draw purchase: "Purchased" on the direct link,
                // "Encrypted" otherwise.
                if (IsSdkDirectLink)
                {
                    string addition = Convert.ToBase64String(Encoding.UTF8.GetBytes("Purchased"));
                    if (result.Image != null)
                    {
                        response.Ticket = result.Image + addition;
                    }
                }
                else
                {
                    string addition = Convert.ToBase64String(Encoding.UTF8.GetBytes("Encrypted"));
                    if (result.Image != null)
                    {
                        response.Ticket = result.Image + addition;
                    }
                }
                response.ResponseCode = result.ResponseCode;
                // A zero transaction id is passed on as null, as in the other lottery methods.
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.ProductBarcode = result.ProductBarcode;
                response.Amount = result.Amount;
                response.SerialNumber = result.SerialNumber;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for cancel moja igra purchase
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseLoto LotoImageMojaIgraCancel(string employee, string service, string productBarcode, string customData = null)
        {
            // Same request type and field mapping as LotoImageCancel.
            ResponseLoto response = new ResponseLoto();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageCancelRequest request = new LotoImageCancelRequest();
                request.Credentials = credentials;
                // Resends the current counter value rather than advancing it.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Service = service;
                request.Format = GetConfigValue("format");
                request.ProductBarcode = productBarcode;
                request.Width = GetConfigValue("width");
                request.CustomData = customData;

                // call server code and get response
                LotoImageCancelResponse result = Client.LotoImageCancel(request);

                response.Ticket = result.Image;
                response.ResponseCode = result.ResponseCode;
                response.TransactionId = result.TransactionId == 0 ? null : (long?)result.TransactionId;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;
                response.SerialNumber = result.SerialNumber;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for timeout (reversal) moja igra purchase
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseSuccess LotoImageMojaIgraTimeout(string employee, string service, string amount, string customData = null)
        {
            // Same as LotoImageTimeout except that the request is flagged as a MojaIgra reversal.
            ResponseSuccess response = new ResponseSuccess();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                LotoImageTimeoutRequest request = new LotoImageTimeoutRequest();
                request.Credentials = credentials;
                // Resends the current counter value rather than advancing it.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Service = service;
                request.Amount = amount;
                request.Width = GetConfigValue("width");
                request.IsMojaIgra = true;
                request.CustomData = customData;

                // call server code and get response
                LotoImageTimeoutResponse result = Client.LotoImageTimeout(request);

                if (result.ResponseCode.Equals("000"))
                {
                    response.Success = true;
                }
                else
                {
                    response.Success = false;
                }
                response.CustomData = result.CustomData;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for purchase voucher
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseVoucher VoucherImagePurchase(string employee, string method, string mobileOperator, string denomination, string customData = null)
        {
            // Buys a mobile voucher and marks the returned image the same way as the lottery
            // purchases, so the voucher print routine can read the marker.
            ResponseVoucher response = new ResponseVoucher();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                VoucherImagePurchaseRequest request = new VoucherImagePurchaseRequest();
                request.Credentials = credentials;
                // Voucher purchases advance the counter, so a later voucher cancel or timeout
                // resends this id.
                request.RequestId = GetNextRequestId();
                request.Employee = employee;
                request.Method = method;
                request.MobileOperator = mobileOperator;
                // For operator codes 945 and 948 the caller's denomination argument is sent as the
                // Barcode. For all other codes it is sent unchanged as the denomination.
                if (mobileOperator.Equals("945") || mobileOperator.Equals("948"))
                {
                    request.Barcode = denomination;
                    // set zero denomination for Asinchronous payment methods - Viber and Tinkoff Pay
                    request.Denomination = "0";
                }
                else
                {
                    request.Denomination = denomination;
                }
                request.Format = GetConfigValue("format");
                request.Width = GetConfigValue("width");
                request.SdkDirectLink = IsSdkDirectLink;

                request.CustomData = customData;


                // call server code and get response
                VoucherImagePurchaseResponse result = Client.VoucherImagePurchase(request);

                // Base64 of either nine-letter word is 12 characters, matching the length the
                // print routine strips.
                if (IsSdkDirectLink)
                {
                    string addition = Convert.ToBase64String(Encoding.UTF8.GetBytes("Purchased"));
                    if (result.Image != null)
                    {
                        response.Ticket = result.Image + addition;
                    }
                }
                else
                {
                    string addition = Convert.ToBase64String(Encoding.UTF8.GetBytes("Encrypted"));
                    if (result.Image != null)
                    {
                        response.Ticket = result.Image + addition;
                    }
                }
                response.ResponseCode = result.ResponseCode;
                // Unlike the lottery methods, TransactionId is copied without turning zero into
                // null, and Amount comes from the reply's Denomination field.
                response.TransactionId = result.TransactionId;
                response.ProductSerialNumber = result.SerialNo;
                response.CustomData = result.CustomData;
                response.Amount = result.Denomination;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for cancel voucher transaction
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseVoucher VoucherImageCancel(string employee, string method, string mobileOperator, string denomination, string serialNumber, string customData = null)
        {
            // Cancels a voucher by serial number, applying the same operator-code rule to the
            // denomination argument as the purchase.
            ResponseVoucher response = new ResponseVoucher();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                VoucherImageCancelRequest request = new VoucherImageCancelRequest();
                request.Credentials = credentials;
                // Resends the current counter value rather than advancing it.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Method = method;
                request.MobileOperator = mobileOperator;
                // Operator codes 945 and 948 again move the denomination argument into Barcode.
                if (mobileOperator.Equals("945") || mobileOperator.Equals("948"))
                {
                    request.Barcode = denomination;
                    // set zero denomination for Asinchronous payment methods - Viber and Tinkoff Pay
                    request.Denomination = "0";
                }
                else
                {
                    request.Denomination = denomination;
                }
                request.SerialNo = serialNumber;
                request.Width = GetConfigValue("width");
                request.Format = GetConfigValue("format");
                request.CustomData = customData;


                // call server code and get response
                VoucherImageCancelResponse result = Client.VoucherImageCancel(request);

                // The cancel image is returned without a marker, so it prints through the plain
                // path.
                response.ResponseCode = result.ResponseCode;
                response.Ticket = result.Image;
                // Cancel responses always carry a null transaction id, whatever the server
                // returns.
                response.TransactionId = null;
                response.CustomData = result.CustomData;
                response.Amount = result.Amount;
                response.ProductSerialNumber = result.SerialNumber;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }

        /**
         *  Method for timeout (reversal) voucher
         */
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResponseSuccess VoucherImageTimeout(string employee, string method, string mobileOperator, string denomination, string customData = null)
        {
            // Reverses a voucher purchase. No Format is sent on this request, and the reply is
            // reduced to a success flag.
            ResponseSuccess response = new ResponseSuccess();
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();


                VoucherImageTimeoutRequest request = new VoucherImageTimeoutRequest();
                request.Credentials = credentials;
                // Resends the current counter value rather than advancing it.
                request.RequestId = GetConfigValue("requestId");
                request.Employee = employee;
                request.Method = method;
                request.MobileOperator = mobileOperator;
                // Same operator-code rule as the purchase, so the reversal carries the same
                // Barcode and Denomination pair.
                if (mobileOperator.Equals("945") || mobileOperator.Equals("948"))
                {
                    request.Barcode = denomination;
                    // set zero denomination for Asinchronous payment methods - Viber and Tinkoff Pay
                    request.Denomination = "0";
                }
                else
                {
                    request.Denomination = denomination;
                }
                request.Width = GetConfigValue("width");
                request.CustomData = customData;


                // call server code and get response
                VoucherImageTimeoutResponse result = Client.VoucherImageTimeout(request);

                // Only the code "000" counts as success.
                if (result.ResponseCode.Equals("000"))
                {
                    response.Success = true;
                }
                else
                {
                    response.Success = false;
                }
                response.CustomData = result.CustomData;
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return response;
        }





        /**
         *  Method for update print log
         */
        private bool UpdatePrintLog(long transactionId, bool isLotoTransaction)
        {
            // Records on the server that a transaction is being printed. It returns true only on
            // code "000"; any other code or any exception gives false, and the callers then skip
            // printing.
            bool flag = false;
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();

                ImageUpdatePrintLogRequest request = new ImageUpdatePrintLogRequest();
                request.Credentials = credentials;
                request.TransactionId = transactionId;
                // The flag tells the server whether the id is a lottery or a voucher transaction;
                // the print routines pass true and false respectively.
                request.LotoTransaction = isLotoTransaction;

                // Goes through the test or production client, not the directLink-dependent one
                // used for sales.
                var service = GaltevexClient;

                ImageUpdatePrintLogResponse result = service.ImageUpdatePrintLog(request);

                var responseCode = result.ResponseCode;

                // Any code other than "000" leaves the flag false.
                if (responseCode.Equals("000"))
                {
                    flag = true;
                }

            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return flag;
        }

        /**
         *  Method for get encryption key
         */
        private string GetEncryptionKey(long transactionId, bool isLotoTransaction)
        {
            // Fetches the decryption key for one transaction. It returns null on a code other than
            // "000" or on any exception, and the print methods treat a null key as "do not print".
            string key = null;
            try
            {
                // create credentials for use in the server call
                Credentials credentials = CreateCredentials();

                ImageGetKeyRequest request = new ImageGetKeyRequest();
                request.Credentials = credentials;
                request.TransactionId = transactionId;
                // True for lottery transactions and false for vouchers, so the server looks the
                // key up in the matching set.
                request.LotoTransaction = isLotoTransaction;

                // Uses the test or production client, whatever directLink says.
                var service = GaltevexClient;

                ImageGetKeyResponse result = service.ImageGetKey(request);

                var responseCode = result.ResponseCode;


                // A reply with a code other than "000" leaves key null.
                if (responseCode.Equals("000"))
                {
                    key = result.Key;
                }

            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return key;
        }

        /**
		 * 	Method for printing loto ticket
		 */
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool PrintLotoImage(String ticket, long transactionId)
        {
            // Prints a lottery image. Marked purchases are logged first, encrypted ones are
            // decrypted with a server key, and unmarked ones are printed directly. Returns true
            // only when Printer.Print was reached without an exception.
            var flag = false;
            try
            {
                // check if the print is from SDK or directly from server
                string b64TypeOfCall = ticket.Substring(ticket.Length - 12, 12);
                // For an image without a marker, the last 12 characters normally decode to bytes
                // matching neither word, so it falls to the plain branch below.
                string keyWordCall = Encoding.UTF8.GetString(Convert.FromBase64String(b64TypeOfCall));

                // With the direct link on, this branch is taken for every marker; with it off,
                // only an "Encrypted" marker leads to the key path.
                if (IsSdkDirectLink || !keyWordCall.Equals("Encrypted"))
                {
                    if (ticket != null)
                    {
                        if (keyWordCall.Equals("Purchased"))
                        {
                            // Drops the 12-character marker so the remaining text decodes back to
                            // the image the server sent.
                            string justTicket = ticket.Substring(0, ticket.Length - 12);
                            byte[] receiptBytes = Convert.FromBase64String(justTicket);
                            // The print-log update must succeed before printing; if it fails
                            // nothing is printed and false is returned.
                            if (UpdatePrintLog(transactionId, true))
                            {
                                Printer.Print(PrinterName, receiptBytes, GetConfigValue("format"), GetConfigValue("bufferSize"));
                                flag = true;
                            }
                        }
                        else
                        {
                            // Unmarked images are decoded whole and printed without a print-log
                            // update.
                            byte[] receiptBytes = Convert.FromBase64String(ticket);
                            Printer.Print(PrinterName, receiptBytes, GetConfigValue("format"), GetConfigValue("bufferSize"));
                            flag = true;
                        }

                    }
                }
                else if (keyWordCall.Equals("Encrypted"))
                {
                    // Strips the marker, leaving the encrypted text that the server key applies
                    // to.
                    string justTicket = ticket.Substring(0, ticket.Length - 12);
                    // The key is looked up by transaction, so transactionId must be the one
                    // returned with this purchase.
                    string decryption_key = GetEncryptionKey(transactionId, true);
                    if (decryption_key != null)
                    {
                        // Decryption yields Base64 text, which is decoded once more into printer
                        // bytes. A null result skips printing and leaves the flag false.
                        string justTicketDecryptFirstPart = Encryption.DecryptAES(justTicket, decryption_key);
                        if (justTicketDecryptFirstPart != null)
                        {
                            byte[] receiptBytes = Convert.FromBase64String(justTicketDecryptFirstPart);
                            Printer.Print(PrinterName, receiptBytes, GetConfigValue("format"), GetConfigValue("bufferSize"));
                            flag = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }
            
            // False covers every path that did not print as well as any exception caught above.
            return flag;
        }

		/**
		 * 	Method for printing voucher ticket
		 */
		[System.Runtime.InteropServices.ComVisible(true)]
        public bool PrintVoucherPurchaseImage(String ticket, long transactionId)
        {
            // Delegates to the shared voucher print routine with the transaction id from the
            // purchase response.
            return PrintVoucherImage(ticket, transactionId);
        }

		/**
		 * 	Method for printing voucher ticket
		 */
		[System.Runtime.InteropServices.ComVisible(true)]
        public bool PrintVoucherCancelImage(String ticket)
        {
            // Cancel images carry no marker and need no print log or key, so transaction id 0 is
            // passed.
            return PrintVoucherImage(ticket, 0);
        }

		/**
		 * 	Method for printing voucher ticket
		 */
		[System.Runtime.InteropServices.ComVisible(false)]
        private bool PrintVoucherImage(String ticket, long transactionId)
        {
            // Same decision tree as PrintLotoImage, but the print-log and key requests flag the
            // transaction as a voucher instead of a lottery one. Returns true only after a print
            // call is reached.
            var flag = false;

            try
            {
                // check if the print is from SDK or directly from server
                string b64TypeOfCall = ticket.Substring(ticket.Length - 12, 12);
                // Reads the 12-character tail written by VoucherImagePurchase back into its marker
                // word.
                string keyWordCall = Encoding.UTF8.GetString(Convert.FromBase64String(b64TypeOfCall));

                // With the direct link on, every marker lands in this branch; otherwise only
                // "Encrypted" leads to the key path.
                if (IsSdkDirectLink || !keyWordCall.Equals("Encrypted"))
                {
                    if (ticket != null)
                    {
                        if (keyWordCall.Equals("Purchased"))
                        {
                            // Removes the marker so the rest decodes back to the original image.
                            string justTicket = ticket.Substring(0, ticket.Length - 12);
                            byte[] receiptBytes = Convert.FromBase64String(justTicket);
                            // The print-log update must succeed first; on failure nothing prints
                            // and false is returned.
                            if (UpdatePrintLog(transactionId, false))
                            {
                                Printer.Print(PrinterName, receiptBytes, GetConfigValue("format"), GetConfigValue("bufferSize"));
                                flag = true;
                            }

                        }
                        else
                        {
                            // Unmarked voucher images, such as cancel images, are decoded whole
                            // and printed with no server call.
                            byte[] receiptBytes = Convert.FromBase64String(ticket);
                            Printer.Print(PrinterName, receiptBytes, GetConfigValue("format"), GetConfigValue("bufferSize"));
                            flag = true;
                        }

                    }
                }
                else if (keyWordCall.Equals("Encrypted"))
                {
                    string justTicket = ticket.Substring(0, ticket.Length - 12);
                    // Requests the key with the voucher flag set to false.
                    string decryption_key = GetEncryptionKey(transactionId, false);
                    if (decryption_key != null)
                    {
                        string justTicketDecryptFirstPart = Encryption.DecryptAES(justTicket, decryption_key);
                        // The decrypted text is Base64 and is decoded again before printing; a
                        // null result skips printing.
                        if (justTicketDecryptFirstPart != null)
                        {
                            byte[] receiptBytes = Convert.FromBase64String(justTicketDecryptFirstPart);
                            Printer.Print(PrinterName, receiptBytes, GetConfigValue("format"), GetConfigValue("bufferSize"));
                            flag = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WriteToLog(e.Message);
                WriteToLog(e.StackTrace);
            }

            return flag;
        }

        /**
         * Method which return the library version
         */
        public string GetLibraryVersion()
        {
            // Returns the file version stamped on this assembly's file on disk, not the assembly
            // version.
            Assembly asm = Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(asm.Location);

            return fvi.FileVersion;
        }

        /**
         * Method which writet to log file
         */
        [System.Runtime.InteropServices.ComVisible(false)]
        void WriteToLog(string logMsg)
        {
			// Every operation logs here from its catch block, writing the message and the stack
			// trace as two separate lines.
			string filePath = @"C:\GaltevexDSDS\voucherImageDll-log.txt";
			
			// True selects append mode, and the using block closes the file after each line.
			using (StreamWriter writer = new StreamWriter(filePath, true))
			{
				// Prefixes each line with local time in year.month.day hours:minutes:seconds form
				// followed by a space.
				writer.WriteLine(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss ") + logMsg);
			}
        }
    }
}
