/*
 * Converts between a list of guide constants and the integer bit mask used on the protocol side.
 * The static constructor fills two mirrored tables that give each of the 12 guides one bit, from 1
 * to 2048. Encoding ORs the listed guides' bits together, and decoding collects every guide whose
 * bit is set.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class Guides
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.Guides, int> timApi2Protocol =
            new Dictionary<SOLVEFEN.TimApi.Constants.Guides, int>();

        private static Dictionary<int, SOLVEFEN.TimApi.Constants.Guides> protocol2TimApi =
            new Dictionary<int, SOLVEFEN.TimApi.Constants.Guides>();

        /// <summary>
        /// Every value is a distinct single bit, so decoding can test them one at a time. New
        /// guides must be added to both tables; a duplicate key makes Add throw during type
        /// initialization.
        /// </summary>
        static Guides()
        {
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Retail, 1);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Unattended, 2);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.AdvancedRetail, 4);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Banking, 8);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Petrol, 16);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Dialog, 32);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Remote, 64);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Gastro, 128);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Hospitality, 256);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.ValueAddedServices, 512);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.AustrianUseCases, 1024);
            // 2048 is the highest bit used, so any mask built by encoding lies between 0 and 4095.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Guides.Certification, 2048);

            protocol2TimApi.Add(1, SOLVEFEN.TimApi.Constants.Guides.Retail);
            protocol2TimApi.Add(2, SOLVEFEN.TimApi.Constants.Guides.Unattended);
            protocol2TimApi.Add(4, SOLVEFEN.TimApi.Constants.Guides.AdvancedRetail);
            protocol2TimApi.Add(8, SOLVEFEN.TimApi.Constants.Guides.Banking);
            protocol2TimApi.Add(16, SOLVEFEN.TimApi.Constants.Guides.Petrol);
            protocol2TimApi.Add(32, SOLVEFEN.TimApi.Constants.Guides.Dialog);
            protocol2TimApi.Add(64, SOLVEFEN.TimApi.Constants.Guides.Remote);
            protocol2TimApi.Add(128, SOLVEFEN.TimApi.Constants.Guides.Gastro);
            protocol2TimApi.Add(256, SOLVEFEN.TimApi.Constants.Guides.Hospitality);
            protocol2TimApi.Add(512, SOLVEFEN.TimApi.Constants.Guides.ValueAddedServices);
            protocol2TimApi.Add(1024, SOLVEFEN.TimApi.Constants.Guides.AustrianUseCases);
            protocol2TimApi.Add(2048, SOLVEFEN.TimApi.Constants.Guides.Certification);
        }

        /// <summary>
        /// Duplicates are harmless: Retail, Retail, Banking gives 1 | 8 = 9. An empty list gives 0,
        /// and a constant with no entry throws KeyNotFoundException.
        /// </summary>
        public static int convert(List<SOLVEFEN.TimApi.Constants.Guides> value)
        {
            int converted = 0;
            foreach (SOLVEFEN.TimApi.Constants.Guides item in value)
            {
                converted |= timApi2Protocol[item];
            }

            return converted;
        }

        public static List<SOLVEFEN.TimApi.Constants.Guides> convert(int value)
        {
            List<SOLVEFEN.TimApi.Constants.Guides> converted = new List<SOLVEFEN.TimApi.Constants.Guides>();
            foreach (KeyValuePair<int, SOLVEFEN.TimApi.Constants.Guides> keyValue in protocol2TimApi)
            {
                // Example: 33 (32 | 1) yields Dialog and Retail; a bit above 2048, such as 4096,
                // matches no key and is ignored.
                if ((value & keyValue.Key) != 0)
                {
                    converted.Add(keyValue.Value);
                }
            }

            // The order of the list follows the enumeration of protocol2TimApi, not the order of
            // the bits.
            return converted;
        }
    }
}
