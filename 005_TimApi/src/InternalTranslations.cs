using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Text;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// Translations are loaded once from an embedded CSV into a static map. The map is keyed by text
  /// id, then by lowercase language code.
  /// </summary>
  internal class InternalTranslations
  {
  #region Public methods

    /// <summary>
    /// access to Translation Method für FrondEndApps
    /// </summary>
    public static String GetString(String id, Terminal terminal)
    {
      // Without config data no language is requested, so the lookup normally ends at the default
      // column.
      if (terminal.ConfigData == null)
      {
        return GetString(id, "");
      }
      return GetString(id, terminal.ConfigData.Language);
    }

    /// <summary>
    /// get the translation with the default language for this backend
    /// </summary>
    /// <param name="language">a Microsoft CultureInfo.Name for example tr-TR</param>
    /// <returns>translation to the requested language or to the default language for this backend</returns>

    public static String GetString(String id, String language)
    {
      try
      {
        if (StringMap == null)
        {
          loadStringMap();
        }

        if (!StringMap.ContainsKey(id))
        {
          // An unknown id gives "??" instead of throwing.
          return "??";
        }

        var mapid = StringMap[id];
        // Header language codes are lowercased when loaded, so the requested language must be
        // lowercased too. For example, "de-CH" becomes "de-ch" and then falls back to "de".
        language = language.ToLower();
        var res = InternalGetString(mapid, language);
        if (res != "")
        { // we have a match for cultureInfo.Name
          return res;
        }

        // try to cacth language from cultureInfo.Name
        String[] s = language.Split('-');
        // Only names with exactly two parts fall back to the language part. A name like
        // "zh-Hant-TW" goes straight to the default.
        if (s.Length == 2)
        {
          res = InternalGetString(mapid, s[0]);
          if (res != "")
          { // we have a match for cultureInfo.TwoLetterISOLanguageName
            return res;
          }
        }

        // return default
        return mapid[DEFAULT_LANGUAGE];
      }
      catch (Exception ex)
      {
        Console.WriteLine("Exception: {0}", ex.Message);
        Console.WriteLine("HelpLink: {0}", ex.HelpLink);
        Console.WriteLine("Source: {0}", ex.Source);
        Console.WriteLine("{0}", ex.StackTrace);
        Console.WriteLine("TargetSite: {0}", ex.TargetSite);
      }
      // This is reached only after an exception was caught and logged. Callers never see the
      // exception.
      return "faulty message";
    }

    #endregion Public methods

    #region Private methods

    /// <summary>
    /// try to get the string for a given languageString
    /// </summary>
    /// <param name="mapid">map with a given id</param>
    /// <param name="language">word part of culture info. For example en-US language string en</param>
    /// <returns></returns>

    private static String InternalGetString(Dictionary<String, String> mapid, String language)
    {
      if (mapid.ContainsKey(language))
      {
        return mapid[language];
      }
      return "";
    }

    /// <summary>
    /// load all text and errorcodes form csv file
    ///
    /// A multiline comma seperated value
    /// can be delimited by double quotes (") if on of the following chars is inside
    /// "
    /// newline (system depended)
    /// ,
    ///
    /// then double quotes should be duplicated.
    /// </summary>

    private static void loadStringMap()
    {
      // The map is assigned before reading. If the load fails it stays partly filled or empty, and
      // it is never reloaded because StringMap is no longer null.
      StringMap = new Dictionary<String, Dictionary<String, String>>();
      String csvLine = "";
      Int32 csvLineNumber = 0;
      try
      {
        // read csv
        var assembly = Assembly.GetAssembly(typeof(InternalTranslations));
        Stream stream = null;
        // The first matching resource name wins. If neither resource exists, stream stays null,
        // the StreamReader constructor throws, and the map stays empty.
        foreach (var s in assembly.GetManifestResourceNames())
        {
          if (s == "timapi_std.Translations.csv")
          {
            stream = assembly.GetManifestResourceStream(s);
            break;
          }
          else if (s == "Resources.resources")
          {
            // no Translations.csv as embedded ressource,
            // load form resources

            ResourceManager rm = new ResourceManager("Resources", assembly);
            stream = new MemoryStream(Encoding.UTF8.GetBytes(rm.GetString("Translations")));
            break;
          }
        }

        // Each match is one field, starting at the start of the line or after a comma. A field is
        // either quoted text, which may contain \" escapes, or a run of non-comma characters.
        Regex reCommaSplit = new Regex("(?<=^|,)(\"(\\\\\"|[^\"])*\"|[^,]*)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        using (stream)
        {
          using (StreamReader reader = new StreamReader(stream))
          {
            List<String> x_int_langCode = new List<String>();
            Dictionary<String, String> mapid = null;
            while ((csvLine = reader.ReadLine()) != null)
            {
              String nextLine;
              // An odd number of quote characters means a quoted field is still open. Following
              // lines are joined until the count is even or the input ends.
              while ((csvLine.Split('"').Length - 1) % 2 != 0 && (nextLine = reader.ReadLine()) != null)
              { // quoted field continues on the next line
                csvLine += Environment.NewLine + nextLine;
              }
              var matches = reCommaSplit.Matches(csvLine);
              csvLineNumber++;
              // The first logical line is the header. The position of each code in it says which
              // language a column holds.
              if (csvLineNumber == 1)
              { // header line
                foreach (Match match in matches)
                {
                  x_int_langCode.Add(convertField(match.Value).ToLower());
                }
              }
              else
              {
                mapid = new Dictionary<String, String>();
                // Column 1 is the id and column 0 is not used. A duplicate id makes Add throw,
                // which stops the load for all remaining rows.
                StringMap.Add(convertField(matches[1].Value), mapid);
                for (Int32 i = 2; i < matches.Count; i++)
                {
                  // Column 2 is also stored under DEFAULT_LANGUAGE, which gives every row a
                  // fallback. A row must not have more fields than the header, or the header index
                  // throws.
                  if (i == 2)
                  { // remember first translation as default language
                    mapid.Add(DEFAULT_LANGUAGE, convertField(matches[i].Value));
                  }
                  mapid.Add(x_int_langCode[i], convertField(matches[i].Value));
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine("Exception: {0}", ex.Message);
        Console.WriteLine("HelpLink: {0}", ex.HelpLink);
        Console.WriteLine("Source: {0}", ex.Source);
        Console.WriteLine("{0}", ex.StackTrace);
        Console.WriteLine("TargetSite: {0}", ex.TargetSite);
        Console.WriteLine("CSV-Line: {0}", csvLine);
        Console.WriteLine("CSV-LineNumber: {0}", csvLineNumber);
      }
    }

    /// <summary>
    /// convert field as described in RFC4180
    /// to displayable string
    /// </summary>
    /// <param name="field">RFC4180 encoded field</param>
    /// <returns>Parameter unless field is surrounded by double quotes (")</returns>

    private static String convertField(String field)
    {
      // Fields shorter than two characters are returned unchanged.
      if (field.Length < 2)
      {
        return field;
      }
      if (field[0] != '"')
      {
        return field;
      }
      // This drops the leading quote, and every other quote in the field is removed as well. For
      // example, "a,b" becomes a,b.
      return field.Substring(1, field.Length - 1).Replace("\"", "");
    }

    #endregion Private methods

    #region Private properties

    /// <summary>
    /// string togeteher with language in map
    /// </summary>
    private static Dictionary<String, Dictionary<String, String>> StringMap = null;

    /// <summary>
    /// the default Language for this backend
    /// </summary>
    public static String DEFAULT_LANGUAGE = "default";

    #endregion Private properties
  }
}
