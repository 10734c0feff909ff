/// <summary>
/// Two photo size choices, small then normal; the small size is 0.
/// </summary>
public enum GK_PhotoSize
{
    GKPhotoSizeSmall,
    GKPhotoSizeNormal
}
