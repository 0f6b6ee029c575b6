using System.Collections;
using System.Collections.Generic;

namespace WelmeRex.StdLib.ExCollections
{
    public static class CollectionUtil
    {
        /// <summary>
        /// null または empty 確認
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(ICollection col)
        {
            // Null counts as empty, so callers need no separate null check.
            if (col == null) return true;

            if (col.Count == 0) return true;

            return false;
        }
    }
}
