/*
 * Carries an image as Base64 text inside a sixml:ScreenshotInformation element, with the file
 * format, width and height as optional attributes. The XmlNode constructor decodes the text via
 * ConversionHelper.base64StringToByte, and toXmlNode encodes the bytes back with
 * byteToBase64String. Width and height are whole numbers parsed from their attributes.
 */
using System;
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class ScreenshotInformation : SixmlContainer
    {
    	#region private fields
        /// <summary>
        /// An empty array default gives the encoder a non-null array on a fresh instance.
        /// </summary>
        private byte[] m_value = new byte[0];
        private string m_ImageFileFormat = null;
        private System.Nullable<long> m_ImageWidth = null ;
        private System.Nullable<long> m_ImageHeight = null ;

		#endregion

        #region constructors
        public ScreenshotInformation(): base() {}
        public ScreenshotInformation(ScreenshotInformation value): base(value)
        {
            // The array reference is copied, not the bytes, so both instances share the same image
            // buffer.
            m_value = value.m_value;
            m_ImageFileFormat = value.m_ImageFileFormat;
            m_ImageWidth = value.m_ImageWidth;
            m_ImageHeight = value.m_ImageHeight;
        }
        public ScreenshotInformation(XmlNode node)
        {
		    // The element text is decoded without a presence check, unlike the attributes that
		    // follow.
		    m_value = ConversionHelper.base64StringToByte(node.getTextContent());

		    if (xmlHasAttribute(node, "ImageFileFormat"))
		    {
		    	m_ImageFileFormat = xmlGetAttribute(node, "ImageFileFormat") ;
		    }

		    if (xmlHasAttribute(node, "ImageWidth"))
		    {
		    	// A missing attribute leaves the field null and an empty one gives 0. Otherwise
		    	// Convert.ToInt64 parses the text and throws on non-numeric or out-of-range
		    	// values; for example, ImageWidth="640" gives 640.
		    	m_ImageWidth = (xmlGetAttribute(node, "ImageWidth").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ImageWidth")) : 0 );
		    }

		    if (xmlHasAttribute(node, "ImageHeight"))
		    {
		    	m_ImageHeight = (xmlGetAttribute(node, "ImageHeight").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ImageHeight")) : 0 );
		    }
        }
        #endregion

        #region public properties
        public byte[] Value
        {
            get
            {
                return m_value ;
            }
            set
            {
                m_value = value ;
            }
        }

        public string ImageFileFormat
        {
            get
            {
                return m_ImageFileFormat ;
            }
            set
            {
                m_ImageFileFormat = value ;
            }
        }

        public System.Nullable<long> ImageWidth
        {
            get
            {
                return m_ImageWidth ;
            }
            set
            {
                m_ImageWidth = value ;
            }
        }

        public System.Nullable<long> ImageHeight
        {
            get
            {
                return m_ImageHeight ;
            }
            set
            {
                m_ImageHeight = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:ScreenshotInformation");
		    // Text is always written; the three attributes follow only when non-null.
		    cur.setTextContent(ConversionHelper.byteToBase64String(m_value));
		    if ( m_ImageFileFormat != null  )
		    {
		    	xmlSetAttribute(cur, "ImageFileFormat", m_ImageFileFormat);
		    }

		    if ( m_ImageWidth != null  )
		    {
		    	xmlSetAttribute(cur, "ImageWidth", m_ImageWidth.Value.ToString());
		    }

		    if ( m_ImageHeight != null  )
		    {
		    	xmlSetAttribute(cur, "ImageHeight", m_ImageHeight.Value.ToString());
		    }



			return cur;
        }
        #endregion
	}
}
