/*
 * Names three drawing targets; Manager.Draw passes Screen when writing debug text.
 */
namespace Obremex.LuckyDraw.UI
{
    #region

    using System.Security.Permissions;
    using Obremex.CommonLib;

    #endregion

    #region Border与UI边框

    public enum GdiScence
    {
        Screen,
        Cache,
        Result
    }

    #endregion
}
