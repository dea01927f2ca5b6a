/*
 * Parses one request string into a shared WLRequest, then drives a full terminal session through
 * TimApi. The session runs connect, login, activate, then either a purchase with commit or a
 * storno credit, an optional deposit authorization, and finally deactivate, logout and disconnect.
 * It polls between most steps until the terminal reports an idle transaction status. Library
 * errors become a failed WLResponse that carries the error message. A failure whose message starts
 * with "Busy" is retried once. The request lives in a static field, so calls must not overlap.
 */
#define DEBUG

using System;
using System.Linq;
using System.Net.Sockets;
using SOLVEFEN.TimApi;
using Constants = SOLVEFEN.TimApi.Constants;


namespace WordLinePosTerminal
{
    class WordLine
    {
        /// <summary>
        /// One instance, overwritten by every DeserializeObject call and read by ConnectWL right
        /// afterwards.
        /// </summary>
        static WLRequest wlRequest = new WLRequest();

        public static WLResponse SendToTerminal(string p_cData)
        {
            // Fills the static wlRequest instead of returning a value.
            DeserializeObject<WLRequest>(p_cData);

            var wlResponse = ConnectWL(wlRequest);

            // Retries once only; a second failure is returned as is. On success ErrorMessage is
            // "OK", so no retry happens.
            if (wlResponse.ErrorMessage.StartsWith("Busy"))
            {
                wlResponse = ConnectWL(wlRequest);
            }

            return wlResponse;
        }

        /// <summary>
        /// Splits on commas, then on '=', and trims both sides, so " Amount=-360" becomes key
        /// "Amount" with value "-360". Key, Type, IP, Port, Amount and UserId are required: a
        /// missing one throws KeyNotFoundException, and a repeated key makes ToDictionary throw.
        /// </summary>
        private static void DeserializeObject<WLRequest>(string p_cData)
        {
            int vnInt;

            // "Key=2532600000059, Type=P, IP=192.168.86.22, Port=7784, Amount=360, Currency=EUR, UserId=6, Deposit=10"
            // "Key=2532600000059, Type=S, IP=192.168.86.22, Port=7784, Amount=-360, Currency=EUR, UserId=6,  StornoRef=3081"
            var acPairs = p_cData.Split(',').Select(value => value.Split('=')).ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
            // Optional fields are reset first because the instance is reused, so an earlier
            // Deposit or StornoRef cannot carry over.
            wlRequest.Currency = null;
            wlRequest.Deposit = 0;
            wlRequest.StornoRef = null;
            wlRequest.Key = acPairs["Key"];
            wlRequest.Type = acPairs["Type"];
            wlRequest.IP = acPairs["IP"];
            if (acPairs.ContainsKey("Currency"))
                wlRequest.Currency = acPairs["Currency"];
            // A missing or empty Currency becomes "EUR".
            if (string.IsNullOrEmpty(wlRequest.Currency))
                wlRequest.Currency = "EUR";

            // TryParse leaves 0 on unparsable text, so a bad Port, Amount or UserId turns into 0
            // silently.
            int.TryParse(acPairs["Port"], out vnInt);
            wlRequest.Port = vnInt;
            int.TryParse(acPairs["Amount"], out vnInt);
            // For example, "-360" becomes 360; the direction comes from Type, not from the sign.
            // int.MinValue makes Math.Abs throw OverflowException.
            wlRequest.Amount = Math.Abs(vnInt);  // Amount should always be positive :)            
            int.TryParse(acPairs["UserId"], out vnInt);
            wlRequest.UserId = vnInt;

            if (acPairs.ContainsKey("Deposit"))
            {
                int.TryParse(acPairs["Deposit"], out vnInt);
                wlRequest.Deposit = vnInt;
            }
            if (acPairs.ContainsKey("StornoRef"))
                wlRequest.StornoRef = acPairs["StornoRef"];
        }

        private static WLResponse ConnectWL(WLRequest pRequest)
        {
            // jakakoli priprava, nastaveni atd. v Terminalu, co chcete provest pred vlastni transakci!
            var terminalResponse = new WLResponse();

            TerminalSettings cfg = new TerminalSettings();

            // The Banking guide is added only when a deposit authorization will follow.
            if (pRequest.Deposit > 0)
                cfg.Guides.Add(Constants.Guides.Banking);

            cfg.ConnectionIPString = pRequest.IP;
            cfg.ConnectionIPPort = pRequest.Port;
            // Connects to the fixed IP and port taken from the request.
            cfg.ConnectionMode = Constants.ConnectionMode.ON_FIX_IP;

            if (!string.IsNullOrEmpty(Args.LogDirectory))
                cfg.LogDir = Args.LogDirectory;

            Terminal terminal = new Terminal(cfg);
            // PosId and IntegratorId are fixed, and only UserId comes from the request.
            terminal.PosId = "25";
            terminal.UserId = pRequest.UserId;
            terminal.IntegratorId = "00000000-0000-0000-0000-000000000000";

            try
            {
                // The handler only prints connection status changes, and only in debug mode.
                terminal.TerminalStatusChanged += new SOLVEFEN.TimApi.Terminal.TerminalStatusChangedHandler(OnTerminalStatusChanged);

                if (terminal.TerminalStatus.ConnectionStatus == Constants.ConnectionStatus.Disconnected)
                    terminal.Connect();  // pripojeni k terminalu
                // Each step waits until TransactionStatus is Idle before the next call is issued.
                WaitForIdle(terminal);

                terminal.Login();  // prihlaseni uzivatele do terminalu
                WaitForIdle(terminal);

                terminal.Activate();  // aktivace transakcniho modu terminalu

                Amount amount = new Amount(pRequest.Amount, pRequest.Currency, 2);

                TransactionResponse response;
                // For a storno, the original transaction's sequence from StornoRef is attached
                // before the Credit; this branch has no Commit.
                if (pRequest.Type == "S")
                {
                    TransactionData original = new TransactionData();
                    original.TransSeq = pRequest.StornoRef;
                    terminal.TransactionData = original;

                    response = terminal.Transaction(Constants.TransactionType.Credit, amount);
                    WaitForIdle(terminal);
                }
                else
                {
                    response = terminal.Transaction(Constants.TransactionType.Purchase, amount);
                    WaitForIdle(terminal);

                    terminal.Commit();  // Finished!
                    WaitForIdle(terminal);
                }

                if (pRequest.Deposit > 0)
                {
                    TransactionResponse response2;
                    amount = new Amount(pRequest.Deposit, pRequest.Currency, 2);
                    // Runs on the same session after the main transaction. The deposit fields come
                    // from this second response, while CardName and TransResponse below come from
                    // the first.
                    response2 = terminal.Transaction(Constants.TransactionType.AuthorizeDeposit, amount);

                    terminalResponse.AcqTransRefDeposit = response2.TransactionInformation.AcqTransRef;
                    terminalResponse.TransResponseDeposit = response2.TransactionInformation.ToString();
                    terminalResponse.AmountDeposit = pRequest.Deposit;

                    if (Args.Debug)
                    {
                        Console.WriteLine("Payment response:" + response.TransactionInformation.ToString() + Environment.NewLine);
                        Console.WriteLine("Deposit response:" + response2.TransactionInformation.ToString() + Environment.NewLine);
                    }
                }

                WaitForIdle(terminal);

                if (Args.Debug)
                {
                    Console.WriteLine("Deactivate..." + Environment.NewLine);
                }

                terminal.Deactivate();


                if (Args.Debug)
                {
                    Console.WriteLine("Deactivate completed" + Environment.NewLine);
                }


                // Reached only if every step through Deactivate threw no TimException. If Logout
                // or Disconnect then throws, the catch turns Success back to false, but these card
                // fields stay set.
                terminalResponse.Success = true;
                terminalResponse.ErrorMessage = "OK";
                terminalResponse.CardName = response.CardData.TenderName;
                terminalResponse.CardData = response.CardData.ToString();
                terminalResponse.TransResponse = response.TransactionInformation.ToString();

                terminal.Logout();  // odhlaseni uzivatele
                terminal.Disconnect();  // odpojeni se od terminalu
            }
            catch (TimException ex)
            {
                // Only TimException is caught here; other exceptions reach Program, which logs
                // them and closes the connection without a reply.
                terminalResponse.Success = false;
                terminalResponse.ErrorMessage = ex.ErrorMessage;

                if (Args.Debug)
                {
                    Console.WriteLine("Error:" + ex.ErrorMessage + Environment.NewLine);
                }

                // Each cleanup call is guarded on its own, so a failing Logout still lets
                // Disconnect run and the first error message is kept.
                try
                {
                    terminal.Logout();  // odhlaseni uzivatele
                }
                catch (TimException)
                {
                }

                try
                {
                    terminal.Disconnect();  // odpojeni se od terminalu
                }
                catch (TimException)
                {
                }
            }

            return terminalResponse;
        }

        private static void WaitForIdle(Terminal terminal)
        {
            // Polls every 250 ms with no timeout, and returns at once if the terminal is already
            // Idle.
            while (terminal.TerminalStatus.TransactionStatus != Constants.TransactionStatus.Idle)
            {
                System.Threading.Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Starts null, so the first status is always printed; after that, repeated statuses are
        /// skipped.
        /// </summary>
        static string LastStatus;
        private static void OnTerminalStatusChanged(object sender, TerminalStatus status)
        {
            if (Args.Debug)
                if (status.ConnectionStatus.ToString() != LastStatus)
                {
                    Console.WriteLine("Status: " + status.ConnectionStatus.ToString());
                    LastStatus = status.ConnectionStatus.ToString();
                }
        }
    }
}
