/*
 * Pairs a Dictionary for lookup by key with a LinkedList that holds the same value objects in a
 * caller-controlled order, and keeps the two in step on each add, remove and replace. Nodes and
 * keys are found from a value by scanning for the same reference, so those lookups are linear and
 * SequenceKey, DeepClone and MemberCopy are quadratic in the count. The KeyComp delegate is
 * consulted only by the three-argument Replace, to decide whether the key changes.
 */
using System;
using System.Collections.Generic;

namespace WelmeRex.StdLib.ExCollections
{
	/// <summary>
	/// LinkedListとDictionaryで実装し、List<T>に近い操作を許可する。
	/// </summary>
	public class TSeqDicContainer<Tkey, Tval> where Tval : class
	{
		public delegate Tkey KeyGenerator(Dictionary<Tkey, Tval> d);
		public delegate bool KeyComp(Tkey k1, Tkey k2);

		/// <summary>
		/// ObjEquals fits KeyComp for any key type and throws NullReferenceException on a null k1.
		/// StrEquals fits only when Tkey is string.
		/// </summary>
		public static bool ObjEquals(Tkey k1, Tkey k2)
		{
			return k1.Equals(k2);
		}
		public static bool StrEquals(string k1, string k2)
		{
			return (k1 == k2);
		}

		protected LinkedList<Tval> seq;
		protected Dictionary<Tkey, Tval> dic;

		protected KeyComp key_equal;

		public class NotFoundInSeqException : System.Exception
		{
			public NotFoundInSeqException() : base()
			{
			}
			public NotFoundInSeqException(string s) : base(s)
			{
			}
		}

		public class ExistKeyInDicException : System.Exception
		{
			public ExistKeyInDicException() : base()
			{
			}
			public ExistKeyInDicException(string s) : base(s)
			{
			}
		}

		public TSeqDicContainer(KeyComp eq_method)
		{
			seq = new LinkedList<Tval>();
			dic = new Dictionary<Tkey, Tval>();
			key_equal = eq_method;
		}

		public LinkedList<Tval> Seq
		{
			get{ return seq; }
		}

		public Dictionary<Tkey, Tval> Dic
		{
			get{ return dic; }
		}

		public KeyComp KeyEquals
		{
			get
			{
				return key_equal;
			}
			set
			{
				key_equal = value;
			}
		}

		// dicとseqの末尾に追加する
		public LinkedListNode<Tval> Add(Tkey key, Tval val)
		{
			return AddLast(key, val);
		}
		public LinkedListNode<Tval> Add(Tval val, KeyGenerator kgen)
		{
			// The generator sees the live dictionary, so it can pick an unused key. If it returns
			// a key already present, dic.Add throws before anything is added.
			Tkey key = kgen(dic);
			return AddLast(key, val);
		}

		public LinkedListNode<Tval> AddFirst(Tkey key, Tval val)
		{
			// dic.Add runs first, so a duplicate key throws ArgumentException with seq still
			// unchanged.
			dic.Add(key, val);
			return seq.AddFirst(val);
		}

		public LinkedListNode<Tval> AddLast(Tkey key, Tval val)
		{
			dic.Add(key, val);
			return seq.AddLast(val);
		}

		/// <summary>
		/// Finds the node holding this very object. LinkedList.Find and Remove match by Equals and
		/// can take the node of another value that only compares equal.
		/// </summary>
		protected LinkedListNode<Tval> FindNode(Tval val)
		{
			for (LinkedListNode<Tval> node = seq.First; node != null; node = node.Next)
			{
				if (node.Value == val) return node;
			}
			return null;
		}

		protected void RemoveNode(Tval val)
		{
			LinkedListNode<Tval> node = FindNode(val);
			// A value missing from seq is ignored here, so Remove and ToFront still go on to
			// change dic or seq.
			if (node != null) seq.Remove(node);
		}

		public Tval Remove(Tkey key)
		{
			// An unknown key throws KeyNotFoundException from the indexer before either collection
			// changes.
			Tval v = dic[key];
			RemoveNode(v);
			dic.Remove(key);
			return v;
		}

		public Tval Remove(Tval val)
		{
			// Matches by reference, so an equal but different object throws KeyNotFoundException.
			// If one object is stored under two keys, the key the dictionary enumerates first is
			// removed.
			return Remove( GetKeyByVal(val) );
		}

		public Tval Remove(Tval val, IEqualityComparer<Tval> comp)
		{
			// Only the key is found with comp. Remove(key) then takes the stored object from dic,
			// so the node removed is the stored object's even when val is merely an equal copy.
			return Remove( GetKeyByVal(val, comp) );
		}

		/// <summary>
		/// 同一オブジェクトの値を線形探索してキーを返す
		/// </summary>
		public Tkey GetKeyByVal(Tval val)
		{
			foreach(KeyValuePair<Tkey, Tval> pair in dic)
			{
				// 同一オブジェクトであればおｋ
				if(val == pair.Value)
				{
					return pair.Key;
				}
			}

			throw new KeyNotFoundException("指定のオブジェクトは存在しません");
		}

		public Tkey GetKeyByVal(Tval val, IEqualityComparer<Tval> comp)
		{
			foreach (KeyValuePair<Tkey, Tval> pair in dic)
			{
				// 比較器で等しければおｋ
				if(comp.Equals(val, pair.Value))
				{
					return pair.Key;
				}
			}

			throw new KeyNotFoundException("指定のオブジェクトは存在しません");
		}

		public bool Replace(Tval old_val, Tval new_val)
		{
			// Both the node and the key are found by reference, so an equal copy that is not
			// stored returns false.
			LinkedListNode<Tval> node = FindNode(old_val);

			if(node == null)
			{
				return false;
			}

			// The key is found by reference, so it belongs to the same object the node holds. If
			// that object is in seq but not in dic, KeyNotFoundException propagates with nothing
			// changed.
			try
			{
				Tkey k = GetKeyByVal(old_val);
				dic[k] = new_val;

			}
			catch(KeyNotFoundException ex)
			{
				throw ex;
			}

			// ここに来たら、dicは完了しているので、seqだけ修正
			node.Value = new_val;
			
			return true;
		}

		/// <summary>
		/// keyで検索してデータを置き換える
		/// </summary>
		public Tval Replace(Tkey key, Tval new_val)
		{
			// An unknown key throws KeyNotFoundException, and a value missing from seq throws
			// NotFoundInSeqException. In both cases nothing is changed.
			Tval ret = dic[key];

			LinkedListNode<Tval> node = FindNode(ret);

			if(node == null)
			{
				throw new TSeqDicContainer<Tkey, Tval>.NotFoundInSeqException("指定のキーはseqに存在しません");
			}

			dic[key] = new_val;
			node.Value = new_val;
			return ret;
		}

		/// <summary>
		/// keyで検索してデータを置き換え、新しいkeyにする
		/// </summary>
		public Tval Replace(Tkey old_key, Tkey new_key, Tval new_val)
		{
			// 同じでは単にReplaceと同じ
			if(KeyEquals(old_key, new_key))
			{
				// When the keys compare equal under KeyComp, the entry keeps its old key and only
				// the value is swapped.
				return Replace(old_key, new_val);
			}

			// new_keyがすでにあればException
			if(dic.ContainsKey(new_key))
			{
				throw new TSeqDicContainer<Tkey, Tval>.ExistKeyInDicException("指定のキーはすでに存在しています");
			}

			Tval ret = dic[old_key];

			LinkedListNode<Tval> node = FindNode(ret);

			if(node == null)
			{
				throw new TSeqDicContainer<Tkey, Tval>.NotFoundInSeqException("指定のキーはseqに存在しません");
			}

			// dicのほうを置き換えて
			dic.Remove(old_key);
			// The node keeps its place in seq, so the renamed entry stays where the old one was in
			// the order.
			dic.Add(new_key, new_val);

			// seqのほう
			node.Value = new_val;
			
			return ret;
		}

		public bool Replace(IEnumerable<Tval> olds, IEnumerable<Tval> news)
		{
			IEnumerator<Tval> olde = olds.GetEnumerator();
			IEnumerator<Tval> newe = news.GetEnumerator();

			while(olde.MoveNext())
			{
				// Items are paired by position. If one replacement fails, the method throws, but
				// the replacements before it stay.
				newe.MoveNext();

				if(!Replace(olde.Current, newe.Current))
				{
					throw new TSeqDicContainer<Tkey, Tval>.NotFoundInSeqException("指定のデータはseqに存在しません");
				}

			}

			return true;
		}

		public void ToFront(Tkey k)
		{
			Tval v = dic[k];
			RemoveNode(v);
			// Only seq changes; dic is untouched. If the value was missing from seq, it is added
			// rather than moved.
			seq.AddFirst(v);
		}

		public void ToBack(Tkey k)
		{
			Tval v = dic[k];
			RemoveNode(v);
			seq.AddLast(v);
		}

		public List<Tkey> SequenceKey()
		{
			// Each key is found by scanning dic, so for n entries this costs about n squared
			// comparisons.
			List<Tkey> lst = new List<Tkey>(seq.Count);
			for(LinkedListNode<Tval> node = seq.First;node != null;node = node.Next)
			{
				Tval val = node.Value;
				Tkey key = GetKeyByVal(val);
				lst.Add(key);
			}

			return lst;
		}

		public bool SetSequence(List<Tkey> lst)
		{
			// seq is rebuilt purely from the list. Keys left out drop out of the order but stay in
			// dic, and a key listed twice puts its value in seq twice. An unknown key throws
			// KeyNotFoundException after seq has already been cleared.
			seq.Clear();

			foreach(Tkey key in lst)
			{
				Tval val = dic[key];
				seq.AddLast(val);
			}

			return true;
		}

		public TSeqDicContainer<Tkey, Tval> DeepClone()
		{
			TSeqDicContainer<Tkey, Tval> ret = new TSeqDicContainer<Tkey, Tval>(this.KeyEquals);

			// seqを元にdicとseqを再生成する
			for (LinkedListNode<Tval> node = seq.First; node != null; node = node.Next)
			{
				Tval val = node.Value;
				// Every value must implement ICloneable; otherwise the as cast yields null and
				// Clone throws NullReferenceException. Keys are reused as they are, and entries
				// are added in seq order.
				Tval val2 = (Tval)((val as System.ICloneable).Clone());
				Tkey key = GetKeyByVal(val);
				ret.Add(key, val2);
			}

			return ret;
		}

		public void MemberCopy(TSeqDicContainer<Tkey, Tval> src)
		{
			// The result shares value objects with src; only the collections themselves are
			// rebuilt.
			seq.Clear();
			dic.Clear();

			this.KeyEquals = src.KeyEquals;

			// seqを元にdicとseqを再生成する
			for (LinkedListNode<Tval> node = src.seq.First; node != null; node = node.Next)
			{
				Tval val = node.Value;
				Tkey key = src.GetKeyByVal(val);
				this.Add(key, val);
			}
		}

		public Tval[] ToArray()
		{
			// An empty container yields null, not an empty array.
			if(seq.Count == 0)
			{
				return null;
			}

			Tval[] tmp = new Tval[seq.Count];

			int c = 0;
			LinkedListNode<Tval> node = seq.First;
			while(node != null)
			{
				tmp[c] = node.Value;
				node = node.Next;
				c++;
			}

			return tmp;
		}

		/// <summary>
		/// Tval型の値をすべて引数にしたデリゲートをコールする
		/// 古い値でコレクションを作る場合に有効だと思われる
		/// </summary>
		public void ForEach(Action<Tval> act)
		{
			for (LinkedListNode<Tval> node = seq.First; node != null; node = node.Next)
			{
				Tval val = node.Value;
				// 戻り値がないActionのデリゲートを実行する
				act(val);
			}
		}

		/// <summary>
		/// Tval型の値をすべて引数にしたデリゲートを逆順にコールする
		/// 古い値でコレクションを作る場合に有効だと思われる
		/// </summary>
		public void ForEachReverse(Action<Tval> act)
		{
			for (LinkedListNode<Tval> node = seq.Last; node != null; node = node.Previous)
			{
				Tval val = node.Value;
				// 戻り値がないActionのデリゲートを実行する
				act(val);
			}
		}

		public static void ForEach<T>(LinkedList<T> lst, Action<T> act)
		{
			for (LinkedListNode<T> node = lst.First; node != null; node = node.Next)
			{
				T val = node.Value;
				// 戻り値がないActionのデリゲートを実行する
				act(val);
			}
		}

		public static void ForEachReverse<T>(LinkedList<T> lst, Action<T> act)
		{
			for (LinkedListNode<T> node = lst.Last; node != null; node = node.Previous)
			{
				T val = node.Value;
				// 戻り値がないActionのデリゲートを実行する
				act(val);
			}
		}

		/// <summary>
		/// Values arrive in the dictionary's own enumeration order, not in any sequence order.
		/// </summary>
		public static void ForEach<K, V>(Dictionary<K, V> d, Action<V> act)
		{
			// コレクションを回り、デリゲートをコールする
			foreach (KeyValuePair<K, V> pair in d)
			{
				act(pair.Value);
			}
		}

	}
}
