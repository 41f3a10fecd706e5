/*
 * Pairs a LuckyItem with a scale factor for display sorting.
 */
using System;

namespace Obremex.LuckyDraw
{
    public class LuckyItemSort      
    {        
        public LuckyItem LI { get; set; }

        /// <summary>
        /// 缩放倍数
        /// </summary>
        public Single Scale { get; set; }
    }
}
