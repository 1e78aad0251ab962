namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Specifies how to position the content of a view
    /// inside a surrounding view.
    /// </summary>
    /// <remarks>
    /// Java documentation for the analogous android.view.Gravity:
    /// http://developer.android.com/reference/android/view/Gravity.html
    /// </remarks>
    public enum Gravity
    {
        /// <summary>
        /// Push object to the top of its container, not changing its size.
        /// </summary>
        TOP = 0x30,

        /// <summary>
        ///    Push object to the bottom of its container, not changing its size.
        /// </summary>
        BOTTOM = 0x50,

        /// <summary>
        /// Push object to the left of its container, not changing its size.
        /// </summary>
        LEFT = 0x03,

        /// <summary>
        /// Push object to the right of its container, not changing its size.
        /// </summary>
        RIGHT = 0x05,

        /// <summary>
        /// Place object in the horizontal center of its container, not changing its size.
        /// </summary>
        CENTER_HORIZONTAL = 0x01,
    }
}
