/*
 * Gives every terminal callback a default body so a subclass overrides only what it needs. Each
 * method ending in Completed finishes by forwarding its event and result, or null when there is
 * none, to RequestCompleted, one place to handle every finished request. Callbacks whose result
 * can carry receipts first pass non-empty PrintData to PrintReceipts, so printing happens before
 * RequestCompleted runs. Both hooks and the pure notifications have empty bodies here. An override
 * of a specific callback that does not call the base method skips that printing and forwarding.
 */
using System;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Default implementation of the asynchronous responses from the terminal.<br />
    /// Implements all methods of <see cref="TerminalListener"/> which are empty by default.<br />
    /// Subclass this class if it is necessary to implement only a few methods.<br />
    /// This class is thread safe.<br />
    /// </summary>
    /// <seealso cref="Terminal.AddTerminalListener" />
    /// <seealso cref="Terminal.RemoveTerminalListener" />
    public class DefaultTerminalListener : TerminalListener
    {

        // --- TerminalListener interface ---
        public virtual void ConnectCompleted(TimEvent tevent)
        {
            // Callbacks without a result object pass null as data, so RequestCompleted must accept
            // a null data argument.
            RequestCompleted(tevent, null);
        }
        /// <summary>
        /// Receipts print only when the response, its PrintData and at least one receipt all exist;
        /// an empty receipt list skips PrintReceipts entirely.
        /// </summary>
        public virtual void ActivateCompleted(TimEvent tevent, ActivateResponse data)
        {
            if ((data != null) && (data.PrintData != null) && (data.PrintData.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data.PrintData);
            }

            RequestCompleted(tevent, data);
        }
        public virtual void ApplicationInformationCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        /// <summary>
        /// Same receipt guard as ActivateCompleted; a null response still reaches RequestCompleted,
        /// as null.
        /// </summary>
        public virtual void BalanceCompleted(TimEvent tevent, BalanceResponse data)
        {
            if ((data != null) && (data.PrintData != null) && (data.PrintData.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data.PrintData);
            }

            RequestCompleted(tevent, data);
        }
        public virtual void ChangeSettingsCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        /// <summary>
        /// Here the result is the PrintData itself, so the check is one level shallower than for
        /// response objects, and the same PrintData is then handed to RequestCompleted as data.
        /// </summary>
        public virtual void CommitCompleted(TimEvent tevent, PrintData data)
        {
            if ((data != null) && (data.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data);
            }

            RequestCompleted(tevent, data);
        }
        /// <summary>
        /// No receipt printing; the CounterList, including any PrintData it holds, goes straight to
        /// RequestCompleted.
        /// </summary>
        public virtual void CounterRequestCompleted(TimEvent tevent, CounterList data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void DeactivateCompleted(TimEvent tevent, DeactivateResponse data)
        {
            if ((data != null) && (data.PrintData != null) && (data.PrintData.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data.PrintData);
            }

            RequestCompleted(tevent, data);
        }
        public virtual void DccRatesCompleted(TimEvent tevent, PrintData data)
        {
            if ((data != null) && (data.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data);
            }

            RequestCompleted(tevent, data);
        }
        public virtual void HardwareInformationCompleted(TimEvent tevent, HardwareInformationResponse data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void InitTransactionCompleted(TimEvent tevent, CardData data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void InitTransactionWithDialogCompleted(TimEvent tevent, InitTransactionResponse data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void LoginCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void LogoutCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void RebootCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        /// <summary>
        /// Reconciliation receipts print before forwarding, so an override of PrintReceipts sees
        /// them before RequestCompleted sees the response.
        /// </summary>
        public virtual void ReconciliationCompleted(TimEvent tevent, ReconciliationResponse data)
        {
            if ((data != null) && (data.PrintData != null) && (data.PrintData.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data.PrintData);
            }

            RequestCompleted(tevent, data);
        }
        public virtual void ReceiptRequestCompleted(TimEvent tevent, ReceiptRequestResponse data)
        {
            if ((data != null) && (data.PrintData != null) && (data.PrintData.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data.PrintData);
            }

            RequestCompleted(tevent, data);
        }
        public virtual void TransactionInfoRequestCompleted(TimEvent tevent, TransactionInfoRequestResponse data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void ReconfigCompleted(TimEvent tevent, PrintData data)
        {
            if ((data != null) && (data.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data);
            }

            RequestCompleted(tevent, data);
        }
        /// <summary>
        /// Rollback results are bare PrintData and are handled like CommitCompleted.
        /// </summary>
        public virtual void RollbackCompleted(TimEvent tevent, PrintData data)
        {
            if ((data != null) && (data.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data);
            }

            RequestCompleted(tevent, data);
        }
        public virtual void SoftwareUpdateCompleted(TimEvent tevent, UpdateStatus data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void SystemInformationCompleted(TimEvent tevent, SystemInformationResponse data)
        {
            RequestCompleted(tevent, data);
        }
        /// <summary>
        /// Can print twice: first the response's receipts, then any receipts attached to the
        /// event's exception, each only when non-empty, before RequestCompleted runs once.
        /// </summary>
        public virtual void TransactionCompleted(TimEvent tevent, TransactionResponse data)
        {
            if (data != null)
            {
                PrintData pd = data.PrintData;
                if ((pd != null) && (pd.Receipts.Count > 0))
                {
                    PrintReceipts(tevent.Terminal, pd);
                }
            }

            // Checked independently of data, so a failed transaction with a null response still
            // prints the receipts carried by the exception.
            if (tevent.Exception != null)
            {
                PrintData pde = tevent.Exception.PrintData;
                if ((pde != null) && (pde.Receipts.Count > 0))
                {
                    PrintReceipts(tevent.Terminal, pde);
                }
            }

            RequestCompleted(tevent, data);
        }
        /// <summary>
        /// Only receipts from the exception are printed; the response object itself is not checked
        /// for PrintData.
        /// </summary>
        public virtual void ClientIdentificationCompleted(TimEvent tevent, ClientIdentificationResponse data)
        {
            if (tevent.Exception != null)
            {
                PrintData pde = tevent.Exception.PrintData;
                if ((pde != null) && (pde.Receipts.Count > 0))
                {
                    PrintReceipts(tevent.Terminal, pde);
                }
            }

            RequestCompleted(tevent, data);
        }
        /// <summary>
        /// Pure notification with no request behind it, so nothing is forwarded to
        /// RequestCompleted.
        /// </summary>
        public virtual void TerminalStatusChanged(Terminal terminal)
        {
        }
        /// <summary>
        /// Disconnects arrive here rather than through a completion callback; the default ignores
        /// them.
        /// </summary>
        public virtual void Disconnected(Terminal terminal, TimException exception)
        {
        }
        /// <summary>
        /// Receives only non-empty PrintData from the methods in this class, together with the
        /// terminal taken from the event or passed in directly.
        /// </summary>
        public virtual void PrintReceipts(Terminal terminal, PrintData printData)
        {
        }
        /// <summary>
        /// Common sink for every Completed callback; data is the callback's result typed as object,
        /// or null, and the event, whose Exception may be set, is passed through unchanged.
        /// </summary>
        public virtual void RequestCompleted(TimEvent tevent, object data)
        {
        }
        public virtual void CloseReaderCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void OpenReaderCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void EjectCardCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void OpenMaintenanceWindowCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void CloseMaintenanceWindowCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void ActivateServiceMenuCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void OpenDialogModeCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void CloseDialogModeCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void ShowSignatureCaptureCompleted(TimEvent tevent, ShowSignatureCaptureResponse data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void ShowDialogCompleted(TimEvent tevent, ShowDialogResponse data)
        {
            RequestCompleted(tevent, data);
        }
        /// <summary>
        /// The list of command responses is forwarded as one object, so RequestCompleted must cast
        /// data back to List&lt;CommandResponse&gt;.
        /// </summary>
        public virtual void SendCardCommandCompleted(TimEvent tevent, List<CommandResponse> data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void PrintOnTerminalCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void BalanceInquiryCompleted(TimEvent tevent, BalanceInquiryResponse data)
        {
            if ((data != null) && (data.PrintData != null) && (data.PrintData.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data.PrintData);
            }

            RequestCompleted(tevent, data);
        }
        // Not a callback function but it prints too
        public virtual void DeferredAuth(Terminal terminal, TransactionResponse response)
        {
            // Prints the response's receipts when present but never calls RequestCompleted; the
            // terminal comes as a parameter because there is no event to take it from.
            if (response != null)
            {
                PrintData pd = response.PrintData;
                if ((pd != null) && (pd.Receipts.Count > 0))
                {
                    PrintReceipts(terminal, pd);
                }
            }
        }
        /// <summary>
        /// Key presses, screenshots, third-party data and VAS information are notifications without
        /// a request event; their defaults do nothing and forward nothing.
        /// </summary>
        public virtual void KeyPressed(Terminal terminal, Reason reason)
        {
        }
        public virtual void Screenshot(Terminal terminal, ScreenshotInformation info)
        {
        }
        /// <summary>
        /// Only prints receipts attached to the error and forwards nothing; error must be non-null
        /// because its PrintData is read directly.
        /// </summary>
        public virtual void ErrorNotification(Terminal terminal, TimException error)
        {
            if (error.PrintData != null)
            {
                PrintData pd = error.PrintData;
                if ((pd != null) && (pd.Receipts.Count > 0))
                {
                    PrintReceipts(terminal, pd);
                }
            }
        }
        public virtual void ThirdPartyAppData(Terminal terminal, ThirdPartyAppPayload data)
        {
        }
        public virtual void VasInfo(Terminal terminal, VasCheckoutInformation vasInfo)
        {
        }
        public virtual void LoyaltyDataCompleted(TimEvent tevent, CardData data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void StartCheckoutCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        public virtual void FinishCheckoutCompleted(TimEvent tevent, VasCheckoutInformation data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void ProvideLoyaltyBasketCompleted(TimEvent tevent, List<LoyaltyItem> data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void ProvideVasResultCompleted(TimEvent tevent, VasResult data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void MobileTopupIssuerInfoCompleted(TimEvent tevent, List<MobileTopupValue> data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void MobileTopupCompleted(TimEvent tevent, MobileTopupData data)
        {
            if ((data != null) && (data.PrintData != null) && (data.PrintData.Receipts.Count > 0))
            {
                PrintReceipts(tevent.Terminal, data.PrintData);
            }

            RequestCompleted(tevent, data);
        }
        public virtual void RequestAliasCompleted(TimEvent tevent, string data)
        {
            RequestCompleted(tevent, data);
        }
        public virtual void DeviceMaintenanceCompleted(TimEvent tevent)
        {
            RequestCompleted(tevent, null);
        }
        /// <summary>
        /// Like ClientIdentificationCompleted, only exception receipts print; the
        /// TransactionInformation result is forwarded without printing.
        /// </summary>
        public virtual void AgeCheckCompleted(TimEvent tevent, TransactionInformation data)
        {
            if (tevent.Exception != null)
            {
                PrintData pde = tevent.Exception.PrintData;
                if ((pde != null) && (pde.Receipts.Count > 0))
                {
                    PrintReceipts(tevent.Terminal, pde);
                }
            }

            RequestCompleted(tevent, data);
        }
    }
}
