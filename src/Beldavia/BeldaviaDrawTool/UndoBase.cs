/*
 * Stores shapes as byte arrays for undo and maps keyboard shortcuts to editor commands. ShapeData
 * writes one shape as a header, a count and the serialized shape. GetShapes reads that layout
 * back. The cursor overload also moves the shapes so that their centre lands near a point, on a
 * 200-unit step. ShortcutCommand keeps a key-to-command dictionary that can be filled with
 * defaults, shown as text, written to or read from a binary stream, and copied. Its stream layout
 * has a version value of 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.ShapeLib;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.Beldavia.BeldaviaShapes;
using System.IO;
using System.Runtime.Serialization;


namespace WelmeRex.Beldavia.BeldaviaDrawTool
{

    //Undo用図形データの格納
    [Serializable]
    class ShapeData : ISerializable
    {
        //コンストラクタ
        public ShapeData()
        {
            ShapeBinData = null;
        }
        //シリアライズからの復元
        public ShapeData(SerializationInfo info, StreamingContext context)
        {
            ShapeBinData = (byte[])info.GetValue("ShapeBinData", typeof(byte[]));
        }
        //図形のバイナリ保存データ
        public byte[] ShapeBinData
        {
            get;
            set;
        }

        //図形からデータを作製
        public bool CreateFromShape(ShapeBase shp)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter w = new BinaryWriter(ms))
                    {
                        AdtFileHeader fh = new AdtFileHeader();
                        fh.WriteHeader(w);

                        // The count is always 1 here, but GetShapes reads it as a general count
                        // and loops over it, so the layout could hold several shapes.
                        int imax = 1;
                        w.Write(imax);
                        // The serializer gets the header's version, so GetShapes can build a
                        // matching serializer from the version it reads back.
                        BeldaviaShapeSerializer ss = new BeldaviaShapeSerializer(fh.VerID);
                        ss.WriteShape(w, shp);

                        this.ShapeBinData = ms.ToArray();
                    }
                }
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        //図形リストを取得
        public List<ShapeBase> GetShapes()
        {
            List<ShapeBase> lst = null;

            try
            {
                using (MemoryStream ms = new MemoryStream(ShapeBinData))
                {
                    using (BinaryReader r = new BinaryReader(ms))
                    {
                        //ヘッダー読み込み
                        AdtFileHeader fh = new AdtFileHeader();
                        bool rc = fh.ReadHeader(r);
                        if (!rc) { return null; }
                        CustomFileHeader.ReadHeaderResult rcc = fh.GetResult();
                        if (rcc != CustomFileHeader.ReadHeaderResult.Success) { return null; }

                        int imax = r.ReadInt32();
                        lst = new List<ShapeBase>(imax);


                        BeldaviaShapeSerializer ss = new BeldaviaShapeSerializer(fh.ReadedVerID);
                        for (int i = 0; i < imax; ++i)
                        {
                            // The cast uses "as", so an object read back that is not a ShapeBase
                            // is added to the list as null.
                            ShapeBase shp = ss.ReadShape(r) as ShapeBase;
                            lst.Add(shp);
                        } // for(int i=0; i<imax; ++i)
                    } // using(BinaryReader r = new BinaryReader(ms))
                } // using (MemoryStream ms = new MemoryStream(ShapeBinData))
            }
            catch (System.Exception)
            {
                return null;
            }

            return lst;
        }

        //マウス位置へ図形を取得
        public List<ShapeBase> GetShapes(Point cp)
        {
            List<ShapeBase> srcs = GetShapes();
            Rectangle rng = VEShape.GetShapeRange(srcs);
            Point center = new Point(rng.X + (rng.Width / 2), rng.Y + (rng.Height / 2));

            Point moves = new Point(cp.X - center.X, cp.Y - center.Y);
            // Adding 100 and then dividing and multiplying by 200 in integers rounds the offset to
            // a step of 200. For example, a difference of 250 becomes 350, then 1, then 200.
            // Integer division truncates toward zero, so -250 becomes -150, then 0, then 0.
            moves.X += 100;
            moves.Y += 100;

            moves.X /= 200;
            moves.Y /= 200;
            moves.X *= 200;
            moves.Y *= 200;

            foreach (ShapeBase shp in srcs)
            {
                shp.MoveIndexed(moves, true);
            }

            return srcs;
        }

        //シリアライズ
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ShapeBinData", this.ShapeBinData);
        }
    }




    //ショートカットコマンド
    public class ShortcutCommand : ICopyMember , ICloneable
    {

        //コンストラクタ
        public ShortcutCommand()
        {
            Shortcuts = new Dictionary<System.Windows.Forms.Keys, Coms>();
        }

        //ショートカット群
        public Dictionary<System.Windows.Forms.Keys, Coms> Shortcuts
        {
            get;
            set;
        }

        //特定のキーが存在するか
        public bool IsExistShortcut(System.Windows.Forms.Keys k)
        {
            if (Shortcuts.ContainsKey(k))
            {
                return true;
            }
            return false;
        }

        //特定のキーのコマンドを返す
        public Coms GetShortcutCommand(System.Windows.Forms.Keys k)
        {
            return Shortcuts[k];
        }

        //デフォルト設定を作る
        public void CreateDefault()
        {
            Shortcuts.Clear();

            Shortcuts.Add(System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control, Coms.FileNew);
            Shortcuts.Add(System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control, Coms.FileOpen);
            Shortcuts.Add(System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control, Coms.FileSave);

            Shortcuts.Add(System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control, Coms.EditCopy);
            Shortcuts.Add(System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control, Coms.EditPaste);
            Shortcuts.Add(System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control, Coms.EditCut);

            Shortcuts.Add(System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control, Coms.EditUndo);
            Shortcuts.Add(System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control, Coms.EditRedo);

            Shortcuts.Add(System.Windows.Forms.Keys.Delete, Coms.EditDelete);
            Shortcuts.Add(System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control, Coms.EditProp);
            Shortcuts.Add(System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control, Coms.EditCustomData);

            Shortcuts.Add(System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control, Coms.ViewZoomIn);
            Shortcuts.Add(System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control, Coms.ViewZoomOut);
        }

        //コマンドから、キー文字列を作る
        public string ShortcutKeyStr(Coms com)
        {
            List<System.Windows.Forms.Keys> lst = new List<System.Windows.Forms.Keys>(8);
            foreach (var item in Shortcuts)
            {
                if (item.Value == com)
                {
                    lst.Add(item.Key);
                }
            }

            if (lst.Count == 0) { return ""; }

            List<string> keys = new List<string>(lst.Count);

            foreach (var item in lst)
            {
                StringBuilder sb = new StringBuilder();

                if ((item & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
                {
                    sb.Append("Ctrl+");
                }
                if ((item & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
                {
                    sb.Append("Shift+");
                }
                if ((item & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt)
                {
                    sb.Append("Alt+");
                }

                // The mask clears the Shift, Control and Alt flag bits (0x10000, 0x20000,
                // 0x40000), leaving only the key code, which was already written as text after the
                // modifier prefixes.
                System.Windows.Forms.Keys ks = (System.Windows.Forms.Keys)item & (System.Windows.Forms.Keys)unchecked((int)0xfff8ffff);
                sb.Append(ks.ToString());

                // A binding made only of modifiers leaves a key code of zero and is not listed.
                if ((int)ks != 0)
                {
                    keys.Add(sb.ToString());
                }
            }
            if (keys.Count == 0) { return ""; }

            StringBuilder sbs = new StringBuilder();
            sbs.Append(keys[0]);
            for (int i = 1; i < keys.Count; ++i)
            {
                sbs.Append(", ");
                sbs.Append(keys[i]);
            }
            return sbs.ToString();
        }

        //書き込み
        public void Write(BinaryWriter w)
        {
            int head = 1;
            w.Write(head);

            w.Write(Shortcuts.Count);
            foreach (System.Windows.Forms.Keys k in Shortcuts.Keys)
            {
                Coms c = Shortcuts[k];
                int ik = (int)k;
                int ic = (int)c;
                w.Write(ik);
                w.Write(ic);
            }
        }

        //読み込み
        //例外を投げます
        public void Read(BinaryReader r)
        {
            int head = r.ReadInt32();
            if (head != 1)
            {
                throw new VerException(typeof(ShortcutCommand));
            }

            int max = r.ReadInt32();
            Shortcuts = new Dictionary<System.Windows.Forms.Keys, Coms>(max);
            for (int i = 0; i < max; ++i)
            {
                int ik = r.ReadInt32();
                int ic = r.ReadInt32();

                System.Windows.Forms.Keys k = (System.Windows.Forms.Keys)ik;
                Coms c = (Coms)ic;
                Shortcuts.Add(k, c);
            }
        }

        //新規インスタンス作成と読み込み、独自データのみ
        public static ShortcutCommand ReadCreate(BinaryReader r)
        {
            ShortcutCommand shc = new ShortcutCommand();
            shc.Read(r);
            return shc;
        }


        //メンバーのコピー
        public bool CopyMember(object src)
        {
            if (!(src is ShortcutCommand))
            {
                return false;
            }

            ShortcutCommand shc = src as ShortcutCommand;
            if (shc.Shortcuts == null)
            {
                CreateDefault();
                return true;
            }
            Shortcuts = new Dictionary<System.Windows.Forms.Keys, Coms>(shc.Shortcuts.Count);
            foreach (System.Windows.Forms.Keys key in shc.Shortcuts.Keys)
            {
                Coms com = shc.Shortcuts[key];
                Shortcuts.Add(key, com);
            }

            return true;
        }

        //コピー
        public object Clone()
        {
            ShortcutCommand m = new ShortcutCommand();
            m.CopyMember(this);
            return m;
        }


        /// <summary>
        /// Gives the Japanese display name of a command. Unknown and any value with no case return
        /// "".
        /// </summary>
        public static string GetCommandName(Coms c)
        {
            switch (c)
            {
                case Coms.FileNew:
                    return "新規作成";
                case Coms.FileOpen:
                    return "ファイルを開く";
                case Coms.FileSave:
                    return "上書き保存";
                case Coms.FileSaveAs:
                    return "名前をつけて保存";

                case Coms.EditCopy:
                    return "コピー";
                case Coms.EditPaste:
                    return "貼り付け";
                case Coms.EditCut:
                    return "切り取り";

                case Coms.EditUndo:
                    return "元に戻す";
                case Coms.EditRedo:
                    return "やり直し";

                case Coms.EditDelete:
                    return "削除";
                case Coms.EditProp:
                    return "描画設定";
                case Coms.EditMoveFront:
                    return "最上面へ移動";
                case Coms.EditMoveBack:
                    return "最背面へ移動";
                case Coms.EditCustomData:
                    return "カスタムデータ設定";

                case Coms.ViewZoomIn:
                    return "拡大表示";
                case Coms.ViewZoomOut:
                    return "縮小表示";
            }

            return "";
        }


        //コマンド情報
        public enum Coms
        {
            Unknown=0,

            FileNew=100,
            FileOpen,
            FileSave,
            FileSaveAs,

            EditCopy=200,
            EditPaste,
            EditCut,

            EditUndo,
            EditRedo,

            EditDelete,
            EditProp=250,
            EditMoveFront,
            EditMoveBack,
            EditCustomData,

            ViewZoomIn=300,
            ViewZoomOut,
        }
    }

}
