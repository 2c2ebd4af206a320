namespace From1to50
{
    /// <summary>
    /// Screens go through a very simple 4 state lifecycle.
    /// This describes which state the screen is currently in.
    /// </summary>
    public enum ScreenState
    {
        /// <summary>
        /// For GameplayScreen the TransitionOn phase lasts 1.5 seconds and the TransitionOff phase
        /// 0.5 seconds.
        /// </summary>
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    }
}
