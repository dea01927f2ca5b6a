/*
 * Holds the settings for a log destination: target URL, certificate fingerprint, an optional trace
 * time window and level settings. The four-argument constructor sets only the first four fields,
 * leaving LevelAll at SEVERE and both per-area levels at -1.
 */
using System;
using SOLVEFEN.TimApi.Utility.Logger;

namespace SOLVEFEN.TimApi.Backends
{
    public class LogProvider
    {
        public string Url = "";
        public string CertificateFingerprint = "";
        public DateTime? TraceStart = null;
        public DateTime? TraceEnd = null;
        public Level LevelAll = Level.SEVERE;
        public int LevelComm = -1;
        public int LevelStateMachine = -1;

        public LogProvider()
        {}

        public LogProvider(string url, string certificateFingerprint, DateTime? traceStart, DateTime? traceEnd)
        {
            this.Url = url;
            this.CertificateFingerprint = certificateFingerprint;
            this.TraceStart = traceStart;
            this.TraceEnd = traceEnd;
        }
    }
}
