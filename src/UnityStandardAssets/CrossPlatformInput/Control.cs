namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>
    /// What a swipe area drives: the movement axes or the look axes.
    /// </summary>
    public enum Control
    {
        movement,
        rotation
    }
}
