namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the video capture quality level. This determines the
    /// size of the buffers that come back from a stream level capture.
    /// This is only a request. The hardware may still choose another
    /// quality level based on device capabilities.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Constant value representing an unknown or error condition.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Indicates Standard Definition or 720x480 resolution.
        /// </summary>
        SD = 0,

        /// <summary>
        /// Indicates 720P HDTV or 1280x720 resolution.
        /// </summary>
        HD = 1,

        /// <summary>
        /// Indicates 1080P HDTV or 1920x1080 resolution.
        /// </summary>
        XHD = 2,

        /// <summary>
        /// Indicates the highest resolution support. This is currently
        /// 1920x1080, but may change in the future or may be based on
        /// a settings that is selected by the user.
        /// </summary>
        FullHD = 3,
    }
}
