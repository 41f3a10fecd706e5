namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// One assigned name of a prize (fixed winner, allowed range or excluded name).
    /// </summary>
    public class CheatMan
    {
        public static string TableName = "CheatMan";

        public int Id;

        /// <summary>
        /// Prize title caption the entry belongs to.
        /// </summary>
        public string LuckyItemNumber;
        public string ShowName;
        public int NameId;
        public int Index;
        public CheatType Type;

        /// <summary>
        /// Draw round the fixed winner belongs to; 0 means any round.
        /// </summary>
        public int GroupIndex;

        public CheatMan()
        {
            ShowName = "";
        }
    }
}
