using System;
using System.Collections.Generic;

using SOLVEFEN.TimApi.Utility;

namespace SOLVEFEN.TimApi.Protocol
{      
    class JsonReader 
    {
    	internal JsonReader()
    	{
    	}
    		
    	/// <summary>
    	/// Parses the JSON data from a string into a JsonNode.
    	/// </summary>
    	/// <param name="s">JSON data string</param>
    	/// <returns>Parsed data.</returns>
    	internal JsonNode readJson(String s)
    	{
            // The root gets no name. Objects and arrays are recognised below by interface,
            // whatever concrete types SimpleJson.DeserializeObject returns.
            return convertObject(null, SimpleJson.DeserializeObject(s));
        }
    	
    	private JsonNode convertObject(String name, Object obj)
    	{
            JsonNode node = new JsonNode(name);
            // The object test comes first, so a value that is both a dictionary and a list becomes
            // an object node.
            if (obj as IDictionary<String,Object> != null)
            {
				// Is a dictionary
                IDictionary<String,Object> dict = (IDictionary<String,Object>)obj;	
                node.IsDictionary = true;
                // loop over children
                foreach (KeyValuePair<String,Object> entry in dict) {
					// Call recursively for children
					node.Children.Add(convertObject(entry.Key, entry.Value));
				} 
				return node; 
            }
            else if (obj as IList<Object> != null)
            {
            	// Is a list
                IList<Object> list = (IList<Object>)obj;      		
                // Array items get null names. JsonWriter skips null-named children only inside
                // dictionaries, so array items are kept.
                node.IsDictionary = false;
                // loop over children
                foreach (Object item in list) {
					// Call recursively for children
					node.Children.Add(convertObject(null, item));
				}
				return node;			
            }
            else
            {
            	// Is a terminal
                node.Value = obj;   		
				return node;	
            }
    	}   		
    }
}
