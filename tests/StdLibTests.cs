using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.StdLib.ExIOs;
using Xunit;

namespace WelmeRex.Tests
{
    public class StdLibTests
    {
        private sealed class Cell : ICloneable
        {
            public readonly string Name;
            public Cell(string name) { Name = name; }
            public object Clone() { return new Cell(Name); }
            public override string ToString() { return Name; }
        }

        private sealed class ByName : IEqualityComparer<Cell>
        {
            public bool Equals(Cell a, Cell b) { return a.Name == b.Name; }
            public int GetHashCode(Cell c) { return c.Name.GetHashCode(); }
        }

        private static string Names(IEnumerable<Cell> cells)
        {
            return string.Join(",", cells.Select(c => c.Name));
        }

        private static TDicList<string, Cell> DicList(params string[] keys)
        {
            var d = new TDicList<string, Cell>(TDicList<string, Cell>.ObjEquals);
            foreach (string k in keys) d.Add(k, new Cell(k));
            return d;
        }

        private static TDicLinkedList<string, Cell> DicLinkedList(params string[] keys)
        {
            var d = new TDicLinkedList<string, Cell>(TDicLinkedList<string, Cell>.ObjEquals);
            foreach (string k in keys) d.Add(k, new Cell(k));
            return d;
        }

        // ---- TDicList ----

        [Fact]
        public void TDicList_KeepsListOrderAndMovesItems()
        {
            var d = DicList("a", "b", "c");
            d.AddFirst("z", new Cell("z"));
            Assert.Equal("z,a,b,c", Names(d.Seq));

            d.ToBack("z");
            d.ToFront("c");
            Assert.Equal("c,a,b,z", Names(d.Seq));
            Assert.Equal(new[] { "c", "a", "b", "z" }, d.SequenceKey());
            Assert.Equal(2, d.GetIdxByVal(d.Dic["b"]));
            Assert.Equal("c,a,b,z", Names(d.ToArray()));

            d.SetSequence(new List<string> { "b", "c" });
            Assert.Equal("b,c", Names(d.Seq));
            Assert.Equal(4, d.Dic.Count);
        }

        [Fact]
        public void TDicList_RemoveTakesTheEntryOutOfListAndDictionary()
        {
            var d = DicList("a", "b", "c", "e");
            Assert.Equal("b", d.Remove("b").Name);
            Assert.Equal("c", d.Remove(d.Dic["c"]).Name);
            Assert.Equal("e", d.Remove(new Cell("e"), new ByName()).Name);

            Assert.Equal("a", Names(d.Seq));
            Assert.Equal(new[] { "a" }, d.Dic.Keys);

            d.Clear();
            Assert.Null(d.ToArray());
        }

        [Fact]
        public void TDicList_DuplicateKeyThrowsAndChangesNothing()
        {
            var d = DicList("a", "b");
            Assert.Throws<ArgumentException>(() => d.Add("a", new Cell("x")));
            Assert.Throws<ArgumentException>(() => d.AddFirst("b", new Cell("x")));
            Assert.Throws<TDicList<string, Cell>.ExistKeyInDicException>(
                () => d.Replace("a", "b", new Cell("x")));

            Assert.Equal("a,b", Names(d.Seq));
            Assert.Equal(new[] { "a", "b" }, d.SequenceKey());
        }

        [Fact]
        public void TDicList_NotFoundPathsThrowOrReportMissing()
        {
            var d = DicList("a", "b", "c");
            var stranger = new Cell("a"); // equal name, other instance: lookups go by reference

            Assert.Throws<KeyNotFoundException>(() => d.Remove("x"));
            Assert.Throws<KeyNotFoundException>(() => d.Remove(stranger));
            Assert.Throws<KeyNotFoundException>(() => d.Replace("x", new Cell("x")));
            Assert.Equal(-1, d.GetIdxByVal(stranger));
            Assert.False(d.Replace(stranger, new Cell("x")));

            // a pair list stops at the first value not in the list; earlier pairs stay replaced
            var a = d.Dic["a"];
            Assert.Throws<TDicList<string, Cell>.NotFoundInSeqException>(
                () => d.Replace(new[] { a, stranger }, new[] { new Cell("A"), new Cell("X") }));
            Assert.Equal("A,b,c", Names(d.Seq));

            // in the dictionary but no longer in the list
            d.SetSequence(new List<string> { "a", "c" });
            Assert.Throws<TDicList<string, Cell>.NotFoundInSeqException>(() => d.Replace("b", new Cell("B")));
            Assert.Throws<TDicList<string, Cell>.NotFoundInSeqException>(() => d.Replace("b", "q", new Cell("B")));
            Assert.Equal("b", d.Dic["b"].Name);
        }

        [Fact]
        public void TDicList_ReplaceKeepsThePositionInTheList()
        {
            var d = DicList("a", "b", "c");
            var newB = new Cell("B");
            Assert.True(d.Replace(d.Dic["b"], newB));
            Assert.Same(newB, d.Dic["b"]);

            Assert.Equal("c", d.Replace("c", new Cell("C")).Name);
            Assert.Equal("a", d.Replace("a", "k", new Cell("K")).Name); // renamed key
            Assert.Equal("B", d.Replace("b", "b", new Cell("B2")).Name); // same key: plain replace

            Assert.Equal("K,B2,C", Names(d.Seq));
            Assert.Equal(new[] { "k", "b", "c" }, d.SequenceKey());
            Assert.False(d.Dic.ContainsKey("a"));
        }

        [Fact]
        public void TDicList_DeepCloneCopiesValuesMemberCopySharesThem()
        {
            var d = DicList("a", "b");
            var deep = d.DeepClone();
            Assert.Equal(new[] { "a", "b" }, deep.SequenceKey());
            Assert.Equal("a,b", Names(deep.Seq));
            Assert.NotSame(d.Dic["a"], deep.Dic["a"]);

            var copy = DicList("x");
            copy.MemberCopy(d);
            Assert.Equal(new[] { "a", "b" }, copy.SequenceKey());
            Assert.Same(d.Dic["b"], copy.Dic["b"]);
            Assert.False(copy.Dic.ContainsKey("x"));
        }

        // ---- TDicLinkedList ----

        [Fact]
        public void TDicLinkedList_KeepsListOrderAndMovesItems()
        {
            var d = DicLinkedList("a", "b", "c");
            d.AddFirst("z", new Cell("z"));
            Assert.Equal("z,a,b,c", Names(d.Seq));

            d.ToBack("z");
            d.ToFront("c");
            Assert.Equal("c,a,b,z", Names(d.Seq));
            Assert.Equal(new[] { "c", "a", "b", "z" }, d.SequenceKey());
            Assert.Equal("c,a,b,z", Names(d.ToArray()));

            var seen = new List<Cell>();
            d.ForEachReverse(seen.Add);
            Assert.Equal("z,b,a,c", Names(seen));

            Assert.True(d.SetSequence(new List<string> { "b", "c" }));
            Assert.Equal("b,c", Names(d.Seq));
            Assert.Equal(4, d.Dic.Count);
        }

        [Fact]
        public void TDicLinkedList_RemoveTakesTheEntryOutOfListAndDictionary()
        {
            var d = DicLinkedList("a", "b", "c", "e");
            Assert.Equal("b", d.Remove("b").Name);
            Assert.Equal("c", d.Remove(d.Dic["c"]).Name);
            Assert.Equal("e", d.Remove(new Cell("e"), new ByName()).Name);

            Assert.Equal("a", Names(d.Seq));
            Assert.Equal(new[] { "a" }, d.Dic.Keys);

            d.Clear();
            Assert.Null(d.ToArray());
        }

        [Fact]
        public void TDicLinkedList_DuplicateKeyThrowsAndChangesNothing()
        {
            var d = DicLinkedList("a", "b");
            Assert.Throws<ArgumentException>(() => d.Add("a", new Cell("x")));
            Assert.Throws<ArgumentException>(() => d.AddFirst("b", new Cell("x")));
            Assert.Throws<TDicLinkedList<string, Cell>.ExistKeyInDicException>(
                () => d.Replace("a", "b", new Cell("x")));

            Assert.Equal("a,b", Names(d.Seq));
            Assert.Equal(new[] { "a", "b" }, d.SequenceKey());
        }

        [Fact]
        public void TDicLinkedList_NotFoundPathsThrowOrReportMissing()
        {
            var d = DicLinkedList("a", "b", "c");
            var stranger = new Cell("a");

            Assert.Throws<KeyNotFoundException>(() => d.Remove("x"));
            Assert.Throws<KeyNotFoundException>(() => d.Remove(stranger));
            Assert.Throws<KeyNotFoundException>(() => d.Replace("x", new Cell("x")));
            Assert.False(d.Replace(stranger, new Cell("x")));

            var a = d.Dic["a"];
            Assert.Throws<TDicLinkedList<string, Cell>.NotFoundInSeqException>(
                () => d.Replace(new[] { a, stranger }, new[] { new Cell("A"), new Cell("X") }));
            Assert.Equal("A,b,c", Names(d.Seq));

            d.SetSequence(new List<string> { "a", "c" });
            Assert.Throws<TDicLinkedList<string, Cell>.NotFoundInSeqException>(() => d.Replace("b", new Cell("B")));
            Assert.Throws<TDicLinkedList<string, Cell>.NotFoundInSeqException>(() => d.Replace("b", "q", new Cell("B")));
            Assert.Equal("b", d.Dic["b"].Name);
        }

        [Fact]
        public void TDicLinkedList_ReplaceKeepsThePositionInTheList()
        {
            var d = DicLinkedList("a", "b", "c");
            var newB = new Cell("B");
            Assert.True(d.Replace(d.Dic["b"], newB));
            Assert.Same(newB, d.Dic["b"]);

            Assert.Equal("c", d.Replace("c", new Cell("C")).Name);
            Assert.Equal("a", d.Replace("a", "k", new Cell("K")).Name);
            Assert.Equal("B", d.Replace("b", "b", new Cell("B2")).Name);

            Assert.Equal("K,B2,C", Names(d.Seq));
            Assert.Equal(new[] { "k", "b", "c" }, d.SequenceKey());
            Assert.False(d.Dic.ContainsKey("a"));
        }

        // ---- TMultiSortedList ----

        [Fact]
        public void TMultiSortedList_SortsKeysAndCollectsValuesOfOneKeyInOrder()
        {
            var m = new TMultiSortedList<int, string>();
            m.Add(3, "x");
            m.Add(1, "y");
            m.Add(3, "z");
            m.Add(2, "w");

            Assert.Equal(new[] { 1, 2, 3 }, m.Keys);
            Assert.Equal(new[] { "x", "z" }, m[3]);
            Assert.Equal(new[] { "y" }, m[1]);
        }

        // ---- T2DimArray ----

        private static T2DimArray<Cell> Grid(int w, int h)
        {
            var a = new T2DimArray<Cell>();
            a.Create(w, h, (x, y) => new Cell(x.ToString() + y));
            return a;
        }

        private static Cell[] Line(string prefix, int n)
        {
            return Enumerable.Range(0, n).Select(i => new Cell(prefix + i)).ToArray();
        }

        /// <summary>Rows top to bottom separated by '|', cells left to right, within XSize/YSize.</summary>
        private static string Dump(T2DimArray<Cell> a)
        {
            var rows = new List<string>();
            for (int y = 0; y < a.YSize; y++)
            {
                var row = new List<string>();
                for (int x = 0; x < a.XSize; x++)
                {
                    Cell c = a.GetData(x, y);
                    row.Add(c == null ? "-" : c.Name);
                }
                rows.Add(string.Join(" ", row));
            }
            return string.Join("|", rows);
        }

        [Fact]
        public void T2DimArray_InsertColumnShiftsLaterColumnsRight()
        {
            var a = Grid(2, 2);
            a.InsertBeforeX(0, Line("A", 2));   // buffer grows
            Assert.Equal("A0 00 10|A1 01 11", Dump(a));
            Assert.Equal(3, a.XSize);
            Assert.Equal(4, a.XCapacity);

            a.InsertBeforeX(1, Line("B", 2));   // fits in the buffer: in-place shift
            Assert.Equal("A0 B0 00 10|A1 B1 01 11", Dump(a));

            a.InsertAfterX(3, Line("C", 2));    // grows again, appended at the end
            a.InsertAfterX(0, Line("D", 2));    // in place
            Assert.Equal("A0 D0 B0 00 10 C0|A1 D1 B1 01 11 C1", Dump(a));
            Assert.Equal(6, a.XSize);
            Assert.Equal(2, a.YSize);
        }

        [Fact]
        public void T2DimArray_InsertRowShiftsLaterRowsDown()
        {
            var a = Grid(2, 2);
            a.InsertBeforeY(0, Line("A", 2));   // buffer grows
            Assert.Equal("A0 A1|00 10|01 11", Dump(a));
            Assert.Equal(4, a.YCapacity);

            a.InsertBeforeY(1, Line("B", 2));   // in place
            Assert.Equal("A0 A1|B0 B1|00 10|01 11", Dump(a));

            a.InsertAfterY(3, Line("C", 2));    // grows again, appended at the bottom
            a.InsertAfterY(0, Line("D", 2));    // in place
            Assert.Equal("A0 A1|D0 D1|B0 B1|00 10|01 11|C0 C1", Dump(a));
            Assert.Equal(6, a.YSize);
            Assert.Equal(2, a.XSize);
        }

        [Fact]
        public void T2DimArray_DeleteShiftsTheRestBackAndClearsTheFreedSlot()
        {
            var a = Grid(3, 3);
            a.DeleteX(1);
            Assert.Equal("00 20|01 21|02 22", Dump(a));
            Assert.Null(a.Data[2, 0]);

            a.DeleteY(0);
            Assert.Equal("01 21|02 22", Dump(a));
            Assert.Null(a.Data[0, 2]);

            a.DeleteX(1);   // last column
            a.DeleteY(1);   // last row
            Assert.Equal("01", Dump(a));
            Assert.Equal(1, a.XSize);
            Assert.Equal(1, a.YSize);
        }

        [Fact]
        public void T2DimArray_RejectsPositionsAndAreasOutsideTheUsedExtent()
        {
            var a = Grid(2, 2);
            a.InsertAfterX(1, Line("A", 2));    // XSize 3 in a buffer 4 wide
            Assert.Throws<IndexOutOfRangeException>(() => a.GetData(3, 0));
            Assert.Throws<IndexOutOfRangeException>(() => a.SetData(0, 2, new Cell("x")));
            Assert.Throws<IndexOutOfRangeException>(() => a.GetDataX(3));

            Assert.Throws<ArgumentException>(() => a.InsertBeforeX(3, Line("B", 2)));
            Assert.Throws<ArgumentException>(() => a.InsertAfterY(-1, Line("B", 3)));
            Assert.Throws<ArgumentException>(() => a.InsertBeforeX(0, Line("B", 3)));   // wrong length
            Assert.Throws<ArgumentException>(() => a.InsertBeforeY(0, Line("B", 2)));   // wrong length
            Assert.Throws<ArgumentException>(() => a.DeleteX(3));
            Assert.Throws<ArgumentException>(() => a.DeleteY(-1));
            Assert.Throws<ArgumentException>(() => a.CopyArea(0, 0, 0, 1, false));      // empty area
            Assert.Throws<ArgumentException>(() => a.FillArea(2, 0, 2, 1, null, false));

            Assert.Equal("00 10 A0|01 11 A1", Dump(a));
        }

        [Fact]
        public void T2DimArray_SetDataNeedsTheWholeBlockInsideSetDataClipCopiesThePartThatFits()
        {
            var a = Grid(3, 3);
            var block = new T2DimArray<Cell>();
            block.Create(2, 2, (x, y) => new Cell("p" + x + y));

            Assert.Throws<IndexOutOfRangeException>(() => a.SetData(2, 1, block.Data, false));
            a.SetData(1, 0, block.Data, false);
            a.SetDataClip(2, 2, block.Data, false);
            Assert.Equal("00 p00 p10|01 p01 p11|02 12 p00", Dump(a));
        }

        [Fact]
        public void T2DimArray_CloneFlagGivesEachCellItsOwnCopy()
        {
            var a = new T2DimArray<Cell>();
            a.Create(2, 1, (ICloneable)new Cell("d"));
            Assert.Equal("d d", Dump(a));
            Assert.NotSame(a.GetData(0, 0), a.GetData(1, 0));

            Cell[,] copy = a.CopyArea(0, 0, 2, 1, true);
            Assert.Equal("d", copy[0, 0].Name);
            Assert.NotSame(a.GetData(0, 0), copy[0, 0]);
            Assert.Same(a.GetData(1, 0), a.CopyArea(0, 0, 2, 1, false)[1, 0]);

            var shared = new Cell("s");
            a.FillArea(0, 0, 2, 1, shared, false);
            Assert.Same(a.GetData(0, 0), a.GetData(1, 0));
        }

        // Each direction takes its own loop order; an overlapping in-place copy must still move
        // the original values, not values it has already overwritten.
        [Theory]
        [InlineData(1, 1)]
        [InlineData(1, -1)]
        [InlineData(-1, 1)]
        [InlineData(-1, -1)]
        public void T2DimArray_InPlaceCopyOfOverlappingAreasMovesTheOriginalValues(int dx, int dy)
        {
            var a = Grid(4, 4);
            var before = (Cell[,])a.Data.Clone();

            T2DimArray<Cell>.CopyArea(a.Data, 1, 1, 2, 2, 1 + dx, 1 + dy, false);

            for (int x = 1; x <= 2; x++)
                for (int y = 1; y <= 2; y++)
                    Assert.Same(before[x, y], a.Data[x + dx, y + dy]);
        }

        // ---- CustomFileHeader ----

        private sealed class Header : CustomFileHeader
        {
            private readonly string sys;
            private readonly string custom;
            private readonly int ver;
            public Header(string sys, string custom, int ver) { this.sys = sys; this.custom = custom; this.ver = ver; }
            public override string SystemName { get { return sys; } }
            public override string CustomName { get { return custom; } }
            public override int VerID { get { return ver; } }
        }

        private static byte[] Written(CustomFileHeader h)
        {
            var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms)) h.WriteHeader(w);
            return ms.ToArray();
        }

        private static CustomFileHeader ReadBack(byte[] bytes, CustomFileHeader reader)
        {
            using (var r = new BinaryReader(new MemoryStream(bytes))) reader.ReadHeader(r);
            return reader;
        }

        [Theory]
        [InlineData("Beldavia", "Generic", 2, CustomFileHeader.ReadHeaderResult.Success)]
        [InlineData("Other", "Generic", 2, CustomFileHeader.ReadHeaderResult.NotDataFile)]
        [InlineData("Beldavia", "Special", 2, CustomFileHeader.ReadHeaderResult.NotAgreementCustom)]
        [InlineData("Beldavia", "Generic", 3, CustomFileHeader.ReadHeaderResult.NotAgreementVer)]
        public void CustomFileHeader_ReadBackComparesSystemCustomAndVersion(
            string sys, string custom, int ver, CustomFileHeader.ReadHeaderResult expected)
        {
            byte[] bytes = Written(new Header("Beldavia", "Generic", 2));

            CustomFileHeader reader = ReadBack(bytes, new Header(sys, custom, ver));

            Assert.True(reader.IsReaded);
            Assert.Equal(expected, reader.GetResult());
        }

        [Fact]
        public void CustomFileHeader_TruncatedStreamGivesFailure()
        {
            var h = new Header("Beldavia", "Generic", 2);
            byte[] bytes = Written(h);
            Assert.Equal(CustomFileHeader.StringLength * 2 + 4, bytes.Length); // two padded names + Int32

            var reader = new Header("Beldavia", "Generic", 2);
            using (var r = new BinaryReader(new MemoryStream(bytes, 0, bytes.Length - 1)))
                Assert.False(reader.ReadHeader(r));
            Assert.Equal(CustomFileHeader.ReadHeaderResult.Failure, reader.GetResult());
        }
    }
}
