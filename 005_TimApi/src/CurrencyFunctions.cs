/*
 * Looks up currency metadata by alphabetic or numeric code and formats minor-unit amounts as
 * decimal strings. A table is built once, at type initialization, from the public static fields
 * declared on Constants.Currency. Every lookup scans it linearly with exact, case-sensitive
 * matching and returns the first hit. A miss falls back to a fixed value instead of throwing: -1,
 * 0, exponent 2, factor 100 or an empty name.
 */
using System.Collections.Generic;
using System.Reflection;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
    public static class CurrencyFunctions
    {
        public struct CurrencyCodeEntry
        {
            public string name;
            public int code;
            public int exp;

            public CurrencyCodeEntry(string n, int c, int e)
            {
                name = n;
                code = c;
                exp = e;
            }
        }

        /// <summary>
        /// Filled during static initialization, so row order is the order GetFields returns the
        /// fields, and the positions returned by getIndex depend on that order.
        /// </summary>
        public static List<CurrencyCodeEntry> CurrencyCodeTable = BuildTable();

        public static int getIndex(string name)
        {
            int n = 0;
            if (name == null)
            {
                return -1;
            }
            foreach (var cur in CurrencyCodeTable)
            {
                if (name == cur.name)
                {
                    return n;
                }

                n = n + 1;
            }

            return -1;
        }

        public static int getCode(string name)
        {
            if (name == null)
            {
                return 0;
            }
            foreach (var cur in CurrencyCodeTable)
            {
                if (name == cur.name)
                {
                    return cur.code;
                }
            }

            return 0;
        }

        public static int getExp(string name)
        {
            if (name == null)
            {
                return 2;
            }
            foreach (var cur in CurrencyCodeTable)
            {
                if (name == cur.name)
                {
                    return cur.exp;
                }
            }

            return 2;
        }

        /// <summary>
        /// Computes 10 to the power of the exponent by repeated multiplication, e.g. exponent 2
        /// gives 100 and exponent 0 gives 1; a null or unknown name gives 100, matching the getExp
        /// default of 2.
        /// </summary>
        public static int getExpFactor(string name)
        {
            if (name == null)
            {
                return 100;
            }
            foreach (var cur in CurrencyCodeTable)
            {
                if (name == cur.name)
                {
                    int exp = cur.exp;


                    int factor = 1;
                    for (int j = 0; j < exp; j++)
                    {
                        factor *= 10;
                    }

                    return factor;
                }
            }

            return 100;
        }

        /// <summary>
        /// Shifts the decimal point exp places by dividing in double arithmetic, then formats with
        /// exactly exp decimals, e.g. amount 12345 with exp 2 becomes 123.45 and prints "123.45";
        /// the decimal separator follows the current culture.
        /// </summary>
        public static string DisplayAmount(int amount, int exp)
        {
            double val = amount;
            for (int j = 0; j < exp; j++)
            {
                val /= 10;
            }
            string disp_amount = val.ToString("F" + exp);

            return disp_amount;
        }

        public static string getName(int code)
        {
            int n = 0;
            foreach (CurrencyCodeEntry cur in CurrencyCodeTable)
            {
                if (code == cur.code)
                {
                    return cur.name;
                }
                n = n + 1;
            }

            return "";
        }

        // --------------------------
        private static List<CurrencyCodeEntry> BuildTable()
        {
            List<CurrencyCodeEntry> table =
                new List<CurrencyCodeEntry>();

            // Only public static fields declared directly on Currency are read; each must hold a
            // Currency whose code, number and exponent fill one row.
            FieldInfo[] fields = typeof(SOLVEFEN.TimApi.Constants.Currency).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
            foreach (var fieldInfo in fields)
            {
                SOLVEFEN.TimApi.Constants.Currency c =
                    (SOLVEFEN.TimApi.Constants.Currency) fieldInfo.GetValue(null);

                table.Add(new CurrencyCodeEntry(c.code, c.number, c.exponent));
            }

            return table;
        }
    }
}
