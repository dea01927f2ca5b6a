/*
 * Maps each transaction status between Status.Enum and the upper-case strings used in the
 * protocol. Two dictionaries are filled once by the static constructor. convert works in both
 * directions and throws on anything that is not mapped, while convertIfValid turns an unrecognised
 * string into Status.Enum.Unknown.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
	/// <summary>
	/// Static class to handle conversion of <code>Status</code>.
	/// </summary>	
	public static class Status
	{		
		/// <summary>
		/// Unknown (0) is the default value of the enum and has no string in either map; it only
		/// comes back from convertIfValid.
		/// </summary>
		public enum Enum 
		{ 
			Unknown = 0, Created, Cancelled, Rejected, RejectedCapture, Redirected, PendingPayment, PendingCompletion, PendingCapture, AuthorizationRequested, CaptureRequested, Captured, Reversed, RefundRequested, Refunded
		}
		
		
		/// <summary>
		/// Both maps must hold the same pairs: a member added here but missing from protocol2TimApi
		/// can be written but never read back.
		/// </summary>
		private static Dictionary<Status.Enum,String> timApi2Protocol;
		
		private static Dictionary<String,Status.Enum> protocol2TimApi;

		/// <summary>
		/// Constructor.
		/// </summary>		
		static Status()
		{
			// Runs once, before any member is first used, so both maps are complete by the time a
			// convert method reads them.
			timApi2Protocol = new Dictionary<Status.Enum,String>();			
			timApi2Protocol.Add(Status.Enum.Created, "CREATED");			
			timApi2Protocol.Add(Status.Enum.Cancelled, "CANCELLED");			
			timApi2Protocol.Add(Status.Enum.Rejected, "REJECTED");			
			timApi2Protocol.Add(Status.Enum.RejectedCapture, "REJECTED_CAPTURE");			
			timApi2Protocol.Add(Status.Enum.Redirected, "REDIRECTED");			
			timApi2Protocol.Add(Status.Enum.PendingPayment, "PENDING_PAYMENT");			
			timApi2Protocol.Add(Status.Enum.PendingCompletion, "PENDING_COMPLETION");			
			timApi2Protocol.Add(Status.Enum.PendingCapture, "PENDING_CAPTURE");			
			timApi2Protocol.Add(Status.Enum.AuthorizationRequested, "AUTHORIZATION_REQUESTED");			
			timApi2Protocol.Add(Status.Enum.CaptureRequested, "CAPTURE_REQUESTED");			
			timApi2Protocol.Add(Status.Enum.Captured, "CAPTURED");			
			timApi2Protocol.Add(Status.Enum.Reversed, "REVERSED");			
			timApi2Protocol.Add(Status.Enum.RefundRequested, "REFUND_REQUESTED");			
			timApi2Protocol.Add(Status.Enum.Refunded, "REFUNDED");			

			protocol2TimApi = new Dictionary<String,Status.Enum>();
			protocol2TimApi.Add("CREATED", Status.Enum.Created);			
			protocol2TimApi.Add("CANCELLED", Status.Enum.Cancelled);			
			protocol2TimApi.Add("REJECTED", Status.Enum.Rejected);			
			protocol2TimApi.Add("REJECTED_CAPTURE", Status.Enum.RejectedCapture);			
			protocol2TimApi.Add("REDIRECTED", Status.Enum.Redirected);			
			protocol2TimApi.Add("PENDING_PAYMENT", Status.Enum.PendingPayment);			
			protocol2TimApi.Add("PENDING_COMPLETION", Status.Enum.PendingCompletion);			
			protocol2TimApi.Add("PENDING_CAPTURE", Status.Enum.PendingCapture);			
			protocol2TimApi.Add("AUTHORIZATION_REQUESTED", Status.Enum.AuthorizationRequested);			
			protocol2TimApi.Add("CAPTURE_REQUESTED", Status.Enum.CaptureRequested);			
			protocol2TimApi.Add("CAPTURED", Status.Enum.Captured);			
			protocol2TimApi.Add("REVERSED", Status.Enum.Reversed);			
			protocol2TimApi.Add("REFUND_REQUESTED", Status.Enum.RefundRequested);			
			protocol2TimApi.Add("REFUNDED", Status.Enum.Refunded);			
		}						

		/// <summary>
		/// Converts from the <code>Status.Enum</code> enumeration to its value.		
		/// </summary>
		/// <param name="value"><code>Status.Enum</code> enumeration</param>
		/// <returns>The String.</returns>
		public static String convert(Status.Enum value)
		{
			// Plain indexer lookup: Unknown, or any cast integer without an entry, throws
			// KeyNotFoundException instead of yielding a string.
			return timApi2Protocol[value];
		}

		/// <summary>
		/// Converts a value into the <code>Status.Enum</code> enumeration.		
		/// </summary>
		/// <param name="value">The String.</param>
		/// <returns><code>Status.Enum</code> enumeration.</returns>
		public static Status.Enum convert(String value)
		{
			// The lookup uses the default case-sensitive string comparer, so "captured" throws
			// KeyNotFoundException just as an unlisted status would; a null string throws
			// ArgumentNullException.
			return protocol2TimApi[value];
		}
		
		/// <summary>
		/// Converts a value - if possible - into the <code>Status.Enum</code> enumeration.		
		/// </summary>
		/// <param name="value">The String.</param>
		/// <returns><code>Status.Enum</code> enumeration if the conversion is possible otherwise <code>Status.Enum.Unknown</code>.</returns>
		public static Status.Enum convertIfValid(String value)
		{
			// ContainsKey still throws ArgumentNullException on null, so only non-null
			// unrecognised strings, such as "Captured", fall back to Unknown.
			if ( !protocol2TimApi.ContainsKey(value) )
			{
				return Status.Enum.Unknown;
			}
			// The second lookup cannot miss here because ContainsKey has just confirmed the key.
			return protocol2TimApi[value];
		}
	}
}
