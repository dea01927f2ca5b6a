/*
 * Base for SIXml protocol objects that write themselves as XmlNode trees through toXmlNode. The
 * protected helpers read and write attributes and child elements by name. They also convert
 * between DateTime values and the compact date strings of the protocol, which mostly have no
 * separators.
 */
using System;
using System.Collections.Generic;



namespace SOLVEFEN.TimApi.Protocol
{
	public abstract class SixmlContainer
	{
		public abstract XmlNode toXmlNode();

		// <constructors>

		/// <summary>
		/// Constructor.
		/// </summary>
		public SixmlContainer()
		{
		}

		/// <summary>
		/// Copy Constructor.
		/// </summary>
		/// <param name="container">Container to Copy.</param>
		public SixmlContainer(SixmlContainer container)
		{
		}		
		
		// <protected-methods>

		protected bool xmlHasAttribute(XmlNode node, String name) 
		{
			return node.Attributes.ContainsKey(name);
		}

		protected bool xmlHasChild(XmlNode node, String name) 
		{
			// Only direct children are searched, and names are compared ordinally and
			// case-sensitively.
			foreach (XmlNode child in node.Children) {
				if (child.Name == name)
				{
					return true;
				}
			}
			return false;
		}

		protected String xmlGetAttribute(XmlNode node, String name) 
		{	
			try {
				// The indexer throws on a missing name, and the catch turns that into null, so
				// null means the attribute is absent.
				return node.Attributes[name];
			}
			catch
			{
			}
			return null;
		}

		protected XmlNode xmlGetChild(XmlNode node, String name) 
		{
			foreach (XmlNode child in node.Children) {
				if (child.Name == name)
				{
					return child;
				}
			}
			// Unlike xmlGetAttribute, a missing child throws; optional elements need xmlHasChild
			// or xmlGetChildren.
			throw new InvalidOperationException();
		}

		protected List<XmlNode> xmlGetChildren(XmlNode node, String name) 
		{
			// Collects every direct child with that name in document order; the list is empty when
			// none match.
			List<XmlNode> children = new List<XmlNode>();
			foreach (XmlNode child in node.Children) {
				if (child.Name == name)
				{
					children.Add(child);
				}
			}
			return children;
		}
		        
		protected void xmlSetAttribute(XmlNode node, String name, String value) 
		{
			// The indexer replaces an existing value, so setting the same attribute twice keeps
			// the last value.
			node.Attributes[name] = value;
		}

		protected void xmlAddChild(XmlNode node, String name, String value) 
		{
            XmlNode childNode = new XmlNode(name);
            // XmlWriter writes empty text as a self-closing element.
            childNode.TextContent = value;
			
            node.Children.Add(childNode);
		}

		protected void xmlAddChild(XmlNode node, String name, SixmlContainer container) 
		{
            // The element's name comes from the container's own toXmlNode, and container must be
            // non-null.
            node.Children.Add(container.toXmlNode());
		}
		
		
		/// <summary>
		/// Parses the string value to a date accoriding to the spec
		/// eg. yyyy-MM-dd'T'HH:mm:ssZ
		/// </summary>
		/// <param name="format">The XSD date format</param>
		/// <param name="sdt">The string containg the date and time value</param>
		/// <returns>Returns Datetime or 0 if an error occured</returns>
		protected DateTime GetDTfromString(String format, String sdt)
		{
			try
			{
				DateTime dt;
				
				if (format == "MMyy") 
				{
					int year = int.Parse(sdt.Substring(2, 2));				
					// Two-digit years pivot at 50: "49" becomes 2049 and "50" becomes 1950.
					if (year < 50)
                    {
                        year = 2000 + year;
                    }
                    else
                    {
						year = 1900 + year;
					}
					dt = new DateTime(year, int.Parse(sdt.Substring(0, 2)), 1);
					return dt;
				}		
				else if (format == "yyyyMMdd")
				{
                    dt = new DateTime(int.Parse(sdt.Substring(0, 4)), int.Parse(sdt.Substring(4, 2)), int.Parse(sdt.Substring(6, 2)));
					return dt;
				}
				else if (sdt.Length > 8) {
                   // Strings over 8 characters are "yyyyMMddTHHmmss" when index 8 is 'T' and
                   // "yyyyMMddHHmmss" otherwise; anything after the seconds, such as a zone, is
                   // not read.
                   if (sdt[8] == 'T')
                    {
                      dt = new DateTime(int.Parse(sdt.Substring(0, 4)), int.Parse(sdt.Substring(4, 2)), int.Parse(sdt.Substring(6, 2)),
                           int.Parse(sdt.Substring(9, 2)), int.Parse(sdt.Substring(11, 2)), int.Parse(sdt.Substring(13, 2)));
                   }
                    else
                    {
                        dt = new DateTime(int.Parse(sdt.Substring(0, 4)), int.Parse(sdt.Substring(4, 2)), int.Parse(sdt.Substring(6, 2)),
                            int.Parse(sdt.Substring(8, 2)), int.Parse(sdt.Substring(10, 2)), int.Parse(sdt.Substring(12, 2)));
                   }
				}
				else
				{
                    dt = new DateTime(int.Parse(sdt.Substring(0, 4)), int.Parse(sdt.Substring(4, 2)), int.Parse(sdt.Substring(6, 2)));
				}
				
				return dt;
			}
			catch (Exception)  {}          
			// Any parse or index error is caught and reported as DateTime.MinValue.
			return DateTime.MinValue;
		}
		
        protected String SetStringfromDT(String format, DateTime d)
        {
            try
            {
                if (format == "MMyy") 
				{
					int month = d.Month;
					String mt = month.ToString("D2");
					// Year modulo 100 keeps two digits, so 2027 writes "27" and 1999 writes "99".
					int year = d.Year % 100;					
                    String s = "" + mt + year.ToString("D2");
                    return s;
                }
                else  if (format == "yyyyMMdd") 
				{
                    String s = "" + d.Year.ToString("D4") + d.Month.ToString("D2") + d.Day.ToString("D2");
                    return s;
				}
				else if (format == "yyyyMMdd'T'HHmmssZ") 
				{
					// The offset is the local machine's UTC offset for d, not a value stored in d.
					TimeSpan tz = TimeZone.CurrentTimeZone.GetUtcOffset(d);
					
                    // A negative hour already gets its minus sign from ToString, so "+" is
                    // prefixed only when hours are zero or more.
                    String s = "" + d.Year.ToString("D4") + d.Month.ToString("D2") + d.Day.ToString("D2") 
						+ "T" + d.Hour.ToString("D2") + d.Minute.ToString("D2") + d.Second.ToString("D2") 
						+ (tz.Hours >= 0 ? "+" : "" ) + tz.Hours.ToString("D2") + tz.Minutes.ToString("D2");
                    return s;
				}
                
                // Every other format gives fourteen digits, "yyyyMMddHHmmss", with no 'T' and no
                // zone.
                String time = "" + d.Year.ToString("D4")+ d.Month.ToString("D2")+ d.Day.ToString("D2")+ d.Hour.ToString("D2") + d.Minute.ToString("D2") + d.Second.ToString("D2");
                return time;
            }
            catch (Exception )
            {
            }
            return "";
        }
        
        protected DateTime GetDfromString(String sdt)
        {
            try
            {
				// Reads only the first eight characters as yyyyMMdd and ignores the rest; a
				// shorter or non-numeric string returns DateTime.MinValue.
				DateTime dt = new DateTime(Int32.Parse(sdt.Substring(0, 4)), Int32.Parse(sdt.Substring(4, 2)),
					Int32.Parse(sdt.Substring(6, 2)));				
				return dt;
            }
            catch (Exception)  {}
            return DateTime.MinValue;
        }        
		
        protected String SetStringfromD(DateTime d)
        {		
            try
            {
				String s = "" + d.Year.ToString("D4") + d.Month.ToString("D2")+ d.Day.ToString("D2");					
				return s;
            }
            catch (Exception)  {}
            return "";
        }
		
		// </protected-methods>
	}
}
