/*
 * Holds the data objects a cell layout is built from, plus their binary persistence. CellInfo and
 * Segment keep plain numeric, enum and text fields. Pair owns one Segment and one CellInfo and
 * writes them back to back, followed by an order number. Strokes is a list-backed collection
 * reached by position, Name or ObjectID. Each SaveToStream writes fields in a fixed order, and the
 * matching LoadFromStream reads them in that same order from the same stream. Nested objects
 * therefore share one stream position, and a change to one side must be made on both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALDANEX.Entities.BaseEntityClass;


namespace TALDANEX.Entities.LineStyleEntity
{
    /// <summary>
    /// Keeps a cell's X/Y position, angle, two mode enums and symbol name. Every property is a bare
    /// field accessor with no validation, so any double, including NaN, and any enum value is kept
    /// exactly as given.
    /// </summary>
    [Serializable]
    public class CellInfo : SimpleObject
    {
        #region 构造函数
        public CellInfo()
            : base()
        { }
        #endregion

        #region 属性
        private double m_CellPositionX;
        public double CellPositionX
        {
            get
            {
                return m_CellPositionX;
            }
            set
            {
                m_CellPositionX = value;
            }
        }

        private double m_CellPositionY;
        public double CellPositionY
        {
            get
            {
                return m_CellPositionY;
            }
            set
            {
                m_CellPositionY = value;
            }
        }

        private EnumCellPositionMode m_CellPositionMode;
        public EnumCellPositionMode CellPositionMode
        {
            get
            {
                return m_CellPositionMode;
            }
            set
            {
                m_CellPositionMode = value;
            }
        }

        private double m_CellAngle;
        public double CellAngle
        {
            get
            {
                return m_CellAngle;
            }
            set
            {
                m_CellAngle = value;
            }
        }

        private EnumCellAngleMode m_CellAngleMode;
        public EnumCellAngleMode CellAngleMode
        {
            get
            {
                return m_CellAngleMode;
            }
            set
            {
                m_CellAngleMode = value;
            }
        }

        private string m_SymbolName;
        public string SymbolName
        {
            get
            {
                return m_SymbolName;
            }
            set
            {
                m_SymbolName = value;
            }
        }
        #endregion

        #region 加载和保存对象
        /// <summary>从指定的流中读取实体</summary>
        /// <param name="AStream">流</param>
        public override void LoadFromStream(Stream AStream)
        {
            // Reads the six fields in the order SaveToStream writes them: two doubles, an Int32
            // mode, the angle double, an Int32 angle mode, then the name string. Changing either
            // side alone shifts every later read. The reader is not disposed, which leaves AStream
            // open for the caller and for any object read after this one.
            BinaryReader brValue = new AnsiEncodingReader(AStream);
            m_CellPositionX = brValue.ReadDouble();
            m_CellPositionY = brValue.ReadDouble();
            // The enum is stored as its Int32 value. A number with no matching member is still
            // cast without error and kept.
            m_CellPositionMode = (EnumCellPositionMode)brValue.ReadInt32();
            m_CellAngle = brValue.ReadDouble();
            m_CellAngleMode = (EnumCellAngleMode)brValue.ReadInt32();
            m_SymbolName = brValue.ReadString();
        }

        /// <summary>序列化对象到指定的二进制流</summary>
        /// <param name="AStream">二进制流</param>
        public override void SaveToStream(Stream AStream)
        {
            // Writes X, Y, the mode as Int32, the angle, the angle mode as Int32 and then the
            // symbol name. For any cell, 8+8+4+8+4 = 32 bytes come before the name.
            BinaryWriter bwValue = new AnsiEncodingWriter(AStream);
            bwValue.Write(m_CellPositionX);
            bwValue.Write(m_CellPositionY);
            bwValue.Write((int)m_CellPositionMode);
            bwValue.Write(m_CellAngle);
            bwValue.Write((int)m_CellAngleMode);
            bwValue.Write(m_SymbolName);
        }
        #endregion

        #region 重载属性 ObjectType
        public override ObjectTypeEnum ObjectType
        {
            get
            {
                // Reports the sub-entity kind, the same kind Segment and Pair return.
                return ObjectTypeEnum.olClassSubEntity;
            }
        }
        #endregion

        #region 重载方法
        /// <summary>获取对象的类型</summary>
        public override string GetTypeName()
        {
            // Parses the fixed identifier string into a Guid and returns its standard hyphenated
            // lower-case text, so every instance returns the same value.
            return (new Guid(CLASS_CellInfo)).ToString();
        }
        private string CLASS_CellInfo = "1C37F7FD-C12F-470A-8FD6-F7D1C6A07B2A"; 
        #endregion

    }
    
    /// <summary>
    /// Keeps a segment's length, type, and start and end widths as plain fields with no checks.
    /// </summary>
    [Serializable]
    public class Segment : SimpleObject
    {
        #region 重载方法
        public override string GetTypeName()
        {
            return (new Guid(CLASS_Segment)).ToString();
        }


        public override ObjectTypeEnum ObjectType
        {
            get
            {
                return ObjectTypeEnum.olClassSubEntity;
            }
        }

        public override void LoadFromStream(Stream AStream)
        {

            // Only numbers are read here, so a plain BinaryReader is enough. The order is length,
            // Int32 type, start width, end width: 8+4+8+8 = 28 bytes. It must stay the same as in
            // SaveToStream.
            BinaryReader brValue = new BinaryReader(AStream);

            m_Length = brValue.ReadDouble();
            m_SegmentType = (EnumSegmentType)brValue.ReadInt32();
            m_StartWidth = brValue.ReadDouble();
            m_EndWidth = brValue.ReadDouble();
        }

        public override void SaveToStream(Stream AStream)
        {

            // Writes the same 28-byte block that LoadFromStream reads. The writer is left
            // undisposed, so AStream stays open for the CellInfo block that a Pair writes next.
            BinaryWriter bwValue = new BinaryWriter(AStream);
            bwValue.Write(m_Length);
            bwValue.Write((int)m_SegmentType);
            bwValue.Write(m_StartWidth);
            bwValue.Write(m_EndWidth);
        } 
        #endregion

        #region 属性字段
        private double m_Length;
        public double Length
        {
            get
            {
                return m_Length;
            }
            set
            {
                m_Length = value;
            }
        }

        private EnumSegmentType m_SegmentType;
        public EnumSegmentType SegmentType
        {
            get
            {
                return m_SegmentType;
            }
            set
            {
                m_SegmentType = value;
            }
        }
        private double m_StartWidth;
        public double StartWidth
        {
            get
            {
                return m_StartWidth;
            }
            set
            {
                m_StartWidth = value;
            }
        }
        private double m_EndWidth;
        public double EndWidth
        {
            get
            {
                return m_EndWidth;
            }
            set
            {
                m_EndWidth = value;
            }
        } 
        #endregion


        private string CLASS_Segment = "CF254C9F-7C09-4415-B213-5E13976E639B";
        /// <summary>构造一个新的Segment实例</summary>
        public Segment()
            : base()
        { }
    }

    /// <summary>
    /// Couples one Segment and one CellInfo with an order number. Both parts are created along with
    /// the Pair and exposed read-only, so callers edit them in place and they are never null.
    /// </summary>
    [Serializable]
    public class Pair : SimpleObject
    {
        #region 私有字段
        private int m_SegmentOrder;
        public int SegmentOrder
        {
            get
            {
                return m_SegmentOrder;
            }
            set
            {
                m_SegmentOrder = value;
            }
        } 
        #endregion

        #region 重载方法
         /// <summary>获取对象的类型</summary>
        public override string GetTypeName()
        {
            return (new Guid(CLASS_Pair)).ToString();
        }


        /// <summary>获取对象的类型</summary>
        public override ObjectTypeEnum ObjectType
        {
            get
            {
                return ObjectTypeEnum.olClassSubEntity;
            }
        }

        /// <summary>从指定的流中读取实体</summary>
        /// <param name="AStream">流</param>
        public override void LoadFromStream(Stream AStream)
        {
            // The reader is created before the nested loads but used only after them. The Segment
            // block and then the CellInfo block are consumed from AStream first, followed by the
            // Int32 order. Both parts are refilled in place, so references taken from Segment or
            // CellInfo before loading see the loaded values.
            BinaryReader brValue = new BinaryReader(AStream);
            this.m_Segment.LoadFromStream(AStream);
            this.m_CellInfo.LoadFromStream(AStream);
            m_SegmentOrder = brValue.ReadInt32();
        }

        /// <summary>保存对象到指定的二进制流</summary>
        /// <param name="AStream">二进制流</param>
        public override void SaveToStream(Stream AStream)
        {
            // Writes the Segment block, then the CellInfo block, then SegmentOrder as Int32, which
            // is exactly the sequence LoadFromStream expects.
            BinaryWriter bwValue = new BinaryWriter(AStream);
            this.m_Segment.SaveToStream(AStream);
            this.m_CellInfo.SaveToStream(AStream);
            bwValue.Write(m_SegmentOrder);
        } 
        #endregion

        #region 属性字段

        /// <summary>获取线段属性对象</summary>
        /// <remarks>线段属性对象包括线段的类型及长度等</remarks>
        private Segment m_Segment = new Segment();
        public Segment Segment
        {
            get
            {
                return m_Segment;
            }
        }
        /// <summary>获取单元段属性对象</summary>
        private CellInfo m_CellInfo = new CellInfo();
        public CellInfo CellInfo
        {
            get
            {
                return m_CellInfo;
            }
        }
        #endregion

        private string CLASS_Pair = "F9420BC7-29A7-4286-A885-2780735BA1E0";
        /// <summary>构造一个新的参考线线段序列类的实例</summary>
        public Pair()
            : base()
        { }
        
    }
    /// <summary>
    /// Ordered collection of GeneralObject elements backed by a List, with a meta class name
    /// persisted alongside the items.
    /// </summary>
    [Serializable]
    public class Strokes : CollectionObject
    {

        #region 私有字段
        private string m_MetaClassName;
        /// <summary>
        /// Append and Insert take any GeneralObject, but name lookup and loading treat the elements
        /// as Stroke.
        /// </summary>
        private List<GeneralObject> m_FStrokes; 
        private string CLASS_Strokes = "CC4B49B0-0399-4FB9-89F6-E7F1419076C4";
        #endregion

        #region GetIntIndex 根据序号或名称获取元素的整数序号
        /// <summary>根据序号、名称或对象标识号获取元素在集合中的整数序号</summary>
        /// <param name="Index">整数序号、名称或对象标识号</param>
        /// <returns>元素在集合中的整数序号</returns>
        private int GetIntIndex(object Index)
        {
            // Integer indexes of six types are converted to int with no range check: a long above
            // int.MaxValue throws OverflowException, and a number out of range fails later in the
            // List call. A string is compared case-sensitively with each element's Name and
            // ObjectID. The loop never stops early, so the last match wins: with "A" at 1 and 3,
            // the result is 3. A miss, or any other index type such as sbyte or decimal, throws. A
            // null Index throws at GetType.
            int Result;
            Type IndexType = Index.GetType();
            if (IndexType == typeof(int) || IndexType == typeof(short) || IndexType == typeof(long)
                || IndexType == typeof(byte) || IndexType == typeof(ushort) || IndexType == typeof(uint))
            {
                Result = Convert.ToInt32(Index);
            }
            else if (IndexType == typeof(string))
            {
                int Total = Count;
                string Key = (string)Index;
                Result = -1;
                for (int i = 0; i < Total; i++)
                {
                    // Each element is cast to Stroke on every pass, so a string lookup throws
                    // InvalidCastException if the list holds any other type.
                    if (String.Compare(Key, ((Stroke)m_FStrokes[i]).Name) == 0 || String.Compare(Key, m_FStrokes[i].ObjectID) == 0)
                    {
                        Result = i;
                    }
                }
                if (Result < 0)
                {
                    throw new Exception("E_NOOBJECTOFINDEX_MSG");
                }
            }
            else
            {
                throw new Exception("E_ERRORINDEXTYPE_MSG");
            }
            return Result;
        }
        #endregion

        #region 构造函数
        /// <summary>构造一个新的图元参考线类的实例</summary>
        public Strokes()
            : base()
        {
            m_FStrokes = new List<GeneralObject>();
        }
        #endregion

        #region 重载方法
        public override void Append(GeneralObject Value)
        {
            m_FStrokes.Add(Value);
        }

        public override void Clear()
        {
            m_FStrokes.Clear();
        }
        #endregion

        #region 重载属性

        /// <summary>获取集合对象中的元素个数</summary>
        /// <remarks>如果为空集合类型，则返回 0</remarks>
        public override int Count
        {
            get
            {
                return m_FStrokes.Count;
            }
        }

        public override void Delete(object Index)
        {
            // Removes at the resolved index. An int outside 0..Count-1 makes List.RemoveAt throw
            // ArgumentOutOfRangeException.
            m_FStrokes.RemoveAt(GetIntIndex(Index));
        }

        public override void Insert(object Index, GeneralObject Value)
        {
            // Accepts 0..Count, so an index equal to Count appends. A string key inserts before
            // the matching element and shifts it up by one.
            m_FStrokes.Insert(GetIntIndex(Index), Value);
        }

        public override bool IsValidElement(GeneralObject Value)
        {
            // Returns true for any value, including null.
            return true;
        }

        public override string MetaClassName
        {
            get
            {
                return m_MetaClassName;
            }
            set
            {
                m_MetaClassName = value;
            }
        }

        public override GeneralObject this[object Index]
        {
            get
            {
                // Resolves through GetIntIndex, so a string key returns the last element whose
                // Name or ObjectID equals it.
                return m_FStrokes[GetIntIndex(Index)];
            }
        }
        #endregion
        public override string GetTypeName()
        {
            return (new Guid(CLASS_Strokes)).ToString();
        }

        /// <summary>从流中加载实体对象</summary>
        /// <param name="AStream">指定的流</param>
        public override void LoadFromStream(Stream AStream)
        {
            // Clears the list, then reads the meta class name, an Int32 count and that many Stroke
            // objects, each of which consumes its own bytes from AStream. Each element is rebuilt
            // as a Stroke whatever type was saved. A count of 0 or less leaves the list empty.
            BinaryReader brValue = new AnsiEncodingReader(AStream);
            m_MetaClassName = brValue.ReadString();
            int i;
            Stroke SK;
            // This local Count hides the Count property for the rest of the method.
            int Count = brValue.ReadInt32();
            m_FStrokes.Clear();
            for (i = 0; i < Count; i++)
            {
                SK = new Stroke();
                SK.LoadFromStream(AStream);
                m_FStrokes.Add(SK);
            }
        }

        /// <summary>获取对象的类型</summary>
        /// <remarks>对象的类型是线型属性类型</remarks>
        public override ObjectTypeEnum ObjectType
        {
            get
            {
                return ObjectTypeEnum.olClassObject;
            }
        }

        /// <summary>序列化实体到指定的流</summary>
        /// <param name="AStream">指定的流</param>
        public override void SaveToStream(Stream AStream)
        {
            // Writes the meta class name, the element count as Int32 and each element's block in
            // list order. Loading rebuilds each element as Stroke, so each element's SaveToStream
            // has to write the layout Stroke reads.
            BinaryWriter bwValue = new AnsiEncodingWriter(AStream);
            int Count = m_FStrokes.Count;
            bwValue.Write(m_MetaClassName);
            bwValue.Write(Count);
            for (int i = 0; i < Count; i++)
            {
                m_FStrokes[i].SaveToStream(AStream);
            }
        }
    }
}
