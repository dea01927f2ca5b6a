using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


/// <summary>
/// Generates metadata headers.
/// </summary>
    namespace SOLVEFEN.TimApi.Communication.Ogone
    {
    public class OgoneMetaDataProvider
    {
        /// <summary>
        /// Prohibited header names that should not be set by the merchant as a custom request header. 
        /// These prohibited headers are reserved for request headers set by the client and using below names in "Extension" in X-GCS-Metadata 
        /// will result in invalid request.
        /// </summary>
        public static readonly IEnumerable<String> ProhibitedHeaders = (new ReadOnlyCollection<String>(new List<String>() { SERVER_META_INFO_HEADER, "X-GCS-Idempotence-Key", "Date", "Content-Type", "Authorization" }));

        /// <summary>
        /// A const, so the ProhibitedHeaders initializer above can use it even though it is
        /// declared later.
        /// </summary>
        private const String SERVER_META_INFO_HEADER = "X-GCS-ServerMetaInfo";

        /// <summary>
        /// Copied per instance from InternalBuildInfo.VERSION when the object is constructed.
        /// </summary>
        private String TIMAPI_VERSION = InternalBuildInfo.VERSION;

        public OgoneMetaDataProvider()
        {
        }

        /// <summary>
        /// Initialize <seealso cref="OgoneMetaDataProvider"/>.
        /// </summary>
        /// <param name="integrator"> </param>
        public OgoneMetaDataProvider(String integrator) : this(integrator, null)
        {
        }

        /// <summary>
        /// Initialize <seealso cref="OgoneMetaDataProvider"/> with additional request headers.
        /// </summary>
        /// <param name="integrator"> specification of the Integrator </param>
        /// <param name="additionalRequestHeaders"> additional request headers that will be appended to each request. </param>
        public OgoneMetaDataProvider(String integrator, IEnumerable<RequestHeader> additionalRequestHeaders)
        {
            // The integrator is taken as given; a null integrator or a null header list is not
            // rejected.
            var metaInfo = new ServerMetaInfo
            {
                PlatformIdentifier = _platformIdentifier,
                APIIdentifier = APIIdentifier,
                APICreator = "Melrator",
                Integrator = integrator
            };
        }

        // TIM API
        internal String APIIdentifier
        {
            get
            {
                // For example, VERSION "1.2" gives "Melrator_TIMAPI/v1.2".
                return "Melrator_TIMAPI/v" + TIMAPI_VERSION;
            }
        }

        // X-GCS-ServerMetaInfo
        internal String PlatformIdentifier
        {
            get
            {
                return _platformIdentifier;
            }
        }

        /// <summary>
        /// Optional additional request headers that will be appended to each request.
        /// </summary>
        public IEnumerable<RequestHeader> ServerMetaDataHeaders { get; set; }

        /// <summary>
        /// Static and readonly, so every instance reports the same platform identifier, including
        /// its leading space.
        /// </summary>
        private static readonly String _platformIdentifier = " .NET/";

        /// <summary>
        /// Formats meta data provided in JSON format.
        /// </summary>
        /// <seealso cref= <a href="http://json.org/">JSON</a> </seealso>
        internal class ServerMetaInfo
        {
            /// <summary>
            /// Props in use.
            /// </summary>
            public String PlatformIdentifier { get; set; }

            public String APIIdentifier { get; set; }

            /// <summary>
            /// The constructor always sets this to the fixed creator name "Melrator".
            /// </summary>
            public String APICreator { get; set; }

            public String Integrator { get; set; }
        }
    }
    }
