/// <summary>
/// Outcomes of an invitation sent to a recipient; Accepted is the zero default.
/// </summary>
public enum GK_InviteRecipientResponse
{
    Accepted,
    Declined,
    Failed,
    Incompatible,
    UnableToConnect,
    NoAnswer
}
