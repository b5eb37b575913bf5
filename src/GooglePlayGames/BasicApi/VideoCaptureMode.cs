namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The current capture method being used. This will control what kind of
    /// buffers are available. Files mode will allow saving to a video file.
    /// Raw frames will give you the actual memory buffers. Both can be done
    /// at the same time. Right now, there is no way to do microphone input.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Constant value representing an unknown or error condition.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Indicates that the file resource is available when recording.
        /// </summary>
        File = 0,

        /// <summary>
        /// Indicates that raw buffers are available for capture. This can
        /// be used if the application wants to access the memory directly
        /// or write its own file format.
        /// </summary>
        Stream,
    }
}
