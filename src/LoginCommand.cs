/*
 * Shows a loading popup, sends the login request and waits retained for one CallBack. On true it
 * swaps the login windows for the main ones and dispatches HeartBeat with the same request data.
 * On false it opens a failure popup. Either way it then closes loading and releases.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using System;

/// <summary>
/// 启动
/// </summary>
public class LoginCommand : EventCommand
{
    [Inject]
    public ILoginService LoginService { get; set; }

    private Action heartbeat;

    public override void Execute()
    {
        Retain();
        WindowsManager.Instance.OpenWindow(WindowType.Loading_PopUp);
        LoginService.dispatcher.AddListener(ServiceEvent.CallBack, RequestCallBack);
        string postStr = evt.data.ToString();
        // The data is captured here because inside RequestCallBack the name evt means the reply,
        // not the login event.
        heartbeat = () =>
        {
            dispatcher.Dispatch(CommandEvent.HeartBeat, postStr);
        };
        LoginService.LoginRequest(evt);
    }

    protected override void RequestCallBack(IEvent evt)
    {
        LoginService.dispatcher.RemoveListener(ServiceEvent.CallBack, RequestCallBack);
        bool result = (bool)evt.data;
        if (result)
        {
            WindowsManager.Instance.CloseWindows(SceneType.Login_Scene);
            WindowsManager.Instance.OpenWindows(SceneType.Main_Scene);
            heartbeat.Invoke();
        }
        else
        {
            WindowsManager.Instance.OpenWindow(WindowType.LoginFail_PopUp);
        }
        WindowsManager.Instance.CloseWindow(WindowType.Loading_PopUp);
        Release();
    }
}
