/*
 * Start state whose entry chooses the first real state from the auto-connect setting. If
 * auto-connect is enabled, a connection starts and the state moves to Connecting; otherwise it
 * moves straight to Disconnected.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States {
	public class Initial : DefaultState {
		public Initial(AbstractContext context) : base(context) {
		}

		public override void enterState() {
			base.enterState();
			if (this.Context.conditionIsEnabledAutoConnect()) {
				this.Context.actionConnect();
				this.Context.setState(new Connecting(this.Context));
				return;
			}

			if (!this.Context.conditionIsEnabledAutoConnect()) {
				this.Context.setState(new Disconnected(this.Context));
			}
		}


		public override String getName() {
			return "Initial";
		}
	}
}
