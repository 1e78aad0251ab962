namespace GooglePlayGames.BasicApi.Video
{
    /// <summary>
    /// Listener to be notified about changes to the video capture
    /// overlay.
    /// </summary>
    public interface CaptureOverlayStateListener
    {
        /// <summary>
        /// Called when the visibility or state of the capture overlay changes.
        /// </summary>
        /// <param name="overlayState">New overlay state.</param>
        void OnCaptureOverlayStateChanged(VideoCaptureOverlayState overlayState);
    }
}
