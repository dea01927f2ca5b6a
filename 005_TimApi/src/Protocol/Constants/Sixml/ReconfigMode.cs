/*
 * Converts the ReconfigMode enum to protocol strings and back, using two mirrored dictionaries
 * built once by the static constructor, with FullReconfig, TrmConfig and AcqInit as the mapped
 * modes.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class ReconfigMode
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.ReconfigMode, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.ReconfigMode> protocol2TimApi;

        /// <summary>
        /// Each mode is added to both tables with the same spelling. A repeated key would make Add
        /// throw and the class fail to initialise.
        /// </summary>
        static ReconfigMode()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ReconfigMode, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReconfigMode.FullReconfig,"FullReconfig");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReconfigMode.TrmConfig,"TrmConfig");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReconfigMode.AcqInit,"AcqInit");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ReconfigMode>();
            protocol2TimApi.Add("FullReconfig",SOLVEFEN.TimApi.Constants.ReconfigMode.FullReconfig);
            protocol2TimApi.Add("TrmConfig",SOLVEFEN.TimApi.Constants.ReconfigMode.TrmConfig);
            protocol2TimApi.Add("AcqInit",SOLVEFEN.TimApi.Constants.ReconfigMode.AcqInit);
        }

        public static string convert(SOLVEFEN.TimApi.Constants.ReconfigMode value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Strict parse: throws KeyNotFoundException for unlisted strings such as "acqinit" and
        /// ArgumentNullException for null.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ReconfigMode convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Same lookup as convert(string), but returns Unknown for null or unlisted input instead
        /// of throwing.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ReconfigMode convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.ReconfigMode.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
