// Stand-in for EVoucherWS, the lottery and voucher provider's SOAP web service that VoucherImageDll's
// VoucherImageClient and TerminalClient call through their ASMX proxy EVoucherWSService (direct, test,
// production and central links alike). SOAP 1.1 document/literal over plain HTTP on 127.0.0.1 (port 8736
// by default, any path): the body holds <Method xmlns="http://www.galtevex.hr/evoucher"><request>...</request>
// </Method> and gets <MethodResponse><MethodResult>...</MethodResult></MethodResponse> back.
// It does the provider's work: sells lotto (also by Moja Igra template), scratch tickets and vouchers, numbering
// them with barcodes, serial numbers and transaction ids, and remembers them, so that cancel, payout check, payout
// and the timeouts (reversals) act on what was sold and refuse what wasn't. Its rules:
//  - ResponseCode "000" done; "010" request not valid (service, operator, denomination, amount, card, format);
//    "020" unknown barcode, serial number, request or transaction; "021" already cancelled, reversed or paid
//    (or, for a payout timeout, not paid); "030" wrong secure PIN; "040" employee login refused.
//  - Images are the receipt text, Width characters a line (Format TEXT, or ESCPOS: init ... cut), in base64.
//    A sale asked for without SdkDirectLink (the central link) gets its image AES-CBC encrypted (IV first)
//    with a fresh key per transaction, which ImageGetKey hands out.
//  - Every live lotto or scratch ticket wins twice its stake: payout check tells it, payout pays it once,
//    payout timeout takes the payout back.
//  - Scratch ticket barcode: 3-digit game code (a scratch service of the list), 8-digit number, Luhn digit;
//    its secure PIN (under the scratch field) is ScratchPin(barcode).
//  - Moja Igra: a player card (digits ending in a Luhn digit) holds 1 to 3 stored templates.
//  - Vouchers: a denomination of the operator's list, or "0" with a payment barcode for the operators
//    whose list value is "0" (asynchronous payment methods).
//  - Employees log in with the SHA-1 (hex) of the first 6 passport digits, zero-padded to 9 bytes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Stubs
{
    public class EVoucherService : IDisposable
    {
        public const int DefaultPort = 8736;
        static readonly XNamespace Ns = "http://www.galtevex.hr/evoucher";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        // kind, service name, service code, denomination name, denomination value (cents)
        static readonly string[][] Services =
        {
            new[] { "loto", "Loto 6/45", "L645", "kombinacija", "100" },
            new[] { "loto", "Loto 7/35", "L735", "kombinacija", "50" },
            new[] { "loto", "Eurojackpot 5/50", "EJP", "kombinacija", "200" },
            new[] { "scratch", "Srecka Zlatna", "101", "srecka", "200" },
            new[] { "scratch", "Srecka Bingo", "102", "srecka", "500" },
            new[] { "voucher", "Tele2 bon", "941", "10,00", "1000" },
            new[] { "voucher", "Tele2 bon", "941", "5,00", "500" },
            new[] { "voucher", "Tele2 bon", "941", "20,00", "2000" },
            new[] { "voucher", "A1 bon", "942", "25,00", "2500" },
            new[] { "voucher", "A1 bon", "942", "10,00", "1000" },
            new[] { "voucher", "Viber Pay", "945", "po iznosu", "0" },
            new[] { "voucher", "Tinkoff Pay", "948", "po iznosu", "0" },
        };
        static readonly Dictionary<string, string> Employees = new Dictionary<string, string> { { "ivana", "482913" }, { "marko", "190577" } };

        class Sale
        {
            public string Kind, Tid, RequestId, Service, Amount, Barcode, Serial, PayCode, Key;
            public long TransactionId;
            public bool MojaIgra, Closed, Paid;
        }

        readonly HttpListener listener = new HttpListener();
        readonly List<Sale> sales = new List<Sale>();
        readonly Dictionary<string, XElement> templates = new Dictionary<string, XElement>();
        long lastTransaction = 1000000;

        public EVoucherService(int port = DefaultPort)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Run(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            using (new EVoucherService(port))
            {
                Console.WriteLine("EVoucherWS stand-in on http://127.0.0.1:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static string ScratchBarcode(string game, int number)
        {
            string digits = game + number.ToString("D8");
            return digits + LuhnDigit(digits);
        }

        public static string ScratchPin(string barcode)
        {
            byte[] hash = SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes("scratch-pin:" + barcode));
            return (BitConverter.ToUInt32(hash, 0) % 10000).ToString("D4");
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                XElement answer;
                int status = 200;
                try
                {
                    XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    XElement request = call.Elements().FirstOrDefault() ?? new XElement(Ns + "request");
                    lock (sales) answer = new XElement(Ns + (call.Name.LocalName + "Response"), Rename(Answer(call.Name.LocalName, request), call.Name.LocalName + "Result"));
                }
                catch (Exception e)
                {
                    status = 500;
                    answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message));
                }
                byte[] body = Encoding.UTF8.GetBytes(new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer))).ToString(SaveOptions.DisableFormatting));
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static XElement Rename(XElement e, string name) { e.Name = Ns + name; return e; }

        // The answer to one web method, as the Result element's content.
        XElement Answer(string method, XElement q)
        {
            string format = V(q, "Format");
            if (format != null && format != "TEXT" && format != "ESCPOS") return R("010");
            int width = int.Parse(V(q, "Width") ?? "42");
            string tid = V(q.Element(Ns + "Credentials"), "TID"), requestId = V(q, "RequestId"), barcode = V(q, "ProductBarcode");
            bool direct = V(q, "SdkDirectLink") == "true";
            switch (method)
            {
                case "LotoImagePurchase": return LotoPurchase(q, tid, requestId, format, width, direct);
                case "LotoImageScrVerify":
                case "LotoImageScrPurchase":
                    {
                        string[] game = barcode != null && barcode.Length == 12 && LuhnValid(barcode) ? Service("scratch", barcode.Substring(0, 3)).FirstOrDefault() : null;
                        if (game == null) return R("010");
                        if (sales.Any(s => s.Barcode == barcode)) return R("021");
                        if (method == "LotoImageScrVerify") return R("000", "CustomData", V(q, "CustomData"));
                        Sale sale = Sell("scratch", tid, requestId, game[2], game[4], barcode, barcode.Substring(3, 8));
                        return R("000", "TransactionId", sale.TransactionId, "Image", Image(format, width, null, "SCRATCH TICKET SOLD", game[1], "Ticket: " + sale.Serial, "Barcode: " + barcode, "Amount: " + Money(sale.Amount), "Transaction: " + sale.TransactionId),
                            "SerialNumber", sale.Serial, "Amount", sale.Amount, "CustomData", V(q, "CustomData"));
                    }
                case "LotoImageCancel":
                case "LotoImageScrCancel":
                    {
                        Sale sale = sales.FirstOrDefault(s => s.Barcode == barcode && s.Kind == (method == "LotoImageCancel" ? "loto" : "scratch"));
                        if (sale == null) return R("020");
                        if (sale.Closed || sale.Paid) return R("021");
                        sale.Closed = true;
                        long tx = ++lastTransaction;
                        return R("000", "TransactionId", tx, "Amount", sale.Amount, "SerialNumber", sale.Serial,
                            "Image", Image(format, width, null, "CANCELLED", sale.Service, "Barcode: " + barcode, "Refund: " + Money(sale.Amount), "Transaction: " + tx), "CustomData", V(q, "CustomData"));
                    }
                case "LotoImageTimeout":
                    {
                        Sale sale = sales.FirstOrDefault(s => s.Kind == "loto" && s.Tid == tid && s.RequestId == requestId && s.MojaIgra == (V(q, "IsMojaIgra") == "true")
                            && s.Service == V(q, "Service") && s.Amount == V(q, "Amount"));
                        return Reverse(sale, q);
                    }
                case "LotoImagePayoutCheck":
                case "LotoImagePayout":
                case "LotoImageScrPayoutCheck":
                case "LotoImageScrPayout":
                    {
                        bool scratch = method.StartsWith("LotoImageScr");
                        Sale sale = sales.FirstOrDefault(s => s.Barcode == barcode && s.Kind == (scratch ? "scratch" : "loto"));
                        if (sale == null) return R("020");
                        if (scratch && V(q, "SecurePIN") != ScratchPin(barcode)) return R("030");
                        if (sale.Closed || sale.Paid) return R("021");
                        string prize = (2 * long.Parse(sale.Amount)).ToString();
                        long tx = 0;
                        if (!method.EndsWith("Check")) { sale.Paid = true; tx = ++lastTransaction; }
                        return R("000", "TransactionId", tx, "Amount", prize, "Image", Image(format, width, null, tx == 0 ? "WINNING TICKET" : "PAID OUT", sale.Service,
                            "Barcode: " + barcode, "Prize: " + Money(prize), tx == 0 ? "" : "Transaction: " + tx), "CustomData", V(q, "CustomData"));
                    }
                case "LotoImagePayoutTimeout":
                case "LotoImageScrPayoutTimeout":
                    {
                        Sale sale = sales.FirstOrDefault(s => s.Barcode == barcode && s.Kind == (method == "LotoImagePayoutTimeout" ? "loto" : "scratch"));
                        if (sale == null) return R("020");
                        if (!sale.Paid) return R("021");
                        sale.Paid = false;
                        return R("000", "CustomData", V(q, "CustomData"));
                    }
                case "LotoImageMojaIgraTemplate":
                    {
                        string card = V(q, "CardNumber") ?? "";
                        if (!LuhnValid(card)) return R("010", "ErrorMessage", "Unknown player card " + card, "CustomData", V(q, "CustomData"));
                        string[][] games = Service("loto", null).ToArray();
                        var items = new List<XElement>();
                        for (int i = 0; i <= (card[card.Length - 2] - '0') % 3; i++)
                        {
                            string[] game = games[i % games.Length];
                            string code = card.Substring(card.Length - 4) + "-" + (i + 1);
                            templates[code] = new XElement(Ns + "TemplateItem", new XElement(Ns + "OrderNumber", i + 1), new XElement(Ns + "GameName", game[1]), new XElement(Ns + "Service", game[2]),
                                new XElement(Ns + "CouponPrice", (i + 2) * int.Parse(game[4])), new XElement(Ns + "TemplateDescription", (i + 2) + " x " + game[3]), new XElement(Ns + "TemplateCode", code));
                            items.Add(templates[code]);
                        }
                        return R("000", "CardType", V(q, "CardType"), "CardNumber", card, "GroupCode", "G" + V(q, "CardType") + card.Substring(0, 3), "Items", items, "CustomData", V(q, "CustomData"));
                    }
                case "VoucherImagePurchase":
                    {
                        string[] entry = VoucherEntry(q);
                        if (entry == null) return R("010");
                        Sale sale = Sell("voucher", tid, requestId, entry[2], V(q, "Denomination"), null, null);
                        sale.Serial = "9" + sale.TransactionId.ToString("D11");
                        sale.PayCode = V(q, "Barcode");
                        byte[] pin = new byte[7];
                        RandomNumberGenerator.Create().GetBytes(pin);
                        string code = string.Concat(pin.Select(b => (b % 100).ToString("D2")));
                        string image = Image(format, width, direct ? null : sale, "VOUCHER", entry[1] + " (" + V(q, "Method") + ")",
                            sale.PayCode != null ? "Payment code: " + sale.PayCode : "Top-up code: " + code, "Value: " + Money(sale.Amount), "Serial: " + sale.Serial, "Transaction: " + sale.TransactionId);
                        return R("000", "TransactionId", sale.TransactionId, "SerialNo", sale.Serial, "Denomination", sale.Amount, "Image", image, "CustomData", V(q, "CustomData"));
                    }
                case "VoucherImageCancel":
                case "VoucherImageTimeout":
                    {
                        Sale sale = sales.FirstOrDefault(s => s.Kind == "voucher" && (method == "VoucherImageCancel" ? s.Serial == V(q, "SerialNo") : s.Tid == tid && s.RequestId == requestId)
                            && s.Service == V(q, "MobileOperator") && s.Amount == V(q, "Denomination") && s.PayCode == V(q, "Barcode"));
                        if (method == "VoucherImageTimeout") return Reverse(sale, q);
                        if (sale == null) return R("020");
                        if (sale.Closed) return R("021");
                        sale.Closed = true;
                        return R("000", "Amount", sale.Amount, "SerialNumber", sale.Serial,
                            "Image", Image(format, width, null, "VOUCHER CANCELLED", "Operator: " + sale.Service, "Serial: " + sale.Serial, "Refund: " + Money(sale.Amount)), "CustomData", V(q, "CustomData"));
                    }
                case "ImageUpdatePrintLog":
                case "ImageGetKey":
                    {
                        Sale sale = sales.FirstOrDefault(s => s.TransactionId.ToString() == V(q, "TransactionId") && (s.Kind != "voucher") == (V(q, "LotoTransaction") == "true"));
                        if (sale == null || (method == "ImageGetKey" && sale.Key == null)) return R("020");
                        return method == "ImageGetKey" ? R("000", "Key", sale.Key) : R("000");
                    }
                case "ServiceList":
                    return new XElement(Ns + "Result", Services.Select(s => new XElement(Ns + "ServiceList", new XElement(Ns + "ServiceName", s[1]),
                        new XElement(Ns + "ServiceCode", s[2]), new XElement(Ns + "DenominationName", s[3]), new XElement(Ns + "DenominationValue", s[4]))));
                case "EmployeeLogin":
                    {
                        string passport;
                        if (!Employees.TryGetValue(V(q, "User") ?? "", out passport)) return R("040");
                        byte[] padded = new byte[9];
                        Encoding.ASCII.GetBytes(passport).CopyTo(padded, 0);
                        string hash = string.Concat(SHA1.Create().ComputeHash(padded).Select(b => b.ToString("X2")));
                        return R(string.Equals(hash, V(q, "Password"), StringComparison.OrdinalIgnoreCase) ? "000" : "040");
                    }
                default:
                    throw new InvalidOperationException("EVoucherWS has no web method " + method);
            }
        }

        XElement LotoPurchase(XElement q, string tid, string requestId, string format, int width, bool direct)
        {
            string amount = V(q, "Amount"), service = V(q, "Service"), templateCode = V(q, "TemplateCode");
            string[] game = Service("loto", service).FirstOrDefault();
            long stake;
            if (game == null || !long.TryParse(amount, out stake) || stake <= 0 || stake % long.Parse(game[4]) != 0) return R("010");
            if (templateCode != null && (!templates.ContainsKey(templateCode) || (string)templates[templateCode].Element(Ns + "Service") != service
                || (string)templates[templateCode].Element(Ns + "CouponPrice") != amount)) return R("010");
            Sale sale = Sell("loto", tid, requestId, service, amount, null, null);
            sale.MojaIgra = templateCode != null;
            sale.Barcode = "20" + sale.TransactionId.ToString("D10") + LuhnDigit("20" + sale.TransactionId.ToString("D10"));
            sale.Serial = tid + "-" + sale.TransactionId;
            Match shape = Regex.Match(game[1], @"(\d+)/(\d+)");
            int picks = int.Parse(shape.Groups[1].Value), of = int.Parse(shape.Groups[2].Value);
            Random random = new Random((int)sale.TransactionId);
            var lines = new List<string> { "LOTTO TICKET", game[1] + (sale.MojaIgra ? " (Moja Igra " + templateCode + ")" : "") };
            for (int i = 1; i <= stake / long.Parse(game[4]); i++)
                lines.Add(i + ": " + string.Join(" ", Enumerable.Range(1, of).OrderBy(n => random.Next()).Take(picks).OrderBy(n => n).Select(n => n.ToString("D2"))));
            lines.AddRange(new[] { "Stake: " + Money(amount), "Serial: " + sale.Serial, "Barcode: " + sale.Barcode, "Transaction: " + sale.TransactionId, "Employee: " + V(q, "Employee") });
            return R("000", "TransactionId", sale.TransactionId, "Image", Image(format, width, direct ? null : sale, lines.ToArray()), "ProductBarcode", sale.Barcode,
                "SerialNumber", sale.Serial, "Amount", amount, "CustomData", V(q, "CustomData"));
        }

        Sale Sell(string kind, string tid, string requestId, string service, string amount, string barcode, string serial)
        {
            Sale sale = new Sale { Kind = kind, Tid = tid, RequestId = requestId, Service = service, Amount = amount, Barcode = barcode, Serial = serial, TransactionId = ++lastTransaction };
            sales.Add(sale);
            return sale;
        }

        XElement Reverse(Sale sale, XElement q)
        {
            if (sale == null) return R("020");
            if (sale.Closed || sale.Paid) return R("021");
            sale.Closed = true;
            return R("000", "CustomData", V(q, "CustomData"));
        }

        string[] VoucherEntry(XElement q)
        {
            string denomination = V(q, "Denomination");
            return Service("voucher", V(q, "MobileOperator")).FirstOrDefault(s => s[4] == denomination && (denomination != "0" || !string.IsNullOrEmpty(V(q, "Barcode"))));
        }

        static IEnumerable<string[]> Service(string kind, string code)
        {
            return Services.Where(s => s[0] == kind && (code == null || s[2] == code));
        }

        // The receipt as the printer takes it, base64; encrypted with a fresh AES key kept on the sale when one is given.
        static string Image(string format, int width, Sale encryptFor, params string[] lines)
        {
            string text = string.Join("\n", lines.Select(l => l.Length > width ? l.Substring(0, width) : l)) + "\n";
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            if (format == "ESCPOS") bytes = new byte[] { 0x1B, 0x40 }.Concat(bytes).Concat(new byte[] { 0x1D, 0x56, 0x00 }).ToArray();
            if (encryptFor == null) return Convert.ToBase64String(bytes);
            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                encryptFor.Key = Convert.ToBase64String(aes.Key);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length);
                return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        static string Money(string cents)
        {
            long value = long.Parse(cents);
            return (value / 100) + "." + (value % 100).ToString("D2");
        }

        static int LuhnDigit(string digits)
        {
            int sum = 0;
            for (int i = digits.Length - 1, pos = 0; i >= 0; i--, pos++)
            {
                int d = digits[i] - '0';
                if (pos % 2 == 0) { d *= 2; if (d > 9) d -= 9; }
                sum += d;
            }
            return (10 - sum % 10) % 10;
        }

        static bool LuhnValid(string s)
        {
            return s.Length > 1 && s.All(char.IsDigit) && LuhnDigit(s.Substring(0, s.Length - 1)) == s[s.Length - 1] - '0';
        }

        static string V(XElement parent, string name)
        {
            return parent == null ? null : (string)parent.Element(Ns + name);
        }

        // A result: its ResponseCode, then name/value pairs (values left out when null).
        static XElement R(string code, params object[] pairs)
        {
            XElement result = new XElement(Ns + "Result", new XElement(Ns + "ResponseCode", code));
            for (int i = 0; i < pairs.Length; i += 2)
                if (pairs[i + 1] != null) result.Add(new XElement(Ns + (string)pairs[i], pairs[i + 1]));
            return result;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
