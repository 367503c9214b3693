/// <summary>
/// Lists the boosts in the order that indexes PurchasedMenu's sprites.
/// </summary>
public enum BoostType
{
    AimBoost,
    ExtraSwitchBallsBoost
}
