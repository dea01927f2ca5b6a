/*
 * After a status response, restores the pending message and re-enters the state that matches the
 * terminal's reported state. Dialog is checked first, then open, and LoggedIn covers every other
 * case.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class RecoverWrongStateRetry : DefaultState
    {
        public RecoverWrongStateRetry(AbstractContext context) : base(context) { }
        public override void enterState()
        {
            base.enterState();
            // The pending message is restored before the state change, so the entered state's own
            // enterState can find the request again.
            Context.actionRestorePendingMessage();
            if (Context.conditionIsStateDialog())
            {
                Context.setState(new DialogMode(Context));
            }
            else
            {
                if (Context.conditionIsStateOpen())
                {
                    Context.setState(new Open(Context));
                }
                else
                {
                    Context.setState(new LoggedIn(Context));
                }
            }
        }
        public override string getName()
        {
            return typeof(RecoverWrongStateRetry).Name;
        }
    }
}
