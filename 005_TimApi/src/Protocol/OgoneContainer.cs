/*
 * Base for Ogone protocol objects that turn themselves into a JsonNode tree through toJsonNode and
 * read their fields back from such trees. The protected helpers find children by exact name and
 * add named or unnamed children while skipping nulls. They also convert between DateTime values
 * and the date strings of the messages.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol
{
	public abstract class OgoneContainer
	{
		public abstract JsonNode toJsonNode();

		// <constructors>

		/// <summary>
		/// Constructor.
		/// </summary>
		public OgoneContainer()
		{
		}

		/// <summary>
		/// Copy Constructor.
		/// </summary>
		/// <param name="container">Container to Copy.</param>
		public OgoneContainer(OgoneContainer container)
		{
		}		
		
		// <protected-methods>

		protected bool jsonHasChild(JsonNode node, String name) 
		{
			// Names are compared with the string == operator, so the match is ordinal and
			// case-sensitive.
			foreach (JsonNode child in node.getChildren()) {
				if (child.getName() == name)
				{
					return true;
				}
			}
			return false;
		}

		protected JsonNode jsonGetChild(JsonNode node, String name) 
		{
			// Returns the first child with that name; a miss throws InvalidOperationException, so
			// optional fields need jsonHasChild first.
			foreach (JsonNode child in node.getChildren()) {
				if (child.getName() == name)
				{
					return child;
				}
			}
			throw new InvalidOperationException("NoSuchElementException");
		}

		protected void jsonAddChild(JsonNode node, String name, Object value) 
		{
			// A null value adds nothing, so an unset optional field is left out of the JSON rather
			// than written as null.
			if (value == null)
			{
				return;
			}
			JsonNode newNode = new JsonNode(name);
			newNode.setValue(value);
			node.getChildren().Add(newNode);
		}

		protected void jsonAddChild(JsonNode node, String name, OgoneContainer container) 
		{
			if (container == null)
			{
				return;
			}
			JsonNode newNode = container.toJsonNode();
			// Renames the container's own root node so that the parent object stores it under
			// name.
			newNode.setName(name);
			node.getChildren().Add(newNode);
		}

		protected void jsonAddListChild(JsonNode node, String value) 
		{
			if (value == null)
			{
				return;
			}
			// No name is given because JsonWriter keeps names only for object members; the parent
			// should have IsDictionary false.
			JsonNode newNode = new JsonNode(null);
			newNode.setValue(value);
			node.getChildren().Add(newNode);
		}

		protected void jsonAddListChild(JsonNode node, OgoneContainer container) 
		{
			if (container == null)
			{
				return;
			}
			JsonNode newNode = container.toJsonNode();
			// setName is used rather than the Name property because the property throws on null.
			newNode.setName(null);
			node.getChildren().Add(newNode);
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
                // MMyy reads the month from characters 0-1 and adds 2000 to the year in 2-3, so
                // "0327" gives day 1 of month 3 of 2027.
                if (format == "MMyy")
                {
                    dt = new DateTime(int.Parse(sdt.Substring(2, 2)) + 2000, int.Parse(sdt.Substring(0, 2)), 1);
                    return dt;
                }
                else if (format == "yyyy-MM-dd")
                {
                    dt = new DateTime(int.Parse(sdt.Substring(0, 4)), int.Parse(sdt.Substring(5, 2)), int.Parse(sdt.Substring(8, 2)));
                    return dt;
                }
                else if (sdt.Length > 8)
                {
                    // Longer strings are read as "yyyy-MM-ddTHH:mm:ss" when character 10 is 'T',
                    // and otherwise as compact "yyyyMMddHHmmss".
                    if (sdt[10] == 'T')
                    {
                        dt = new DateTime(int.Parse(sdt.Substring(0, 4)), int.Parse(sdt.Substring(5, 2)), int.Parse(sdt.Substring(8, 2)),
                           int.Parse(sdt.Substring(11, 2)), int.Parse(sdt.Substring(14, 2)), int.Parse(sdt.Substring(17, 2)));
                    }
                    else
                    {
                        dt = new DateTime(int.Parse(sdt.Substring(0, 4)), int.Parse(sdt.Substring(4, 2)), int.Parse(sdt.Substring(6, 2)),
                            int.Parse(sdt.Substring(8, 2)), int.Parse(sdt.Substring(10, 2)), int.Parse(sdt.Substring(12, 2)));
                        // A compact string may have an offset after the seconds: "+0100" at index
                        // 14 parses as 1 hour and 0 minutes, and that span is added to the parsed
                        // time.
                        if (sdt.Length > 17)
                        {
                            TimeSpan tz = new TimeSpan(int.Parse(sdt.Substring(14, 3)), int.Parse(sdt.Substring(17, 2)), 0);
                            dt = dt.Add(tz);
                        }
                    }
                }
                else
                {
                    dt = new DateTime(int.Parse(sdt.Substring(0, 4)), int.Parse(sdt.Substring(4, 2)), int.Parse(sdt.Substring(6, 2)));
                }
                return dt;
            }
            catch (Exception)
            {
            }
            // Every parse or index error ends up here, so callers get DateTime.MinValue instead of
            // an exception.
            return DateTime.MinValue;
        }		
		
        protected String SetStringfromDT(String format, DateTime d)
        {
            try
            {
                if (format == "MMyy")
                {
                    String s = "" + d.Month.ToString("D2") + (d.Year - 2000).ToString("D2");
                    return s;
                }

                else if (format == "yyyyMMdd")
                {
                    String s = "" + d.Year.ToString("D4") + d.Month.ToString("D2") + d.Day.ToString("D2");
                    return s;
                }
                // Any other format gives "yyyy-MM-ddTHH:mm:ss" with no zone suffix.
                String time = "" + d.Year.ToString("D4") + "-" + d.Month.ToString("D2") + "-" + d.Day.ToString("D2") + "T" + d.Hour.ToString("D2") +":"+ d.Minute.ToString("D2") +":"+ d.Second.ToString("D2");
                return time;
            }
            catch (Exception )
            {
            }
            return "";
        }		
		// </protected-methods>
	}
}
