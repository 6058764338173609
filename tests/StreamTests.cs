/*
 * Round-trip tests for the entity tree: line styles with stroke infos, and strokes with pairs,
 * segments and cells, are built with most fields set. Each is saved with SaveToStream and loaded
 * into a new instance. LoadBack checks that loading stops exactly at the end of the saved bytes
 * and that the loaded copy saves the same bytes; the tests then check chosen fields. A last test
 * copies nested members from one entity to another through GetAttrByName and SetAttrByName.
 */
using System.IO;
using TALDANEX.Entities.BaseEntityClass;
using TALDANEX.Entities.LineStyleEntity;
using Xunit;

public class StreamTests
{
    private static StrokeInfo Info(string Name, double Pos)
    {
        return new StrokeInfo { IsEntirety = (EntiretyTypeEnum)1, ObjectID = "id-" + Name, MetaClassName = "_StrokeInfo", StrokeName = Name, StrokePos = Pos };
    }

    private static LineStyle Style(string Name, double Width, params StrokeInfo[] Infos)
    {
        // UseStrokeColor is set here but KeepRelativePos is left unset, so the load shows both
        // true and false values.
        LineStyle style = new LineStyle { IsEntirety = (EntiretyTypeEnum)2, ObjectID = "id-" + Name, MetaClassName = "_LineStyle", Name = Name, Width = Width, AllowClipCell = true, UseStrokeColor = true };
        style.StrokeInfos.MetaClassName = "_StrokeInfo";
        foreach (StrokeInfo info in Infos)
            style.StrokeInfos.Append(info);
        return style;
    }

    /// <summary>
    /// Each cell gets position (X, -X), so the cells differ: CellLineEnd gets (4, -4) and Bar, and
    /// CellPolylineEnd gets (6, -6) and Cross.
    /// </summary>
    private static void SetCell(CellInfo Cell, double X, string SymbolName)
    {
        Cell.CellPositionX = X;
        Cell.CellPositionY = -X;
        Cell.CellPositionMode = EnumCellPositionMode.pmSegmentRight;
        Cell.CellAngle = 45;
        Cell.CellAngleMode = EnumCellAngleMode.amRelative;
        Cell.SymbolName = SymbolName;
    }

    private static Stroke MakeStroke()
    {
        Stroke stroke = new Stroke { IsEntirety = (EntiretyTypeEnum)1, ObjectID = "id-rail", MetaClassName = "_Stroke", Name = "Rail", Color = 0xFF00, StartWidth = 0.5, EndWidth = 1.5, VarSegmentPos = -1, CellSize = 2.25 };
        // Pair i gets SegmentOrder i, length 10 + i and symbol Tick i, so pair 1 is 11.0 long with
        // Tick1.
        for (int i = 0; i < 2; i++)
        {
            Pair pair = new Pair { SegmentOrder = i };
            pair.Segment.Length = 10 + i;
            pair.Segment.SegmentType = EnumSegmentType.ssGap;
            pair.Segment.StartWidth = 0.1;
            pair.Segment.EndWidth = 0.2;
            SetCell(pair.CellInfo, i, "Tick" + i);
            stroke.Pairs.Append(pair);
        }
        SetCell(stroke.CellLineStart, 3, "Arrow");
        SetCell(stroke.CellLineEnd, 4, "Bar");
        SetCell(stroke.CellPolylineStart, 5, "Dot");
        SetCell(stroke.CellPolylineEnd, 6, "Cross");
        return stroke;
    }

    private static byte[] Save(EntityObject Item)
    {
        MemoryStream stream = new MemoryStream();
        Item.SaveToStream(stream);
        // ToArray returns everything written, whatever the stream's position.
        return stream.ToArray();
    }

    /// <summary>Loads what Item saves into a new instance, checks that the record ends where the bytes end
    /// and that the new instance saves the same bytes.</summary>
    private static T LoadBack<T>(T Item) where T : EntityObject, new()
    {
        byte[] bytes = Save(Item);
        MemoryStream stream = new MemoryStream(bytes);
        T loaded = new T();
        loaded.LoadFromStream(stream);
        // Position equal to length means the load read its whole record and nothing past it, which
        // lets records follow one another in one stream.
        Assert.Equal(bytes.Length, stream.Position);
        // Comparing the re-saved bytes covers every saved field, not just those asserted below.
        Assert.Equal(bytes, Save(loaded));
        return loaded;
    }

    [Fact]
    public void LineStylesLoadBackWhatTheySave()
    {
        LineStyles styles = new LineStyles { MetaClassName = "_LineStyle" };
        styles.Append(Style("Dash", 0.35, Info("Left", -1), Info("Right", 1)));
        // The non-ASCII name checks that such text survives the string encoding.
        styles.Append(Style("线", 2, Info("Centre", 0)));
        LineStyles loaded = LoadBack(styles);
        LineStyle second = (LineStyle)loaded[1];
        Assert.Equal("线", second.Name);
        Assert.Equal(2.0, second.Width);
        Assert.True(second.UseStrokeColor);
        Assert.False(second.KeepRelativePos);
        Assert.Equal((EntiretyTypeEnum)2, second.IsEntirety);
        StrokeInfo right = (StrokeInfo)((LineStyle)loaded[0]).StrokeInfos[1];
        Assert.Equal("Right", right.StrokeName);
        Assert.Equal(1.0, right.StrokePos);
        // The nested collection's MetaClassName is loaded along with its items.
        Assert.Equal("_StrokeInfo", second.StrokeInfos.MetaClassName);
    }

    [Fact]
    public void StrokesLoadBackWhatTheySave()
    {
        Strokes strokes = new Strokes { MetaClassName = "_Stroke" };
        strokes.Append(MakeStroke());
        Stroke stroke = (Stroke)LoadBack(strokes)[0];
        Assert.Equal("Rail", stroke.Name);
        Assert.Equal(1.5, stroke.EndWidth);
        Assert.Equal(-1, stroke.VarSegmentPos);
        Assert.Equal(2.25, stroke.CellSize);
        Assert.Equal("Cross", stroke.CellPolylineEnd.SymbolName);
        Assert.Equal(EnumCellAngleMode.amRelative, stroke.CellLineStart.CellAngleMode);
        Assert.Equal("Tick1", stroke.Pairs[1].CellInfo.SymbolName);
        Assert.Equal(11.0, stroke.Pairs[1].Segment.Length);
        Assert.Equal(1, stroke.Pairs[1].SegmentOrder);
    }

    [Fact]
    public void NewEntitiesSaveWithoutNames()
    {
        // Entities left at their defaults must still round-trip, and their unset names read back
        // as empty strings, not null.
        LineStyles styles = new LineStyles();
        styles.Append(new LineStyle());
        ((LineStyle)styles[0]).StrokeInfos.Append(new StrokeInfo());
        Assert.Equal("", ((LineStyle)LoadBack(styles)[0]).Name);
        Strokes strokes = new Strokes();
        strokes.Append(new Stroke());
        ((Stroke)strokes[0]).Pairs.Append(new Pair());
        Assert.Equal("", ((Stroke)LoadBack(strokes)[0]).Pairs[0].CellInfo.SymbolName);
    }

    [Fact]
    public void ByteArrayAttributesCarryTheirEntities()
    {
        LineStyle style = Style("Dash", 1, Info("Left", -1)), styleCopy = new LineStyle();
        // Reading a nested member by name and setting that value on a new entity, in either letter
        // case, rebuilds the member so that it saves identical bytes.
        styleCopy.SetAttrByName("StrokeInfos", style.GetAttrByName("STROKEINFOS"));
        Assert.Equal(Save(style.StrokeInfos), Save(styleCopy.StrokeInfos));

        Stroke stroke = MakeStroke(), strokeCopy = new Stroke();
        strokeCopy.SetAttrByName("Pairs", stroke.GetAttrByName("PAIRS"));
        strokeCopy.SetAttrByName("CellLineEnd", stroke.GetAttrByName("CELLLINEEND"));
        Assert.Equal(Save(stroke.Pairs), Save(strokeCopy.Pairs));
        Assert.Equal("Bar", strokeCopy.CellLineEnd.SymbolName);
        Assert.Equal(Save(stroke.CellLineEnd), Save(strokeCopy.CellLineEnd));
    }
}
