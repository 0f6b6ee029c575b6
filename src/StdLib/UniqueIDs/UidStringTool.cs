/*
 * Returns the first decimal string, counting up, that no item (or no item's Uid) already holds,
 * for use as a fresh id. A string collection starts the count at its size and checks with
 * Contains; other inputs are scanned again on each try, so they must be re-enumerable. With n
 * items, one of the n + 1 values from the start is always free, so the loop ends.
 */
using System;
using System.Collections.Generic;

namespace WelmeRex.StdLib.UniqueIDs
{
    public class UidStringTool
    {
        public UidStringTool()
        {
        }

        public static string MakeUniqueID(IEnumerable<string> dats)
        {
            int dat_num_wk = 0;
            // A list of "0", "1" and "3" starts at 3, finds it taken and returns "4"; the same
            // items as a plain sequence return "2".
            if (dats is ICollection<string>) {
                ICollection<string> col = (ICollection<string>)dats;
                dat_num_wk = col.Count;
                while (true) {
                    string datkey_wk = dat_num_wk.ToString();
                    if (!col.Contains(datkey_wk))
                    {
                        return datkey_wk;
                    }
                    dat_num_wk++;
                }
            }
            while(true) {
                string datkey_wk = dat_num_wk.ToString();
                bool   is_equal = true;
                foreach(string dat in dats) {
                    if (datkey_wk == dat)
                    {
                        is_equal = false;
                        break;
                    }
                }

                if (is_equal) return datkey_wk;

                dat_num_wk++;
            }
        }

        public static string MakeUniqueID(IEnumerable<IUid<string>> dats)
        {
            int dat_num_wk = 0;
            if (dats is ICollection<IUid<string>>)
                dat_num_wk = ((ICollection<IUid<string>>)dats).Count;

            while (true)
            {
                string datkey_wk = dat_num_wk.ToString();
                bool is_equal = true;
                foreach (IUid<string> dat in dats)
                {
                    string uid_txt = dat.Uid;
                    if (datkey_wk == uid_txt)
                    {
                        is_equal = false;
                        break;
                    }
                }

                if (is_equal) return datkey_wk;

                dat_num_wk++;
            }
        }
    }
}
