using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace SOLVEFEN.TimApi
{
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [DebuggerNonUserCode()]
  internal class Resources
  {
    /// <summary>
    /// The manager is created on first use by the ResourceManager getter and then reused.
    /// resourceCulture stays null until Culture is set.
    /// </summary>
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources()
    {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        // The manager is built only when a lookup first needs it. The base name must match an
        // embedded resource in this assembly, or every lookup below fails.
        if (object.ReferenceEquals(resourceMan, null))
        {
          ResourceManager temp = new ResourceManager("SIX.TimApi.Resources", typeof(Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get
      {
        // A null culture makes lookups fall back to the current thread's CurrentUICulture.
        return resourceCulture;
      }
      set
      {
        // The value applies to every later lookup through this class on all threads, because the
        // field is static.
        resourceCulture = value;
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to 0xFD18	CVS validation not supported
    ///0xFC89	An asynchronous method call is already active
    ///0xFC88	An asynchronous method can not be called before the OnComplete callback has been called
    ///0xFC87	Offline Measure execution is not supported by the used API library
    ///	
    ///Communication errors
    ///0xD700	Activation of persnality of associated ECR failed at TIM
    ///0xD70C	TIM has no contact with host
    ///
    ///Application based error (value-added)
    ///0xD512	Missing acquirer configuration
    ///0xD521	No avail acquirer
    ///0xD301	A10 import aborted
    ///0xD600	IVD verify failure
    ///0xD601	Authentication attempts counter is locked
    /// [rest of string was truncated]&quot;;.
    /// </summary>
    internal static string ErrorMessages
    {
      get
      {
        // GetString returns null when the key is absent for the culture and all its fallbacks.
        // Callers must allow for a null string.
        return ResourceManager.GetString("ErrorMessages", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to en-US,de-DE,it-IT,get-CH,fr-FR
    ///0:		Adresse des Karteninhabers
    ///1:		Verweis auf eine Benutzerguthabenbuchung
    ///2:		Verweis auf die Seriennumer des Terminals
    ///3:		Payment Advice
    ///4:		Alter Geheimcode
    ///5:		Neuer Geheimcode
    ///6:		Angaben fehlen oder sind ungültig
    ///7:		keine Angaben vorhanden
    ///8:		Nachricht an den Karteninhaber ist nicht verfügbar
    ///9:		Datum
    ///10:		Turnaround-Dokument
    ///11:		Turnaround-Dokument mit Flächenanteil C &gt; 30%
    ///12:		Turnaround-Dokument mit Flächenanteil C &gt; 50%
    ///13:		Elektronische Post für Dritte
    ///14:	 [rest of string was truncated]&quot;;.
    /// </summary>
    internal static string Translations
    {
      get
      {
        // This uses the same lookup as ErrorMessages, with the property name as the resource key.
        return ResourceManager.GetString("Translations", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to &lt;?xml version=&quot;1.0&quot; encoding=&quot;UTF-8&quot; standalone=&quot;yes&quot;?&gt;
    ///&lt;file_description version=&quot;0.2&quot;&gt;
    ///  &lt;description_file name=&quot;Generic_Merchant_Copy.xsl&quot; description=&quot;Beleg Serviceanbieter&quot; fromresource=&quot;false&quot;&gt;
    ///    &lt;renderer_properties media=&quot;print&quot;&gt;
    ///        &lt;property name=&quot;paperWidth&quot; value=&quot;80&quot;/&gt;
    ///        &lt;property name=&quot;paperHeight&quot; value=&quot;297&quot;/&gt;
    ///  &lt;property name=&quot;marginTop&quot; value=&quot;0&quot;/&gt;
    ///        &lt;property name=&quot;marginRight&quot; value=&quot;0&quot;/&gt;
    ///        &lt;property name=&quot;marginBottom&quot; valu [rest of string was truncated]&quot;;.
    /// </summary>
    internal static string ReceiptDefinition
    {
      get
      {
        return ResourceManager.GetString("ReceiptDefinition", resourceCulture);
      }
    }
  }
}
