/*
 * Maps terminal-side values (amounts, merchant options, transaction data and reference numbers)
 * into Saferpay protocol request objects through static helpers with no shared state. Payment and
 * refund builders both route through convertAmount and orderIdFromMerchantOptions. Transaction and
 * capture references are extracted from a parsed SixTransactionReference by the same rules, and
 * SanitizeReference rewrites combined references into plain reference-number form.
 */
using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol.Constants.Saferpay;
using SOLVEFEN.TimApi.Protocol.Saferpay;
using System;
using System.Collections.Generic;
using PaymentSaferpay = SOLVEFEN.TimApi.Protocol.Saferpay.Payment;
using AmountSaferpay = SOLVEFEN.TimApi.Protocol.Saferpay.Amount;


namespace SOLVEFEN.TimApi.StateMachine.Saferpay
{
  public class ConvertTimApi2Saferpay
  {
    /// <summary>
    /// Pins the spec version to v1_12 and converts the terminal's Saferpay customer id setting to a
    /// 64-bit number.
    /// </summary>
    public static RequestHeader createRequestHeader(Terminal terminal)
    {
      return new RequestHeader
      {
        SpecVersion = SpecVersion.convert(SpecVersion.Enum.v1_12),
        CustomerId = Convert.ToInt64(terminal.Settings.SaferpayCustomerId)
      };
    }
    /// <summary>
    /// A null amount fails on the property access; use convertAmountOrNull when null must pass
    /// through.
    /// </summary>
    public static AmountSaferpay convertAmount(TimApi.Amount amount)
    {
      return new AmountSaferpay
      {
        Value = amount.Value.ToString(),
        CurrencyCode = amount.Currency
      };
    }

    public static AmountSaferpay convertAmountOrNull(TimApi.Amount amount)
    {
      return amount != null ? convertAmount(amount) : null;
    }

    public static PaymentSaferpay createPayment(List<MerchantOption> merchantOptions, TimApi.Amount amount)
    {
      return new PaymentSaferpay
      {
        Amount = convertAmount(amount),
        OrderId = orderIdFromMerchantOptions(merchantOptions)
      };
    }

    /// <summary>
    /// The first AdditionalMerchantData option wins and later ones are ignored; returns null when
    /// none matches.
    /// </summary>
    public static string orderIdFromMerchantOptions(List<MerchantOption> options)
    {
      foreach (MerchantOption option in options)
      {
        if (option.MerchantOptionType == MerchantOptionType.AdditionalMerchantData)
        {
          return option.MerchantOptionValue;
        }
      }
      return null;
    }

    public static PaymentMeans createPaymentMeans(TransactionData trxData)
    {
      return new PaymentMeans
      {
        Alias = createAlias(trxData.SaferpayAlias)
      };
    }

    public static Refund createRefund(List<MerchantOption> merchantOptions, TimApi.Amount amount)
    {
      return new Refund
      {
        Amount = convertAmount(amount),
        OrderId = orderIdFromMerchantOptions(merchantOptions)
      };
    }

    /// <summary>
    /// Rejects a null alias with an ArgumentException naming the parameter.
    /// </summary>
    public static Alias createAlias(string alias)
    {
      if(alias == null)
      {
        throw new ArgumentException(nameof(alias) + " is null");
      }
      return new Alias{ Id = alias };
    }

    public static TransactionReference createTransactionReference(string solvefenTrxRefNum)
    {
      TransactionReference transactionReference = new TransactionReference();
      SixTransactionReference refNum = new SixTransactionReference(solvefenTrxRefNum);
      // Special source, acquirer 0 and Saferpay type means the whole reference is the Saferpay
      // transaction id.
      if (refNum.SrcID == SixTransactionReference.SourceID.SOURCE_SPECIAL && refNum.AcqID == 0 && refNum.RefType == SixTransactionReference.ReferenceType.REFTYPE_SAFERPAY)
      {
        transactionReference.TransactionId = refNum.Reference;
      }
      else if (refNum.RefType == SixTransactionReference.ReferenceType.REFTYPE_COMBINED)
      {
        // Combined references carry the transaction id after a 16-character prefix; a shorter
        // reference makes Substring throw. Any other shape leaves TransactionId unset.
        transactionReference.TransactionId = refNum.Reference.Substring(16);
      }
      return transactionReference;
    }

    public static CaptureReference createCaptureReference(string solvefenTrxRefNum)
    {
      CaptureReference captureReference = new CaptureReference();
      // Same extraction rules as createTransactionReference; the two must stay in step.
      SixTransactionReference refNum = new SixTransactionReference(solvefenTrxRefNum);
      if (refNum.SrcID == SixTransactionReference.SourceID.SOURCE_SPECIAL && refNum.AcqID == 0 && refNum.RefType == SixTransactionReference.ReferenceType.REFTYPE_SAFERPAY)
      {
        captureReference.TransactionId = refNum.Reference;
      }
      else if (refNum.RefType == SixTransactionReference.ReferenceType.REFTYPE_COMBINED)
      {
        captureReference.TransactionId = refNum.Reference.Substring(16);
      }
      return captureReference;
    }

    public static string SanitizeReference(string solvefenTrxRefNum)
    {
      SixTransactionReference refNum = new SixTransactionReference(solvefenTrxRefNum);
      // Only combined references are rewritten, keeping source and acquirer but switching to
      // REF_NUM type.
      if(refNum.RefType == SixTransactionReference.ReferenceType.REFTYPE_COMBINED) {
        // The tail is parsed as a long and printed back, so "000123" becomes "123"; a non-numeric
        // tail throws.
        string newTrxRefNum = new SixTransactionReference(
          refNum.SrcID,
          refNum.AcqID,
          SixTransactionReference.ReferenceType.REFTYPE_REF_NUM,
          long.Parse(refNum.Reference.Substring(16)).ToString()
        ).ToString();
        solvefenTrxRefNum = newTrxRefNum;
      }
      return solvefenTrxRefNum;
    }
  }
}
