/// <summary>
/// Turn-based match states; Unknown comes first, so it is the zero default.
/// </summary>
public enum GK_TurnBasedMatchStatus
{
    Unknown,
    Open,
    Ended,
    Matching
}
