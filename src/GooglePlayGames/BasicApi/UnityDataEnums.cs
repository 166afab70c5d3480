using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The status of a play games services result.
    /// </summary>
    public enum ResponseStatus
    {
        /// <summary>
        /// The operation succeeded with complete data up-to-date.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The operation succeeded, but with stale data.
        /// </summary>
        SuccessWithStale = 2,

        /// <summary>
        /// The operation failed because the callers identity could not be confirmed.
        /// </summary>
        LicenseCheckFailed = -1,

        /// <summary>
        /// The operation failed due to an internal error.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// The operation failed because a required permission wasn't included,
        /// or the caller is blocked.
        /// </summary>
        NotAuthorized = -3,

        /// <summary>
        /// The requested operation requires a version newer than that installed on the device.
        /// </summary>
        VersionUpdateRequired = -4,

        /// <summary>
        /// The operation could not complete within the specified timeout.
        /// </summary>
        Timeout = -5,
    }

    /// <summary>
    /// The status of a play games services UI operation.
    /// </summary>
    public enum UIStatus
    {
        /// <summary>
        /// The operation was successful with complete data up-to-date.
        /// </summary>
        Valid = 1,

        /// <summary>
        /// The operation failed due to an internal error.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// The operation failed because a required permission wasn't included,
        /// or the caller is blocked.
        /// </summary>
        NotAuthorized = -3,

        /// <summary>
        /// The requested operation requires a version newer than that installed on the device.
        /// </summary>
        VersionUpdateRequired = -4,

        /// <summary>
        /// The operation could not complete within the specified timeout.
        /// </summary>
        Timeout = -5,

        /// <summary>
        /// The user closed the UI.
        /// </summary>
        UserClosedUI = -6,

        /// <summary>
        /// The UI request is still pending (e. g. due to another outstanding requests).
        /// </summary>
        UiBusy = -12
    }

    /// <summary>
    /// Describes how to load data.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Load data from the network only.
        /// </summary>
        ReadNetworkOnly = 1,

        /// <summary>
        /// Load data from the cache, or fallback to the network.
        /// </summary>
        ReadCacheOrNetwork = 0,
    }
}
