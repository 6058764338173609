/*
 * Keeps an ordered list of stroke-info entries, addressed by integer position or by ObjectID, and
 * persists it as a meta class name, an Int32 count and each entry's block. LineStyle owns one
 * instance and writes or reads it in the middle of its own layout, so the length of this block is
 * set by the count and the entries. Loading clears the list and rebuilds each entry as a
 * StrokeInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALDANEX.Entities.BaseEntityClass;

namespace TALDANEX.Entities.LineStyleEntity
{
    [Serializable]
    public class StrokeInfos : CollectionObject
    {
        private string m_MetaClassName;
        private List<GeneralObject> m_FStrokeInfos; 

        #region GetIntIndex 根据序号或对象标识号获取元素的整数序号
        /// <summary>根据序号或对象标识号获取元素在集合中的整数序号</summary>
        /// <param name="Index">整数序号或对象标识号</param>
        /// <returns>元素在集合中的整数序号</returns>
        private int GetIntIndex(object Index)
        {
            // A string key is matched only against ObjectID, with no cast of the element, so any
            // GeneralObject can be found this way. Integer types convert with no range check. The
            // last matching ObjectID wins, and a miss or any other index type throws.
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
                    if (String.Compare(Key, m_FStrokeInfos[i].ObjectID) == 0)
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

        private string CLASS_StrokeInfos = "12E554DE-F7D9-44E6-A24B-5B7BB7AA9F25";

        #region 构造函数
        /// <summary>构造一个新的参考单线图基本效果符号集合类的实例</summary>
        public StrokeInfos()
            : base()
        {
            m_FStrokeInfos = new List<GeneralObject>();
        }
        #endregion

        #region 重载方法
        public override void Append(GeneralObject Value)
        {
            m_FStrokeInfos.Add(Value);
        }

        public override void Clear()
        {
            m_FStrokeInfos.Clear();
        }
        #endregion

        #region 重载属性

        /// <summary>获取集合对象中的元素个数</summary>
        /// <remarks>如果为空集合类型，则返回 0</remarks>
        public override int Count
        {
            get
            {
                return m_FStrokeInfos.Count;
            }
        }

        public override void Delete(object Index)
        {
            // An int outside 0..Count-1 makes RemoveAt throw ArgumentOutOfRangeException.
            m_FStrokeInfos.RemoveAt(GetIntIndex(Index));
        }

        public override void Insert(object Index, GeneralObject Value)
        {
            // An index equal to Count appends. An ObjectID key inserts before the matching entry.
            m_FStrokeInfos.Insert(GetIntIndex(Index), Value);
        }

        public override bool IsValidElement(GeneralObject Value)
        {
            // Returns true for any value, including null.
            return true;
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
                return m_FStrokeInfos[GetIntIndex(Index)];
            }
        }
        #endregion

        #region 重载方法 GetTypeName
        public override string GetTypeName()
        {
            return (new Guid(CLASS_StrokeInfos)).ToString();
        }
        #endregion

        #region  LoadFromStream 从指定的流中读取实体
        /// <summary>从指定的流中读取实体</summary>
        /// <param name="AStream">流</param>
        public override void LoadFromStream(Stream AStream)
        {
            // Read layout is a meta class name string, an Int32 count, then the entries.
            BinaryReader brValue = new AnsiEncodingReader(AStream);
            // Each entry is rebuilt as StrokeInfo whatever type was appended, and each reads its
            // own bytes from AStream in sequence. A count of 0 or less leaves the list empty.
            StrokeInfo temp;
            int Count;
            m_MetaClassName = brValue.ReadString();
            Count = brValue.ReadInt32();
            m_FStrokeInfos.Clear();
            for (int i = 0; i < Count; i++)
            {
                temp = new StrokeInfo();
                temp.LoadFromStream(AStream); 
                m_FStrokeInfos.Add(temp);
            }
        }
        #endregion

        #region SaveToStream 保存对象到指定的二进制流
        /// <summary>保存对象到指定的二进制流</summary>
        /// <param name="AStream">二进制流</param>
        public override void SaveToStream(Stream AStream)
        {
            // Writes the same layout LoadFromStream reads. The writer stays undisposed because
            // LineStyle keeps writing its flags, Width and Name to AStream after this block.
            BinaryWriter bwValue = new AnsiEncodingWriter(AStream);
            int i;
            int Count;
            Count = m_FStrokeInfos.Count;
            bwValue.Write(m_MetaClassName);
            bwValue.Write(Count);
            for (i = 0; i < Count; i++)
            {
                m_FStrokeInfos[i].SaveToStream(AStream); 
            }
        }
        #endregion
         
    }
}
