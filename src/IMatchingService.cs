using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 匹配后台交流
/// </summary>
public interface IMatchingService
{
    IEventDispatcher dispatcher { get; set; }
    void MatchRequest(IEvent evt);
}
