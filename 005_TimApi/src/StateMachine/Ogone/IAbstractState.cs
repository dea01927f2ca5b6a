/*
 * Declares what each state of this machine handles: entry and exit hooks, refund, capture and
 * subsequent requests, response outcomes and timeout.
 */
namespace SOLVEFEN.TimApi.StateMachine.Ogone {
    public interface IAbstractState {
        string getName();
        void enterState();
        void exitState();
        void refund();
        void capture();
        void subsequent();
        void responseRequest();
        void responseError();
        void responseInvalid();
        void refundWithoutGetPayment();
        void captureWithoutGetPayment();
        void subsequentWithoutGetPayment();
        void timeout();
   }
}
