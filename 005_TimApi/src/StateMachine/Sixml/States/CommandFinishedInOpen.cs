namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// A request sent from Open has finished: back to Open, or deactivate when AutoDeactivate is set
    /// (as CommandFinishedInClosed activates when AutoActivate is set).
    /// </summary>
    public class CommandFinishedInOpen : DefaultState
    {
        public CommandFinishedInOpen(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method CommandFinishedInOpen.enterState
            base.enterState();
            if (Context.conditionIsEnabledAutoDeactivate())
            {
                try
                {
                    Context.actionDeactivate();
                }
                catch (System.Exception)
                {
                    Context.setState(new Open(Context));
                    return;
                }
                Context.setState(new Deactivating(Context));
            }
            else
            {
                Context.setState(new Open(Context));
            }
            #endregion
        }

        public override string getName()
        {
            return "CommandFinishedInOpen";
        }
    }
}
