/*
 * Serializes an XmlNode tree to a string: an XML declaration, then each element written
 * recursively with escaped attribute values and text. The two constructor settings only choose the
 * quote character and the encoding name that goes into the declaration.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol
{
    public class XmlWriter
    {
   	    private char stringDelimiter;
   	    
   	    /// <summary>
   	    /// Only the declaration text uses this name; the builder always holds a .NET string,
   	    /// whatever name is written.
   	    /// </summary>
   	    private String encoding;    

        public XmlWriter()
		{
	    	// The default constructor uses double quotes and "UTF-8".
	    	stringDelimiter = '"';
	    	encoding = "UTF-8";
		}

        public XmlWriter(bool useDoubleQuotes, bool useAsciiEncoding)
		{
	    	if (useDoubleQuotes) {
		   		stringDelimiter = '"';
	    	} else {
		   		stringDelimiter = '\'';
	    	}
	    	if (useAsciiEncoding) {
         		encoding = "US-ASCII";
	    	} else {
		   		encoding = "UTF-8";
	    	}
		}

        
        /// <summary>
		/// Serializes a XmlNode to a String.
		/// </summary>
        public  String writeXml(XmlNode node)
        {
            StringBuilder builder = new StringBuilder();
            writeXml(node, builder);
            return builder.ToString();
        }     
        
        public void writeXml(XmlNode node, StringBuilder builder)
        {
            // With the default constructor this writes <?xml version="1.0" encoding="UTF-8"?>.
            builder.Append("<?xml version=");
            builder.Append(stringDelimiter);
            builder.Append("1.0");
            builder.Append(stringDelimiter);
            builder.Append(" encoding=");
            builder.Append(stringDelimiter);
            builder.Append(encoding);
            builder.Append(stringDelimiter);
            builder.Append("?>");
            
            // The root element follows the declaration directly, with no line break.
            writeXmlNode(node, builder);
        } 
        
        private void writeXmlNode(XmlNode node, StringBuilder builder)
        {
 		    builder.Append("<");
            builder.Append(node.Name);
            foreach (KeyValuePair<String, String> kp in node.Attributes)
			{
                builder.Append(" ");
                builder.Append(kp.Key);
                builder.Append("=");
                builder.Append(stringDelimiter);
                // A null attribute value is written as an empty quoted value.
                if (kp.Value != null) {
                    escapeXmlString(builder, kp.Value);
                }
                builder.Append(stringDelimiter);
            }
            if (node.Children.Count == 0)  {
                // A leaf with empty text becomes <name/>; an element with children writes only the
                // children and not its TextContent.
                if (node.TextContent == "") {
            	    builder.Append("/>");
                } else {
           		    builder.Append(">");
           		    escapeXmlString(builder, node.TextContent);
           		    builder.Append("</");
           		    builder.Append(node.Name);
	                builder.Append(">");
                }
	        }  else  {
	    	    builder.Append(">");
				foreach (XmlNode child in node.Children)
				{
					writeXmlNode(child, builder);
				}
	    	    builder.Append("</");
	    	    builder.Append(node.Name);
	    	    builder.Append(">");
	        }
        }
		        
        protected void escapeXmlString(StringBuilder builder, String s)
        {
    	    int sz = s.Length;                                                                            
	        for (int i = 0; i < sz; i++) {
			    char ch = s[i];
			    // Both quote characters are escaped, so a value cannot close the attribute
			    // whichever delimiter is chosen.
			    switch (ch) {
			        case '<' :
				        builder.Append("&lt;");
				        break;
			        case '>' : 
				        builder.Append("&gt;");
				        break;
			        case '"' :
				        builder.Append("&quot;");
				        break;
			        case '&' :
				        builder.Append("&amp;");
				        break;
			        case '\'' :
				        builder.Append("&apos;");
				        break;
			        default :
				        // Characters above 126 become decimal references, e.g. 'é' (233) becomes
				        // "&#233;", which keeps those characters ASCII; control characters below
				        // 32 pass through unchanged.
				        if (ch > 126) { 
    					    builder.Append("&#");
					        builder.Append((int)ch);
					        builder.Append(";");
				        } else {
					        builder.Append(ch);
				        }
				        break;
			    }
		    }
        }
    }
}
