/*
 * Drives LineStyles, Strokes and StrokeInfos through the same CollectionObject steps. It expects
 * positions given as int, short or long, and string keys, to reach the same items. A missing key
 * or a wrong index type should throw Exception with a fixed message. Pairs is checked by position
 * alone.
 */
using System;
using TALDANEX.Entities.BaseEntityClass;
using TALDANEX.Entities.LineStyleEntity;
using Xunit;

public class CollectionTests
{
    /// <summary>Appends "A" and "B", inserts "C" before the key of "B", deletes "A" by ID and "B" by a short position, reads "C" by ID and a long position.</summary>
    private static void FindsByPositionAndKey(CollectionObject Items, Func<string, GeneralObject> Make, Func<GeneralObject, string> Key)
    {
        Items.Append(Make("A"));
        Items.Append(Make("B"));
        // Items[1] is B, so C goes in before it, giving A, C, B; removing id-A and then position 1
        // leaves only C.
        Items.Insert(Key(Items[1]), Make("C"));
        Items.Delete("id-A");
        Items.Delete((short)1);
        Assert.Equal(1, Items.Count);
        Assert.Equal("id-C", Items[0].ObjectID);
        Assert.Same(Items[0], Items["id-C"]);
        Assert.Same(Items[0], Items[(long)0]);
        // Failed calls must leave the collection unchanged, hence the final count of 1.
        Assert.Equal("E_NOOBJECTOFINDEX_MSG", Assert.Throws<Exception>(() => Items.Delete("none")).Message);
        Assert.Equal("E_ERRORINDEXTYPE_MSG", Assert.Throws<Exception>(() => Items.Insert(0.0, Make("D"))).Message);
        Assert.Equal(1, Items.Count);
    }

    [Fact]
    public void LineStylesFindByNameOrObjectID()
    {
        FindsByPositionAndKey(new LineStyles(), Name => new LineStyle { Name = Name, ObjectID = "id-" + Name }, Item => ((LineStyle)Item).Name);
    }

    [Fact]
    public void StrokesFindByNameOrObjectID()
    {
        FindsByPositionAndKey(new Strokes(), Name => new Stroke { Name = Name, ObjectID = "id-" + Name }, Item => ((Stroke)Item).Name);
    }

    [Fact]
    public void StrokeInfosFindByObjectIDOnly()
    {
        StrokeInfos infos = new StrokeInfos();
        FindsByPositionAndKey(infos, Name => new StrokeInfo { StrokeName = Name, ObjectID = "id-" + Name }, Item => Item.ObjectID);
        // StrokeInfos take only the ID as a key: "C", the remaining item's StrokeName, is not
        // found.
        Assert.Throws<Exception>(() => infos.Delete("C"));
    }

    [Fact]
    public void PairsFindByPosition()
    {
        Pairs pairs = new Pairs();
        Pair first = new Pair(), second = new Pair();
        pairs.Append(second);
        pairs.Insert(0, first);
        Assert.Same(second, pairs[1]);
        pairs.Delete(0);
        Assert.Same(second, pairs[0]);
        Assert.Equal(1, pairs.Count);
    }
}
