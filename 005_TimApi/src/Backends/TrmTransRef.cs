/*
 * Parses a transaction reference string whose first two characters select a ReferenceType and
 * whose remainder is kept as the number. The Type and Number properties expose the same fields as
 * the get methods and can overwrite them after parsing.
 */
using System;

namespace SOLVEFEN.TimApi.Backends
{

	public class TrmTransRef
	{
		private ReferenceType type;
		private string number;

		//This constructor is used to check the refernce number
		public TrmTransRef(string referenceNumber)
		{
			if (referenceNumber == null)
			{
				throw new ArgumentException();
			}
            // Example: "0112345" gives ACQID_TRANSREF with number "12345". A null string, or a
            // prefix other than 00 to 04 or 09, throws ArgumentException.
            switch (referenceNumber.Substring(0, 2))            
			{
				case "00":
					type = ReferenceType.TID_TRANSSEQ;
					number = referenceNumber.Substring(2);
					break;
				case "01":
					type = ReferenceType.ACQID_TRANSREF;
					number = referenceNumber.Substring(2);
					break;
				case "02":
					type = ReferenceType.PAN_HASH;
					number = referenceNumber.Substring(2);
					break;
				case "03":
					type = ReferenceType.PAR;
					number = referenceNumber.Substring(2);
					break;
				case "04":
					type = ReferenceType.TOKEN_PAN;
					number = referenceNumber.Substring(2);
					break;
				case "09":
					type = ReferenceType.CTAP;
					number = referenceNumber.Substring(2);
					break;
				default:
					throw new ArgumentException();
			}
		}

		public ReferenceType getType()
		{
			return type;
		}

		public string getNumber()
		{
			return number;
		}

        public ReferenceType Type { get { return type; } set { type = value; } }
        public string Number { get { return number; } set { number = value; } }

        public enum ReferenceType { TID_TRANSSEQ,
                                    ACQID_TRANSREF,
                                    PAN_HASH,
                                    PAR,
                                    TOKEN_PAN,
                                    CTAP
                                }
        
	}

}
