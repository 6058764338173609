/*
 * Checks that LineStyle, Stroke and StrokeInfo match attribute names in any letter case and
 * convert the given values to each property's type. It also checks that unknown names are kept in
 * the custom properties, that property tables are written to and read from a stream, and that each
 * type name is pinned to a fixed string.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TALDANEX.Entities.BaseEntityClass;
using TALDANEX.Entities.LineStyleEntity;
using Xunit;

public class AttributeTests
{
    [Fact]
    public void LineStyleAttributesByName()
    {
        LineStyle style = new LineStyle();
        // Names are matched in any case: set as isEntirety, read back as ISENTIRETY.
        style.SetAttrByName("isEntirety", (EntiretyTypeEnum)1);
        // An int ID is expected back as the string "7".
        style.SetAttrByName("ObjectId", 7);
        style.SetAttrByName("name", "Dash");
        // Decimals stand in for booleans here: 2m and 1m read back true, 0m reads back false.
        style.SetAttrByName("AllowClipCell", 2m);
        style.SetAttrByName("KEEPRELATIVEPOS", 0m);
        style.SetAttrByName("UseStrokeColor", 1m);
        style.SetAttrByName("Width", 3);
        // DBNull is expected to leave Width at the 3 set before, which reads back as 3.0.
        style.SetAttrByName("WIDTH", DBNull.Value);
        Assert.Equal((EntiretyTypeEnum)1, style.GetAttrByName("ISENTIRETY"));
        Assert.Equal("7", style.GetAttrByName("objectid"));
        Assert.Equal("Dash", style.GetAttrByName("Name"));
        Assert.Equal(true, style.GetAttrByName("allowclipcell"));
        Assert.Equal(false, style.GetAttrByName("KeepRelativePos"));
        Assert.Equal(true, style.GetAttrByName("USESTROKECOLOR"));
        Assert.Equal(3.0, style.GetAttrByName("width"));
        // A real bool for AllowClipCell is expected to throw InvalidCastException, unlike the
        // decimals above.
        Assert.Throws<InvalidCastException>(() => style.SetAttrByName("AllowClipCell", true));
    }

    [Fact]
    public void StrokeAttributesByName()
    {
        Stroke stroke = new Stroke();
        // The string "255" should come back as int 255, and int 1 and float 2.5f as doubles.
        stroke.SetAttrByName("color", "255");
        stroke.SetAttrByName("StartWidth", 1);
        stroke.SetAttrByName("ENDWIDTH", 2.5f);
        stroke.SetAttrByName("VarSegmentPos", -1L);
        stroke.SetAttrByName("CellSize", 4);
        stroke.SetAttrByName("name", "Rail");
        stroke.SetAttrByName("MetaClassName", "_Stroke");
        Assert.Equal(255, stroke.GetAttrByName("COLOR"));
        Assert.Equal(1.0, stroke.GetAttrByName("startwidth"));
        Assert.Equal(2.5, stroke.GetAttrByName("EndWidth"));
        Assert.Equal(-1, stroke.GetAttrByName("varsegmentpos"));
        Assert.Equal(4.0, stroke.GetAttrByName("CELLSIZE"));
        Assert.Equal("Rail", stroke.GetAttrByName("Name"));
        Assert.Equal("_Stroke", stroke.GetAttrByName("metaclassname"));
        // Stroke rejects an int ObjectID, whereas LineStyle and StrokeInfo turn 7 into "7".
        Assert.Throws<InvalidCastException>(() => stroke.SetAttrByName("ObjectID", 7));
    }

    [Fact]
    public void StrokeInfoAttributesByName()
    {
        StrokeInfo info = new StrokeInfo();
        // Strings convert too: "1" becomes the enum value 1 and "3" becomes 3.0.
        info.SetAttrByName("IsEntirety", "1");
        info.SetAttrByName("objectid", 7);
        info.SetAttrByName("StrokeName", "Left");
        info.SetAttrByName("STROKEPOS", "3");
        Assert.Equal((EntiretyTypeEnum)1, info.GetAttrByName("isentirety"));
        Assert.Equal("7", info.GetAttrByName("ObjectID"));
        Assert.Equal("Left", info.GetAttrByName("strokename"));
        Assert.Equal(3.0, info.GetAttrByName("StrokePos"));
        // A name that was never set reads back null.
        Assert.Null(info.GetAttrByName("Unknown"));
    }

    [Fact]
    public void CustomPropertiesHoldTheValueSetUnderAnUnknownName()
    {
        foreach (GeneralObject item in new GeneralObject[] { new LineStyle(), new Stroke(), new StrokeInfo() })
        {
            item.SetAttrByName("Owner", "survey");
            // The value set under the unknown name lands in the entity's PropertiesObject, which
            // CustomProperties returns in serialized form.
            byte[] bytes = (byte[])item.GetAttrByName("CustomProperties");
            PropertiesObject properties = (PropertiesObject)new BinaryFormatter().Deserialize(new MemoryStream(bytes));
            Assert.Equal("survey", properties.GetProperties());
            Assert.Equal("survey", item.GetAttrByName("Owner"));
        }
    }

    [Fact]
    public void PropertyTablesWriteReadAndSetByName()
    {
        // dynamic is needed because GeneralObject declares none of the property-table methods
        // called below.
        foreach (dynamic item in new GeneralObject[] { new LineStyle(), new Stroke(), new StrokeInfo() })
        {
            // Row 0 holds the names and row 1 the values, one column per property.
            object[,] table = { { "Owner", "Layer", "Scale" }, { "survey", "roads", 2 } };
            MemoryStream stream = new MemoryStream();
            item.WritePropertiesToIStream(stream, table);
            // Three records go into one stream: the table, an empty 2 by 0 table, and a bare -1
            // that is expected to read back as a null table.
            item.WritePropertiesToIStream(stream, new object[2, 0]);
            new BinaryWriter(stream).Write(-1);
            stream.Position = 0;
            object[,] read = null, empty = null, none = null;
            item.ReadPropertiesFromIStream(stream, ref read);
            item.ReadPropertiesFromIStream(stream, ref empty);
            item.ReadPropertiesFromIStream(stream, ref none);
            // Position equal to length shows that the three reads consumed exactly the three
            // records.
            Assert.Equal(stream.Length, stream.Position);
            // Values come back as strings: Scale, written as int 2, reads back as "2".
            Assert.Equal(new object[] { "Owner", "survey", "Layer", "roads", "Scale", "2" }, new object[] { read[0, 0], read[1, 0], read[0, 1], read[1, 1], read[0, 2], read[1, 2] });
            Assert.Empty(empty);
            Assert.Null(none);
            // Values are set and read by name within the table: 3 reads back as int 3, and None,
            // absent from row 0, gives null.
            item.SetValueByAttr("Scale", read, 3);
            Assert.Equal(3, item.GetValueByAttr("Scale", read));
            Assert.Equal("roads", item.GetValueByAttr("Layer", read));
            Assert.Null(item.GetValueByAttr("None", read));
        }
    }

    [Fact]
    public void TypeNamesAreLowercaseGuids()
    {
        // Each type name is a fixed lowercase GUID string, and every collection and element type
        // has a different one.
        Assert.Equal("c5d7ac9f-3a55-440b-8e82-2c8ce451d2c8", new LineStyle().GetTypeName());
        Assert.Equal("953ff712-18a4-4382-b674-ce08dfe61ed3", new LineStyles().GetTypeName());
        Assert.Equal("6f3de553-4fd2-4b0a-a754-7eea9a41ac72", new Stroke().GetTypeName());
        Assert.Equal("cc4b49b0-0399-4fb9-89f6-e7f1419076c4", new Strokes().GetTypeName());
        Assert.Equal("2acdd3e3-92fb-48a7-bbee-6b16b3555de3", new StrokeInfo().GetTypeName());
        Assert.Equal("12e554de-f7d9-44e6-a24b-5b7bb7aa9f25", new StrokeInfos().GetTypeName());
        Assert.Equal("1c37f7fd-c12f-470a-8fd6-f7d1c6a07b2a", new CellInfo().GetTypeName());
        Assert.Equal("cf254c9f-7c09-4415-b213-5e13976e639b", new Segment().GetTypeName());
        Assert.Equal("f9420bc7-29a7-4286-a885-2780735ba1e0", new Pair().GetTypeName());
        Assert.Equal("092b5a42-1aaf-4f9f-b172-562d31ea75fb", new Pairs().GetTypeName());
    }
}
