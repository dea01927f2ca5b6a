using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using SOLVEFEN.TimApi.Constants;


namespace SOLVEFEN.TimApi
{
    /// <summary>Helper class for convenient handling of error messages.</summary>
    public class ErrorMessages
    {
        /// <summary>
        /// Key under which the first message column is stored. It is a mutable static, read both at
        /// load and at lookup. Changing it after the map is loaded makes the default fallback miss.
        /// </summary>
        public static string DEFAULT_LANGUAGE = "default";

        /// <summary>Get the error message associated with the specific result code. The terminal must be connected. The terminal language is used.</summary>
        /// <param name="resultCode">Result code</param>
        /// <param name="terminal">Terminal instance</param>
        /// <returns>a String containing the error message.</returns>
        public static string GetErrorMessage(ResultCode resultCode, Terminal terminal)
        {

            // terminal must not be null. Without config data, the lookup runs with an empty
            // language instead of the terminal's.
            if (terminal.ConfigData == null)
            {
                return GetErrorMessage(resultCode, "");
            }

            return GetErrorMessage(resultCode, terminal.ConfigData.Language);
        }



        /// <summary>
        /// Get the error message associated with the specific result code. The terminal must be connected. The terminal language is used.
        /// </summary>
        /// <param name="resultCode">Result code</param>
        /// <param name="terminal">Terminal instance</param>
        /// <returns>
        /// a String containing the error message. Can return null if the resource is not available.
        /// </returns>
        public static string GetErrorMessageOrNull(ResultCode resultCode, Terminal terminal)
        {

            if (terminal.ConfigData == null)
            {
                return GetErrorMessageOrNull(resultCode, "");
            }

            return GetErrorMessageOrNull(resultCode, terminal.ConfigData.Language);
        }



        /// <summary>
        /// Get the error message associated with the specific result code. Supported languages are de, fr, it, en. The
        /// specified language is used. If the language is not supported the default language en is used. 
        /// </summary>
        /// <param name="resultCode">Result code</param>
        /// <param name="language">2 letter language code</param>
        /// <returns>
        /// a String containing the error message. If the specific language is not available the default language is used. If the error message is not available a string similar to "RESULTCODE_33" is returned.
        /// </returns>
        public static string GetErrorMessage(ResultCode resultCode, string language)
        {
            // A missing message falls back to the enum name of the result code, so this never
            // returns null.
            string msg = ErrorMessages.GetErrorMessageOrNull(resultCode, language);

            if (msg == null)
            {
                return resultCode.ToString();
            }

            return msg;
        }



        /// <summary>
        /// Get the error message associated with the specific result code. Supported Languges are de, fr, it, en. The
        /// specified language is used. If the language is not supported the default language en is used. 
        /// </summary>
        /// <param name="resultCode">Result code</param>
        /// <param name="language">2 letter language code</param>
        /// <returns>
        /// a String containing the error message. Can return null if the resource is not available.
        /// </returns>
        public static string GetErrorMessageOrNull(ResultCode resultCode, string language)
        {
            // The map is loaded lazily on first use. loadMessageMap assigns messageMap before
            // parsing and catches its own errors, so the load is tried only once. After a failure
            // the map stays empty or only partly filled.
            if (messageMap == null)
            {
                try
                {
                    loadMessageMap();
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception: {0}", e.Message);
                    Console.WriteLine("HelpLink: {0}", e.HelpLink);
                    Console.WriteLine("Source: {0}", e.Source);
                    Console.WriteLine("{0}", e.StackTrace);
                    Console.WriteLine("TargetSite: {0}", e.TargetSite);
                    return null;
                }
            }

            if (!messageMap.ContainsKey(resultCode))
            {
                return null;
            }

            Dictionary<string, string> m = messageMap[resultCode];
            // language must not be null. Matching uses the lowercased code; for example, "DE"
            // becomes "de" and then the "de-ch" key.
            language = language.ToLower();
            // fallback for old sts
            if (language == "de")
                language = "de-ch";
            else if (language == "fr")
                language = "fr-ch";

            // An empty message counts as missing and falls through to the default column.
            if (m.ContainsKey(language))
            {
                string msg = m[language];
                if (msg.Length > 0)
                {
                    return msg;
                }
            }

            if (m.ContainsKey(DEFAULT_LANGUAGE))
            {
                string msg = m[DEFAULT_LANGUAGE];
                if (msg.Length > 0)
                {
                    return msg;
                }
            }

            // Null when neither the language nor the default column has text for this code.
            return null;
        }
        /// <summary>
        /// Maps result code to language key to message text. It is built once by loadMessageMap.
        /// </summary>
        private static Dictionary<ResultCode, Dictionary<string, string>> messageMap = null;
        private static void loadMessageMap()
        {

            messageMap = new Dictionary<ResultCode, Dictionary<string, string>>();

            try
            {
                var ass = Assembly.GetAssembly(typeof(InternalTranslations));
                Stream stream = null;
                // The first matching resource wins: either the embedded CSV or the ErrorMessages
                // string from Resources. If neither exists, the stream stays null, the
                // StreamReader throws, and the catch below leaves the map empty.
                foreach (string resNames in ass.GetManifestResourceNames())
                {
                    if (resNames == "timapi_std.ErrorMessages.csv")
                        stream = ass.GetManifestResourceStream(resNames);
                    else if (resNames == "Resources.resources")
                    {
                        ResourceManager rm = new ResourceManager("Resources", ass);
                        string content = rm.GetString("ErrorMessages");
                        MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content));
                        stream = ms;
                    }
                    else continue;
                    break;
                }


                // A field is either a double-quoted text that may contain commas and \" sequences,
                // or a run of non-comma characters. An empty field between two commas yields no
                // match, so it takes no column index.
                Regex pattern = new Regex(@"""(\\""|[^""])*""|[^,]+",
                    RegexOptions.Compiled | RegexOptions.IgnoreCase);

                using (stream)
                using (StreamReader sr = new StreamReader(stream))
                {
                    List<string> lang = new List<string>();
                    Dictionary<string, string> map = null;
                    string line;
                    int i = 0;
                    while ((line = sr.ReadLine()) != null)
                    {
                        MatchCollection items = pattern.Matches(line);


                        i++;
                        // The header row supplies the lowercased language key for each column
                        // index.
                        if (i == 1)
                        {
                            // header row
                            foreach (Match it in items)
                            {
                                lang.Add((convertField((it.Value))).ToLower());

                            }
                        }
                        else
                        {
                            map = new Dictionary<string, string>();

                            // Column 1 holds the numeric result code. A non-numeric value throws
                            // and ends the whole load, keeping only the rows read so far. Codes
                            // that are not valid are skipped.
                            ResultCode key =
                                SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResultCode.convertIfValid(Convert.ToInt32(convertField((items[1].Value))));
                            if (key != ResultCode.Unknown)
                            {
                                // Columns from index 3 on hold messages, and column 3 is also
                                // stored as the default. Columns past the header's length are
                                // dropped. A repeated language key or result code makes Add throw,
                                // which ends the load.
                                for (int j = 3; j < items.Count; j++)
                                {
                                    if (j == 3)
                                    {
                                        map.Add(DEFAULT_LANGUAGE, convertField(items[j].Value));
                                    }
                                    if (j < lang.Count)
                                    {
                                        map.Add((lang[j]), convertField(items[j].Value));
                                    }
                                }

                                messageMap.Add(key, map);
                            }
                        }



                    }
                }





            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: {0}", e.Message);
                Console.WriteLine("HelpLink: {0}", e.HelpLink);
                Console.WriteLine("Source: {0}", e.Source);
                Console.WriteLine("{0}", e.StackTrace);
                Console.WriteLine("TargetSite: {0}", e.TargetSite);
            }
        }

        /// <summary>
        /// Strips the quotes from a quoted field: the field "Card, expired", quotes included,
        /// becomes Card, expired. Fields shorter than two characters, or not starting with a quote,
        /// are returned unchanged.
        /// </summary>
        static string convertField(string field)
        {
            if (field.Length < 2)
            {
                return field;
            }

            if (field[0] != '\"')
            {
                return field;
            }

            return (field.Substring(1, field.Length - 1)).Replace("\"", "");
        }
    }
}
