namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Values 1 to 9 flow from TIM to the ECR and 10 to 21 from the ECR to TIM, so the direction
    /// follows from the number range.
    /// </summary>
    public enum VasInfoType {
        Unknown                   = 0,
        // Start: Info to ECR from TIM
        AltId                     = 1, // mobileTopup, thirdPartyAppData
        TrxMatch                  = 2,
        TrxId                     = 3,
        TrxIdentTime              = 4,
        UserAlias                 = 5,
        CardAlias                 = 6,
        AgrDataToEcrindicator     = 7, // mobileTopup
        AgrReqAddVasdataIndicator = 8, // thirdPartyAppData
        AgrResDataToHstIndicator  = 9, // thirdPartyAppData
        // End Info to ECR from TIM


        // Start: Info to TIM from ECR
        AmtVasprg                 = 10,
        VasprgCtnr                = 11,
        VasprgId                  = 12,
        VasprgName                = 13,
        VasprgMtchId              = 14,
        VasspecId                 = 15,
        DataToEcrind              = 16, // (F128 ITS-164)
        ReqAddVasdataInd          = 17, // (F128 ITS-164)
        AddVasdataComMd           = 18, // (F128 ITS-164)
        ResDataToHstInd           = 19, // (F128 ITS-164)
        AddVasdata                = 20, // (F128 ITS-164)

        /// <summary>
        /// New ECR-to-TIM entries continue after 21.
        /// </summary>
        SupportVer                = 21, // (F240920-064)
        // End: Info to TIM from ECR
   }
}
