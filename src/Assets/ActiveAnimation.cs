namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1, // Animation that is currently played backwards
        Toggle = 0, // Animation that isn't playing forwards, nor backwards
        Forward = 1, // Animation that is currently playing forwards
    }

    /// <summary>
    /// Each value matches the Direction of the same sign whose finish triggers the disable; zero
    /// never disables.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1, // Disable after playing backwards
        DoNotDisable = 0, // Do not disable objects when finished
        DisableAfterForward = 1, // Disable after playing forwards
    }
}
