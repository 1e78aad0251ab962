namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Describes the mode in which video capture will record video. The permissions
    /// your game requests from the user will depend on the video capture mode
    /// it picks. Read the documentation on Google Play Games for more information.
    /// https://developers.google.com/games/services/android/videos#videocapturemode
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown capture mode.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// File capture mode. Requires WRITE_EXTERNAL_STORAGE permission.
        /// </summary>
        File = 0,

        /// <summary>
        /// Stream capture mode. Requires RECORD_AUDIO and CAMERA permissions.
        /// </summary>
        Stream = 1,
    }
}
