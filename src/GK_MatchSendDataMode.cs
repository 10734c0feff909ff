/// <summary>
/// Delivery modes for sending match data, reliable or unreliable; RELIABLE is 0.
/// </summary>
public enum GK_MatchSendDataMode
{
    RELIABLE,
    UNRELIABLE
}
