namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// Status of a winner row; stored in the GoalMan table by name.
    /// </summary>
    public enum GoalStatus
    {
        New = 0,
        Confirm = 1,
        Append = 2,
        Cancel = 3,
        Prepare = 4,
        Deleted = 5
    }
}
