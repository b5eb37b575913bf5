namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The current overlay state. This is used to determine if it is an
    /// appropriate time to save a video file.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Constant value representing an unknown or error condition.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Indicates that the capture overlay is being shown.
        /// </summary>
        Shown = 1,

        /// <summary>
        /// Indicates that the capture overlay has been shown and some
        /// video capture has taken place.
        /// </summary>
        Started = 2,

        /// <summary>
        /// Indicates that the capture overlay was shown then closed.
        /// This may or may not include any captured video.
        /// </summary>
        Stopped = 3,

        /// <summary>
        /// Indicates that the capture overlay was never shown or
        /// has already been stopped and is now dismissed. This is
        /// an indication that all resources are freed.
        /// </summary>
        Dismissed = 4,
    }
}
