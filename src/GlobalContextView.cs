using strange.extensions.context.impl;
using UnityEngine;

public class GlobalContextView : ContextView
{
    private GlobalContext _context;
    void Awake()
    {
        PanelsManager.LoadPanels();
        _context = new GlobalContext(this, true);
    }
    // Use this for initialization
    void Start()
    {
        // Started after Awake has loaded panels and built the context, so START finds them ready.
        _context.Start(); // IOC容器的入口
    }

    void OnApplicationQuit()
    {
        // 退出登录, only when someone signed in
        if (UserInfo.Instance.userModel != null)
            _context.dispatcher.Dispatch(CommandEvent.SignOut, UserInfo.Instance.userModel.userName);
    }
}
