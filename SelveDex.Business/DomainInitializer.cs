/*
 * Builds a domain container for a caller's system and user credentials, filling each of its eleven
 * domain slots with its own QEDomain instance that receives both credentials.
 */
using SelveDex.DataObjects.Authentication;
using SelveDex.DataBase;
using SelveDex.Business.Base;

namespace SelveDex.Business
{
    public static class DomainInitializer
    {
        /// <summary>
        /// Returns a new container on every call, with nothing cached; neither credential is
        /// checked here, so a null is passed straight to each QEDomain constructor.
        /// </summary>
        public static SelveDex.Business.Interfaces.DomainContainer GetDomainContainer(SystemCredential systemCredential, UserCredential userCredential)
        {

            var container = new SelveDex.Business.Interfaces.DomainContainer();

            // Each property gets a separate QEDomain, so state held by one instance is not seen
            // through another property.
            container.Customer = new QEDomain(systemCredential, userCredential);
            container.Resource = new QEDomain(systemCredential, userCredential);
            container.Verse = new QEDomain(systemCredential, userCredential);
            container.Ruku = new QEDomain(systemCredential, userCredential);
            container.Sura = new QEDomain(systemCredential, userCredential);
            container.Juz = new QEDomain(systemCredential, userCredential);
            container.SuraDetail = new QEDomain(systemCredential, userCredential);
            container.VerseResources = new QEDomain(systemCredential, userCredential);
            container.BugType = new QEDomain(systemCredential, userCredential);
            container.BookMarkCategory = new QEDomain(systemCredential, userCredential);
            container.BookMarkHistory = new QEDomain(systemCredential, userCredential);

            return container;
        }
    }
}
