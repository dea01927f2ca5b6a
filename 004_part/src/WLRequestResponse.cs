/*
 * Carries data between request parsing, the terminal dialogue and reply formatting. WordLine
 * reuses a single WLRequest, which holds the fields parsed from the cash register's key=value
 * text. WLResponse collects the outcome of the main transaction and of an optional deposit
 * authorization. Program copies most of those fields into its reply.
 */
#define DEBUG

using System;
using System.Net.Sockets;
using SOLVEFEN.TimApi;


namespace WordLinePosTerminal
{
    public class WLRequest
    {
        public string IP { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// Never negative after parsing, because WordLine stores the absolute value of the amount
        /// that was sent.
        /// </summary>
        public int Amount { get; set; }
        public string Currency { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// A value above 0 adds the Banking guide and a follow-up AuthorizeDeposit; 0 means no
        /// deposit.
        /// </summary>
        public int Deposit { get; set; }
        /// <summary>
        /// Passed to the terminal only when Type is "S".
        /// </summary>
        public string StornoRef { get; set; }

        public string Key;
        /// <summary>
        /// "S" runs a Credit against StornoRef; any other value runs a Purchase followed by Commit.
        /// </summary>
        public string Type;
    }

    public class WLResponse
    {

        bool _Success;
        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }

        string _ErrorMessage;
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }

        string _CardName;
        public string CardName
        {
            get { return _CardName; }
            set { _CardName = value; }
        }

        /// <summary>
        /// Filled on success but left out of the text reply that Program sends.
        /// </summary>
        string _CardData;
        public string CardData
        {
            get { return _CardData; }
            set { _CardData = value; }
        }

        string _TransResponse;
        public string TransResponse
        {
            get { return _TransResponse; }
            set { _TransResponse = value; }
        }

        string _AcqTransRefDeposit;
        public string AcqTransRefDeposit
        {
            get { return _AcqTransRefDeposit; }
            set { _AcqTransRefDeposit = value; }
        }

        string _TransResponseDeposit;
        public string TransResponseDeposit
        {
            get { return _TransResponseDeposit; }
            set { _TransResponseDeposit = value; }
        }

        /// <summary>
        /// Set only when a deposit was authorized; otherwise it stays 0.
        /// </summary>
        public int AmountDeposit { get; set; }
    }
}
