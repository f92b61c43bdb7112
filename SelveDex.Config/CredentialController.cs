/*
 * Builds connection credentials: domain 1 yields a password-protected database file under the
 * user's application data folder, and any other value yields a local server catalog using Windows
 * authentication.
 */
namespace SelveDex.Config
{
    #region Namespace Imports

    using SelveDex.DataObjects.Authentication;
    using static Quran.Shared.Enums;
    #endregion Namespace Imports
    public class CredentialController
    {
        public static SystemCredential GetSystemCredential(int Domain)
        {
            if (Domain == 1)
            {
                System.Uri uri = new System.Uri("pack://Application:,,,/Data/QuranScript.sdf", System.UriKind.Absolute);
                // The path ends with a backslash, so the file name can be appended directly in the
                // connection string.
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\SelveDex\Data\";
                return new SystemCredential(default(RuntimeEnvironmentTypes), "Data Source=" + path + "QuranScript.sdf;Password=<database-password>");
            }
            else
            {
                // Trusted_Connection uses the current Windows account, so no password appears
                // here.
                return new SystemCredential(default(RuntimeEnvironmentTypes), @"Data Source=(local);Trusted_Connection=True;Initial Catalog=SelveDex"); 
            }
        }
        public static UserCredential GetUserCredential()
        {
            return new UserCredential("Some key", "some password", "en-US");
        }
    }
}
