/*
 * Represents an empty sixml:LogOptions element: no fields are kept, the XmlNode constructor
 * ignores its input, and toXmlNode returns a bare element.
 */
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class LogOptions : SixmlContainer
    {
        #region constructors
        public LogOptions(): base() {}
        public LogOptions(LogOptions value): base(value)
        {
        }
        public LogOptions(XmlNode node)
        {
        }
        #endregion


        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:LogOptions");
			return cur;
        }
        #endregion
	}
}
