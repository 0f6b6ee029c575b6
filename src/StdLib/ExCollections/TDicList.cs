/*
 * Pairs a dictionary for key lookup with a List that fixes the order of the values. The add,
 * remove and replace methods write both, so they keep holding the same instances. A value's
 * position comes from GetIdxByVal, a reference-identity scan that returns -1 when the value is
 * absent. Keys for a value also come from a scan of the dictionary by reference. Replacements
 * write into the found index, so an element keeps its position.
 */
using System;
using System.Collections.Generic;

namespace WelmeRex.StdLib.ExCollections
{
    /// <summary>
    /// 辞書 + リストによる、双方向管理の提供
    /// ＬｉｓｔはList<T>を使用
    /// </summary>
    /// <typeparam name="Tkey"></typeparam>
    /// <typeparam name="Tval"></typeparam>
    public class TDicList<Tkey, Tval> where Tval : class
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
        /// Holds the values in the order the caller controls; the indices from GetIdxByVal point
        /// into it.
        /// </summary>
        protected List<Tval> seq;

        /// <summary>
        /// Key-to-value map that uses Tkey's default equality, independent of key_equal.
        /// </summary>
        protected Dictionary<Tkey, Tval> dic;

        /// <summary>
        /// Only the three-argument Replace consults it; DeepClone and MemberCopy pass it on to the
        /// new table.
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
            // A null k1 throws NullReferenceException.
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
            // Can be bound as a KeyComp only when Tkey is string; compares the contents, and two
            // nulls count as equal.
            return ((string)k1 == (string)k2);
        }

        #endregion

        #region コンストラクタ

        public TDicList(KeyComp eq_method)
        {
            seq = new List<Tval>();
            dic = new Dictionary<Tkey, Tval>();
            key_equal = eq_method;
        }

        public TDicList(KeyComp eq_method, int itm_num)
        {
            // Both collections are preallocated for itm_num items; a negative count throws
            // ArgumentOutOfRangeException.
            seq = new List<Tval>(itm_num);
            dic = new Dictionary<Tkey, Tval>(itm_num);
            key_equal = eq_method;
        }

        #endregion

        #region メンバ関数

        /*
         * プロパティ
        */
        /***************************************************/
        public List<Tval> Seq { get { return seq; } }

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
        public void Add(Tkey key, Tval val)
        {
            this.AddLast(key, val);
        }

        /// <summary>
        /// キー生成デリゲートと値で追加
        /// </summary>
        /// <param name="val"></param>
        /// <param name="kgen"></param>
        public void Add(Tval val, KeyGenerator kgen)
        {
            // The generator sees the live dictionary to pick an unused key; a duplicate it returns
            // still makes dic.Add throw ArgumentException before the list changes.
            Tkey key = kgen(this.dic);
            this.AddLast(key, val);
        }

        /// <summary>
        /// リストと辞書の先頭に追加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void AddFirst(Tkey key, Tval val)
        {
            // The dictionary add runs first so that a duplicate or null key throws before the list
            // grows; inserting at 0 shifts every element, so each front add costs time in
            // proportion to the count.
            dic.Add(key, val);
            seq.Insert(0, val);
        }

        /// <summary>
        /// リストと辞書の最後に追加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void AddLast(Tkey key, Tval val)
        {
            dic.Add(key, val);
            seq.Add(val);
        }

        /// <summary>
        /// リストと辞書から削除
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Tval Remove(Tkey key)
        {
            // An absent key throws KeyNotFoundException from the indexer before anything changes.
            Tval val = dic[key];
            // The list entry is found by reference, so only this key's instance is removed.
            int idx = this.GetIdxByVal(val);
            // If the instance is missing from the list, idx is -1 and only the dictionary entry
            // goes.
            if (idx >= 0) seq.RemoveAt(idx);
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
            // The key is matched by reference, so an equal but distinct object throws
            // KeyNotFoundException.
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
            // The comparer picks the dictionary entry; the list entry is then removed by reference
            // to the stored instance.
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
            foreach (KeyValuePair<Tkey, Tval> item in dic)
            {
                // Tval is constrained to class, so == compares references, and a call may scan the
                // whole dictionary.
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
                if (comp.Equals(val, item.Value)) return item.Key;
            }
            throw new KeyNotFoundException("指定のオブジェクトは存在しません");
        }

        /// <summary>
        /// リスト内の一致する要素のインデックスを返す
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public int GetIdxByVal(Tval val)
        {
            // Compares by reference rather than Equals, so a distinct but equal object gives -1;
            // with seq [A, B, C], GetIdxByVal(C) returns 2.
            for (int i = 0; i < this.seq.Count; i++)
            {
                if (this.seq[i] == val) return i;
            }
            return -1; //リストに存在しない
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
            // The index is found before the key so that a value absent from the list returns false
            // with nothing written.
            int sel_idx = this.GetIdxByVal(old_val);
            if (sel_idx < 0) return false;// リストに存在しない

            try
            {
                // Both writes follow the key lookup, so if no key holds this exact instance,
                // KeyNotFoundException escapes with both collections unchanged.
                Tkey key = this.GetKeyByVal(old_val);
                dic[key] = new_val;
                seq[sel_idx] = new_val;
            }
            catch (KeyNotFoundException e)//例外再送出
            {
                throw e;
            }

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
            // NotFoundInSeqException, each before any write; the old value's index is reused and
            // the old value returned.
            Tval old_val = dic[key];
            int seq_idx = this.GetIdxByVal(old_val);

            if (seq_idx < 0)
                throw new NotFoundInSeqException("指定のキーはseqに存在しません");

            dic[key] = new_val;//辞書要素の置き換え

            seq[seq_idx] = new_val;//リスト要素の置き換え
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
            // When the comparer calls the keys equal, the two-argument path runs and the old key
            // object stays.
            if (this.KeyEquals(old_key, new_key)) return this.Replace(old_key, new_val);
            // Every check comes before the first write, so a throw leaves both collections
            // unchanged. Example: with "a" mapped to A at index 1, Replace("a", "b", B) maps "b"
            // to B, puts B at index 1 and returns A.
            if (dic.ContainsKey(new_key))
                throw new ExistKeyInDicException("指定のキーはすでに存在しています");

            Tval old_val = dic[old_key];
            int seq_idx = this.GetIdxByVal(old_val);

            if (seq_idx < 0)
                throw new NotFoundInSeqException("指定のキーはseqに存在しません");

            dic.Remove(old_key);
            dic.Add(new_key, new_val);
            seq[seq_idx] = new_val;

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
            // Items are paired by position through the value-based Replace; pairs done before a
            // failure stay replaced when NotFoundInSeqException is thrown, and leftover items in
            // news are ignored.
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
            // List.Remove drops the first element equal under Tval's default equality, which is
            // Equals if overridden; the value is then inserted at index 0, shifting the rest.
            Tval val = dic[k];
            seq.Remove(val);
            seq.Insert(0, val);
        }

        /// <summary>
        /// 指定キーの要素を後方へ移動
        /// </summary>
        /// <param name="k"></param>
        public void ToBack(Tkey k)
        {
            Tval val = dic[k];
            seq.Remove(val);
            seq.Add(val);
        }

        /// <summary>
        /// リスト内の並びに対応したキーの並びを返す
        /// </summary>
        /// <returns></returns>
        public List<Tkey> SequenceKey()
        {
            // Each value needs a dictionary scan, so n values take up to n×n comparisons; an
            // instance stored under two keys reports the same key at both positions.
            List<Tkey> keys = new List<Tkey>(seq.Count);
            foreach (Tval val in this.seq)
            {
                Tkey key = this.GetKeyByVal(val);
                keys.Add(key);
            }

            return keys;
        }

        /// <summary>
        /// リスト内の並びをlstのキー順に置き換える
        /// </summary>
        /// <param name="lst"></param>
        public void SetSequence(List<Tkey> lst)
        {
            // Only the list is rebuilt, and the dictionary keeps every entry. Keys left out of lst
            // lose their place in the order, and a key given twice appears twice. A missing key
            // throws KeyNotFoundException after the clear, with only the earlier keys' values in
            // the list.
            seq.Clear();
            foreach (Tkey k in lst)
            {
                seq.Add(dic[k]);
            }
        }

        /// <summary>
        /// キーが異なる同一要素(ICloneを実装している物)を持つオブジェクトをディープコピーして返す
        /// 参照型でない物を含む参照型を持つ要素を含んでいる要素はコピーできない
        /// </summary>
        /// <returns></returns>
        public TDicList<Tkey, Tval> DeepClone()
        {
            // The copy shares the key comparer and key objects; the values are replaced by their
            // Clone results in list order.
            TDicList<Tkey, Tval> tbl =
                new TDicList<Tkey, Tval>(this.KeyEquals);

            foreach (Tval tmp in this.seq)
            {
                // A value without ICloneable turns the as-cast into null, so the Clone call throws
                // NullReferenceException.
                Tval clone_val = (Tval)(tmp as ICloneable).Clone();
                Tkey key = default(Tkey);
                bool found = false;
                // Looks for a key that holds this exact instance and is not yet used in the copy,
                // so an instance stored under two keys hands out each key once. Example: A under
                // keys 1 and 2 and listed twice gets one key for its first clone and the other for
                // its second.
                foreach (KeyValuePair<Tkey, Tval> item in dic)
                {
                    if (item.Value == tmp && !tbl.dic.ContainsKey(item.Key))
                    {
                        key = item.Key;
                        found = true;
                        break;
                    }
                }
                // When every matching key is already used, or no key holds the instance, the
                // fallback either returns a used key, making the Add throw ArgumentException, or
                // throws KeyNotFoundException itself.
                if (!found) key = this.GetKeyByVal(tmp);
                tbl.Add(key, clone_val);
            }

            return tbl;
        }

        /// <summary>
        /// srcの同一参照をコピー
        /// </summary>
        /// <returns></returns>
        public void MemberCopy(TDicList<Tkey, Tval> src)
        {
            // Clearing first discards this table's contents. The table then shares src's value
            // references in src's list order, each under the key that src's reverse lookup
            // returns.
            seq.Clear();
            dic.Clear();
            this.KeyEquals = src.KeyEquals;

            foreach (Tval tmp in src.seq)
            {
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
            // An empty list gives null rather than an empty array.
            if (seq.Count == 0) return null;

            Tval[] ret = new Tval[seq.Count];
            for (int i = 0; i < seq.Count; i++)
            {
                ret[i] = seq[i];
            }

            return ret;
        }

        /// <summary>
        /// リストに対し、指定のデリゲートを適応する
        /// </summary>
        /// <param name="act"></param>
        public void ForEach(Action<Tval> act)
        {
            // act must not add or remove list elements, because a List enumerator throws
            // InvalidOperationException after a change.
            foreach (Tval tmp in seq)
            {
                act(tmp);
            }
        }

        /// <summary>
        /// リストに対し、指定のデリゲートを後ろから適応する
        /// </summary>
        /// <param name="act"></param>
        public void ForEachReverse(Action<Tval> act)
        {
            for (int i = seq.Count - 1; i >= 0; i--)
            {
                Tval tmp = seq[i];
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
        public static void ForEach<T>(List<T> lst, Action<T> act)
        {
            foreach (T tmp in lst)
            {
                act(tmp);
            }
        }

        /// <summary>
        /// 指定したリストに対し、指定のデリゲートを後ろから適応する
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="act"></param>
        public static void ForEachReverse<T>(List<T> lst, Action<T> act)
        {
            for (int i = lst.Count - 1; i >= 0; i--)
            {
                T tmp = lst[i];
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
            // Values arrive in dictionary enumeration order, unrelated to list order.
            foreach (KeyValuePair<K, V> tmp in d)
            {
                act(tmp.Value);
            }
        }

        #endregion
    }
}
