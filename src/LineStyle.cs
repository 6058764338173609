/*
 * Defines a line style entity and a collection of Pair objects. LineStyle keeps three flags, a
 * width, a name, identity fields and an owned StrokeInfos collection. It saves these as a fixed
 * sequence with the StrokeInfos block in the middle, and loads the same sequence back.
 * GetAttrByName and SetAttrByName map upper-cased names onto these fields; stroke data travels as
 * a byte array in the StrokeInfos stream layout, and unknown names go to the custom-property
 * store. Pairs holds Pair objects by position and persists them as a count followed by each Pair's
 * block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALDANEX.Entities.BaseEntityClass;
using System.Runtime.Serialization.Formatters.Binary;


namespace TALDANEX.Entities.LineStyleEntity
{
    /// <summary>线型类</summary>
    [Serializable]
    public class LineStyle : GeneralObject
    {

        #region 属性字段

        #region StrokeInfos 私有字段
        /// <summary>
        /// Starts null and is replaced by an empty collection in the constructor, so it is never
        /// null after construction. There is no setter; loading and SetAttrByName refill this same
        /// instance.
        /// </summary>
        private StrokeInfos m_StrokeInfos = null;
        public StrokeInfos StrokeInfos
        {
            get
            {
                return m_StrokeInfos;
            }
        }
        #endregion

        private EntiretyTypeEnum m_IsEntirety;
        private string m_ObjectID;
        private string CLASS_LineStyle = "C5D7AC9F-3A55-440B-8E82-2C8CE451D2C8";

        //线型类所独有的属性字段
        #region  AllowClipCell...Width 私有字段
        private bool m_AllowClipCell;
        public bool AllowClipCell
        {
            get { return m_AllowClipCell; }
            set { m_AllowClipCell = value; }
        }


        private bool m_KeepRelativePos;
        public bool KeepRelativePos
        {
            get { return m_KeepRelativePos; }
            set { m_KeepRelativePos = value; }
        }


        private string m_Name;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private bool m_UseStrokeColor;
        public bool UseStrokeColor
        {
            get { return m_UseStrokeColor; }
            set { m_UseStrokeColor = value; }
        }
        private double m_Width;
        public double Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        #endregion
        #endregion

        #region 其它方法

        #region  GetValueByAttr 根据指定的名称返回自定义属性的属性值
        /// <summary>线型类所独有的方法</summary>
        public object GetValueByAttr(string Name, object[,] Properties)
        {
            // Properties is read as a 2×N array: row 0 holds names and row 1 the matching values,
            // with column indexes expected to start at 0. Every column is scanned, and the last
            // name equal to Name (case-sensitive) wins. For example, names {"A","B","A"} with
            // values {1,2,3} and Name "A" give 3. No match returns null. A name that isn't a
            // string throws InvalidCastException.
            int i;
            object Value = null;

            object[] Names = new object[Properties.GetUpperBound(1) + 1];
            for (int j = 0; j <= Properties.GetUpperBound(1); j++)
            {
                Names[j] = Properties[0, j];
            }
            int m = Names.GetLowerBound(0);
            int n = Names.GetUpperBound(0);
            for (i = m; i <= n; i++)
            {
                if (String.Compare((string)Names[i], Name) == 0)
                {
                    Value = Properties[1, i];
                }
            }
            return Value;
        }
        #endregion

        #region SetValueByAttr 设置指定的自定义属性
        public void SetValueByAttr(string Name, object[,] Properties, object Value)
        {
            // Copies both rows out, replaces the value of every column whose name equals Name,
            // then writes the whole value row back. For example, names {"A","B","A"} with Name "A"
            // and Value 9 turn values {1,2,3} into {9,2,9}. Row 0 is never changed, and with no
            // match Properties keeps its values. Column indexes are expected to start at 0.
            int i;

            object[] Names = new object[Properties.GetUpperBound(1) + 1];
            object[] Values = new object[Properties.GetUpperBound(1) + 1];

            for (int j = 0; j <= Properties.GetUpperBound(1); j++)
            {
                Names[j] = Properties[0, j];
                Values[j] = Properties[1, j];
            }

            int m = Names.GetLowerBound(0);
            int n = Names.GetUpperBound(0);
            for (i = m; i <= n; i++)
            {
                if (String.Compare((string)Names[i], Name) == 0)
                {
                    Values[i] = Value;
                }
            }
            for (int l = 0; l <= Values.GetUpperBound(0); l++)
            {
                Properties[1, l] = Values[l];
            }
        }
        #endregion

        #region GetAttrByName(string AttrName) 根据指定的属性名称获取属性值，包括系统属性和自定义属性
        /// <summary>根据指定的属性名称获取属性值，包括系统属性和自定义属性</summary>
        /// <param name="AttrName">系统属性和自定义属性</param>
        /// <returns>指定的属性值</returns>
        public override object GetAttrByName(string AttrName)
        {
            // Names are matched without regard to case, through ToUpper. Names not listed here go
            // to the custom properties and return what SetAttrByName kept there.
            switch (AttrName.ToUpper())
            {
                case "ISENTIRETY":
                    return IsEntirety; 
                case "OBJECTID":
                    return ObjectID; 
                case "METACLASSNAME":
                    return MetaClassName; 
                case "CUSTOMPROPERTIES":
                    // Serializes the whole custom-property store with BinaryFormatter and returns
                    // MemoryStream.GetBuffer(). That is the stream's internal array, which can run
                    // past the serialized data with unused zero bytes at the end.
                    BinaryFormatter msbinaryFmt = new BinaryFormatter();//二进制工人 
                    MemoryStream ms = new MemoryStream();
                    msbinaryFmt.Serialize(ms, m_Properties);
                    return ms.GetBuffer(); 
                case "STROKEINFOS":
                    // Returns StrokeInfos in its own stream layout, so SetAttrByName with
                    // "STROKEINFOS" can rebuild it. Trailing buffer bytes are never read back,
                    // because loading stops after the counted entries.
                    MemoryStream ms1 = new MemoryStream();
                    m_StrokeInfos.SaveToStream(ms1);
                    return ms1.GetBuffer(); 

                //如下是样式自己的属性
                case "ALLOWCLIPCELL":
                    return AllowClipCell; 
                case "KEEPRELATIVEPOS":
                    return KeepRelativePos; 
                case "NAME":
                    return Name; 
                case "USESTROKECOLOR":
                    return UseStrokeColor; 
                case "WIDTH":
                    return Width;
                default:
                    return m_Properties.GetProperties(); 
            }
        }
        #endregion

        #region IsEntirety
        /// <summary>获取或设置实体的完整性</summary>
        /// <remarks>ISEntiretyType</remarks>
        public override EntiretyTypeEnum IsEntirety
        {
            get
            {
                return m_IsEntirety;
            }
            set
            {
                m_IsEntirety = value;
            }
        }
        #endregion

        #region MetaClassName
        private string m_MetaClassName;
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
        #endregion

        #region ObjectID
        /// <summary>获取或设置实体的对象标识号</summary>
        /// <remarks>在多个数据库之间，此标识号必须是唯一的</remarks> 
        public override string ObjectID
        {
            get
            {
                return m_ObjectID;
            }
            set
            {
                m_ObjectID = value;
            }
        }
        #endregion

        #region SetAttrByName 根据指定的属性名称设置属性值，包括系统属性和自定义属性
        /// <summary>根据指定的属性名称设置属性值，包括系统属性和自定义属性</summary>
        /// <param name="AttrName">系统属性和自定义属性</param>
        public override void SetAttrByName(string AttrName, object AttrValue)
        {
            // A null AttrName throws at ToUpper. Each case converts AttrValue to its field's type,
            // so a value of the wrong type throws instead of being stored.
            switch (AttrName.ToUpper())
            {
                case "ISENTIRETY":
                    IsEntirety = (EntiretyTypeEnum)AttrValue;
                    break; 
                case "OBJECTID":
                    ObjectID = AttrValue.ToString();
                    break; 
                case "METACLASSNAME":
                    MetaClassName = AttrValue.ToString();
                    break; 
                case "CUSTOMPROPERTIES":
                    // A value for this name is accepted and ignored; the custom-property store
                    // keeps its contents.
                    break; 
                case "STROKEINFOS":
                    // AttrValue must be a byte array in the layout GetAttrByName("STROKEINFOS")
                    // returns. The existing StrokeInfos instance is cleared and refilled from it.
                    MemoryStream ms1 = new MemoryStream((byte[])AttrValue);
                    m_StrokeInfos.LoadFromStream(ms1);
                    break; 

                //如下是样式自己的属性
                case "ALLOWCLIPCELL":
                    // The flags expect a boxed decimal: 0m gives false and any other decimal, such
                    // as 1m, gives true. A boxed int or bool fails the unboxing cast with
                    // InvalidCastException.
                    AllowClipCell = Convert.ToBoolean((decimal)AttrValue);
                    break; 
                case "KEEPRELATIVEPOS":
                    KeepRelativePos = Convert.ToBoolean((decimal)AttrValue);
                    break; 
                case "NAME":
                    Name = (string)AttrValue;
                    break; 
                case "USESTROKECOLOR":
                    UseStrokeColor = Convert.ToBoolean((decimal)AttrValue);
                    break; 
                case "WIDTH":
                    // A database null returns early and leaves Width unchanged. Other values go
                    // through their text form and are parsed with the current culture, so a double
                    // 2.5 or the string "2.5" in an invariant-style culture both end as 2.5.
                    if (AttrValue == DBNull.Value) return;
                    Width = Convert.ToDouble(AttrValue.ToString()); 
                    break;
                default:
                    // Names not matched above hand only the value to the custom-property store;
                    // AttrName itself is not passed on.
                    m_Properties.SetProperties(AttrValue);
                    break; 
            }
        }
        #endregion

        #region 保护方法

        #region WritePropertiesToIStream 写自定义属性到输入流
        /// <summary>写自定义属性到输入流</summary>
        /// <remarks>自定义属性包括属性名称和属性值</remarks>
        ///<param name="AStream">指定的流</param>
        ///<param name="Value">自定义属性</param>
        public void WritePropertiesToIStream(Stream AStream, object[,] Value)
        {
            int nCount;
            int i;
            // Value is a 2×N array, with row 0 holding names and row 1 values. Columns are copied
            // into Names and Values at their own index, so the second dimension is expected to
            // start at 0.
            BinaryWriter bwValue = new AnsiEncodingWriter(AStream);
            object[] Names = new object[Value.GetUpperBound(1) + 1];
            object[] Values = new object[Value.GetUpperBound(1) + 1];
            nCount = -1;
            if (!(Value is object))
            {
                bwValue.Write(nCount);
            }
            for (int m = Value.GetLowerBound(1); m <= Value.GetUpperBound(1); m++)
            {
                Names[m] = Value[0, m];
                Values[m] = Value[1, m];
            }
            if (!(Names is object) || !(Values is object))
            {
                bwValue.Write(nCount);
            }
            nCount = Value.GetUpperBound(1) - Value.GetLowerBound(1) + 1;
            if (nCount < 0)
            {
                bwValue.Write(nCount);
            }
            // The written layout is an Int32 column count followed, for each column, by the name
            // and the value as strings, which is what ReadPropertiesFromIStream reads. For
            // {{"W","C"},{2.5,null}} it writes 2, then "W" and "2.5" in current-culture form, then
            // "C" and an empty string, since Convert.ToString turns null into an empty string.
            bwValue.Write(nCount);
            i = 0;
            while (i < nCount)
            {
                bwValue.Write(Convert.ToString(Names[i]));
                bwValue.Write(Convert.ToString(Values[i]));
                i++;
            }

        }
        #endregion

        #region ReadPropertiesFromIStream 从输入流读取自定义属性
        /// <summary>从输入流读取自定义属性</summary>
        /// <remarks>自定义属性包括属性名称和属性值</remarks>
        ///<param name="AStream">指定的流</param>
        public void ReadPropertiesFromIStream(Stream AStream, ref object[,] Value)
        {
            // Reads an Int32 count; a negative count returns and leaves the caller's array as it
            // was. Otherwise Value is replaced by a new 2×Count array, with row 0 names and row 1
            // values, all read back as strings whatever their type when written. A count of 0
            // yields an empty 2×0 array.
            BinaryReader brValue = new AnsiEncodingReader(AStream);
            int i;
            int Count;
            Count = brValue.ReadInt32();
            if (Count < 0) return;
            Value = new object[2, Count];
            i = 0;
            while (i < Value.GetUpperBound(1) + 1)
            {
                Value[0, i] = brValue.ReadString();
                Value[1, i] = brValue.ReadString();
                i++;
            }
        }
        #endregion

        #region 加载实体方法
        /// <summary>从指定的流中读取实体</summary> 
        public override void LoadFromStream(System.IO.Stream AStream)
        {
            // Reads in the order SaveToStream writes: entirety as Int32, ObjectID, MetaClassName,
            // the StrokeInfos block, the three flags, Width and Name. StrokeInfos reads its block
            // straight from AStream between the header and the flags, so adding or moving a field
            // here needs the same change in SaveToStream.
            TALDANEXEncodingReader taldanexValue = new TALDANEXEncodingReader(AStream);

            this.m_IsEntirety = (EntiretyTypeEnum)taldanexValue.ReadInt32();
            this.m_ObjectID = taldanexValue.ReadAnsiString();
            this.m_MetaClassName = taldanexValue.ReadAnsiString();
            // Refills the existing collection rather than replacing it, so references to
            // StrokeInfos taken earlier see the loaded entries.
            m_StrokeInfos.LoadFromStream(AStream); 
            this.m_AllowClipCell = taldanexValue.ReadAnsiBoolean();
            this.m_KeepRelativePos = taldanexValue.ReadAnsiBoolean();
            this.m_UseStrokeColor = taldanexValue.ReadAnsiBoolean();
            this.m_Width = taldanexValue.ReadDouble();
            this.m_Name = taldanexValue.ReadString();
        }
        #endregion

        #endregion

        #endregion

        #region 重载
        /// <summary>实体类型</summary>
        public override ObjectTypeEnum ObjectType
        {
            get
            {
                return ObjectTypeEnum.olClassEntity;
            }
        }

        public override void SaveToStream(System.IO.Stream AStream)
        {
            // Writes entirety as Int32, the two header strings, the StrokeInfos block through
            // AStream, then the flags, Width and Name. The writer is left undisposed so AStream
            // stays open for the nested collection and the caller.
            BinaryWriter bwValue = new AnsiEncodingWriter(AStream);
            bwValue.Write((int)m_IsEntirety);
            bwValue.Write(m_ObjectID);
            bwValue.Write(m_MetaClassName);
            m_StrokeInfos.SaveToStream(AStream);
            bwValue.Write(m_AllowClipCell);
            bwValue.Write(m_KeepRelativePos);
            bwValue.Write(m_UseStrokeColor);
            bwValue.Write(m_Width);
            bwValue.Write(m_Name);
        }

        public override void GetValues(GetValuesModeEnum aMode, ref object[] Names, ref object[] Values)
        {

        }

        public override void SetValues(GetValuesModeEnum aMode, object[] Names, object[] Values)
        {

        }
        #endregion

        #region 构造函数
        public LineStyle()
            : base()
        {
            m_StrokeInfos = new StrokeInfos();
        }
        #endregion

        #region 重载方法
        public override string GetTypeName()
        {
            return (new Guid(CLASS_LineStyle)).ToString();
        }
        #endregion

    }

    /// <summary>
    /// Ordered list of Pair objects with position-only access. Its indexer, Delete and Insert take
    /// an index that must be a boxed int, not a name or object identifier.
    /// </summary>
    [Serializable]
    public class Pairs:SimpleObject
    {

        #region 私有字段
        private List<Pair> m_FPairs;
        /// <summary>
        /// Held in memory only; neither SaveToStream nor LoadFromStream reads or writes it.
        /// </summary>
        private string m_MetaClassName; 
            #endregion



        private string CLASS_Pairs = "092B5A42-1AAF-4F9F-B172-562D31EA75FB"; 

        #region 构造函数
         public Pairs()
            : base()
        {
            m_FPairs = new List<Pair>();
        }
         #endregion


         #region 重载方法
         public override string GetTypeName()
         {
             return (new Guid(CLASS_Pairs)).ToString();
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

         /// <summary>从指定的流中读取实体</summary>
         /// <param name="AStream">流</param>
         public override void LoadFromStream(Stream AStream)
         {
             // Clears the list, then reads an Int32 count and that many Pair blocks. Each Pair
             // reads its Segment, CellInfo and order number from the same AStream in turn. A count
             // of 0 or less leaves the list empty.
             BinaryReader brValue = new BinaryReader(AStream);
             int Count;
             Pair temp;
             Count = brValue.ReadInt32();
             m_FPairs.Clear();
             for (int i = 0; i < Count; i++)
             {
                 temp = new Pair();
                 temp.LoadFromStream(AStream);
                 m_FPairs.Add(temp);
             }
         }

         /// <summary>序列化对象到指定的二进制流</summary>
         /// <param name="AStream">二进制流</param>
         public override void SaveToStream(Stream AStream)
         {
             // Writes the count, then each Pair's block in list order. An empty list writes only
             // the 4-byte count.
             BinaryWriter bwValue = new BinaryWriter(AStream);
             int Count = m_FPairs.Count;
             bwValue.Write(Count);
             for (int i = 0; i < Count; i++)
             {
                 m_FPairs[i].SaveToStream(AStream);
             }
         }

         #endregion


         #region 属性

         /// <summary>获取集合对象中的元素个数</summary>
         /// <remarks>如果为空集合类型，则返回 0</remarks>
         public int Count
         {
             get
             {
                 return m_FPairs.Count;
             }
         }

         /// <summary>获取或设置集合中的对象可以具有的类型</summary>
         /// <remarks>集合中的对象必须具有相同的类型</remarks>
         public string MetaClassName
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

         /// <summary>返回集合中的对象或者设置集合中的类</summary>
         /// <param name="Index">指定集合中元素的序号</param>
         /// <returns>集合中指定序号的对象</returns>
         public Pair this[object Index]
         {
             get
             {
                 // Index is unboxed straight to int, so only a boxed int works: a boxed long or
                 // short throws InvalidCastException, and a number outside 0..Count-1 throws
                 // ArgumentOutOfRangeException.
                 return m_FPairs[(int)Index];
             }
         }
         #endregion

         #region 方法
         /// <summary>添加新的对象到集合的结尾</summary>
         /// <param name="Value">添加的对象</param>
         public void Append(Pair Value)
         {
             m_FPairs.Add(Value);
         }

         /// <summary>清除集合中的所有对象</summary>
         public void Clear()
         {
             m_FPairs.Clear();
         }

         /// <summary>根据指定的序号从集合中删除对象</summary> 
         /// <param name="Index">指定的序号</param>
         public void Delete(object Index)
         {
             // Uses the same unboxing rule as the indexer.
             m_FPairs.RemoveAt((int)Index);
         }

         /// <summary>在集合的指定序号上插入新的对象</summary>
         /// <param name="Index">指定的序号</param> 
         /// <param name="Value">被插入的对象</param>
         public void Insert(object Index, Pair Value)
         {
             // Uses the same unboxing rule as the indexer. An index equal to Count appends at the
             // end.
             m_FPairs.Insert((int)Index, Value);
         }

         /// <summary>验证对象是否可以被插入到集合中</summary>
         /// <param name="Value">验证的对象</param>
         public bool IsValidElement(Pair Value)
         {
             return true;
         }
         #endregion

         #region 其它方法

         /// <summary>
         /// Both IsValidElement overloads return true for any value, and Append and Insert do not
         /// call either one.
         /// </summary>
         public bool IsValidElement(GeneralObject Value)
         {
             return true;
         } 
         #endregion

    } 
}
