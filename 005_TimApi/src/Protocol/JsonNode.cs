/*
 * Holds one node of a JSON tree: a terminal carries Value, while an object or array keeps ordered
 * Children, and IsDictionary tells JsonWriter which of the two to build.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol
{      
	public class JsonNode
	{
		private String name = null;
		private Object value = null;
		/// <summary>
		/// Defaults to true, so a node with no Value and no children is written as an empty object.
		/// </summary>
		private bool isDictionary = true;
		private List<JsonNode> children = new List<JsonNode>();

		public JsonNode(String name)
		{
			// The check is needed because the Name setter throws on null; unnamed nodes, used as
			// array items, keep name null.
			if (name != null)
			{
				Name = name;
			}
		}
		        
        public String Name
        {
            get
            {
                return name;
            }
            set
            {
				if (value == null)
				{
					throw new ArgumentException("name is null");
				}
				name = value;
            }
        }
        public String getName() {
			return name;
		}
        /// <summary>
        /// Unlike the Name setter, this accepts null, which is how a node is made into an unnamed
        /// list item.
        /// </summary>
        public void setName(String name) {
			this.name = name;
		}
        
        public Object Value
        {
            get
            {
                return value;
            }
            set
            {
				this.value = value;
            }
        }        
        public Object getValue() {
			return value;
		}
        public void setValue(Object value) {
			this.value = value;
		}

        public bool IsDictionary
        {
            get
            {
                return isDictionary;
            }
            set
            {
				isDictionary = value;
            }
        }
        public void setIsDictionary(bool isDictionary) {
			this.isDictionary = isDictionary;
		}

        public List<JsonNode> Children
        {
            get
            {
                return children;
            }
        }        
        public List<JsonNode> getChildren() {
			return children;
		}
	}
}
