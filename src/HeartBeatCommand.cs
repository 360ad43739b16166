/*
 * Starts a heartbeat request and stays retained. It logs each true CallBack and opens a failure
 * popup on a false one. When HeartBeatOver arrives, it removes both listeners and releases;
 * SignOutCommand raises that event.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
public class HeartBeatCommand : EventCommand
{
    [Inject]
    public ILoginService LoginService { get; set; }

    public override void Execute()
    {
        Retain();
        LoginService.dispatcher.AddListener(ServiceEvent.CallBack, RequestCallBack);
        LoginService.dispatcher.AddListener(ServiceEvent.HeartBeatOver, HeartBeatOver);
        LoginService.HeartBeatRequest(evt);
    }

    protected override void RequestCallBack(IEvent evt)
    {
        // The reply payload must be a bool; any other type makes the cast throw.
        bool result = (bool)evt.data;
        if (result)
        {
            UnityEngine.Debug.LogWarning("Heart Beat");
        }
        else
        {
            WindowsManager.Instance.OpenWindow(WindowType.HeartBeatFail_PopUp);
        }
    }

    private void HeartBeatOver()
    {
        LoginService.dispatcher.RemoveListener(ServiceEvent.CallBack, RequestCallBack);
        LoginService.dispatcher.RemoveListener(ServiceEvent.HeartBeatOver, HeartBeatOver);
        Release();
    }
}
