/*
 * Decides where to go after a failed login. With auto-disconnect on, it clears pending state,
 * disconnects and ends in Disconnected even if one of those steps throws. Otherwise it clears
 * pending state and returns to LoggedOut, or goes to ErrorState if clearing the pending event
 * throws.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class LoggingInFailed : DefaultState
    {
        public LoggingInFailed(AbstractContext context) : base(context) { }

        public override void enterState()
        {
            base.enterState();
            if (Context.conditionIsEnabledAutoDisconnect())
            {
                try
                {
                    Context.actionClearPendingEvent();
                    Context.actionClearPendingCancel();
                    Context.actionDisconnect();
                }
                catch (System.Exception)
                {
                    // A throwing clear or disconnect still lands in Disconnected, and the return
                    // skips the second transition below.
                    Context.setState(new Disconnected(Context));
                    return;
                }
                Context.setState(new Disconnected(Context));
            }
            else
            {
                // Clearing the cancel sits outside the try, so an exception from it is not caught
                // here.
                Context.actionClearPendingCancel();
                try
                {
                    Context.actionClearPendingEvent();
                }
                catch (System.Exception)
                {
                    Context.setState(new ErrorState(Context));
                    return;
                }
                Context.setState(new LoggedOut(Context));
            }
        }

        public override string getName()
        {
            return "LoggingInFailed";
        }
    }
}
