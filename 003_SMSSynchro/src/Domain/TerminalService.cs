/*
 * COM-visible record of one terminal service: its name and code plus a denomination name and
 * value, all strings.
 */
namespace VoucherImageDll.Domain
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class TerminalService
    {
        public string ServiceName { get; set; }
        public string ServiceCode { get; set; }
        public string DenominationName { get; set; }
        public string DenominationValue { get; set; }
    }
}
