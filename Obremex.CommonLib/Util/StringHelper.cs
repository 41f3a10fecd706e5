namespace Obremex.CommonLib.Util
{
    public static class StringHelper
    {
        /// <summary>
        /// The first length characters of text, followed by "..." when something was cut and
        /// appendEllipsis is set.
        /// </summary>
        public static string cutString(string text, int length, bool appendEllipsis)
        {
            if (text == null)
            {
                return "";
            }
            if (text.Length <= length)
            {
                return text;
            }
            return text.Substring(0, length) + (appendEllipsis ? "..." : "");
        }

        /// <summary>
        /// The text between the first beginTag and the endTag after it; "" when either is missing.
        /// </summary>
        public static string getBlockContent(string text, string beginTag, string endTag)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            int begin = text.IndexOf(beginTag);
            if (begin < 0)
            {
                return "";
            }
            begin += beginTag.Length;
            int end = text.IndexOf(endTag, begin);
            if (end < 0)
            {
                return "";
            }
            return text.Substring(begin, end - begin);
        }
    }
}
