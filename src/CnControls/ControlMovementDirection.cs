namespace CnControls
{
    [System.Flags]
    public enum ControlMovementDirection
    {
        /// <summary>
        /// Both is the bitwise union, so single directions should be tested with a flag check.
        /// </summary>
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical
    }
}
