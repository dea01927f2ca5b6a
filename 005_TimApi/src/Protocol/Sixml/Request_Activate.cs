#pragma warning disable
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
   /// <summary>
   /// Class generated from element http://www.melrator.com/:Request
   /// <p>
   ///   Wichtig: Beachten Sie, dass die Gesamt-Transaktion für die Funktion <a href="/sce/2.28/index.html?page=service_functions.html&amp;lang=de#Activate">Activate</a>
   ///            aufgrund der verzögerten Downloads der Applikation ab Postserver als potenziell zeitaufwändig angesehen werden muss.
   ///            Es liegt in der Verantwortung des Entwicklers, diese Tatsache in der Implimentierung abzudecken.
   /// </p>
   /// <p>
   ///    Mit Hilfe der Funktion <b>Activate</b> können Seriennummer (ESN), Kundennummer M und Unterkundennummer S
   ///    am Terminal eingestellt werden. Mit den optionalen Merkmalen können verschiedene Applikationen
   ///    am Terminal aktiviert und deaktiviert oder zusätzliche Einstellungen zur Funktion
   ///    allgemein vorgenommen werden. Falls die nachfolgend beschriebenen Optionen nicht angegeben sind, werden diese auf "0" gesetzt.
   /// </p>
   /// <p>
   /// Folgende Optionen sind verfügbar:
   /// </p>
   /// <p>
   ///    <table id="id-1000000000029053" summary="Xml:Request:MerchantOptionList MerchantOption:Elements" frame="void" border="1" rules="groups">
   ///    <caption>Xml:Request:MerchantOptionList MerchantOption:Elements</caption>
   ///    <col width="2*"/>
   ///    <col width="1*"/>
   ///    <col width="1*"/>
   ///    <col width="6*"/>
   ///    <col width="1*"/>
   ///    <thead>
   ///    <tr>
   ///    <th>Function</th><th>Option</th><th>Value</th><th>Description</th><th>Default</th></tr>
   ///    </thead>
   ///    <tbody>
   ///    <tr>
   ///       <td>MerchantId(M)</td><td>merchantID</td><td>0-2147483647</td><td>
   ///          <p>
   ///             Kundennummer, des Händlers.
   ///          </p>
   ///       </td><td>-1</td></tr><tr>
   ///       <td>SubTerminalId(S)</td><td>subTerminalId</td><td>0-99</td><td>
   ///          <p>
   ///             Unterkundennummer des Kunden, 0-99.
   ///          </p>
   ///       </td><td>0</td></tr><tr>
   ///       <td>ESN</td><td>esn</td><td>0-99999999</td><td>
   ///          <p>
   ///             Geräteseriennummer ESN, 0-99999999.
   ///          </p>
   ///       </td><td>-1</td></tr><tr>
   ///       <td>LOCALE</td><td>locale</td><td>DE=Deutsch, EN=Englisch</td><td>
   ///          <p>
   ///             TIM DeviceControl und Applikationen verwenden den Display Puffer um interne Meldungen anzuzeigen. Die Sprache dieser Meldungen kann
   ///             <b>deutsch</b>
   ///             oder
   ///             <b>englisch</b> sein. Sprachen, welche von der Applikation nativ unterstützt sind, sind hiervon nicht betroffen.<br/>
   ///             Mit diese Einstellung muss sich der Entwickler um die Lokalisation beim Einsatz von TTF nicht mehr kümmern.<br/>
   ///             Der Benutzer (Kassierer) hat aber trotzdem noch die Möglichkeit die Texte anzupassen, falls er dies wünscht.
   ///          </p>
   ///       </td><td>DE</td></tr>
   ///    </tbody>
   ///    </table>
   /// </p>
   /// <p>
   /// Letztere Option wird aber noch obsolet und sollte von Nutzern vermieden werden.<br/>
   /// Sie sollte sich wie folgt verhalten:<br/>
   /// <ul>
   /// <li>Ist sie vorhanden und beinhaltet einen gültigen Wert, so wird immer der hier angegebene Wert verwendet.</li>
   /// <li>Ist sie nicht vorhanden, so wird die Sprache der TIM OS Installation verwendet. (Standardvorgebenheit)</li>
   /// </ul>
   /// </p>
   /// </summary>
   public class Request_Activate : SixmlMessage
   {
      /// <summary>
      /// Every field stays null until set, and toXmlNode writes only the non-null ones, so an unset
      /// value is left out of the message rather than sent as zero or empty.
      /// </summary>
      private System.String m_FunctionGroup = null;
      private System.String m_Function = null;
      private System.Nullable<System.Int64> m_SequenceNumber = default(System.Nullable<System.Int64>);
      /// <summary>
      /// Kundennummer, 0 - 4294967295
      /// </summary>
      private System.Nullable<System.Int64> m_UsrId = default(System.Nullable<System.Int64>);
      private MerchantOptionList m_MerchantOptionList = null;

      /// <summary>
      /// This constructor is for building an outgoing request and fixes FunctionGroup "Admin" and
      /// Function "Activate". The XmlNode constructor does not set them, so they stay null when a
      /// parsed node lacks those attributes.
      /// </summary>
      public Request_Activate()
         : base()
      {
         this.FunctionGroup = "Admin";
         this.Function = "Activate";
      }

      /// <summary>
      /// Copy-Constructor
      /// </summary>
      public Request_Activate(Request_Activate value)
         : base(value)
      {
         this.m_FunctionGroup = value.m_FunctionGroup;
         this.m_Function = value.m_Function;
         this.m_SequenceNumber = value.m_SequenceNumber;
         this.m_UsrId = value.m_UsrId;
         // Unlike the scalar fields, which are assigned, the option list is passed to the
         // MerchantOptionList constructor.
         this.m_MerchantOptionList = new MerchantOptionList(value.m_MerchantOptionList);
      }

      /// <summary>
      /// Contructor to initialize the instance from an XmlNode
      /// </summary>
      /// <param name="XmlNode">XmlNode to construct the instance of type Request_Activate from.</param>
      public Request_Activate(XmlNode node)
      {
         if (xmlHasAttribute(node, "FunctionGroup"))
            this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
         if (xmlHasAttribute(node, "Function"))
            this.m_Function = xmlGetAttribute(node, "Function");
         // An attribute that is present but empty reads as 0, while a missing one leaves the value
         // null. toXmlNode then writes "0" for the first case and nothing for the second. Text
         // that is not a number, or is too large for Int64, makes Convert.ToInt64 throw.
         if (xmlHasAttribute(node, "SequenceNumber"))
            this.m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
         // Int64 holds the whole unsigned 32-bit range given for UsrId, up to 4294967295, which
         // Int32 could not. An empty element reads as 0, not null.
         if (xmlHasChild(node, "sixml:UsrId"))
            this.m_UsrId = xmlGetChild(node, "sixml:UsrId").getTextContent().Length > 0 ? Convert.ToInt64(xmlGetChild(node, "sixml:UsrId").getTextContent()) : 0;
         if (xmlHasChild(node, "sixml:MerchantOptionList"))
            this.m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
      }

      /// <summary>
      /// Property generated from attribute FunctionGroup of element Request
      /// </summary>
      public System.String FunctionGroup
      {
         set { m_FunctionGroup = value; }
         get { return m_FunctionGroup; }
      }

      /// <summary>
      /// Property generated from attribute Function of element Request
      /// </summary>
      public System.String Function
      {
         set { m_Function = value; }
         get { return m_Function; }
      }

      /// <summary>
      /// Property generated from attribute SequenceNumber of element Request
      /// </summary>
      public System.Nullable<System.Int64> SequenceNumber
      {
         set { m_SequenceNumber = value; }
         get { return m_SequenceNumber; }
      }

      /// <summary>
      /// Property for element sixml:UsrId with minOccurs=0
      /// <p>
      /// Kundennummer, 0 - 4294967295
      /// </p>
      /// </summary>
      public System.Nullable<System.Int64> UsrId
      {
         set { m_UsrId = value; }
         get { return m_UsrId; }
      }
      public MerchantOptionList MerchantOptionList
      {
         set { m_MerchantOptionList = value; }
         get { return m_MerchantOptionList; }
      }

      public override System.String getFunctionGroup()
      {
         return m_FunctionGroup;
      }

      public override System.String getFunction()
      {
         return m_Function;
      }

      public override System.Nullable<System.Int64> getSequenceNumber()
      {
         return m_SequenceNumber;
      }

      /// <summary>
      /// Builds the sixml:Request element with the namespace declared on the element itself.
      /// Attributes and children are added only for non-null fields, so null means "omit" on the
      /// wire.
      /// </summary>
      public override XmlNode toXmlNode()
      {
         XmlNode n = new XmlNode("sixml:Request");
         xmlSetAttribute(n, "xmlns:sixml", "http://www.melrator.com/");
         if (m_FunctionGroup != null)
            xmlSetAttribute(n, "FunctionGroup", m_FunctionGroup);
         if (m_Function != null)
            xmlSetAttribute(n, "Function", m_Function);
         if (m_SequenceNumber != null)
            xmlSetAttribute(n, "SequenceNumber", m_SequenceNumber.Value.ToString());
         // UsrId and MerchantOptionList are written as child elements while SequenceNumber is an
         // attribute, the same way the XmlNode constructor reads them. A new field has to be added
         // on both sides in the same form.
         if (m_UsrId != null)
            xmlAddChild(n, "sixml:UsrId", m_UsrId.Value.ToString());
         if (m_MerchantOptionList != null)
            xmlAddChild(n, "sixml:MerchantOptionList", m_MerchantOptionList);

         return n;
      }


   }//class

}//namespace
#pragma warning restore
