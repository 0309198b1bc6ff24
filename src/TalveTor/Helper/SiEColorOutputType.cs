namespace TalveTor.Helper
{
    /// <summary>
    /// What SiCRgbToArgbExtension gives: a Color or a SolidColorBrush.
    /// </summary>
    public enum SiEColorOutputType
    {
        Color,
        Brush
    }
}
