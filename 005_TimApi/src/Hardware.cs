/*
 * Carries a device description whose twelve values are passed once to the constructor and exposed
 * through get-only properties. Both dates are nullable. The obsolete non-nullable variants map a
 * missing date to DateTime.MinValue. ToString emits only the fields that carry a value, so its
 * length depends on what was supplied.
 */
using System;
using System.Text;


namespace SOLVEFEN.TimApi {


	/// <summary>
	/// Class that can hold hardware information.
	/// </summary>
	public class Hardware {


		/// <summary>
		/// No checks are made, so any string may be null or empty and either date may be null.
		/// ToString treats those as absent.
		/// </summary>
		public Hardware(SOLVEFEN.TimApi.Constants.HardwareType hardwareType, string serialNumber, DateTime? productionDate, string productVersion, string firmwareVersion, SOLVEFEN.TimApi.Constants.SecurityStatus securityStatus, DateTime? lastCleaningDate, string imsi, string imei, string iccid, string hardwareAddress, string hardwareDescription) { 

			this.HardwareType = hardwareType;
			this.SerialNumber = serialNumber;
			this.ProductionDateNullable = productionDate;
			this.ProductVersion = productVersion;
			this.FirmwareVersion = firmwareVersion;
			this.SecurityStatus = securityStatus;
			this.LastCleaningDateNullable = lastCleaningDate;
			this.Imsi = imsi;
			this.Imei = imei;
			this.Iccid = iccid;
			this.HardwareAddress = hardwareAddress;
			this.HardwareDescription = hardwareDescription;
		}


		public string Imsi { get;  }


		public string Imei { get;  }


		public string Iccid { get;  }


		public string HardwareAddress { get;  }


		public string HardwareDescription { get;  }


		public SOLVEFEN.TimApi.Constants.HardwareType HardwareType { get; } 


		public string SerialNumber { get; }


		public DateTime? ProductionDateNullable { get; }

		/// <summary>
		/// Returns DateTime.MinValue when no production date was set, so callers cannot tell a
		/// missing date from a real one. ProductionDateNullable keeps that difference.
		/// </summary>
		[Obsolete("Use ProductionDateNullable instead since this property can return null value if not set.")]
		public DateTime ProductionDate { get { return (this.ProductionDateNullable != null) ? (DateTime)this.ProductionDateNullable : DateTime.MinValue; } }


		public string ProductVersion { get; }


		public string FirmwareVersion { get; }

		public SOLVEFEN.TimApi.Constants.SecurityStatus SecurityStatus { get; }


		public DateTime? LastCleaningDateNullable { get; }

		/// <summary>
		/// Same mapping as ProductionDate: null becomes DateTime.MinValue.
		/// </summary>
		[Obsolete("Use LastCleaningDateNullable instead since this property can return null value if not set.")]
		public DateTime LastCleaningDate { get { return (this.LastCleaningDateNullable != null) ? (DateTime)this.LastCleaningDateNullable : DateTime.MinValue; } }


		/// <summary>
		/// HardwareType is always printed. Every entry begins with a blank, so the output reads
		/// Hardware( HardwareType=... SerialNumber=... ), with a space after the parenthesis.
		/// </summary>
		public override string ToString() {
			StringBuilder sb = new StringBuilder("Hardware(");

			sb.Append(" HardwareType=" + this.HardwareType);
			// Serial number, product version and firmware version are skipped when null or empty,
			// so a serial of "" prints nothing.
			if (this.SerialNumber != null && this.SerialNumber.Length > 0) {
				sb.Append(" SerialNumber=" + this.SerialNumber);
			}
			
			if (this.ProductionDateNullable != null) {
				// Concatenating a DateTime? formats it with the current culture, so the date text
				// varies with the locale.
				sb.Append(" ProductionDate=" + this.ProductionDateNullable);
			}

			if (this.ProductVersion != null && this.ProductVersion.Length > 0) {
				sb.Append(" ProductVersion=" + this.ProductVersion);
			}

			if (this.FirmwareVersion != null && this.FirmwareVersion.Length > 0) {
				sb.Append(" FirmwareVersion=" + this.FirmwareVersion);
			}

			// A status of Unknown is treated as not set and omitted.
			if (this.SecurityStatus != Constants.SecurityStatus.Unknown) {
				sb.Append(" SecurityStatus=" + this.SecurityStatus);
			}

			if (this.LastCleaningDateNullable != null) {
				sb.Append(" LastCleaningDate=" + this.LastCleaningDateNullable);
			}

			// 3G-Module (optional)
			if (this.Imsi != null) {
				// From here on the test is for null only, so an empty Imsi still prints as "
				// Imsi=".
				sb.Append(" Imsi=" + this.Imsi);
			}
			if (this.Imei != null) {
				sb.Append(" Imei=" + this.Imei);
			}
			if (this.Iccid != null) {
				// These last three keys start in lower case, unlike the earlier ones.
				sb.Append(" iccid=" + this.Iccid);
			}
			if (this.HardwareAddress != null) {
				sb.Append(" hardwareAddress=" + this.HardwareAddress);
			}
			if (this.HardwareDescription != null) {
				sb.Append(" hardwareDescription=" + this.HardwareDescription);
			}
			sb.Append(")");
			return sb.ToString();
		} 


	} // Hardware


} // namespace SIX.TimApi
