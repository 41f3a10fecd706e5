/*
 * Holds one record's columns as plain properties, with a computed name that prefers signname over
 * nickname.
 */
namespace Obremex.LuckyDraw.Database
{
    public class wxhd_qd
    {
        public int id { get; set; }
        public string openid { get; set; }
        public int flag { get; set; }
        public string vote { get; set; }
        public string nickname { get; set; }
        public string avatar { get; set; }
        public string content { get; set; }
        public string fakeid { get; set; }
        public string sex { get; set; }
        public int status { get; set; }
        public int othid { get; set; }
        public int datetime { get; set; }
        public string phone { get; set; }
        public string fromtype { get; set; }
        public string rentopenid { get; set; }
        public string signname { get; set; }
        public string signorder { get; set; }

        /// <summary>
        /// Falls back to nickname when signname is null or empty. For example, signname "" and
        /// nickname "abc" give "abc".
        /// </summary>
        public string name
        {
            get
            {
                if (string.IsNullOrEmpty(signname))
                {
                    return nickname;
                }
                return signname;
            }
        }
    }
}
