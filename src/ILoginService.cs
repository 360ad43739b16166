using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 登录注册后台交流
/// </summary>
public interface ILoginService
{
    IEventDispatcher dispatcher { get; set; }
    void LoginRequest(IEvent evt);
    void HeartBeatRequest(IEvent evt);
    void SignOutRequest(IEvent evt);
    void RegisterRequest(IEvent evt);
}
