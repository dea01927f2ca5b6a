/*
 * Converts remote function flags between a list of SOLVEFEN.TimApi.Constants.RemoteFunctions
 * values and an integer bit mask, with one bit per function held in two mirrored tables.
 */
using System.Collections.Generic;

using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml 
{
    public static class RemoteFunctions
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.RemoteFunctions, int> timApi2Protocol;
        private static Dictionary<int, SOLVEFEN.TimApi.Constants.RemoteFunctions> protocol2TimApi;

        static RemoteFunctions()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.RemoteFunctions, int>();

            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.RemoteFunctions.Screenshot, 0x0001);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.RemoteFunctions.DeviceMaintenance, 0x0002);

            protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.RemoteFunctions>();

            protocol2TimApi.Add(0x0001, SOLVEFEN.TimApi.Constants.RemoteFunctions.Screenshot);
            protocol2TimApi.Add(0x0002, SOLVEFEN.TimApi.Constants.RemoteFunctions.DeviceMaintenance);         
        }

        /// <summary>
        /// The method ORs together the bit of each listed flag. For example, [Screenshot,
        /// DeviceMaintenance] gives 0x0001 | 0x0002 = 3. An empty list gives 0, a repeated flag
        /// only sets its bit again, and a flag with no entry throws KeyNotFoundException.
        /// </summary>
        public static int convert(List<SOLVEFEN.TimApi.Constants.RemoteFunctions> value)
        {
            int result = 0;

            foreach (SOLVEFEN.TimApi.Constants.RemoteFunctions flag in value)
            {
                result |= timApi2Protocol[flag];
            }

            return result;
        }

        /// <summary>
        /// The method tests every known bit against the mask. So 3 gives both flags, 0 gives an
        /// empty list, and bits without an entry, such as 0x0004, are dropped silently.
        /// </summary>
        public static List<SOLVEFEN.TimApi.Constants.RemoteFunctions> convert(int value)
        {
            List<SOLVEFEN.TimApi.Constants.RemoteFunctions> result = new List<SOLVEFEN.TimApi.Constants.RemoteFunctions>();

            foreach (KeyValuePair<int, SOLVEFEN.TimApi.Constants.RemoteFunctions> flag in protocol2TimApi)
            {
                if ((value & flag.Key) != 0)
                {
                    result.Add(flag.Value);
                }                
            }

            return result;
        }
    }
}
