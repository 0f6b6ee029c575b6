/*
 * Caches GDI drawing objects keyed by the parameter object that creates them, so equal parameter
 * objects get back one shared instance. GetGdiObject calls CreateGdiObject only on the first
 * request for a key. ReleaseGdiObjects, also reached through Dispose, disposes every cached object
 * and empties the table.
 */
using System;
using System.Collections.Generic;

namespace WelmeRex.DrawUtil.DrawFW
{
    using WelmeRex.DrawUtil.GdiUtils;

    public class GdiObjectPool<Tgdiobj, Tcreator> : IDisposable
        where Tgdiobj : IDisposable // 抱える GDI 描画オブジェクトのタイプ
        where Tcreator : IGdiObjectCreator<Tgdiobj> // GDI 描画オブジェクトの生成オブジェクトのタイプ、これも含めて登録キーとする
    {
        // プールにためている GDI 描画オブジェクトのテーブル
        private Dictionary<Tcreator, Tgdiobj> table;

        public GdiObjectPool() : base()
        {
            // GdiObjectPool オブジェクトの初期化
            table = new Dictionary<Tcreator, Tgdiobj>();
        }

        // 要求された GDI 描画オブジェクト生成オブジェクトを元に GDI 描画オブジェクトを取得
        public Tgdiobj GetGdiObject(Tcreator gparam)
        {
            // A null key creates nothing and returns null for reference types.
            if (gparam == null)
                return default(Tgdiobj);

            // 登録キーが既にテーブルに登録されているか
            Tgdiobj gobj;
            // Keys match by the parameter type's Equals and GetHashCode, so a parameter changed
            // after being added may no longer be found.
            if (table.ContainsKey(gparam))
            {
                // 登録されている場合はその値を返す
                gobj = table[gparam];
            }
            else
            {
                // 登録されていない場合は、GDI 描画オブジェクトを生成して、テーブルに登録して、その値を返す
                gobj = gparam.CreateGdiObject();
                table.Add(gparam, gobj);
            }
            return gobj;
        }

        // 全ての GDI 描画オブジェクトを破棄
        public void ReleaseGdiObjects()
        {
            foreach (KeyValuePair<Tcreator, Tgdiobj> pair in table)
                pair.Value.Dispose();
            table.Clear();
        }

        #region IDisposable Members

        public void Dispose()
        {
            ReleaseGdiObjects();
        }
        #endregion
    }
}
