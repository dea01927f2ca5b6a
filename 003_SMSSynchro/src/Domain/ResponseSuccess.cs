/*
 * COM-visible result holding only a success flag and CustomData.
 */
namespace VoucherImageDll.Domain
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ResponseSuccess
    {
        public bool Success { get; set; }
        public string CustomData { get; set; }
    }
}
