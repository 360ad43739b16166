/// <summary>
/// 头像框
/// </summary>
public enum CustomElements
{
}
