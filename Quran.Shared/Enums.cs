namespace Quran.Shared
{
    #region Using Directives

    using System;

    #endregion

    /// <summary>
    /// Static container, so the enums are referenced as Enums.RuntimeEnvironmentTypes and
    /// Enums.WebServiceTypes.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// This enum is represents the various environments under which Quran 2 will run - may or may not support all of these.
        /// </summary>
        public enum RuntimeEnvironmentTypes
        {
            /// <summary>
            /// Type not specified
            /// </summary>
            Unknown = -1,
            
            /// <summary>
            /// Desktop environment with full UI and full database support and full control of resources.
            /// </summary>
            Desktop = 0,

            /// <summary>
            /// Silverlight runtime environment - no physical database connectivity, limited local device control and capabilities, and possibly limited service support.
            /// </summary>
            Silverlight = 1,

            /// <summary>
            /// WCF Service runtime environment with full database support, and limited UI.
            /// </summary>
            WCF = 2
        }

        /// <summary>
        /// Numbering follows RuntimeEnvironmentTypes: -1 means unset and real types count up from
        /// 0.
        /// </summary>
        public enum WebServiceTypes
        {
            /// <summary>
            /// Unknown is -1 so that the default value 0 maps to Standard rather than Unknown.
            /// </summary>
            Unknown = -1,
            Standard = 0,
            /// <summary>
            /// Values are explicit, so persisted numbers keep their meaning if members are
            /// reordered.
            /// </summary>
            TCP = 1
        }
    }
}
