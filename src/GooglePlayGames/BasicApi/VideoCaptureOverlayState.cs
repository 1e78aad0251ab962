namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The possible states for the video capture overlay widget.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Unknown capture state.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The overlay widget has been displayed.
        /// </summary>
        Shown = 1,

        /// <summary>
        /// Capture has started.
        /// </summary>
        Started = 2,

        /// <summary>
        /// Capture has stopped.
        /// </summary>
        Stopped = 3,

        /// <summary>
        /// The overlay widget has been dismissed.
        /// </summary>
        Dismissed = 4,
    }
}
