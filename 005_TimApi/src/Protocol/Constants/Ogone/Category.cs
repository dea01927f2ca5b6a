using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
	/// <summary>
	/// Static class to handle conversion of <code>Category</code>.
	/// </summary>	
	public static class Category
	{		
		public enum Enum 
		{ 
			/// <summary>
			/// Unknown has no protocol string, so convert(Category.Enum.Unknown) throws
			/// KeyNotFoundException; it is only produced by convertIfValid.
			/// </summary>
			Unknown = 0, DirectPlatformError, PaymentPlatformError, IoError
		}
		
		
		private static Dictionary<Category.Enum,String> timApi2Protocol;
		
		private static Dictionary<String,Category.Enum> protocol2TimApi;

		/// <summary>
		/// Constructor.
		/// </summary>		
		static Category()
		{
			timApi2Protocol = new Dictionary<Category.Enum,String>();			
			timApi2Protocol.Add(Category.Enum.DirectPlatformError, "DIRECT_PLATFORM_ERROR");			
			timApi2Protocol.Add(Category.Enum.PaymentPlatformError, "PAYMENT_PLATFORM_ERROR");			
			timApi2Protocol.Add(Category.Enum.IoError, "IO_ERROR");			

			// This table must hold exactly the reverse pairs of timApi2Protocol; a new enum member
			// has to be added to both tables.
			protocol2TimApi = new Dictionary<String,Category.Enum>();
			protocol2TimApi.Add("DIRECT_PLATFORM_ERROR", Category.Enum.DirectPlatformError);			
			protocol2TimApi.Add("PAYMENT_PLATFORM_ERROR", Category.Enum.PaymentPlatformError);			
			protocol2TimApi.Add("IO_ERROR", Category.Enum.IoError);			
		}						

		/// <summary>
		/// Converts from the <code>Category.Enum</code> enumeration to its value.		
		/// </summary>
		/// <param name="value"><code>Category.Enum</code> enumeration</param>
		/// <returns>The String.</returns>
		public static String convert(Category.Enum value)
		{
			return timApi2Protocol[value];
		}

		/// <summary>
		/// Converts a value into the <code>Category.Enum</code> enumeration.		
		/// </summary>
		/// <param name="value">The String.</param>
		/// <returns><code>Category.Enum</code> enumeration.</returns>
		public static Category.Enum convert(String value)
		{
			// Matching is exact and case-sensitive: "io_error" throws KeyNotFoundException, and
			// null throws ArgumentNullException.
			return protocol2TimApi[value];
		}
		
		/// <summary>
		/// Converts a value - if possible - into the <code>Category.Enum</code> enumeration.		
		/// </summary>
		/// <param name="value">The String.</param>
		/// <returns><code>Category.Enum</code> enumeration if the conversion is possible otherwise <code>Category.Enum.Unknown</code>.</returns>
		public static Category.Enum convertIfValid(String value)
		{
			// Only non-null unlisted strings map to Unknown; a null value still throws
			// ArgumentNullException.
			if ( !protocol2TimApi.ContainsKey(value) )
			{
				return Category.Enum.Unknown;
			}
			return protocol2TimApi[value];
		}
	}
}
