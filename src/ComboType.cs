/// <summary>
/// 牌型; None is no combo
/// </summary>
public enum ComboType
{
    None,
    Single,
    Pair,
    Three,
    ThreeWithOne,
    ThreeWithPair,
    Straight,
    DoubleStraight,
    Plane,
    PlaneWithSingles,
    PlaneWithPairs,
    FourWithTwo,
    FourWithTwoPairs,
    Boom,
    JokerBoom
}
