namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// Kind of a log line; its name is stored as the BizCode of the Log table.
    /// </summary>
    public enum LogType
    {
        Result
    }
}
