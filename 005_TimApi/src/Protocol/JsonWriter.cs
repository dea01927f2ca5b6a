/*
 * Serializes a JsonNode tree by first rebuilding it as plain dictionaries, lists and values, which
 * SimpleJson then writes.
 */
using System;
using System.Collections.Generic;

using SOLVEFEN.TimApi.Utility;

namespace SOLVEFEN.TimApi.Protocol
{      
    class JsonWriter 
    {
    	public JsonWriter()
    	{
    	}
    		
        public string writeJson(JsonNode node)
        {
            return SimpleJson.SerializeObject(convertNode(node));
        }   		        
        
        protected Object convertNode(JsonNode node)
        {
            // Terminal ?
            if (node.Value != null)
            {
                // A non-null Value takes priority over any children, so a node that has both is
                // written as just its value.
                return node.Value;
            }

            // Non Terminal
            if (node.IsDictionary)
            {
                // Create a dictionary
                Dictionary<String,Object> dict = new Dictionary<String,Object>();
                foreach (JsonNode child in node.Children)
                {
                    // Unnamed children of an object are dropped; two children with the same name
                    // make dict.Add throw ArgumentException.
                    if (child.Name != null)
                    {
                        Object obj = convertNode(child);
                        dict.Add(child.Name, obj);
                    }
                }
                return dict;
            }
            else
            {
                // Create a list
                List<Object> list = new List<Object>();
                foreach (JsonNode child in node.Children)
                {
                    // Array items keep the order of Children, and their names are ignored.
                    Object obj = convertNode(child);
                    list.Add(obj);
                }
                return list;
            }
        }
		
    }
}
