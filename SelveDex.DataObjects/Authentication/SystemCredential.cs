/*
 * Carries the runtime environment, the database connection string and the web service type and URL
 * as one data contract, with four DataMember properties for a serializer to read and write. Three
 * constructors chain into one another, so each call sets only the values it is handed and leaves
 * the rest at their field initial values. The properties are plain get/set pairs over the private
 * fields, with no trimming, comparison or change notification, unlike the table classes beside it.
 */
using System.Runtime.Serialization;

using static Quran.Shared.Enums;

using SelveDex.DataObjects.Tables;

namespace SelveDex.DataObjects.Authentication
{
    /// <summary>
    /// Serializable holder for the runtime environment, database connection string and web service
    /// endpoint; every field starts as empty or Unknown so an unset value is never null.
    /// </summary>
    [DataContract]
    public class SystemCredential
    {
        private string _webServiceUrl = string.Empty;
        private string _connectionString = string.Empty;
        private WebServiceTypes _webServiceType = WebServiceTypes.Unknown;
        private RuntimeEnvironmentTypes _runtimeEnvironmentType = RuntimeEnvironmentTypes.Unknown;

        /// <summary>
        /// Leaves every field at its initial value, so ConnectionString and WebServiceUrl read as
        /// empty and both enum properties as Unknown.
        /// </summary>
        public SystemCredential() { }

        public SystemCredential(RuntimeEnvironmentTypes runtimeEnvironmentType, string connectionString)
        {
            _runtimeEnvironmentType = runtimeEnvironmentType;
            _connectionString = connectionString;
        }
        
        /// <summary>
        /// Runs the two-argument constructor first, so the environment and connection string are
        /// set before the web service fields are assigned.
        /// </summary>
        public SystemCredential(RuntimeEnvironmentTypes runtimeEnvironmentType, string connectionString, WebServiceTypes webServiceType, string webServiceUrl)
            : this(runtimeEnvironmentType, connectionString)
        {
            _webServiceType = webServiceType;
            _webServiceUrl = webServiceUrl;
        }

        /// <summary>
        /// Chain for a web-service-only credential: (env, type, url) calls the four-argument
        /// constructor with string.Empty as the connection string, which calls the two-argument
        /// one, so ConnectionString ends up empty.
        /// </summary>
        public SystemCredential(RuntimeEnvironmentTypes runtimeEnvironmentType, WebServiceTypes webServiceType, string webServiceUrl)
            : this(runtimeEnvironmentType, string.Empty, webServiceType, webServiceUrl)
        {
        }

        /// <summary>
        /// Setters store whatever they are given, null included, without comparing it to the old
        /// value.
        /// </summary>
        [DataMember]
        public string WebServiceUrl
        {
            get { return _webServiceUrl; }
            set { _webServiceUrl = value; }
        }

        [DataMember]
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        [DataMember]
        public WebServiceTypes WebServiceType
        {
            get { return _webServiceType; }
            set { _webServiceType = value; }
        }

        [DataMember]
        public RuntimeEnvironmentTypes RuntimeEnvironmentType
        {
            get { return _runtimeEnvironmentType; }
            set { _runtimeEnvironmentType = value; }
        }

    }
}
