/*
 * Implements ITrimPos by returning every position unchanged.
 */
using System.Drawing;

namespace WelmeRex.DrawUtil.DrawFW
{
    public class TrimPosNull : ITrimPos
    {
        // 座標位置調整
        #region ITrimPos メンバ

        public Point TrimPosition(Point src)
        {
            return (src);
        }
        #endregion
    }
}
