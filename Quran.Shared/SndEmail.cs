/*
 * Declares a class with no state and a parameterless constructor that does nothing.
 */
namespace Quran.Shared
{
    public class SndEmail
    {
        public SndEmail()
        {
        }

    }
}
