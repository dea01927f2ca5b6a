using System;
using System.Text;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Describes the ECR application. Only EcrInfoType is validated. Every string property takes
    /// any value, including null.
    /// </summary>
    public class EcrInfo
    {
        /// <summary>
        /// Default constructor
        /// The EcrInfoType "EcrApplication" is set by default
        /// </summary>
        public EcrInfo()
        {
        }

        #region Properties

        /// <summary>
        /// Specifies the type of the ECR software.
        /// </summary>
        private EcrInfoType _EcrInfoType = EcrInfoType.EcrApplication;
        /// <summary>
        /// The type can never become Unknown: it defaults to EcrApplication and the setter rejects
        /// Unknown.
        /// </summary>
        public EcrInfoType EcrInfoType
        {
            get { return _EcrInfoType; }
            set
            {
                // Rejected with ArgumentException before assignment, so the previous type is kept.
                if (value == EcrInfoType.Unknown)
                {
                    throw new ArgumentException("EcrInfoType.Unknown not allowd");
                }
                _EcrInfoType = value;
            }
        }

        /// <summary>
        /// Name of the ECR application.
        /// </summary>
        public string EcrInfoName { get; set; }

        /// <summary>
        /// Manufacturer name of the ECR application.
        /// </summary>
        public string EcrInfoManufacturerName { get; set; }

        /// <summary>
        /// Version string of the ECR software.
        /// e.g. x.x.x.x with 
        /// 	x 1st Part/ Major Version (max 1-3 digits and must be 0-255)
        /// 	x 2nd Part/ Minor Version (max 1-3 digits and must be 0-255)
        /// 	x 3rd Part / Revision (max 1 digit and must be 0-9)
        /// If the '3rd Part / Revision' has a value from 1-9 (Could be without the '3rd Part / Revision') - For Test Release
        /// If the '3rd Part / Revision' has a value from 0 (could be without the '3rd Part / Revision') - For Real Release
        /// Example of existing valid Version string: 1.1.1.1, 1.1.1, 1.1, 1.1.0, 1.1.0.1
        /// </summary>
        public string EcrInfoVers { get; set; }

        /// <summary>
        /// Serial number of the ECR software.
        /// </summary>
        public string EcrInfoSerialNumber { get; set; }

        /// <summary>
        /// Architecture number of the ECR hardware.
        /// </summary>
        public string EcrInfoArchitecture { get; set; }

        /// <summary>
        /// Integrator solution name of the ECR application.
        /// </summary>
        public string IntegratorSolution { get; set; }

        /// <summary>
        /// Remote-IP of the ECR application.
        /// </summary>
        public string RemoteIp { get; set; }

        /// <summary>
        /// User configuration of the ECR application
        /// </summary>
        public string Configuration { get; set; }

        #endregion

        /// <summary>
        /// The type is always printed. Other fields appear only when non-null and non-empty, so
        /// null and an empty string give the same output. Values are printed exactly as stored.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("EcrInfo(");
            sb.Append("ecrInfoType=");
            sb.Append(_EcrInfoType);

            if (!string.IsNullOrEmpty(EcrInfoName))
                sb.Append(" ecrInfoName=" + EcrInfoName);

            if (!string.IsNullOrEmpty(EcrInfoManufacturerName))
                sb.Append(" ecrInfoManufacturerName=" + EcrInfoManufacturerName);

            if (!string.IsNullOrEmpty(EcrInfoVers))
                sb.Append(" ecrInfoVers=" + EcrInfoVers);

            if (!string.IsNullOrEmpty(EcrInfoSerialNumber))
                sb.Append(" ecrInfoSerialNumber=" + EcrInfoSerialNumber);

            if (!string.IsNullOrEmpty(EcrInfoArchitecture))
                sb.Append(" ecrInfoArchitecture=" + EcrInfoArchitecture);

            if (!string.IsNullOrEmpty(IntegratorSolution))
                sb.Append(" integratorSolution=" + IntegratorSolution);
            
            if (!string.IsNullOrEmpty(RemoteIp))
                sb.Append(" remoteIp=" + RemoteIp);

            if (!string.IsNullOrEmpty(Configuration))
                sb.Append(" configuration=" + Configuration);

            sb.Append(")");

            return sb.ToString();
        }
    }
}
