/*
 * Wraps a response text with a flag marking whether it reports an error.
 */
using SOLVEFEN.TimApi.Protocol.Ogone;

namespace SOLVEFEN.TimApi.Backends
{
	internal class OgoneResponseMessage
	{
		public OgoneResponseMessage(string msg, bool error)
		{
			this.data = msg;
			this.Error = error;
		}

		/// <summary>
		/// Error keeps its default of false here.
		/// </summary>
		public OgoneResponseMessage(string msg)
		{
			this.data = msg;
		}

		public string data
		{
			get;
			set;
		}

		public bool Error
		{
			get;
			set;
		}




	}	//Class ogoneResponseMessage
}//	Namespace SIX.TimApi.Backends
