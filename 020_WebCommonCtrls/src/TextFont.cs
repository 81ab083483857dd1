namespace WebCommonCtrls
{
    /// <summary>
    /// The fonts a typed signature is drawn in; LFImageService looks the family up by this name.
    /// </summary>
    public enum TextFont
    {
        AlexBrush,
        Dashley,
        Graziano,
        Kristi
    }
}
