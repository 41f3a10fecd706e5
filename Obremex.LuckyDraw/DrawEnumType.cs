namespace Obremex.LuckyDraw
{
    #region DrawEnumType

    /// <summary>
    /// Values go in groups of three by first letter, and the second letter T, M, D gives 0, 1, 2.
    /// For example RM = 3×2+1 = 7.
    /// </summary>
    public enum ShowPosition
    {
        LT = 0,
        LM = 1,
        LD = 2,

        MT = 3,
        MM = 4,
        MD = 5,

        RT = 6,
        RM = 7,
        RD = 8
    }

    /// <summary>
	/// 拖动类型
	/// </summary>
	public enum DragType
	{
		/// <summary>
		/// 在区域外
		/// </summary>
		Out = 0,

		/// <summary>
		/// 在区域内
		/// </summary>
		In = 1,

		/// <summary>
		/// 改变区域左边
		/// </summary>
		Left = 2,

		/// <summary>
		/// 改变区域上边
		/// </summary>
		Top = 3,

		/// <summary>
		/// 改变区域右边
		/// </summary>
		Right = 4,

		/// <summary>
		/// 改变区域下边
		/// </summary>
		Bottom = 5,

		/// <summary>
		/// 改变区域左上角
		/// </summary>
		LeftTop = 6,

		/// <summary>
		/// 改变区域右上角
		/// </summary>
		RightTop = 7,

		/// <summary>
		/// 改变区域左下角
		/// </summary>
		LeftBottom = 8,

		/// <summary>
		/// 改变区域右下角
		/// </summary>
		RightBottom = 9
	}
	#endregion
}
