namespace MatchInstanceParameters
{
    /// <summary>
    /// What the window asks its caller to do after it hides.
    /// </summary>
    public enum MatchInstanceParameterWindowResult
    {
        OK,
        Cancel,
        SelectSource,
        WindowSelect,
        AddToTargets
    }
}
