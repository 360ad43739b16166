/// <summary>
/// 牌型
/// </summary>
public enum ComboType
{
    Boom
}
