/*
 * Maps the Enum members to and from strings spelled exactly like the member names, such as
 * "RecurringFixed", through two dictionaries set up once in the static constructor. convert is
 * strict in both directions, while convertIfValid turns unrecognised text into Unknown.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
    public static class SubsequentType
    {
        public enum Enum
        {
            Unknown,
            Installment,
            Recurring,
            Unscheduled,
            RecurringFixed,
            RecurringSubsequent,
            RecurringFixedSubsequent,
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static SubsequentType()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            // Unlike the upper-case strings of StatusCategory, these strings use mixed case.
            // Lookups are still case-sensitive, so "recurring" does not match Recurring.
            timApi2Protocol.Add(Enum.Installment, "Installment");
            timApi2Protocol.Add(Enum.Recurring, "Recurring");
            timApi2Protocol.Add(Enum.Unscheduled, "Unscheduled");
            timApi2Protocol.Add(Enum.RecurringFixed, "RecurringFixed");
            timApi2Protocol.Add(Enum.RecurringSubsequent, "RecurringSubsequent");
            timApi2Protocol.Add(Enum.RecurringFixedSubsequent, "RecurringFixedSubsequent");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("Installment", Enum.Installment);
            protocol2TimApi.Add("Recurring", Enum.Recurring);
            protocol2TimApi.Add("Unscheduled", Enum.Unscheduled);
            protocol2TimApi.Add("RecurringFixed", Enum.RecurringFixed);
            protocol2TimApi.Add("RecurringSubsequent", Enum.RecurringSubsequent);
            protocol2TimApi.Add("RecurringFixedSubsequent", Enum.RecurringFixedSubsequent);
        }
        public static string convert(Enum value)
        {
            return timApi2Protocol[value];
        }
        public static Enum convert(string value)
        {
            return protocol2TimApi[value];
        }
        public static Enum convertIfValid(string value)
        {
            // "Recurring" and "RecurringFixed" are separate keys and text is never matched by
            // prefix, so "RecurringFixedX" gives Unknown rather than RecurringFixed.
            if (!protocol2TimApi.ContainsKey(value)) return SubsequentType.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
