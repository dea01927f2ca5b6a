/*
 * COM-visible Loto result: ticket text, response code, a nullable transaction id, product barcode,
 * amount and serial number as strings, plus CustomData.
 */
namespace VoucherImageDll.Domain
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ResponseLoto
    {
        public string Ticket { get; set; }
        public string ResponseCode { get; set; }
        public long? TransactionId { get; set; }
        public string ProductBarcode { get; set; }
        public string CustomData { get; set; }
        public string Amount { get; set; }
        public string SerialNumber { get; set; }
    }
}
