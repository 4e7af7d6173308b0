/// <summary>
/// Six states numbered 0 through 5, from Initial to Finished.
/// </summary>
internal enum StepKind : int {
    Initial = 0,
    Loading = 1,
    Ready = 2,
    Running = 3,
    Paused = 4,
    Finished = 5,
}
