/*
 * COM-visible result of a card template request: success flag, error text, card number, type and
 * group code, a list of template items and CustomData.
 */
using System.Collections.Generic;
using VoucherImageDll.EVoucherWS;

namespace VoucherImageDll.Domain
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MojaIgraTemplate
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public string CardNumber { get; set; }
        public string CardType { get; set; }
        public string GroupCode { get; set; }
        public List<TemplateItem> Items { get; set; }
        public string CustomData { get; set; }
    }
}
