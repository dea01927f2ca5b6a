/*
 * Maps the library's VasInfoType constants to the field names sixml uses for value-added-service
 * information and back again, using two static dictionaries built when the class is first touched.
 * Encoding goes through convert(VasInfoType). Decoding goes through convert(string), which throws
 * on text it does not know, or through convertIfValid, which returns Unknown instead. The protocol
 * spellings differ from the enum member names in capitalisation, so the tables, not the member
 * names, decide the wire text. Both tables must hold the same 21 pairs.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Converts a VasInfoType to and from it's sixml string representation
    /// </summary>
    public static class VasInfoType
    {
		/// <summary>
		/// The wire text often differs from the member name only in casing: AltId is written as
		/// "AltID" and VasprgId as "VASPrgID". Because of this, Enum.ToString would produce text
		/// the reverse table does not recognise. Unknown has no entry here.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.VasInfoType, string> timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.VasInfoType, string>()
		{
			{ SOLVEFEN.TimApi.Constants.VasInfoType.AltId, "AltID" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.TrxMatch, "TrxMatch" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.TrxId, "TrxId" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.TrxIdentTime, "TrxIdentTime" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.UserAlias, "UserAlias" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.CardAlias, "CardAlias" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.AgrDataToEcrindicator, "AgrDataToECRIndicator" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.AgrReqAddVasdataIndicator, "AgrReqAddVASDataIndicator" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.AgrResDataToHstIndicator, "AgrResDataToHstIndicator" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.AmtVasprg, "AmtVASPrg" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.VasprgCtnr, "VASPrgCtnr" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.VasprgId, "VASPrgID" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.VasprgName, "VASPrgName" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.VasprgMtchId, "VASPrgMtchID" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.VasspecId, "VASSpecID" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.DataToEcrind, "DataToECRInd" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.ReqAddVasdataInd, "ReqAddVASDataInd" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.AddVasdataComMd, "AddVASDataComMd" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.ResDataToHstInd, "ResDataToHstInd" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.AddVasdata, "AddVASData" },
			{ SOLVEFEN.TimApi.Constants.VasInfoType.SupportVer, "SupportVer" },
		};
		
		/// <summary>
		/// Keys are compared ordinally and case-sensitively. For example, "AltId" spelled like the
		/// enum member does not match "AltID": it makes convert(string) throw and makes
		/// convertIfValid return Unknown.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.VasInfoType> protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.VasInfoType>()
		{
			{ "AltID", SOLVEFEN.TimApi.Constants.VasInfoType.AltId },
			{ "TrxMatch", SOLVEFEN.TimApi.Constants.VasInfoType.TrxMatch },
			{ "TrxId", SOLVEFEN.TimApi.Constants.VasInfoType.TrxId },
			{ "TrxIdentTime", SOLVEFEN.TimApi.Constants.VasInfoType.TrxIdentTime },
			{ "UserAlias", SOLVEFEN.TimApi.Constants.VasInfoType.UserAlias },
			{ "CardAlias", SOLVEFEN.TimApi.Constants.VasInfoType.CardAlias },
			{ "AgrDataToECRIndicator", SOLVEFEN.TimApi.Constants.VasInfoType.AgrDataToEcrindicator },
			{ "AgrReqAddVASDataIndicator", SOLVEFEN.TimApi.Constants.VasInfoType.AgrReqAddVasdataIndicator },
			{ "AgrResDataToHstIndicator", SOLVEFEN.TimApi.Constants.VasInfoType.AgrResDataToHstIndicator },
			{ "AmtVASPrg", SOLVEFEN.TimApi.Constants.VasInfoType.AmtVasprg },
			{ "VASPrgCtnr", SOLVEFEN.TimApi.Constants.VasInfoType.VasprgCtnr },
			{ "VASPrgID", SOLVEFEN.TimApi.Constants.VasInfoType.VasprgId },
			{ "VASPrgName", SOLVEFEN.TimApi.Constants.VasInfoType.VasprgName },
			{ "VASPrgMtchID", SOLVEFEN.TimApi.Constants.VasInfoType.VasprgMtchId },
			{ "VASSpecID", SOLVEFEN.TimApi.Constants.VasInfoType.VasspecId },
			{ "DataToECRInd", SOLVEFEN.TimApi.Constants.VasInfoType.DataToEcrind },
			{ "ReqAddVASDataInd", SOLVEFEN.TimApi.Constants.VasInfoType.ReqAddVasdataInd },
			{ "AddVASDataComMd", SOLVEFEN.TimApi.Constants.VasInfoType.AddVasdataComMd },
			{ "ResDataToHstInd", SOLVEFEN.TimApi.Constants.VasInfoType.ResDataToHstInd },
			{ "AddVASData", SOLVEFEN.TimApi.Constants.VasInfoType.AddVasdata },
			{ "SupportVer", SOLVEFEN.TimApi.Constants.VasInfoType.SupportVer },
		};
		
		/// <summary>
		/// Returns the sixml string representation of the value info type
		/// </summary>
		/// <param name="value">the value to convert</param>
		/// <returns>the converted value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.VasInfoType value)
        {
            // Throws KeyNotFoundException for Unknown or for any value not listed in the outgoing
            // table.
            return timApi2Protocol[value]; 
        }
        
        /// <summary>
        /// Returns the VasInfoType constant from the given sixml string representation
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.VasInfoType convert(string value)
        {
            // Throws KeyNotFoundException on unlisted text and ArgumentNullException on null.
            // Callers that must tolerate unexpected fields use convertIfValid instead.
            return protocol2TimApi[value];
        }
        
        /// <summary>
        /// Returns the VasInfoType constant from the given sixml string representation or Unknown if the string is invalid.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <returns>the converted value</returns>
        public static SOLVEFEN.TimApi.Constants.VasInfoType convertIfValid(string value)
        {
            // The null test comes first because ContainsKey would throw on a null key; the
            // short-circuit skips that call for null.
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                // For example, "VASPrgId" returns Unknown, because the table spells it "VASPrgID".
                return SOLVEFEN.TimApi.Constants.VasInfoType.Unknown;
            }
            
            // Cannot miss here, since ContainsKey just confirmed the key and the table is only
            // read after initialization.
            return protocol2TimApi[value];
        }
        
    } // Close VasInfoType class
} // Close SIX.TimApi.Protocol.Constants.Sixml namespace
