namespace Quran.Shared
{
    /// <summary>
    /// Utility
    /// </summary>
    public class Utility
    {
    }
}
