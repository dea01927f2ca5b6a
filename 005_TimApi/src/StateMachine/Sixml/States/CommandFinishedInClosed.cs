/*
 * Runs on entry after a command ends while closed. With auto-activate on, it calls actionActivate
 * and moves to ActivatingInClosed. If that call throws, it moves to LoggedIn. With auto-activate
 * off, it goes straight to LoggedIn.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    public class CommandFinishedInClosed : DefaultState
    {
        public CommandFinishedInClosed(AbstractContext context) : base(context) { }

        public override void enterState()
        {
            base.enterState();
            if (Context.conditionIsEnabledAutoActivate())
            {
                try
                {
                    Context.actionActivate();
                }
                catch (System.Exception)
                {
                    // A throwing actionActivate is caught here, and the return skips the
                    // ActivatingInClosed transition below.
                    Context.setState(new LoggedIn(Context));
                    return;
                }
                Context.setState(new ActivatingInClosed(Context));
            }
            else
                Context.setState(new LoggedIn(Context));
        }

        public override string getName()
        {
            return "CommandFinishedInClosed";
        }
    }
}
