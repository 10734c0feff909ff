/// <summary>
/// Player connection states; Unknown is 0, so it is the default value.
/// </summary>
public enum GK_PlayerConnectionState
{
    Unknown,
    Connected,
    Disconnected
}
