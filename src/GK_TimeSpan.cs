/// <summary>
/// Time ranges with explicit integers: TODAY is 0, WEEK is 1, ALL_TIME is 2.
/// </summary>
public enum GK_TimeSpan
{
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0
}
