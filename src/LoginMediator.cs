/*
 * Relays the login view's Login and Register events to the context dispatcher as the matching
 * command events.
 */
using strange.extensions.mediation.impl;

public class LoginMediator : EventMediator
{
    [Inject] public LoginView loginView { get; set; }

    public override void OnRegister()
    {
        loginView.dispatcher.AddListener(ViewEvent.Login, CallLoginCommand);
        loginView.dispatcher.AddListener(ViewEvent.Register, CallRegisterCommand);
    }

    /// <summary>
    /// Removes the same two listeners added in OnRegister, so the view's dispatcher keeps no
    /// handler of a removed mediator.
    /// </summary>
    public override void OnRemove()
    {
        loginView.dispatcher.RemoveListener(ViewEvent.Login, CallLoginCommand);
        loginView.dispatcher.RemoveListener(ViewEvent.Register, CallRegisterCommand);
    }

    void CallLoginCommand(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
    {
        // The whole view event, not just its data, becomes the command payload.
        dispatcher.Dispatch(CommandEvent.Login, evt);
    }

    void CallRegisterCommand(strange.extensions.dispatcher.eventdispatcher.api.IEvent evt)
    {
        dispatcher.Dispatch(CommandEvent.Register, evt);
    }
}
