/// <summary>
/// 游戏好友模型
/// </summary>
public class FriendsModel 
{
    /// <summary>
    /// Private, with no accessors; nothing outside this class reads these.
    /// </summary>
    private string id;
    private string name;
    private int property;
    private CustomModel custom;
    private int gameNumbers;
    private int winNumbers;
}
