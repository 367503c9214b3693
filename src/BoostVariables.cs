/// <summary>
/// Holds static boost flags; Square reads AimBoost to show the aim guide.
/// </summary>
public static class BoostVariables
{
    public static bool AimBoost;
    public static bool ExtraSwitchBallsBoost;
}
