/*
 * Converts between a list of dialog function constants and the single integer bit mask used on the
 * protocol side. Two lookup tables are filled once by the static constructor: encoding ORs
 * together the bit of each listed item, and decoding tests every known bit against the mask and
 * collects the constants whose bit is set.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class DialogFunctions
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.DialogFunctions, int> timApi2Protocol =
            new Dictionary<SOLVEFEN.TimApi.Constants.DialogFunctions, int>();

        private static Dictionary<int, SOLVEFEN.TimApi.Constants.DialogFunctions> protocol2TimApi =
            new Dictionary<int, SOLVEFEN.TimApi.Constants.DialogFunctions>();

        static DialogFunctions()
        {
            // Each constant owns one distinct power-of-two bit so decoding can test bits
            // independently; a new entry must go into both tables, and a repeated key makes Add
            // throw during type initialization.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.DialogFunctions.ShowSignatureCapture,
                1);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.DialogFunctions.ShowDialog, 2);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.DialogFunctions.SendCardCommand,
                4);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.DialogFunctions.PrintOnTerminal,
                8);

            protocol2TimApi.Add(1,
                SOLVEFEN.TimApi.Constants.DialogFunctions.ShowSignatureCapture);
            protocol2TimApi.Add(2, SOLVEFEN.TimApi.Constants.DialogFunctions.ShowDialog);
            protocol2TimApi.Add(4,
                SOLVEFEN.TimApi.Constants.DialogFunctions.SendCardCommand);
            protocol2TimApi.Add(8,
                SOLVEFEN.TimApi.Constants.DialogFunctions.PrintOnTerminal);
        }

        public static int convert(List<SOLVEFEN.TimApi.Constants.DialogFunctions> value)
        {
            int converted = 0;
            foreach (SOLVEFEN.TimApi.Constants.DialogFunctions item in value)
            {
                // An empty list yields 0, and repeated items change nothing: ShowDialog,
                // ShowDialog, PrintOnTerminal gives 2 | 8 = 10.
                converted |= timApi2Protocol[item];
            }

            return converted;
        }

        public static List<SOLVEFEN.TimApi.Constants.DialogFunctions> convert(int value)
        {
            List<SOLVEFEN.TimApi.Constants.DialogFunctions> converted = new List<SOLVEFEN.TimApi.Constants.DialogFunctions>();
            foreach (KeyValuePair<int, SOLVEFEN.TimApi.Constants.DialogFunctions> keyValue in protocol2TimApi)
            {
                // Bits without an entry are ignored, so 13 (8 | 4 | 1) decodes to the constants
                // for 8, 4 and 1, and 0 gives an empty list.
                if ((value & keyValue.Key) != 0)
                {
                    converted.Add(keyValue.Value);
                }
            }

            return converted;
        }
    }
}
