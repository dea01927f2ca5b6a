using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
	/// <summary>
	/// Static class to handle conversion of <code>SpecVersion</code>.
	/// </summary>	
	public static class SpecVersion
	{		
		public enum Enum 
		{ 
			/// <summary>
			/// Unknown has no protocol string, so convert(SpecVersion.Enum.Unknown) throws
			/// KeyNotFoundException.
			/// </summary>
			Unknown = 0, v2
		}
		
		
		private static Dictionary<SpecVersion.Enum,String> timApi2Protocol;
		
		private static Dictionary<String,SpecVersion.Enum> protocol2TimApi;

		/// <summary>
		/// Constructor.
		/// </summary>		
		static SpecVersion()
		{
			timApi2Protocol = new Dictionary<SpecVersion.Enum,String>();			
			// The member v2 is written as "2". Both tables must list the same pairs.
			timApi2Protocol.Add(SpecVersion.Enum.v2, "2");			

			protocol2TimApi = new Dictionary<String,SpecVersion.Enum>();
			protocol2TimApi.Add("2", SpecVersion.Enum.v2);			
		}						

		/// <summary>
		/// Converts from the <code>SpecVersion.Enum</code> enumeration to its value.		
		/// </summary>
		/// <param name="value"><code>SpecVersion.Enum</code> enumeration</param>
		/// <returns>The String.</returns>
		public static String convert(SpecVersion.Enum value)
		{
			return timApi2Protocol[value];
		}

		/// <summary>
		/// Converts a value into the <code>SpecVersion.Enum</code> enumeration.		
		/// </summary>
		/// <param name="value">The String.</param>
		/// <returns><code>SpecVersion.Enum</code> enumeration.</returns>
		public static SpecVersion.Enum convert(String value)
		{
			// Any string other than "2", for example "2.0", throws KeyNotFoundException; null
			// throws ArgumentNullException.
			return protocol2TimApi[value];
		}
		
		/// <summary>
		/// Converts a value - if possible - into the <code>SpecVersion.Enum</code> enumeration.		
		/// </summary>
		/// <param name="value">The String.</param>
		/// <returns><code>SpecVersion.Enum</code> enumeration if the conversion is possible otherwise <code>SpecVersion.Enum.Unknown</code>.</returns>
		public static SpecVersion.Enum convertIfValid(String value)
		{
			// For example "3" gives Unknown; a null value still throws ArgumentNullException.
			if ( !protocol2TimApi.ContainsKey(value) )
			{
				return SpecVersion.Enum.Unknown;
			}
			return protocol2TimApi[value];
		}
	}
}
