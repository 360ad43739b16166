/// <summary>
/// 牌的归属
/// </summary>
public enum CardOwnerType
{
    Player
}
