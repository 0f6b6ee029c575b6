/*
 * Groups values under keys kept in sorted order by a SortedList, each key holding a List of every
 * value added for it.
 */
using System.Collections.Generic;

namespace WelmeRex.StdLib.ExCollections
{
    public class TMultiSortedList<Tkey, Tval> : SortedList<Tkey, List<Tval>>
    {
        public TMultiSortedList() : base() { }

        /// <summary>
        /// 指定キーに対し、リスト形式で値をadd。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void Add(Tkey key, Tval val)
        {
            // An existing key appends, keeping duplicates in the order they were added; a new key
            // gets a one-item list.
            if (base.ContainsKey(key))
            {
                base[key].Add(val);
            }
            else
            {
                List<Tval> tmp = new List<Tval>();
                tmp.Add(val);
                base.Add(key, tmp);
            }

        }
    }
}
