/// <summary>
/// 头衔
/// </summary>
public enum TitleElements
{
}
