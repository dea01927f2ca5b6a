// Stand-in for the outside simple-json library (SimpleJson class) that SOLVEFEN.TimApi
// calls as SOLVEFEN.TimApi.Utility.SimpleJson; only its IJsonSerializerStrategy.cs is in the tree.
// Compiled into TimApi (005_TimApi/TimApi.csproj), not into Stubs. Hands on to the framework's
// JavaScriptSerializer and gives the trees simple-json gives: objects as IDictionary<string, object>,
// arrays as IList<object>, integers as long, other numbers as double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace SOLVEFEN.TimApi.Utility
{
    internal static class SimpleJson
    {
        public static object DeserializeObject(string json)
        {
            return Convert(new JavaScriptSerializer().DeserializeObject(json));
        }

        public static string SerializeObject(object json)
        {
            return new JavaScriptSerializer().Serialize(json);
        }

        private static object Convert(object value)
        {
            IDictionary<string, object> dict = value as IDictionary<string, object>;
            if (dict != null)
            {
                Dictionary<string, object> result = new Dictionary<string, object>();
                foreach (KeyValuePair<string, object> entry in dict)
                {
                    result.Add(entry.Key, Convert(entry.Value));
                }
                return result;
            }
            if (value is IList && !(value is string))
            {
                List<object> result = new List<object>();
                foreach (object item in (IList)value)
                {
                    result.Add(Convert(item));
                }
                return result;
            }
            if (value is int || value is long)
            {
                return System.Convert.ToInt64(value);
            }
            if (value is decimal || value is float)
            {
                return System.Convert.ToDouble(value);
            }
            return value;
        }
    }
}
