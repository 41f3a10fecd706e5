/*
 * One Log table row holding its code, message text and time, with Message starting empty instead
 * of null.
 */
using System;

namespace Obremex.LuckyDraw.Model
{
    public class Log
    {
        public static string TableName = "Log";

        public int Id;
        public string BizCode;
        public DateTime Time 
        {
            get; 
            set;
        }
        public string Message;

        public Log()
        {
            Message = "";
        }
    }
}
