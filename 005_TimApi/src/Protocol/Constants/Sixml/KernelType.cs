/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Translates the client KernelType enum to the integer codes -2 through 8 used in the Sixml
	/// protocol, and back again. Both tables are filled by the static constructor before any method
	/// runs. Every pair added to one table has to be added, reversed, to the other, or a round trip
	/// through the two convert overloads will fail.
	/// </summary>
	public static class KernelType
	{
		/// <summary>
		/// Holds one entry per enum member that has a wire code; Unknown has no entry here.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.KernelType, int> timApi2Protocol;
		private static Dictionary<int, SOLVEFEN.TimApi.Constants.KernelType> protocol2TimApi;

		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so a repeated enum member or code would make
		/// the type initializer fail, and the class could not be used at all.
		/// </summary>
		static KernelType()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.KernelType, int>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.KernelPure, -2);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.EmvContact, -1);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.EntryPoint, 0);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.Kernel1, 1);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.Kernel2, 2);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.Kernel3, 3);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.Kernel4, 4);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.Kernel5, 5);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.Kernel6, 6);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.Kernel7, 7);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.KernelType.Kernel8, 8);

			protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.KernelType>();
			protocol2TimApi.Add(-2, SOLVEFEN.TimApi.Constants.KernelType.KernelPure);
			protocol2TimApi.Add(-1, SOLVEFEN.TimApi.Constants.KernelType.EmvContact);
			protocol2TimApi.Add(0, SOLVEFEN.TimApi.Constants.KernelType.EntryPoint);
			protocol2TimApi.Add(1, SOLVEFEN.TimApi.Constants.KernelType.Kernel1);
			protocol2TimApi.Add(2, SOLVEFEN.TimApi.Constants.KernelType.Kernel2);
			protocol2TimApi.Add(3, SOLVEFEN.TimApi.Constants.KernelType.Kernel3);
			protocol2TimApi.Add(4, SOLVEFEN.TimApi.Constants.KernelType.Kernel4);
			protocol2TimApi.Add(5, SOLVEFEN.TimApi.Constants.KernelType.Kernel5);
			protocol2TimApi.Add(6, SOLVEFEN.TimApi.Constants.KernelType.Kernel6);
			protocol2TimApi.Add(7, SOLVEFEN.TimApi.Constants.KernelType.Kernel7);
			protocol2TimApi.Add(8, SOLVEFEN.TimApi.Constants.KernelType.Kernel8);
		}

		/// <summary>
		/// A plain indexer lookup, so any member without an entry, such as Unknown, throws
		/// KeyNotFoundException instead of returning a code.
		/// </summary>
		public static int convert(SOLVEFEN.TimApi.Constants.KernelType value)
		{
			return timApi2Protocol[value];
		}

		/// <summary>
		/// Throws KeyNotFoundException for any code outside -2..8. For example, 9 throws, while 3
		/// gives Kernel3.
		/// </summary>
		public static SOLVEFEN.TimApi.Constants.KernelType convert(int value)
		{
			return protocol2TimApi[value];
		}

		/// <summary>
		/// The tolerant form of the decoder: 9 becomes Unknown and -2 becomes KernelPure. Since the
		/// key is an int, no null check is needed, unlike in the string-based sibling classes.
		/// </summary>
		public static SOLVEFEN.TimApi.Constants.KernelType convertIfValid(int value)
		{
			return protocol2TimApi.ContainsKey(value) ? protocol2TimApi[value] : SOLVEFEN.TimApi.Constants.KernelType.Unknown;
		}
	}
}
