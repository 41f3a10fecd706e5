namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Run state of one prize: None before the draw starts, Plan when it is the next prize,
    /// Running while names scroll, Stop while the scroll slows down and Over once its winners
    /// are out.
    /// </summary>
    public enum LuckyRunStatus
    {
        None,
        Plan,
        Running,
        Stop,
        Over
    }

    /// <summary>
    /// How a prize is shown on the start page; stored in the scheme by name.
    /// </summary>
    public enum LIShowType
    {
        No,
        Once,
        Always
    }

    /// <summary>
    /// Work waiting for the background task of TaskManager.
    /// </summary>
    public enum TaskAction
    {
        None,
        SaveResult,
        UpdateCache
    }
}
