using System;
using System.Collections.Generic;
using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// TransactionResponse class that holds the detailed transaction response information like amounts or card data
    /// </summary>
    public class TransactionResponse
    {
        /// <summary>
        /// Result of needsAction: which signature, if any, is still needed after the transaction.
        /// </summary>
        public enum Action
        {
            NONE,
            CARDHOLDER_SIGNATURE,
            MERCHANT_SIGNATURE
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transactionType"><see cref="Constants.TransactionType"/></param>
        /// <param name="amount"><see cref="Amount"/></param>
        /// <param name="amountOther"><see cref="Amount"/></param>
        /// <param name="amountDue"><see cref="Amount"/></param>
        /// <param name="amountDcc"><see cref="AmountDcc"/></param>
        /// <param name="amountSaldo"><see cref="Amount"/></param>
        /// <param name="transactionInformation"><see cref="TransactionInformation"/></param>
        /// <param name="dccDisclaimer">dcc disclaimer</param>
        /// <param name="cardData"><see cref="CardData"/></param>
        /// <param name="printData"><see cref="PrintData"/></param>
        /// <param name="tipAmount"><see cref="Amount"/></param>
        /// <param name="additionalInfo">additional information</param>
        /// <param name="basket"><see cref="Basket"/></param>
        /// <param name="amountLoyaltyCashback"><see cref="Amount"/></param>
        /// <param name="amountSurcharge"><see cref="Amount"/></param>
        public TransactionResponse(Constants.TransactionType transactionType, Amount amount, Amount amountOther, Amount amountDue,
                                   AmountDcc amountDcc, Amount amountSaldo, TransactionInformation transactionInformation,
                                   string dccDisclaimer, CardData cardData, PrintData printData,
                                   Amount tipAmount, Dictionary<long, string> additionalInfo, Basket basket, Amount amountLoyaltyCashback, Amount amountSurcharge)
        {
            m_transactionType = transactionType;
            m_amount = amount;
            this.amountOther = amountOther;
            m_amountDue = amountDue;
            m_amountDcc = amountDcc;
            m_amountSaldo = amountSaldo;
            m_transactionInformation = transactionInformation;
            m_dccDisclaimer = dccDisclaimer;
            m_cardData = cardData;
            m_printData = printData;
            m_amountTip = tipAmount;
            AmountSurcharge = amountSurcharge;
            this.amountLoyaltyCashback = amountLoyaltyCashback;
            // The caller's entries are copied into a dictionary owned by this response, so later
            // changes to the caller's dictionary do not show here; a null argument leaves it
            // empty.
            this.additionalInfo = new Dictionary<long, string>();
            if (additionalInfo != null)
            {
                foreach (var entry in additionalInfo)
                {
                    this.additionalInfo.Add(entry.Key, entry.Value);
                }
            }
            if (basket != null)
            {
                // A new Basket is built from the given one, so this response holds its own
                // instance rather than the caller's reference; a null basket stays null.
                this.basket = new Basket(basket);
            }
            else
            {
                this.basket = null;
            }
        }

        /// <summary>
        /// Checks if dcc was used in this transaction
        /// </summary>
        /// <returns>boolean if dcc was used</returns>
        public bool wasDcc()
        {
            // DCC counts as used only with a DCC amount above zero; a missing, zero or negative
            // amount means no DCC.
            return m_amountDcc != null && m_amountDcc.Value > 0L;
        }

        /// <summary>
        /// Checks if a tip was used in this transaction
        /// </summary>
        /// <returns>boolean if a tip was used</returns>
        public bool wasTip()
        {
            return m_amountTip != null && m_amountTip.Value > 0L;
        }

        /// <summary>
        /// Checks if actions are needed after this transaction
        /// </summary>
        /// <returns><see cref="Action"/> the need of actions</returns>
        public Action needsAction()
        {

            // Without transaction information there is nothing to decide on, so no action is
            // required.
            if( m_transactionInformation == null )
            {
                return Action.NONE;
            }

            // The cardholder signature is checked first and wins when both a cardholder and a
            // merchant signature would apply.
            if (Constants.Cvm.Unknown != m_transactionInformation.Cvm)
            {
                if ((Constants.Cvm.PinSignature == m_transactionInformation.Cvm) ||
                        (Constants.Cvm.Signature == m_transactionInformation.Cvm))
                {
                    return Action.CARDHOLDER_SIGNATURE;
                }

            }
            // Only MerchantAction.Signature leads to an action; any other merchant action ends in
            // NONE.
            if (Constants.MerchantAction.None != m_transactionInformation.MerchantAction)
            {
                switch (m_transactionInformation.MerchantAction)
                {
                    case Constants.MerchantAction.Signature:
                        return Action.MERCHANT_SIGNATURE;
                };
            }

            return Action.NONE;
        }

        /// <summary>
        /// Checks if the transaction received a partial approval
        /// </summary>
        /// <returns>boolean if the transaction received a partial approval</returns>
        public bool wasPartialApproval()
        {
            // A remaining amount due above zero means only part of the requested amount was
            // approved.
            return m_amountDue != null && m_amountDue.Value > 0L;
        }

        /// <summary>
        /// Return the iso numeric country code of the card if given in <see cref="CardData" />
        /// </summary>
        /// <returns>int the iso numeric country code, 0 if not given</returns>
        public int cardCountryCode()
        {
            // 0 stands for an unknown country, both when card data is missing and when the card
            // reports none.
            return m_cardData != null ? m_cardData.CardCountryCode : 0;
        }

        /// <summary>
        /// Return the iso numeric value of the terminal country code if given in <see cref="CardData" />
        /// </summary>
        /// <returns>int the iso numeric country code, 0 if not given</returns>
        public int terminalCountryCode()
        {
            return m_cardData != null ? m_cardData.TerminalCountryCode : 0;
        }

        /// <summary>
        /// Checks if the card is domestic, checking if the ISO country codes are defined and equal if so return true otherwise false
        /// </summary>
        /// <returns>boolean, if the ISO country codes are defined and equal return true otherwise false</returns>
        public bool isDomestic()
        {
            // Zero codes are excluded so that two unknown countries (0 and 0) are not taken as
            // domestic.
            return m_cardData != null
                && m_cardData.CardCountryCode != 0 && m_cardData.TerminalCountryCode != 0
                && m_cardData.CardCountryCode.Equals(m_cardData.TerminalCountryCode);
        }

        /// <summary>
        /// Provides a String representing information about the <see cref="TransactionResponse" /> class
        /// </summary>
        /// <returns>A String, containing the values of the <see cref="TransactionResponse" /> class</returns>
        public override string ToString()
        {
            // StringBuilder.Append(null) adds nothing, so a null field leaves neither its label
            // nor a value in the text.
            var result = new StringBuilder();

            result.Append( "TransactionResponse(" );
            result.Append( "transactionType=" );
            result.Append( m_transactionType );
            if (null != m_amount)
            {
                result.Append( " amount=" );
            }
            result.Append( m_amount );
            if (null != amountOther)
            {
                result.Append( " amountOther=" );
            }
            result.Append( amountOther );
            if (null != m_amountTip)
            {
                result.Append( " tipAmount=" );
            }
            result.Append( m_amountTip );
            if (null != m_amountDue)
            {
                result.Append( " amountDue=" );
                result.Append( m_amountDue );
            }
            if (null != m_amountDcc)
            {
                result.Append( " amountDcc=" );
            }

            result.Append( m_amountDcc );
            if (null != m_amountSaldo)
            {
                result.Append( " amountSaldo=" );
            }
            result.Append( m_amountSaldo );
            if (null != m_transactionInformation)
            {
                result.Append( " transactionInformation=" );
            }
            result.Append( m_transactionInformation );
            if (null != m_dccDisclaimer)
            {
                result.Append( " dccDisclaimer=" );
            }
            result.Append( m_dccDisclaimer );
            if (null != m_cardData)
            {
                result.Append( " cardData=" );
            }
            result.Append( m_cardData );
            if (null != m_printData)
            {
                result.Append( " printData=" );
            }
            result.Append( m_printData );
            if (null != m_amountTip)
            {
                result.Append( " tipAmount=" );
            }
            result.Append( m_amountTip );
            if (null != additionalInfo)
            {
                result.Append( " additionalInfo={" );
            }
            foreach (var item in additionalInfo)
            {
                // Each entry prints in KeyValuePair form, for example "[5, abc]".
                result.Append( item.ToString() );
            }
            if (null != basket)
            {
                result.Append( " basket=" );
            }
            result.Append( basket );
            if (null != amountLoyaltyCashback)
            {
                result.Append( " amountLoyaltyCashback=" );
            }
            result.Append( amountLoyaltyCashback );
            result.Append( ")" );
            if (null != AmountSurcharge)
            {
                result.Append( " AmountSurcharge=" );
                result.Append( AmountSurcharge );
            }
            result.Append( "}" );
            return result.ToString();
        }

        /// <summary>
        /// Returns the transaction type
        /// </summary>
        /// <returns><see cref="Constants.TransactionType" />, constant defining the requested transaction type</returns>
        public Constants.TransactionType TransactionType
        {
            get
            {
                return m_transactionType;
            }
        }

        /// <summary>
        /// Access to the amount value
        /// </summary>
        /// <returns><see cref="Amount" />, Overall amount value of the requested transaction</returns>
        public Amount Amount
        {
            get
            {
                return m_amount;
            }
        }

        /// <summary>
        /// Access to the other amount value
        /// </summary>
        /// <returns><see cref="Amount" />, Amount other value of the requested transaction</returns>
        /// <seealso cref="Amount" />
        public Amount AmountOther
        {
            get
            {
                return amountOther;
            }
        }

        /// <summary>
        /// Access to the amount due value
        /// </summary>
        /// <returns><see cref="Amount" />, Amount due value of the requested transaction</returns>
        public Amount AmountDue
        {
            get
            {
                return m_amountDue;
            }
        }

        /// <summary>
        /// Access to the dcc amount value
        /// </summary>
        /// <returns><see cref="AmountDcc" />, Amount dcc value of the requested transaction</returns>
        public AmountDcc AmountDcc
        {
            get
            {
                return m_amountDcc;
            }
        }

        /// <summary>
        /// Access to the saldo amount value
        /// </summary>
        /// <returns><see cref="Amount" />, Amount saldo value of the requested transaction</returns>
        public Amount AmountSaldo
        {
            get
            {
                return m_amountSaldo;
            }
        }

        /// <summary>
        /// Access to the tip amount value
        /// </summary>
        /// <returns><see cref="Amount" />, Amount tip value of the requested transaction</returns>
        public Amount AmountTip
        {
            get
            {
                return m_amountTip;
            }
        }

        /// <summary>
        /// Access to the transaction information value
        /// </summary>
        /// <returns><see cref="TransactionInformation" />, The transaction information containing emv information</returns>
        /// <seealso cref="TransactionInformation" />
        public TransactionInformation TransactionInformation
        {
            get
            {
                return m_transactionInformation;
            }
        }

        /// <summary>
        /// Access to the dcc disclaimer value
        /// </summary>
        /// <returns>An string containing the dcc disclaimer</returns>
        public string DccDisclaimer
        {
            get
            {
                return m_dccDisclaimer;
            }
        }

        /// <summary>
        /// Access to the card data value
        /// </summary>
        /// <returns><see cref="CardData" />, Transaction response card data</returns>
        /// <seealso cref="CardData" />
        public CardData CardData
        {
            get
            {
                return m_cardData;
            }
        }

        /// <summary>
        /// Access to the print data / receipt object
        /// </summary>
        /// <returns><see cref="PrintData" />, The transcation receipt</returns>
        public PrintData PrintData
        {
            get
            {
                return m_printData;
            }
        }

        /// <summary>
        /// Access to the additional information
        /// </summary>
        /// <returns>A map containing additional information</returns>
        public Dictionary<long, string> AdditionalInfo
        {
            get
            {
                return additionalInfo;
            }
            // The setter stores the given dictionary itself, unlike the constructor, which copies.
            set
            {
                additionalInfo = value;
            }
        }

        /// <summary>
        /// Access to the basket
        /// </summary>
        public Basket Basket
        {
            get
            {
                return basket;
            }
            // The setter stores the given basket itself, unlike the constructor, which builds a
            // new one.
            set
            {
                basket = value;
            }
        }

        public Amount AmountLoyaltyCashback
        {
            get
            {
                return amountLoyaltyCashback;
            }
        }

        /// <summary>
        /// Internal fields, so other classes in this assembly can set values directly, bypassing
        /// the read-only properties.
        /// </summary>
        internal Constants.TransactionType m_transactionType;
        internal Amount m_amount;
        internal Amount amountOther;
        internal Amount m_amountDue;
        internal AmountDcc m_amountDcc;
        internal Amount m_amountSaldo;
        internal Amount m_amountTip;
        internal Amount amountLoyaltyCashback;
        internal TransactionInformation m_transactionInformation;
        internal string m_dccDisclaimer;
        internal CardData m_cardData;
        internal PrintData m_printData;
        /// <summary>
        /// The constructor always replaces this initial dictionary.
        /// </summary>
        private Dictionary<long, string> additionalInfo = new Dictionary<long, string>();
        private Basket basket;

        /// <summary>
        /// Public field, readable and writable by any caller.
        /// </summary>
        public Amount AmountSurcharge;
    }
}
