/*
 * Tests TDicList and TDicLinkedList, which hold both a dictionary by key and an ordered sequence
 * of the same values. Helpers build a collection from keys with a Cell named after each key, so
 * Names(Seq) shows the sequence order and Dic.Keys shows the dictionary. The tests cover rejected
 * duplicate keys leaving both parts unchanged, reordering with ToBack, ToFront and SetSequence,
 * removal, the exceptions for keys not found, and Replace keeping an entry's place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelmeRex.StdLib.ExCollections;
using Xunit;

namespace WelmeRex.Tests
{
    public class StdLibTests
    {
        private sealed class Cell
        {
            public readonly string Name;
            public Cell(string name) { Name = name; }
        }

        private static string Names(IEnumerable<Cell> cells)
        {
            return string.Join(",", cells.Select(c => c.Name));
        }

        private static TDicList<string, Cell> DicList(params string[] keys)
        {
            // Both helpers pass the class's own StrEquals comparer for string keys.
            var d = new TDicList<string, Cell>(TDicList<string, Cell>.StrEquals);
            foreach (string k in keys) d.Add(k, new Cell(k));
            return d;
        }

        private static TDicLinkedList<string, Cell> DicLinkedList(params string[] keys)
        {
            var d = new TDicLinkedList<string, Cell>(TDicLinkedList<string, Cell>.StrEquals);
            foreach (string k in keys) d.Add(k, new Cell(k));
            return d;
        }

        // ---- TDicList (the edges of a shape: Add, Clear, Seq, Dic) ----

        [Fact]
        public void TDicList_DuplicateKeyThrowsAndChangesNothing()
        {
            var d = DicList("a", "b");
            Assert.Throws<ArgumentException>(() => d.Add("a", new Cell("x")));
            Assert.Equal("a,b", Names(d.Seq));
            Assert.Equal(new[] { "a", "b" }, d.Dic.Keys);
        }

        // ---- TDicLinkedList (the shapes of a drawing) ----

        [Fact]
        public void TDicLinkedList_KeepsListOrderAndMovesItems()
        {
            var d = DicLinkedList("a", "b", "c", "z");
            // Trace: a,b,c,z; ToBack("z") leaves it last; ToFront("c") then gives c,a,b,z.
            d.ToBack("z");
            d.ToFront("c");
            Assert.Equal("c,a,b,z", Names(d.Seq));
            Assert.Equal(new[] { "c", "a", "b", "z" }, d.SequenceKey());

            var seen = new List<Cell>();
            d.ForEach(seen.Add);
            Assert.Equal("c,a,b,z", Names(seen));

            // SetSequence with a subset returns true and shortens only the sequence: the
            // dictionary still holds all four entries, including a and z.
            Assert.True(d.SetSequence(new List<string> { "b", "c" }));
            Assert.Equal("b,c", Names(d.Seq));
            Assert.Equal(4, d.Dic.Count);
        }

        [Fact]
        public void TDicLinkedList_RemoveTakesTheEntryOutOfListAndDictionary()
        {
            var d = DicLinkedList("a", "b", "c");
            // Remove returns the removed value.
            Assert.Equal("b", d.Remove("b").Name);
            Assert.Equal("a,c", Names(d.Seq));
            Assert.Equal(new[] { "a", "c" }, d.Dic.Keys);
        }

        [Fact]
        public void TDicLinkedList_DuplicateKeyThrowsAndChangesNothing()
        {
            var d = DicLinkedList("a", "b");
            Assert.Throws<ArgumentException>(() => d.Add("a", new Cell("x")));
            // Renaming "a" to the existing key "b" is refused with ExistKeyInDicException, and the
            // order checks below show neither call moved anything.
            Assert.Throws<TDicLinkedList<string, Cell>.ExistKeyInDicException>(
                () => d.Replace("a", "b", new Cell("x")));

            Assert.Equal("a,b", Names(d.Seq));
            Assert.Equal(new[] { "a", "b" }, d.SequenceKey());
        }

        [Fact]
        public void TDicLinkedList_NotFoundPathsThrow()
        {
            var d = DicLinkedList("a", "b", "c");
            Assert.Throws<KeyNotFoundException>(() => d.Remove("x"));
            Assert.Throws<KeyNotFoundException>(() => d.Replace("x", new Cell("x")));

            // in the dictionary but no longer in the list
            d.SetSequence(new List<string> { "a", "c" });
            // "b" is still in the dictionary, so Replace reports NotFoundInSeqException rather
            // than KeyNotFoundException, and the stored value is left untouched.
            Assert.Throws<TDicLinkedList<string, Cell>.NotFoundInSeqException>(() => d.Replace("b", new Cell("B")));
            Assert.Throws<TDicLinkedList<string, Cell>.NotFoundInSeqException>(() => d.Replace("b", "q", new Cell("B")));
            Assert.Equal("b", d.Dic["b"].Name);
        }

        [Fact]
        public void TDicLinkedList_ReplaceKeepsThePositionInTheList()
        {
            var d = DicLinkedList("a", "b", "c");
            // Replace returns the value it took out.
            Assert.Equal("c", d.Replace("c", new Cell("C")).Name);
            // Renaming keeps the first place in the sequence under the new key "k" and drops "a"
            // from the dictionary.
            Assert.Equal("a", d.Replace("a", "k", new Cell("K")).Name); // renamed key
            Assert.Equal("b", d.Replace("b", "b", new Cell("B")).Name); // same key: plain replace

            Assert.Equal("K,B,C", Names(d.Seq));
            Assert.Equal(new[] { "k", "b", "c" }, d.SequenceKey());
            Assert.False(d.Dic.ContainsKey("a"));
        }
    }
}
