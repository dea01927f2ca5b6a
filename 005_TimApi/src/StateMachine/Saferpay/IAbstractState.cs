/*
 * Declares what each state of this machine handles: entry and exit hooks, balance, commit,
 * rollback, alias, authorize, capture, cancel and refund requests, response outcomes and timeout.
 */
namespace SOLVEFEN.TimApi.StateMachine.Saferpay {
    public interface IAbstractState {
        string getName();
        void enterState();
        void exitState();
        void balance();
        void commit();
        void rollback();
        void requestAlias();
        void authorizeDirectCommit();
        void authorizeReferencedCommit();
        void authorizeDirect();
        void authorizeReferenced();
        void captureTransaction();
        void cancel();
        void refundDirect();
        void refundReferenced();
        void refundLookup();
        void responseRequest();
        void responseError();
        void responseInvalid();
        void timeout();
   }
}
