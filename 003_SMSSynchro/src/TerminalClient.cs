/*
 * Gives COM callers access to a voucher web service: listing the available services grouped by
 * service code, and checking employee logins. Each public call builds credentials and a new SOAP
 * proxy from settings in a fixed config file, which is reloaded on every key lookup. The proxy's
 * URL depends on a test/production switch, and its timeout comes from a clamped setting.
 * Exceptions are caught, written to a timestamped log file and turned into a default result: an
 * empty or partial dictionary, or false.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Xsl;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using VoucherImageDll.EVoucherWS;
using VoucherImageDll.Domain;

namespace VoucherImageDll
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class TerminalClient
    {

        /// <summary>
        /// Seconds, kept as a string because GetConfigValue returns strings; the GaltevexClient
        /// getter parses it and multiplies it by 1000.
        /// </summary>
        private string DEFAULT_TIMEOUT = "30";

        /// <summary>
        /// Reassigned on every GetConfigValue call, so it only ever holds the most recently loaded
        /// file.
        /// </summary>
        Configuration configuration;

        private string GetConfigValue(string key)
        {
            string pdfConfigFilePath = "C:\\GaltevexDSDS\\VoucherImageDll.config";
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = pdfConfigFilePath;
            // The mapped file is loaded again for every key, so one credential build plus one
            // proxy build loads it about seven times.
            configuration = ConfigurationManager.OpenMappedExeConfiguration(map,
                                                                ConfigurationUserLevel.None);

            if (key.Equals("timeout"))
            {
                string timeout = null;
                if (configuration.AppSettings.Settings[key] != null)
                {
                    timeout = configuration.AppSettings.Settings[key].Value;
                }
                // A missing, empty or out-of-range value falls back to 30: 45 is kept, while 10 or
                // 90 becomes 30. A non-numeric value makes int.Parse throw.
                if (timeout == null || timeout.Length <= 0 || timeout.Equals("") || (int.Parse(timeout) < 30 || int.Parse(timeout) > 60))
                {
                    return DEFAULT_TIMEOUT;
                }
            }

            // For any other key, a missing setting makes Settings[key] null and this line throws;
            // the public methods' catch blocks log that.
            return configuration.AppSettings.Settings[key].Value;
        }

        private Credentials CreateCredentials()
        {
            Credentials creds = new Credentials()
            {
                TID = GetConfigValue("deviceTid"),
                Password = GetConfigValue("password"),
                Prefix = GetConfigValue("prefix")
            };
            return creds;
        }

        /// <summary>
        /// Function to get the list of available services in the agent's topup account
        /// </summary>
        /// <returns>List of available service codes along with its details</returns>
        [ComVisible(true)]
        public Dictionary<string, List<TerminalService>> ListAvailableServices()
        {
            Dictionary<string, List<TerminalService>> terminalServices = new Dictionary<string, List<TerminalService>>();

            try
            {
                Credentials creds = CreateCredentials();
                ServiceListRequest serviceListRequest = new ServiceListRequest();
                serviceListRequest.Credentials = creds;

                // The GaltevexClient getter reads the environment switch, URL and timeout from
                // configuration and returns a new proxy each time.
                ServiceList[] serviceList = GaltevexClient.ServiceList(serviceListRequest);

                List<TerminalService> terminalServiceList = null;

                foreach (ServiceList rService in serviceList)
                {
                    TerminalService terminalService = new TerminalService();
                    terminalService.ServiceName = rService.ServiceName;
                    terminalService.ServiceCode = rService.ServiceCode;
                    terminalService.DenominationName = rService.DenominationName;
                    terminalService.DenominationValue = rService.DenominationValue;

                    // Entries are grouped by service code. Each time a second or later entry joins
                    // a group, the list is re-sorted ascending by numeric denomination, so values
                    // 500, 100, 200 end as 100, 200, 500. A non-numeric DenominationValue makes
                    // long.Parse throw, which stops the loop.
                    if (terminalServices.ContainsKey(rService.ServiceCode))
                    {
                        terminalServiceList = new List<TerminalService>();
                        terminalServiceList = terminalServices[rService.ServiceCode];
                        terminalServiceList.Add(terminalService);
                        terminalServiceList = terminalServiceList.OrderBy(o => long.Parse(o.DenominationValue)).ToList();
                        terminalServices[rService.ServiceCode] = terminalServiceList;
                    }
                    else
                    {
                        terminalServiceList = new List<TerminalService>();
                        terminalServiceList.Add(terminalService);
                        terminalServices[rService.ServiceCode] = terminalServiceList;
                    }
                }
            }
            catch (System.Exception exc)
            {
                WriteToLog(exc.Message);
                WriteToLog(exc.StackTrace);
            }

            // After an exception, the caller gets whatever groups were built before it, possibly
            // none.
            return terminalServices;
        }

        /// <summary>
        /// Function to ensure the login employee is existing in Galtevex and processes the login event
        /// </summary>
        /// <param name="user">username</param>
        /// <param name="password">1st 6 numbers of the passport number</param>
        /// <returns>true - valid employee, false - invalid employee</returns>
        [ComVisible(true)]
        public bool LoginEmployee(string user, string password)
        {
            bool isValidEmployee = false;
            try
            {
                Credentials creds = CreateCredentials();
                EmployeeLoginRequest employeeLoginRequest = new EmployeeLoginRequest();
                employeeLoginRequest.Credentials = creds;
                employeeLoginRequest.User = user;
                // The service receives the hex SHA-1 digest rather than the password as typed.
                employeeLoginRequest.Password = CalculatePOSPassword(password);

                // Only response code "000" counts as success. A null ResponseCode throws and is
                // logged, so the result stays false.
                if (GaltevexClient.EmployeeLogin(employeeLoginRequest).ResponseCode.Equals("000"))
                {
                    isValidEmployee = true;
                }
                else
                {
                    isValidEmployee = false;
                }
            }
            catch (System.Exception exc)
            {
                WriteToLog(exc.Message);
                WriteToLog(exc.StackTrace);
            }

            return isValidEmployee;
        }

        /// <summary>
        /// Hashes the password's ASCII bytes zero-padded to exactly 9 bytes, so "abc123" is hashed
        /// as six characters followed by three zero bytes. Input longer than 9 bytes makes CopyTo
        /// throw. The result is 40 uppercase hex characters.
        /// </summary>
        private string CalculatePOSPassword(string pwd)
        {
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();

            Byte[] passwordBytes = new Byte[9];
            Byte[] pwdTemp = System.Text.Encoding.ASCII.GetBytes(pwd);
            pwdTemp.CopyTo(passwordBytes, 0); //copy the password bytes into the fixed-size buffer
            for (int i = pwdTemp.Length; i < passwordBytes.Length; i++)
            {
                passwordBytes[i] = 0;
            }
            Byte[] hashedPassword = sha1.ComputeHash(passwordBytes);

            return BytesToHex(hashedPassword, null);
        }

        /// <summary>
        /// Rethrows any conversion exception as a new exception carrying exceptionMessage when one
        /// is given, or rethrows the original otherwise; CalculatePOSPassword passes null.
        /// </summary>
        private string BytesToHex(byte[] bytes, string exceptionMessage)
        {
            try
            {
                return BytesToHex(bytes);
            }
            catch
            {
                if (exceptionMessage != null)
                    throw new Exception(exceptionMessage);
                else
                    throw;
            }
        }

        private string BytesToHex(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder(bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so 0x0A becomes "0A".
                hex.Append(bytes[i].ToString("X2"));
            }
            return hex.ToString();
        }

        private Boolean UseTestEnironment
        {
            get
            {
                // Only the exact string "1" selects the test URL; a missing key throws.
                return GetConfigValue("useTestEnvironment").Equals("1");
            }
        }

        private EVoucherWSService GaltevexClient
        {
            get
            {
                EVoucherWSService galtevexClient = new EVoucherWSService();
                if (this.UseTestEnironment == true)
                {
                    galtevexClient.Url = GetConfigValue("testEnvironmentLink");
                }
                else
                {
                    galtevexClient.Url = GetConfigValue("productionEnvironmentLink");
                }
                // The timeout is stored in seconds in the config but set in milliseconds on the
                // proxy, so 45 becomes 45000.
                galtevexClient.Timeout = int.Parse(GetConfigValue("timeout")) * 1000;

                return galtevexClient;
            }
        }

        [ComVisible(false)]
        private void WriteToLog(string logMsg)
        {
            // Appends to a fixed log file, opening and closing it for each message; a message and
            // its stack trace become two separate timestamped lines.
            using (StreamWriter outputFile = new StreamWriter(@"C:\GaltevexDSDS\voucherImageDll-log.txt", true))
            {
                outputFile.WriteLine(System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss ") + logMsg);
            }
        }
    }
}
