namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// Kind of an assigned-name entry of a prize: Fix names must win it, Range names are the only
    /// ones it may go to, Black names may not win it. Stored in the CheatMan table by name.
    /// </summary>
    public enum CheatType
    {
        Fix,
        Range,
        Black
    }
}
