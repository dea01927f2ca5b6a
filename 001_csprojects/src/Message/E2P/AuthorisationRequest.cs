/*
 * Builds the body of an authorisation request. Transaction type, printer flag and cashier ID are
 * fixed by a constructor; the transaction number and ten further fields are optional and stay null
 * until set. Validate enforces each field's range or length. CreateBody writes the leading group
 * and then every further field, empty when unset, each followed by FieldSeparator so that
 * positions stay fixed.
 */
using System;
using System.Collections.Generic;
using ECR_API.Exceptions;

namespace ECR_API.Message.E2P
{
	/// <summary>
	/// Class representing Authorisation Request message - Message ID 00(6000 h)
	/// </summary>
	public class AuthorisationRequest: E2PMessage
	{
		/// <summary>
		/// These three are readonly, so a message keeps them for its lifetime; only the optional
		/// fields below can change after construction.
		/// </summary>
		private readonly TransactionTypeField transactionType;
		private readonly PrinterFlagField printerFlag;
		/// <summary>
		/// The five-argument constructor sets this to 0.
		/// </summary>
		private readonly uint cashierId;
		/// <summary>
		/// A null value in any of these nullable fields means the field is sent empty.
		/// </summary>
		private uint? transactionNumber;
		private ulong? transactionAmount1;
		private ulong? transactionAmount2;
		private int? amountExponent;
		private uint? amountCurrency;
		private CardDataSourceField? cardDataSource;
		/// <summary>
		/// Null strings are likewise sent as empty fields; the limits in Validate count string
		/// length, not encoded bytes.
		/// </summary>
		private string isoTrack2;
		private string isoTrack1;
		private string authorisationCode;
		private string tid;
		private string info;

		/// <summary>
		/// Transaction type
		/// </summary>
		public TransactionTypeField TransactionType
		{
			get { return transactionType; }
		}

		/// <summary>
		/// Printer flag
		/// </summary>
		public PrinterFlagField PrinterFlag
		{
			get { return printerFlag; }
		}

		/// <summary>
		/// Cashier ID
		/// </summary>
		public uint CashierId
		{
			get { return cashierId; }
		}

		/// <summary>
		/// Transaction number
		/// </summary>
		public uint? TransactionNumber
		{
			get { return transactionNumber; }
			set { transactionNumber = value; }
		}

		/// <summary>
		/// Transaction amount 1
		/// </summary>
		public ulong? TransactionAmount1
		{
			get { return transactionAmount1; }
			set { transactionAmount1 = value; }
		}

		/// <summary>
		/// Transaction amount 2
		/// </summary>
		public ulong? TransactionAmount2
		{
			get { return transactionAmount2; }
			set { transactionAmount2 = value; }
		}

		/// <summary>
		/// Amount Exponent
		/// </summary>
		public int? AmountExponent
		{
			get { return amountExponent; }
			set { amountExponent = value; }
		}

		/// <summary>
		/// Amount currency
		/// </summary>
		public uint? AmountCurrency
		{
			get { return amountCurrency; }
			set { amountCurrency = value; }
		}

		/// <summary>
		/// Card data source
		/// </summary>
		public CardDataSourceField? CardDataSource
		{
			get { return cardDataSource; }
			set { cardDataSource = value; }
		}

		/// <summary>
		/// Track 2
		/// </summary>
		public string ISOTrack2
		{
			get { return isoTrack2; }
			set { isoTrack2 = value; }
		}

		/// <summary>
		/// Track 1
		/// </summary>
		public string ISOTrack1
		{
			get { return isoTrack1; }
			set { isoTrack1 = value; }
		}

		/// <summary>
		/// Authorization code
		/// </summary>
		public string AuthorisationCode
		{
			get { return authorisationCode; }
			set { authorisationCode = value; }
		}

		/// <summary>
		/// TID.
		/// </summary>
		public string TID
		{
			get { return tid; }
			set { tid = value; }
		}

		/// <summary>
		/// Info. 
		/// </summary>
		public string Info
		{
			get { return info; }
			set { info = value; }
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="terminalId">Terminal ID</param>
		/// <param name="sourceId">Source ID</param>
		/// <param name="sequenceNumber">Sequence Number</param>
		/// <param name="transactionType">Transaction type</param>
		/// <param name="printerFlag">Printer Flag</param>
		public AuthorisationRequest(ushort terminalId, ushort sourceId, ushort sequenceNumber, TransactionTypeField transactionType, PrinterFlagField printerFlag)
			: this(terminalId, sourceId, sequenceNumber, transactionType, printerFlag, 0)
		{
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="terminalId">Terminal ID</param>
		/// <param name="sourceId">Source ID</param>
		/// <param name="sequenceNumber">Sequence Number</param>
		/// <param name="transactionType">Transaction type</param>
		/// <param name="printerFlag">Printer Flag</param>
		/// <param name="cashierId">Cashier ID</param>
		public AuthorisationRequest(ushort terminalId, ushort sourceId, ushort sequenceNumber, TransactionTypeField transactionType, PrinterFlagField printerFlag, uint cashierId)
			: base(terminalId, sourceId, sequenceNumber)
		{
			this.transactionType = transactionType;
			this.printerFlag = printerFlag;
			this.cashierId = cashierId;
		}

		/// <summary>
		/// Each optional check is skipped when its field is unset, so a request holding only
		/// constructor values passes once its cashier ID and enum values are valid.
		/// </summary>
		protected override void Validate()
		{
			base.Validate();

			// The cashier ID must fit the two digits CreateBody writes, so it runs from 0 to 99.
			if (99 < CashierId) { throw new ECRMessageArgumentException("Cashier Id should be a positive number smaller than 100."); }
			// At most six digits, to match the zero-padded format below.
			if (TransactionNumber.HasValue && ((0 > TransactionNumber.Value) || (999999 < TransactionNumber.Value))) { throw new ECRMessageArgumentException("Transaction Number should be a positive number with 6 digits."); }
			// 999999999999 is the largest twelve-digit value; amounts are written without padding,
			// so their length varies.
			if (TransactionAmount1.HasValue && (999999999999 < TransactionAmount1.Value)) { throw new ECRMessageArgumentException("Transaction Amount 1 should be a positive number with maximum of 12 digits."); }
			if (TransactionAmount2.HasValue && (999999999999 < TransactionAmount2.Value)) { throw new ECRMessageArgumentException("Transaction Amount 2 should be a positive number with maximum of 12 digits."); }
			// The exponent is written as a sign and one digit, so it runs from -9 to 9.
			if (AmountExponent.HasValue && ((9 < AmountExponent.Value) || (-9 > AmountExponent.Value))) { throw new ECRMessageArgumentException("Amount Exponent should be a number between -9 and 9."); }
			// The currency must have exactly three digits, from 100 to 999, so the zero padding
			// below never applies.
			if (AmountCurrency.HasValue && ((100 > AmountCurrency.Value) || (999 < AmountCurrency.Value))) { throw new ECRMessageArgumentException("Amount Currency should be a three digit positive number."); }
			if (null != ISOTrack2 && 37 < ISOTrack2.Length) { throw new ECRMessageArgumentException("ISO Track 2 should be less or equal than 37 characters in length."); }
			if (null != ISOTrack1 && 80 < ISOTrack1.Length) { throw new ECRMessageArgumentException("ISO Track 1 should be less or equal than 80 characters in length."); }
			if (null != TID && 8 < TID.Length) { throw new ECRMessageArgumentException("TID should be less or equal than 8 characters in length."); }
			if (null != Info && 40 < Info.Length) { throw new ECRMessageArgumentException("Info should be less or equal than 40 characters in length."); }

			// Enum.IsDefined rejects values cast into the enum types that match no named member;
			// the card data source is checked only when it is set.
			if (!Enum.IsDefined(typeof(TransactionTypeField), TransactionType)) { throw new ECRMessageArgumentException("Transaction Type value is invalid."); }
			if (CardDataSource.HasValue && !Enum.IsDefined(typeof(CardDataSourceField), CardDataSource)) { throw new ECRMessageArgumentException("Card Data Source value is invalid."); }
			if (!Enum.IsDefined(typeof(PrinterFlagField), PrinterFlag)) { throw new ECRMessageArgumentException("Printer Flag value is invalid."); }
		}

		protected override byte[] CreateBody()
		{
			List<byte> body = new List<byte>();

			// The leading group has no separators between its parts: type 1, flag 0, cashier 5 and
			// number 42 give 01005000042, followed by one separator.
			body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:00}", (ushort)TransactionType)));
			body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:0}", (byte)PrinterFlag)));
			body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:00}", CashierId)));
			// Without a transaction number the group is five characters long before the separator.
			if (TransactionNumber.HasValue) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:000000}", TransactionNumber))); }
			body.Add(FieldSeparator);

			// Written with no padding, so 1250 becomes "1250".
			if (TransactionAmount1.HasValue) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0}", TransactionAmount1))); }
			body.Add(FieldSeparator);

			if (TransactionAmount2.HasValue) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0}", TransactionAmount2))); }
			body.Add(FieldSeparator);

			// The format always shows a sign: 2 gives "+2", -2 gives "-2" and 0 gives "+0".
			if (AmountExponent.HasValue) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:+0;-0}", AmountExponent))); }
			body.Add(FieldSeparator);

			if (AmountCurrency.HasValue) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:000}", AmountCurrency))); }
			body.Add(FieldSeparator);

			// The card data source is one raw byte, not digits: the first of the int's host-order
			// bytes, which is the low byte on little-endian hosts.
			if (CardDataSource.HasValue) { body.Add(BitConverter.GetBytes((int)CardDataSource.Value)[0]); }
			body.Add(FieldSeparator);

			if (null != ISOTrack2) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(ISOTrack2)); }
			body.Add(FieldSeparator);

			if (null != ISOTrack1) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(ISOTrack1)); }
			body.Add(FieldSeparator);

			if (null != AuthorisationCode) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(AuthorisationCode)); }
			body.Add(FieldSeparator);

			if (null != TID) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(TID)); }
			body.Add(FieldSeparator);

			if (null != Info) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(Info)); }
			// Info is also followed by a separator, so every body carries eleven separators
			// whichever fields are set.
			body.Add(FieldSeparator);

			return body.ToArray();
		}
	}
}
