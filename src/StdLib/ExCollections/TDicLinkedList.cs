/*
 * Keeps each value in a dictionary for lookup by key and in a linked list for an order the caller
 * controls. The add, remove and replace methods write both collections, so they keep holding the
 * same instances. Finding the key for a value scans the dictionary and matches by reference. One
 * instance stored under two keys therefore reports whichever key the dictionary enumerates first.
 * Seq and Dic expose the live collections, and edits made through them bypass this pairing.
 */
using System;
using System.Collections.Generic;

namespace WelmeRex.StdLib.ExCollections
{
    /// <summary>
    /// 辞書 + リストによる、双方向管理の提供
    /// ＬｉｓｔはLinkedList<T>を使用
    /// </summary>
    /// <typeparam name="Tkey"></typeparam>
    /// <typeparam name="Tval"></typeparam>
    public class TDicLinkedList<Tkey, Tval> where Tval : class
    {
        #region define

        /// <summary>
        /// デリゲート型：独自Key比較定義
        /// </summary>
        /// <param name="k1"></param>
        /// <param name="k2"></param>
        /// <returns></returns>
        public delegate bool KeyComp(Tkey k1, Tkey k2);

        /// <summary>
        /// デリゲート型：Key生成デリゲート
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public delegate Tkey KeyGenerator(Dictionary<Tkey, Tval> d);

        /// <summary>
        /// 例外型：リスト上の要素を必要とする操作時に、要素が見つからなかった場合
        /// </summary>
        public class NotFoundInSeqException : Exception
        {
            public NotFoundInSeqException() { }
            public NotFoundInSeqException(string s) : base(s) { }
        }

        /// <summary>
        /// 例外型：追加時に辞書にキーが存在した場合
        /// </summary>
        public class ExistKeyInDicException : Exception
        {
            public ExistKeyInDicException() { }
            public ExistKeyInDicException(string s) : base(s) { }
        }

        #endregion

        #region メンバ

        /// <summary>
        /// Holds the values in the order the caller controls; the nodes returned by the add methods
        /// belong to this list.
        /// </summary>
        protected LinkedList<Tval> seq;

        /// <summary>
        /// Key-to-value map that uses Tkey's default equality; key_equal plays no part in its
        /// lookups.
        /// </summary>
        protected Dictionary<Tkey, Tval> dic;

        /// <summary>
        /// Only the three-argument Replace consults it, to decide whether a key really changes;
        /// DeepClone and MemberCopy carry it over.
        /// </summary>
        protected KeyComp key_equal;

        #endregion

        #region キー比較デリゲート用デフォルト比較メソッド群

        /// <summary>
        /// Object型：比較
        /// </summary>
        /// <param name="k1"></param>
        /// <param name="k2"></param>
        /// <returns></returns>
        public static bool ObjEquals(Tkey k1, Tkey k2)
        {
            // Calls Equals on k1, so a null k1 throws NullReferenceException.
            return (k1.Equals(k2));
        }

        /// <summary>
        /// String型：比較
        /// </summary>
        /// <param name="k1"></param>
        /// <param name="k2"></param>
        /// <returns></returns>
        public static bool StrEquals(string k1, string k2)
        {
            // Usable as a KeyComp only when Tkey is string; compares the string contents, and two
            // nulls count as equal.
            return ((string)k1 == (string)k2);
        }

        #endregion

        #region コンストラクタ

        public TDicLinkedList(KeyComp eq_method)
            : base()
        {
            seq = new LinkedList<Tval>();
            dic = new Dictionary<Tkey, Tval>();
            key_equal = eq_method;
        }

        #endregion

        #region メンバ関数

        /*
         * プロパティ
        */
        /***************************************************/
        public LinkedList<Tval> Seq { get { return seq; } }

        public Dictionary<Tkey, Tval> Dic { get { return dic; } }

        public KeyComp KeyEquals { get { return key_equal; } set { key_equal = value; } }

        /***************************************************/

        /*
         * アクセサ
        */
        /***************************************************/
        /// <summary>
        /// キーと値で追加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public LinkedListNode<Tval> Add(Tkey key, Tval val)
        {
            // Plain adds go through AddLast, so they append to the end of the order.
            return this.AddLast(key, val);
        }

        /// <summary>
        /// キー生成デリゲートと値で追加
        /// </summary>
        /// <param name="val"></param>
        /// <param name="kgen"></param>
        public LinkedListNode<Tval> Add(Tval val, KeyGenerator kgen)
        {
            // The generator receives the live dictionary so it can pick an unused key; a key
            // already present still makes dic.Add throw ArgumentException.
            Tkey key = kgen(this.dic);
            return this.AddLast(key, val);
        }

        /// <summary>
        /// リストと辞書の先頭に追加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public LinkedListNode<Tval> AddFirst(Tkey key, Tval val)
        {
            // The dictionary is written first because Dictionary.Add throws ArgumentException on a
            // duplicate key and ArgumentNullException on a null key, which leaves the list
            // untouched and both collections in step.
            dic.Add(key, val);
            return seq.AddFirst(val);
        }

        /// <summary>
        /// リストと辞書の最後に追加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public LinkedListNode<Tval> AddLast(Tkey key, Tval val)
        {
            dic.Add(key, val);
            return seq.AddLast(val);
        }

        /// <summary>
        /// リストと辞書から削除
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Tval Remove(Tkey key)
        {
            // An absent key makes the indexer throw KeyNotFoundException before anything changes;
            // LinkedList.Remove then drops the first node equal to val under Tval's default
            // equality.
            Tval val = dic[key];
            seq.Remove(val);
            dic.Remove(key);
            return val;
        }

        /// <summary>
        /// リストに存在する最初の要素を削除
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public Tval Remove(Tval val)
        {
            // The key is matched by reference identity, so an equal but distinct object throws
            // KeyNotFoundException; the comparer overload matches by content instead.
            return this.Remove(this.GetKeyByVal(val));//取得した値を削除
        }

        /// <summary>
        /// 比較デリゲートを使用して、リストに存在する最初の要素を削除
        /// </summary>
        /// <param name="val"></param>
        /// <param name="comp"></param>
        /// <returns></returns>
        public Tval Remove(Tval val, IEqualityComparer<Tval> comp)
        {
            // The comparer chooses the dictionary entry; Remove(Tkey) then removes the list node
            // by the stored value.
            return this.Remove(this.GetKeyByVal(val, comp));//取得した値を削除
        }

        /// <summary>
        /// リストと辞書からクリア
        /// </summary>
        public void Clear()
        {
            seq.Clear();
            dic.Clear();
        }

        /// <summary>
        /// 指定の値に対応するキーを辞書内から検索し返す
        /// dicが先頭から検索する以上、valが重複してできる可能性があるので注意
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public Tkey GetKeyByVal(Tval val)
        {
            // Tval is constrained to class, so == compares references, and each call may scan the
            // whole dictionary.
            foreach (KeyValuePair<Tkey, Tval> item in dic)
            {
                if (val == item.Value) return item.Key;
            }
            throw new KeyNotFoundException("指定のオブジェクトは存在しません");
        }

        /// <summary>
        /// 比較子を使って指定の値に対応するキーを辞書内から検索し返す
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public Tkey GetKeyByVal(Tval val, IEqualityComparer<Tval> comp)
        {
            foreach (KeyValuePair<Tkey, Tval> item in dic)
            {
                // The searched value is passed first and the stored value second; the first match
                // in dictionary enumeration order wins.
                if (comp.Equals(val, item.Value)) return item.Key;
            }
            throw new KeyNotFoundException("指定のオブジェクトは存在しません");
        }

        /// <summary>
        /// リスト内で最初に見つけたold_valをnew_valに置き換える
        /// 対応するdic要素も置き換える
        /// </summary>
        /// <param name="old_val"></param>
        /// <param name="new_val"></param>
        /// <returns></returns>
        public bool Replace(Tval old_val, Tval new_val)
        {
            // The list is searched first so that a value absent from it returns false with nothing
            // written.
            LinkedListNode<Tval> nod = seq.Find(old_val);
            if (nod == null) return false;// リストに存在しない

            try
            {
                // The list node is rewritten only after this succeeds, so if no key holds this
                // exact instance, KeyNotFoundException escapes with both collections unchanged.
                Tkey key = this.GetKeyByVal(old_val);
                dic[key] = new_val;
            }
            catch (KeyNotFoundException e)//例外再送出
            {
                throw e;
            }
            nod.Value = new_val;//リスト要素の置き換え

            return true;
        }

        /// <summary>
        /// キーを検索し、リストと辞書両方の要素の値をnewに置き換える
        /// </summary>
        /// <param name="key"></param>
        /// <param name="new_val"></param>
        /// <returns></returns>
        public Tval Replace(Tkey key, Tval new_val)
        {
            // An absent key throws KeyNotFoundException, and a value missing from the list throws
            // NotFoundInSeqException, each before any write; the node keeps its position and the
            // previous value is returned.
            Tval old_val = dic[key];
            LinkedListNode<Tval> node = seq.Find(old_val);

            if (node == null)
                throw new NotFoundInSeqException("指定のキーはseqに存在しません");

            dic[key] = new_val;//辞書要素の置き換え
            node.Value = new_val;//リスト要素の置き換え

            return old_val;
        }

        /// <summary>
        /// ．Net Framework は　Dictionaryのキーの書き換えをサポートしていないので、一時削除と追加を行う
        /// </summary>
        /// <param name="old_key"></param>
        /// <param name="new_key"></param>
        /// <param name="new_val"></param>
        /// <returns></returns>
        public Tval Replace(Tkey old_key, Tkey new_key, Tval new_val)
        {
            // When the comparer calls the keys equal, the two-argument path runs, which keeps the
            // old key object in the dictionary.
            if (this.KeyEquals(old_key, new_key)) return this.Replace(old_key, new_val);
            // Every check runs before the first write, so a throw leaves both collections
            // unchanged. Example: with "a" mapped to A, Replace("a", "b", B) maps "b" to B, puts B
            // at A's former list position and returns A.
            if (dic.ContainsKey(new_key))
                throw new ExistKeyInDicException("指定のキーはすでに存在しています");

            Tval old_val = dic[old_key];
            LinkedListNode<Tval> nod = seq.Find(old_val);

            if (nod == null)
                throw new NotFoundInSeqException("指定のキーはseqに存在しません");

            dic.Remove(old_key);
            dic.Add(new_key, new_val);
            nod.Value = new_val;

            return old_val;
        }

        /// <summary>
        /// 複数要素のReplaceを呼び出す
        /// </summary>
        /// <param name="olds"></param>
        /// <param name="news"></param>
        /// <returns></returns>
        public bool Replace(IEnumerable<Tval> olds, IEnumerable<Tval> news)
        {
            // Items are paired by position and each pair goes through the value-based Replace;
            // pairs done before a failure stay replaced when NotFoundInSeqException is thrown, and
            // extra items in news are ignored.
            IEnumerator<Tval> o_eum = olds.GetEnumerator();
            IEnumerator<Tval> n_eum = news.GetEnumerator();

            while (o_eum.MoveNext())
            {
                n_eum.MoveNext();
                if (!this.Replace(o_eum.Current, n_eum.Current))
                {
                    throw new NotFoundInSeqException("指定のデータはseqに存在しません");
                }
            }

            return true;
        }

        /// <summary>
        /// 指定キーの要素を先頭へ移動
        /// </summary>
        /// <param name="k"></param>
        public void ToFront(Tkey k)
        {
            // The key must exist or the indexer throws; the value is unlinked and a new node is
            // created at the head, so a node handed out earlier for it is no longer in the list.
            Tval val = dic[k];
            seq.Remove(val);
            seq.AddFirst(val);
        }

        /// <summary>
        /// 指定キーの要素を後方へ移動
        /// </summary>
        /// <param name="k"></param>
        public void ToBack(Tkey k)
        {
            // Mirrors ToFront but relinks the value at the tail.
            Tval val = dic[k];
            seq.Remove(val);
            seq.AddLast(val);
        }

        /// <summary>
        /// リスト内の並びに対応したキーの並びを返す
        /// </summary>
        /// <returns></returns>
        public List<Tkey> SequenceKey()
        {
            // Each element needs a reverse scan of the dictionary, so n elements take up to n×n
            // comparisons, e.g. 100 elements up to 10,000.
            List<Tkey> keys = new List<Tkey>(seq.Count);
            for(LinkedListNode<Tval> nod=seq.First;nod!=null;nod=nod.Next)
            {
                Tval val = nod.Value;
                Tkey key = this.GetKeyByVal(val);
                keys.Add(key);
            }

            return keys;
        }

        /// <summary>
        /// リスト内の並びをlstのキー順に置き換える
        /// </summary>
        /// <param name="lst"></param>
        public bool SetSequence(List<Tkey> lst)
        {
            // Only the list is rebuilt, and the dictionary stays as it is. Keys are resolved after
            // the clear, so a missing key throws KeyNotFoundException with only the earlier keys'
            // values in the list. A key given twice puts its value in the list twice.
            seq.Clear();

            foreach (Tkey k in lst)
            {
                seq.AddLast(dic[k]);
            }

            return true;
        }

        /// <summary>
        /// キーが異なる同一要素(ICloneを実装している物)を持つオブジェクトをディープコピーして返す
        /// 参照型でない物を含む参照型を持つ要素を含んでいる要素はコピーできない
        /// </summary>
        /// <returns></returns>
        public TDicLinkedList<Tkey, Tval> DeepClone()
        {
            // The copy shares this table's key comparer and key objects, but each value is
            // replaced by its Clone result, so the copy's list and dictionary both point at the
            // new instances.
            TDicLinkedList<Tkey, Tval> tbl =
                new TDicLinkedList<Tkey, Tval>(this.KeyEquals);

            for(LinkedListNode<Tval> nod=seq.First;nod!=null;nod=nod.Next)
            {
                // A value that does not implement ICloneable turns the as-cast into null, and the
                // Clone call then throws NullReferenceException.
                Tval clone_val = (Tval)(nod.Value as ICloneable).Clone();
                // The key is looked up with the original value because the clone is a different
                // reference.
                Tkey key = this.GetKeyByVal(nod.Value);
                tbl.Add(key, clone_val);
            }

            return tbl;
        }

        /// <summary>
        /// srcの同一参照をコピー
        /// </summary>
        /// <returns></returns>
        public void MemberCopy(TDicLinkedList<Tkey, Tval> src)
        {
            // Clearing first drops this table's contents. The table then holds the same value
            // references as src, in src's list order, under the keys that src's reverse lookup
            // returns.
            seq.Clear();
            dic.Clear();
            this.KeyEquals = src.KeyEquals;

            for (LinkedListNode<Tval> nod = src.seq.First; nod != null; nod = nod.Next)
            {
                Tval tmp = nod.Value;
                Tkey key = src.GetKeyByVal(tmp);
                this.Add(key, tmp);
            }
        }

        /// <summary>
        /// リストの要素を配列に格納し返す
        /// </summary>
        /// <returns></returns>
        public Tval[] ToArray()
        {
            // An empty list gives null rather than an empty array, so callers must check for null.
            if (seq.Count == 0) return null;

            Tval[] ret = new Tval[seq.Count];
            int i = 0;
            LinkedListNode<Tval> nod = seq.First;
            while (nod != null)
            {
                ret[i] = nod.Value;
                nod = nod.Next;
                i++;
            }
            return ret;
        }

        /// <summary>
        /// リストに対し、指定のデリゲートを適応する
        /// </summary>
        /// <param name="act"></param>
        public void ForEach(Action<Tval> act)
        {
            for (LinkedListNode<Tval> nod = seq.First; nod != null; nod = nod.Next)
            {
                Tval tmp = nod.Value;
                act(tmp);
            }
        }

        /// <summary>
        /// リストに対し、指定のデリゲートを後ろから適応する
        /// </summary>
        /// <param name="act"></param>
        public void ForEachReverse(Action<Tval> act)
        {
            for (LinkedListNode<Tval> nod = seq.Last; nod != null; nod = nod.Previous)
            {
                Tval tmp = nod.Value;
                act(tmp);
            }
        }
        #endregion

        #region 全体メソッド

        /// <summary>
        /// 指定したリストに対し、指定のデリゲートを適応する
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="act"></param>
        public static void ForEach<T>(LinkedList<T> lst, Action<T> act)
        {
            // These static helpers are called through the closed generic type, e.g.
            // TDicLinkedList<int, string>.ForEach(list, act); T is independent of Tkey and Tval.
            for (LinkedListNode<T> nod = lst.First; nod != null; nod = nod.Next)
            {
                T tmp = nod.Value;
                act(tmp);
            }
        }

        /// <summary>
        /// 指定したリストに対し、指定のデリゲートを後ろから適応する
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="act"></param>
        public static void ForEachReverse<T>(LinkedList<T> lst, Action<T> act)
        {
            for (LinkedListNode<T> nod = lst.Last; nod != null; nod = nod.Previous)
            {
                T tmp = nod.Value;
                act(tmp);
            }
        }

        /// <summary>
        /// 指定したリストに対し、指定のデリゲートを適応する
        /// </summary>
        /// <param name="d"></param>
        /// <param name="act"></param>
        public static void ForEach<K, V>(Dictionary<K, V> d, Action<V> act)
        {
            // Values come in dictionary enumeration order, not in list order.
            foreach (KeyValuePair<K, V> tmp in d)
            {
                act(tmp.Value);
            }
        }

        #endregion
    }
}
