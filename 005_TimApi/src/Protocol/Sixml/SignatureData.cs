/*
 * Holds the settings for a signature capture as a sixml:SignatureData element. ResourceId,
 * Timeout, ImageHeight and ImageWidth are numeric attributes, and Theme, ImageFileFormat and three
 * colors are string attributes. Language and a nested WatermarkItemList are child elements. Every
 * field is optional: the XmlNode constructor sets only those found in the element, and toXmlNode
 * writes only those that are non-null, putting attributes before children. The copy constructor
 * deep-copies the watermark list and assigns the plain values.
 */
using System;
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class SignatureData : SixmlContainer
    {
    	#region private fields
        /// <summary>
        /// This is the only Int32 field in the class. It is parsed with Convert.ToInt32, so a value
        /// above 2147483647 throws OverflowException here, even though the long fields accept it.
        /// </summary>
        private System.Nullable<int> m_ResourceId = null ;
        /// <summary>
        /// Null leaves the attribute out; 0 is kept distinct from null and written as "0".
        /// </summary>
        private System.Nullable<long> m_Timeout = null ;
        private string m_Theme = null;
        private string m_ImageFileFormat = null;
        private System.Nullable<long> m_ImageHeight = null ;
        private System.Nullable<long> m_ImageWidth = null ;
        /// <summary>
        /// Colors are kept as the raw attribute strings, and this class does no format check on
        /// them.
        /// </summary>
        private string m_BackgroundColor = null;
        private string m_WatermarkColor = null;
        private string m_SignatureColor = null;
        private string m_Language = null;
        /// <summary>
        /// Null means no sixml:WatermarkItemList child. An existing but empty list object still
        /// reaches xmlAddChild when serializing.
        /// </summary>
        private WatermarkItemList m_WatermarkItemList = null;

		#endregion

        #region constructors
        public SignatureData(): base() {}
        public SignatureData(SignatureData value): base(value)
        {
            m_ResourceId = value.m_ResourceId;
            m_Timeout = value.m_Timeout;
            m_Theme = value.m_Theme;
            m_ImageFileFormat = value.m_ImageFileFormat;
            m_ImageHeight = value.m_ImageHeight;
            m_ImageWidth = value.m_ImageWidth;
            m_BackgroundColor = value.m_BackgroundColor;
            m_WatermarkColor = value.m_WatermarkColor;
            m_SignatureColor = value.m_SignatureColor;
            m_Language = value.m_Language;
            // The watermark list is rebuilt through its copy constructor, so the two instances
            // hold separate lists. The strings inside are the same immutable instances.
            m_WatermarkItemList = (value.m_WatermarkItemList != null ? new WatermarkItemList(value.m_WatermarkItemList) : null);
        }
        public SignatureData(XmlNode node)
        {
		    if (xmlHasAttribute(node, "ResourceId"))
		    {
		    	// Empty text gives 0. Other text goes through Convert.ToInt32, so "12" yields 12,
		    	// while "3000000000" throws OverflowException.
		    	m_ResourceId = (xmlGetAttribute(node, "ResourceId").Length > 0 ? Convert.ToInt32(xmlGetAttribute(node, "ResourceId")) : 0 );
		    }

		    if (xmlHasAttribute(node, "Timeout"))
		    {
		    	// The same rule applies with Convert.ToInt64: a missing attribute leaves null,
		    	// empty text gives 0, and non-numeric text throws FormatException.
		    	m_Timeout = (xmlGetAttribute(node, "Timeout").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Timeout")) : 0 );
		    }

		    if (xmlHasAttribute(node, "Theme"))
		    {
		    	m_Theme = xmlGetAttribute(node, "Theme") ;
		    }
		    
		    if (xmlHasAttribute(node, "ImageFileFormat"))
		    {
		    	m_ImageFileFormat = xmlGetAttribute(node, "ImageFileFormat") ;
		    }
		    
		    if (xmlHasAttribute(node, "ImageHeight"))
		    {
		    	// The image dimensions follow the same rule as Timeout: empty gives 0, and a
		    	// missing attribute leaves null.
		    	m_ImageHeight = (xmlGetAttribute(node, "ImageHeight").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ImageHeight")) : 0 );
		    }

		    if (xmlHasAttribute(node, "ImageWidth"))
		    {
		    	m_ImageWidth = (xmlGetAttribute(node, "ImageWidth").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ImageWidth")) : 0 );
		    }

		    if (xmlHasAttribute(node, "BackgroundColor"))
		    {
		    	m_BackgroundColor = xmlGetAttribute(node, "BackgroundColor") ;
		    }
		    
		    if (xmlHasAttribute(node, "WatermarkColor"))
		    {
		    	m_WatermarkColor = xmlGetAttribute(node, "WatermarkColor") ;
		    }
		    
		    if (xmlHasAttribute(node, "SignatureColor"))
		    {
		    	m_SignatureColor = xmlGetAttribute(node, "SignatureColor") ;
		    }
		    
		    // Language comes from a child element's text rather than an attribute, unlike the
		    // other string settings, and toXmlNode mirrors this with xmlAddChild.
		    if (xmlHasChild(node, "sixml:Language"))
		    {
		    	m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
		    }

		    if (xmlHasChild(node, "sixml:WatermarkItemList"))
		    {
		    	// The nested element is parsed by WatermarkItemList, which collects the text of
		    	// each sixml:WatermarkItem child.
		    	m_WatermarkItemList = new WatermarkItemList(xmlGetChild(node, "sixml:WatermarkItemList"));
		    }
        }
        #endregion

        #region public properties
        public System.Nullable<int> ResourceId
        {
            get
            {
                return m_ResourceId ;
            }
            set
            {
                m_ResourceId = value ;
            }
        }

        public System.Nullable<long> Timeout
        {
            get
            {
                return m_Timeout ;
            }
            set
            {
                m_Timeout = value ;
            }
        }

        public string Theme
        {
            get
            {
                return m_Theme ;
            }
            set
            {
                m_Theme = value ;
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

        public string BackgroundColor
        {
            get
            {
                return m_BackgroundColor ;
            }
            set
            {
                m_BackgroundColor = value ;
            }
        }

        public string WatermarkColor
        {
            get
            {
                return m_WatermarkColor ;
            }
            set
            {
                m_WatermarkColor = value ;
            }
        }

        public string SignatureColor
        {
            get
            {
                return m_SignatureColor ;
            }
            set
            {
                m_SignatureColor = value ;
            }
        }

        public string Language
        {
            get
            {
                return m_Language ;
            }
            set
            {
                m_Language = value ;
            }
        }

        public WatermarkItemList WatermarkItemList
        {
            get
            {
                return m_WatermarkItemList ;
            }
            set
            {
                m_WatermarkItemList = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:SignatureData");

		    // Each numeric field is written with ToString() of its value, so 0 appears as "0" and
		    // only null suppresses the attribute.
		    if ( m_ResourceId != null  )
		    {
		    	xmlSetAttribute(cur, "ResourceId", m_ResourceId.Value.ToString());
		    }

		    if ( m_Timeout != null  )
		    {
		    	xmlSetAttribute(cur, "Timeout", m_Timeout.Value.ToString());
		    }

		    if ( m_Theme != null  )
		    {
		    	xmlSetAttribute(cur, "Theme", m_Theme);
		    }

		    if ( m_ImageFileFormat != null  )
		    {
		    	xmlSetAttribute(cur, "ImageFileFormat", m_ImageFileFormat);
		    }

		    if ( m_ImageHeight != null  )
		    {
		    	xmlSetAttribute(cur, "ImageHeight", m_ImageHeight.Value.ToString());
		    }

		    if ( m_ImageWidth != null  )
		    {
		    	xmlSetAttribute(cur, "ImageWidth", m_ImageWidth.Value.ToString());
		    }

		    if ( m_BackgroundColor != null  )
		    {
		    	xmlSetAttribute(cur, "BackgroundColor", m_BackgroundColor);
		    }

		    if ( m_WatermarkColor != null  )
		    {
		    	xmlSetAttribute(cur, "WatermarkColor", m_WatermarkColor);
		    }

		    if ( m_SignatureColor != null  )
		    {
		    	xmlSetAttribute(cur, "SignatureColor", m_SignatureColor);
		    }

		    // Children are added after all attributes, with Language before WatermarkItemList.
		    if ( m_Language != null  )
		    {
		    	xmlAddChild(cur, "sixml:Language", m_Language);
		    }

		    if ( m_WatermarkItemList != null  )
		    {
		    	// The WatermarkItemList object is passed whole rather than converted here.
		    	xmlAddChild(cur, "sixml:WatermarkItemList", m_WatermarkItemList);
		    }



			return cur;
        }
        #endregion
	}
}
