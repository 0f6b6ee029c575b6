/*
 * Implements IPoolGdis by keeping one GdiObjectPool each for pens, brushes, fonts and string
 * formats. Every getter forwards its parameter object to its pool, which creates the object on the
 * first request and afterwards returns the cached one for an equal parameter. Dispose releases all
 * four pools and disposes every object returned so far.
 */
using System;
using System.Drawing;

namespace WelmeRex.DrawUtil.DrawFW
{
    using WelmeRex.DrawUtil.GdiUtils;

    public class PoolGdis : IPoolGdis, IDisposable
    {
        // 要求に応じて GDI 描画オブジェクトを生成し、プールキーの条件に合った場合に
        // 同じ描画オブジェクトを返す
        GdiObjectPool<Pen, PenParameter> pen_pool;
        GdiObjectPool<Brush, BrushParameter> brs_pool;
        GdiObjectPool<Font, FontParameter> font_pool;
        GdiObjectPool<StringFormat, StringFormatParameter> strfmt_pool;

        public PoolGdis()
        {
            pen_pool = new GdiObjectPool<Pen, PenParameter>();
            brs_pool = new GdiObjectPool<Brush, BrushParameter>();
            font_pool = new GdiObjectPool<Font, FontParameter>();
            strfmt_pool = new GdiObjectPool<StringFormat, StringFormatParameter>();
        }

        // 座標ベース情報に基づく GDI 描画オブジェクトの要求
        public Pen GetPoolPen(PenParameter pa)
        {
            return (pen_pool.GetGdiObject(pa));
        }
        public Brush GetPoolBrush(BrushParameter ba)
        {
            // The brush stays owned by the pool and is disposed along with this object, so callers
            // must not keep using it after that.
            Brush br = brs_pool.GetGdiObject(ba);
            return br;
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

        public virtual void Dispose()
        {
            pen_pool.Dispose();
            brs_pool.Dispose();
            font_pool.Dispose();
            strfmt_pool.Dispose();
        }
        #endregion
    }
}
