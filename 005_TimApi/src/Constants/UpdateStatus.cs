namespace SOLVEFEN.TimApi.Constants {
    public enum UpdateStatus {
        Unknown                   = 0, //!< No result code yet

        UpToDate                  = 1, //!< No update on server side available, no update needed and no error applies
        /// <summary>
        /// Both Running values mean an update is in progress. Only RunningReboot involves a
        /// restart.
        /// </summary>
        RunningNoReboot           = 2, //!< Update being prepared (download / prepare phase)
        RunningReboot             = 3, //!< Update being applied (install 2 phase); java update, application update, library update, VAS extension update and firmware update
   }
}
