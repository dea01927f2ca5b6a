/*
 * Loads a receipt definition embedded in this assembly, builds an RdfReceiptFormatter from it, and
 * has formatReceipt hand work to that formatter. Until loadDelegate has run, formatReceipt falls
 * back to the base CustomReceiptFormatter.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;

namespace SOLVEFEN.TimApi.Receipts
{
	/// <summary>
	/// The DelegatableReceiptFormatter class extends CustomReceiptFormatter by delegation
	/// to RdfReceiptFormatter
	/// </summary>

	public class DelegatableReceiptFormatter : CustomReceiptFormatter
	{
		/// <summary>
		/// initalize ReceiptFormatter
		/// </summary>

		RdfReceiptFormatter delegatee = null;

		public DelegatableReceiptFormatter ()
		{
		}

		protected void loadDelegate (int receiptType)
		{
			Assembly assembly = Assembly.GetAssembly (typeof (DelegatableReceiptFormatter));

			Stream s = null;
			// The first matching name decides the source: a raw .rdf resource, or a byte array
			// stored under ReceiptDefinition in Resources.resources. If neither matches, s stays
			// null.
			foreach (String name in assembly.GetManifestResourceNames ()) {
				if (name == "timapi_std.ReceiptDefinition.rdf") {
					s = assembly.GetManifestResourceStream (name);
					break;
				} else if (name == "Resources.resources") {
					ResourceManager resources = new ResourceManager("Resources", assembly);
					Object receiptDefinition = resources.GetObject("ReceiptDefinition");
					byte[] byteArray = receiptDefinition as byte[];
					// If ReceiptDefinition is missing or not a byte array, s stays null.
					if (byteArray != null) {
						s = new MemoryStream(byteArray);
					}
					break;
				}
			}

			// The stream is disposed as soon as the constructor returns, so RdfReceiptFormatter
			// must read everything it needs from it during construction. A null s is allowed here
			// and is simply not disposed.
			using (s) {
				delegatee = new RdfReceiptFormatter (s, receiptType);
			}
		}

		/// <summary>
		/// formats a receipt of given type for given receiptItems
		/// </summary>

		public override System.Collections.Generic.List<Receipt> formatReceipt (Terminal terminal, ReceiptItems receiptItems)
		{
			// Calling loadDelegate again replaces the delegatee.
			if (delegatee != null) {

				return delegatee.formatReceipt (terminal, receiptItems);
			} else {
				return base.formatReceipt (terminal, receiptItems);
			}
		}
	}

}
