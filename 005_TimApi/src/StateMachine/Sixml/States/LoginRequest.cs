/*
 * Entry step of the login. A pending cancel aborts straight to LoggingInFailed. Otherwise a login
 * is sent at once if terminal features are already known; if not, the features are requested first
 * and LoginRequestFeatures waits for them.
 */
using System;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States {
	public class LoginRequest : DefaultState {
		public LoginRequest(AbstractContext context) : base(context) {
		}

		public override void enterState() {
			base.enterState();
			if (this.Context.conditionHasPendingCancel()) {
				this.Context.actionClearPendingCancel();
				this.Context.actionClearPendingEvent();
				this.Context.actionErrorCancelledByEcr();
				this.Context.setState(new LoggingInFailed(this.Context));
			} else if (this.Context.conditionHasTerminalFeatures()) {
				try {
					this.Context.actionLogin();
				} catch (Exception) {
					// An exception from the send skips the success transition. The login fails
					// without any error action being raised.
					this.Context.setState(new LoggingInFailed(this.Context));
					return;
				}
				this.Context.setState(new LoggingIn(this.Context));
			} else {
				try {
					this.Context.actionRequestFeatures();
				} catch (Exception) {
					this.Context.setState(new LoggingInFailed(this.Context));
					return;
				}
				this.Context.setState(new LoginRequestFeatures(this.Context));
			}
		}


		public override String getName() {
			return "LoginRequest";
		}
	}
}
