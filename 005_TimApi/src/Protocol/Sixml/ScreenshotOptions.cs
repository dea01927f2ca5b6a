using System.Security.Permissions;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// This class is the top element of the SIXML for ScreenshotOptions.
    /// </summary>
    public class ScreenshotOptions : SixmlContainer
    {
        #region Constructors

        /// <summary>
        /// public constructor
        /// </summary>
        public ScreenshotOptions()
        {
        }

        /// <summary>
        /// public constructor, which creates values from an input structure
        /// </summary>
        /// <param name="value">The input structure to create values from.</param>
        public ScreenshotOptions(ScreenshotOptions value) :base(value)
        {
        }

        /// <summary>
        /// public constructor, which creates values from an xml node structure
        /// </summary>
        /// <param name="node">The input structure to create values from.</param>
        public ScreenshotOptions(XmlNode node)
        {
        }
        #endregion

        /// <summary>
        /// Writes only the bare sixml:ScreenshotOptions element with no attributes or children,
        /// because this class declares no fields of its own to serialise.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            #region Code of method ScreenshotOptions.toXmlNode
            XmlNode node = new XmlNode("sixml:ScreenshotOptions");
            return node;
            #endregion
        }
    }
}
