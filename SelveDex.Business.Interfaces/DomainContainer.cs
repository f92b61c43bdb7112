/*
 * Groups fifteen IQEDomain references under named slots, one per data area such as customers,
 * suras, verses or bookmarks, so a single object can be passed around instead of many service
 * references. Each slot is a plain get/set property over its own private field. Nothing here
 * creates, checks or links the instances, so whoever builds the container must fill every slot it
 * later reads.
 */
namespace SelveDex.Business.Interfaces
{
    public class DomainContainer
    {
        /// <summary>
        /// Public field rather than a property, set to 0 at construction; nothing in this class
        /// reads or changes it afterwards.
        /// </summary>
        public short WPFDomain = 0;
        /// <summary>
        /// Every backing field starts null, so a getter returns null until its setter has run;
        /// since all slots share one type, the same IQEDomain instance may sit in several of them.
        /// </summary>
        private IQEDomain _customer;
        private IQEDomain _customerName;
        private IQEDomain _sura;
        private IQEDomain _suraName;
        private IQEDomain _juz;
        private IQEDomain _juzName;
        private IQEDomain _resource;
        private IQEDomain _resourceName;
        private IQEDomain _verse;
        private IQEDomain _ruku;
        private IQEDomain _suraDetail;
        private IQEDomain _verseResources;
        private IQEDomain _bugtype;
        private IQEDomain _bookMarkCategory;
        private IQEDomain _bookMarkHistory;

        public IQEDomain Customer
        {
            get { return _customer; }
            set { _customer = value; }
        }

        public IQEDomain CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        public IQEDomain Sura
        {
            get { return _sura; }
            set { _sura = value; }
        }

        public IQEDomain SuraName
        {
            get { return _suraName; }
            set { _suraName = value; }
        }

        public IQEDomain Juz
        {
            get { return _juz; }
            set { _juz = value; }
        }

        public IQEDomain JuzName
        {
            get { return _juzName; }
            set { _juzName = value; }
        }

        public IQEDomain Resource
        {
            get { return _resource; }
            set { _resource = value; }
        }

        public IQEDomain ResourceName
        {
            get { return _resourceName; }
            set { _resourceName = value; }
        }

        public IQEDomain Verse
        {
            get { return _verse; }
            set { _verse = value; }
        }

        public IQEDomain Ruku
        {
            get { return _ruku; }
            set { _ruku = value; }
        }

        public IQEDomain SuraDetail
        {
            get { return _suraDetail; }
            set { _suraDetail = value; }
        }

        public IQEDomain VerseResources
        {
            get { return _verseResources; }
            set { _verseResources = value; }
        }

        /// <summary>
        /// Backed by _bugtype. Like the other properties, it stores whatever it is given, null
        /// included, and raises no change notification.
        /// </summary>
        public IQEDomain BugType
        {
            get { return _bugtype; }
            set { _bugtype = value; }
        }

        public IQEDomain BookMarkCategory
        {
            get { return _bookMarkCategory; }
            set { _bookMarkCategory = value; }
        }

        public IQEDomain BookMarkHistory
        {
            get { return _bookMarkHistory; }
            set { _bookMarkHistory = value; }
        }
    }
}
