namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Video quality level for video capture.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown quality level.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// SD video quality level (480p).
        /// </summary>
        SD = 0,

        /// <summary>
        /// HD video quality level (720p).
        /// </summary>
        HD = 1,

        /// <summary>
        /// XHD video quality level (1080p).
        /// </summary>
        XHD = 2,

        /// <summary>
        /// FullHD video quality level (1080p).
        /// </summary>
        FullHD = 3
    }
}
