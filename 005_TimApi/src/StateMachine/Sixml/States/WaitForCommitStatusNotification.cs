
/*
 * Decides what follows a commit status notification. An idle terminal means the commit timed out:
 * the error is reported, recovery and pending flags are cleared, and CommandFinishedInOpen
 * follows. Otherwise the wait for the commit continues in WaitForCommit.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class WaitForCommitStatusNotification : DefaultState
    {
        public WaitForCommitStatusNotification(AbstractContext context) : base(context) { }
        public override void enterState()
        {
            base.enterState();
            {
                // An idle terminal at this point means no commit will arrive, so the outstanding
                // command is ended with an error.
                if (Context.conditionIsStateIdle())
                {
                    Context.actionErrorNotificationCommitTimeout();
                    Context.actionClearRecoveringWrongState();
                    Context.actionClearPendingEvent();
                    Context.actionClearPendingCancel();
                    Context.setState(new CommandFinishedInOpen(Context));
                }
                else
                {
                    Context.setState(new WaitForCommit(Context));
                }
            }
        }
        public override string getName()
        {
            return typeof(WaitForCommitStatusNotification).Name;
        }
    }
}
