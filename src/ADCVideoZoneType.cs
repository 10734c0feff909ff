/// <summary>
/// Video zone kinds; None comes first, so it is the default zero value.
/// </summary>
public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC
}
