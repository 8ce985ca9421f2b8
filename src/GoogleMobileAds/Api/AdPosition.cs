namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  Represents the possible positions of an ad in an app.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        ///  Ad at top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        ///  Ad at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        ///  Ad at top left of the screen.
        /// </summary>
        TopLeft = 2,
        /// <summary>
        ///  Ad at top right of the screen.
        /// </summary>
        TopRight = 3,
        /// <summary>
        ///  Ad at bottom left of the screen.
        /// </summary>
        BottomLeft = 4,
        /// <summary>
        ///  Ad at bottom right of the screen.
        /// </summary>
        BottomRight = 5,
        /// <summary>
        ///  Ad at center of the screen.
        /// </summary>
        Center = 6,
    }
}
