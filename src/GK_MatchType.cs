/// <summary>
/// Tells turn-based matches from real-time ones; TurnBased is the zero default.
/// </summary>
public enum GK_MatchType
{
    TurnBased,
    RealTime
}
