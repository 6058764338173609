using System;
using System.IO;

namespace TALDANEX.Entities.BaseEntityClass
{
    /// <summary>实体对象的基类</summary>
    [Serializable]
    public abstract class EntityObject
    {
        /// <summary>获取对象的类型</summary>
        public abstract ObjectTypeEnum ObjectType { get; }

        /// <summary>返回标识模型的字符串</summary>
        public abstract string GetTypeName();

        /// <summary>从指定的流中读取实体</summary>
        /// <param name="AStream">流</param>
        public abstract void LoadFromStream(Stream AStream);

        /// <summary>序列化对象到指定的二进制流</summary>
        /// <param name="AStream">二进制流</param>
        public abstract void SaveToStream(Stream AStream);
    }

    /// <summary>简单对象的基类</summary>
    [Serializable]
    public abstract class SimpleObject : EntityObject
    {
    }
}
