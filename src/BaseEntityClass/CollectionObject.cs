using System;

namespace TALDANEX.Entities.BaseEntityClass
{
    /// <summary>集合对象的基类</summary>
    [Serializable]
    public abstract class CollectionObject : EntityObject
    {
        /// <summary>获取集合对象中的元素个数</summary>
        public abstract int Count { get; }

        /// <summary>获取或设置集合中的对象可以具有的类型</summary>
        public abstract string MetaClassName { get; set; }

        /// <summary>返回集合中指定序号的对象</summary>
        public abstract GeneralObject this[object Index] { get; }

        /// <summary>添加新的对象到集合的结尾</summary>
        public abstract void Append(GeneralObject Value);

        /// <summary>清除集合中的所有对象</summary>
        public abstract void Clear();

        /// <summary>根据指定的序号从集合中删除对象</summary>
        public abstract void Delete(object Index);

        /// <summary>在集合的指定序号上插入新的对象</summary>
        public abstract void Insert(object Index, GeneralObject Value);

        /// <summary>验证对象是否可以被插入到集合中</summary>
        public abstract bool IsValidElement(GeneralObject Value);
    }
}
