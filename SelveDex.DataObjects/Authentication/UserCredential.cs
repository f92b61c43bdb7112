/*
 * Serializable carrier for a user's login details: user name, password, culture code and user
 * Guid. Each property is a DataMember, so all four are included when the object goes through a
 * DataContractSerializer. The constructors only assign through the pass-through properties and do
 * no validation.
 */
using System.Runtime.Serialization;

namespace SelveDex.DataObjects.Authentication
{
    [DataContract]
    public class UserCredential
    {
        private string _userName;
        private string _password;
        private string _cultureCode;
        /// <summary>
        /// Holds Guid.Empty unless the four-argument constructor or the setter assigns it.
        /// </summary>
        private System.Guid _userID;

        /// <summary>
        /// UserCredential
        /// </summary>
        public UserCredential() { }
        /// <summary>
        /// UserCredential
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="cultureCode"></param>
        public UserCredential(string userName, string password, string cultureCode)
        {
            // Nulls pass straight through, because the setters below neither check nor trim their
            // values.
            UserName = userName;
            Password = password;
            CultureCode = cultureCode;
        }
        /// <summary>
        /// UserCredential
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="cultureCode"></param>
        /// <param name="userID"></param>
        public UserCredential(string userName, string password, string cultureCode, System.Guid userID)
        {
            // Matches the three-argument constructor but also sets UserID, which that constructor
            // leaves at Guid.Empty.
            UserName = userName;
            Password = password;
            CultureCode = cultureCode;
            UserID = userID;
        }

        /// <summary>
        /// Get/set UserName.
        /// </summary>
        [DataMember]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// Get/set Password.
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Get/set CultureCode.
        /// </summary>
        [DataMember]
        public string CultureCode
        {
            get { return _cultureCode; }
            set { _cultureCode = value; }
        }

        /// <summary>
        /// Unlike the other members, this property has no summary; it is still serialized along
        /// with them.
        /// </summary>
        [DataMember]
        public System.Guid UserID
        {
          get { return _userID; }
          set { _userID = value; }
        }
    }
}
