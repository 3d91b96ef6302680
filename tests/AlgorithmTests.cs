using System.Collections.Generic;
using System.Linq;
using PriraRa;
using Xunit;

public class AlgorithmTests
{
    public class Rec
    {
        public string id;
        public string sub;
    }

    public class Holder
    {
        public Rec data;
    }

    // 30 records sorted by id: 0, 2, 4, ... 58, with a second record of id 20 (sub 2) after the first.
    private static Rec[] Sorted()
    {
        List<Rec> list = Enumerable.Range(0, 30).Select(i => new Rec { id = (i * 2).ToString(), sub = "1" }).ToList();
        list.Insert(11, new Rec { id = "20", sub = "2" });
        return list.ToArray();
    }

    [Fact]
    public void EachOverloadFindsTheRecordById()
    {
        Rec[] recs = Sorted();
        List<Holder> held = recs.Select(r => new Holder { data = r }).ToList();
        int end = recs.Length - 1;

        Assert.Same(recs[20], Algorithm.BinarySearch(recs, "38", 0, end, "id"));
        Assert.Same(recs[25], Algorithm.BinarySearch(recs.ToList(), "48", 0, end, "id"));
        Assert.Same(recs[11], Algorithm.BinarySearch(recs, "20", "2", 0, end, "id", "sub"));
        Assert.Same(held[3], Algorithm.BinarySearch(held, "6", 0, end, "id", "data"));
    }

    [Fact]
    public void AbsentIdGivesNullAfterTheFullScan()
    {
        Rec[] recs = Sorted();
        Assert.Null(Algorithm.BinarySearch(recs, "7", 0, recs.Length - 1, "id"));
        Assert.Null(Algorithm.BinarySearch(new Rec[0], "7", 0, 0, "id"));
    }

    [Fact]
    public void SmallRangeComparesTextAndMissesFallToTheWholeArray()
    {
        Rec[] recs = Sorted();
        // "04" parses as 4 but the small-range scan compares text only.
        Assert.Null(Algorithm.BinarySearch(recs, "04", 0, 5, "id"));
        // id 40 lies outside the range 0..5; the full scan after the miss finds it.
        Assert.Same(recs[21], Algorithm.BinarySearch(recs, "40", 0, 5, "id"));
    }

    [Fact]
    public void ReversedRangeScansEverything()
    {
        Rec[] recs = Sorted();
        Assert.Same(recs[29], Algorithm.BinarySearch(recs.ToList(), "56", 10, 2, "id"));
    }

    [Fact]
    public void TwoKeysFallThroughWhenTheMidpointHasTheOtherSecondKey()
    {
        Rec[] recs = Sorted();
        // The range 0..20 has its midpoint at 10 (id 20, sub 1); sub 2 is found by the full scan.
        Assert.Same(recs[11], Algorithm.BinarySearch(recs, "20", "2", 0, 20, "id", "sub"));
        Assert.Null(Algorithm.BinarySearch(recs, "20", "3", 0, 20, "id", "sub"));
    }

    [Fact]
    public void UnsortedRecordsAreStillFound()
    {
        Rec[] recs = Sorted().Reverse().ToArray();
        Assert.Equal("4", Algorithm.BinarySearch(recs, "4", 0, recs.Length - 1, "id").id);
    }
}
