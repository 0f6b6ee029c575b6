/*
 * Groups three GdiObjectPool instances for pens, fonts and string formats. Each getter forwards
 * its parameter object to the matching pool, so equal parameters return one shared object. Dispose
 * disposes every object handed out from the three pools.
 */
using System;
using System.Drawing;

namespace WelmeRex.DrawUtil.DrawFW
{
    using WelmeRex.DrawUtil.GdiUtils;

    public class PathPool : IDisposable
    {
        // 要求に応じて GDI 描画オブジェクトを生成し、プールキーの条件に合った場合に
        // 同じ描画オブジェクトを返す
        GdiObjectPool<Pen, PenParameter> pen_pool;
        GdiObjectPool<Font, FontParameter> font_pool;
        GdiObjectPool<StringFormat, StringFormatParameter> strfmt_pool;

        public PathPool()
        {
            pen_pool = new GdiObjectPool<Pen, PenParameter>();
            font_pool = new GdiObjectPool<Font, FontParameter>();
            strfmt_pool = new GdiObjectPool<StringFormat, StringFormatParameter>();
        }

        // 座標ベース情報に基づく GDI 描画オブジェクトの要求
        public Pen GetPoolPen(PenParameter pp)
        {
            // A null parameter returns null without creating a pen.
            return (pen_pool.GetGdiObject(pp));
        }
        public Font GetPoolFont(FontParameter fa)
        {
            return font_pool.GetGdiObject(fa);
        }
        public StringFormat GetPoolStrFmt(StringFormatParameter sfp)
        {
            return strfmt_pool.GetGdiObject(sfp);
        }

        #region IDisposable Members

        /// <summary>
        /// An override has to call this method, or the three pools keep their GDI objects.
        /// </summary>
        public virtual void Dispose()
        {
            pen_pool.Dispose();
            font_pool.Dispose();
            strfmt_pool.Dispose();
        }
        #endregion
    }
}
