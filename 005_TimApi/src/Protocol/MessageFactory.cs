/*
 * Builds a SixmlMessage from one parsed XML node for the protocol layer.
 */
using System.Xml;

namespace SOLVEFEN.TimApi.Protocol { 
    public interface MessageFactory
    {
        SixmlMessage createFromXml(XmlNode node);
    }
}
