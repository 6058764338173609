/*
 * Keeps an ordered list of line styles and persists it as a meta class name, an Int32 count and
 * each style's own block, rebuilding every entry as a LineStyle on load. Elements are reached by
 * integer position, by Name or by ObjectID through one lookup that the indexer, Delete and Insert
 * share. Loading clears the list first, so it replaces the contents rather than merging into them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALDANEX.Entities.BaseEntityClass;

namespace TALDANEX.Entities.LineStyleEntity
{
    /// <summary>线型集合</summary> 
    [Serializable]
    public class LineStyles : CollectionObject
    {
        private string m_MetaClassName;
        private List<GeneralObject> m_LineStyles;

        #region GetIntIndex 根据序号或名称获取元素的整数序号
        /// <summary>根据序号、名称或对象标识号获取元素在集合中的整数序号</summary>
        /// <param name="Index">整数序号、线型名称或对象标识号</param>
        /// <returns>元素在集合中的整数序号</returns>
        private int GetIntIndex(object Index)
        {
            // Six integer types convert to int with no range check. A string is matched
            // case-sensitively against each element's Name and ObjectID, and the last match wins,
            // since the loop doesn't stop early. A miss, any other index type, or a null Index
            // throws.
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
                    // Each element is cast to LineStyle on every pass, so a string key throws
                    // InvalidCastException if the list holds any other GeneralObject type.
                    if (String.Compare(Key, ((LineStyle)m_LineStyles[i]).Name) == 0 || String.Compare(Key, m_LineStyles[i].ObjectID) == 0)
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

        private string CLASS_LineStyles = "953FF712-18A4-4382-B674-CE08DFE61ED3";

        #region 构造函数
        /// <summary>构造一个新的线型集合类的实例</summary>
        public LineStyles()
            : base()
        {
            m_LineStyles = new List<GeneralObject>();
        }
        #endregion

        #region 重载属性
        public override int Count
        {
            get
            {
                return m_LineStyles.Count;
            }
        }

        public override ObjectTypeEnum ObjectType
        {
            get
            {
                return ObjectTypeEnum.olClassObject;
            }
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
        #endregion

        #region 重载方法
        public override bool IsValidElement(GeneralObject Value)
        {
            return true;
        }

        public override void Append(GeneralObject Value)
        {
            m_LineStyles.Add(Value);
        }

        public override void Clear()
        {
            m_LineStyles.Clear();
        }

        public override void Delete(object Index)
        {
            // A missing string key already throws inside GetIntIndex, so this test only catches a
            // numeric -1: Delete(-1) returns without removing anything. Other out-of-range numbers
            // still throw from RemoveAt.
            int Idx = GetIntIndex(Index);
            if (Idx == -1)
                return;
            m_LineStyles.RemoveAt(Idx);
        }

        public override void Insert(object Index, GeneralObject Value)
        {
            // An index equal to Count appends. A string key inserts before the style it names and
            // shifts that style up by one.
            m_LineStyles.Insert(GetIntIndex(Index), Value);
        }

        /// <summary>序列化对象到指定的二进制流</summary>
        /// <param name="AStream">二进制流</param>
        public override void SaveToStream(Stream AStream)
        {
            // Writes the meta class name, the count as Int32 and each style's block in list order;
            // each LineStyle block includes its own StrokeInfos.
            BinaryWriter bwValue = new AnsiEncodingWriter(AStream);
            int length = m_LineStyles.Count;
            bwValue.Write(m_MetaClassName);
            bwValue.Write(length);
            for (int i = 0; i < length; i++)
            {
                m_LineStyles[i].SaveToStream(AStream);
            }
        }

        /// <summary>从指定的二进制流加载对象</summary>
        /// <param name="AStream">二进制流</param>
        public override void LoadFromStream(Stream AStream)
        {
            // Each entry is read as a LineStyle, whose LoadFromStream consumes its whole block,
            // including its StrokeInfos, before the next entry starts. A count of 0 or less leaves
            // the list empty.
            BinaryReader brValue = new AnsiEncodingReader(AStream);
            m_MetaClassName = brValue.ReadString();
            int length = brValue.ReadInt32();
            m_LineStyles.Clear();
            LineStyle LS;
            for (int i = 0; i < length; i++)
            {
                LS = new LineStyle();
                LS.LoadFromStream(AStream);
                m_LineStyles.Add(LS);
            }
        }

        /// <summary>索引器</summary>
        public override GeneralObject this[object Index]
        {
            get
            {
                // Resolves through GetIntIndex, so a style can be fetched by position, Name or
                // ObjectID.
                return m_LineStyles[GetIntIndex(Index)];
            }
        }
        #endregion

        #region 重载方法
        public override string GetTypeName()
        {
            return (new Guid(CLASS_LineStyles)).ToString();
        }
        #endregion

    }
}
