/*
 * Forwards the main menu's matching request as a command and opens windows the menu asks for
 * through WindowsManager.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
public class MainMenuMediator : EventMediator
{
    [Inject] public MainMenuView mainView { get; set; }

    public override void OnRegister()
    {
        mainView.dispatcher.AddListener(ViewEvent.Matching, CallMatchingCommand);
        mainView.dispatcher.AddListener(ViewEvent.PopUp, PopUpWindow);
    }

    public override void OnRemove()
    {
        mainView.dispatcher.RemoveListener(ViewEvent.Matching, CallMatchingCommand);
        mainView.dispatcher.RemoveListener(ViewEvent.PopUp, PopUpWindow);
    }

    void CallMatchingCommand(IEvent evt)
    {
        dispatcher.Dispatch(CommandEvent.Matching, evt);
    }

    void PopUpWindow(IEvent evt)
    {
        // The event data is unboxed as a WindowType, so the PopUp sender must put the window type
        // itself in the event data.
        WindowsManager.Instance.OpenWindow((WindowType)evt.data);
    }
}
