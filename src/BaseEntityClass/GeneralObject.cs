/*
 * Abstract base for entities with an object ID, a meta class name, a completeness value and
 * attributes addressed by name. Each entity owns its own PropertiesObject from construction.
 * PropertiesObject holds a single value of any type and is serializable, so the whole holder can
 * be turned into bytes by a binary formatter.
 */
using System;

namespace TALDANEX.Entities.BaseEntityClass
{
    /// <summary>带有对象标识号和自定义属性的实体基类</summary>
    [Serializable]
    public abstract class GeneralObject : EntityObject
    {
        /// <summary>自定义属性</summary>
        protected PropertiesObject m_Properties = new PropertiesObject();

        /// <summary>获取或设置实体的完整性</summary>
        public abstract EntiretyTypeEnum IsEntirety { get; set; }

        /// <summary>获取或设置实体的对象标识号</summary>
        public abstract string ObjectID { get; set; }

        /// <summary>获取或设置子元模型类名</summary>
        public abstract string MetaClassName { get; set; }

        /// <summary>根据指定的属性名称获取属性值，包括系统属性和自定义属性</summary>
        public abstract object GetAttrByName(string AttrName);

        /// <summary>根据指定的属性名称设置属性值，包括系统属性和自定义属性</summary>
        public abstract void SetAttrByName(string AttrName, object AttrValue);

        /// <summary>取得属性</summary>
        public abstract void GetValues(GetValuesModeEnum aMode, ref object[] Names, ref object[] Values);

        /// <summary>设定属性</summary>
        public abstract void SetValues(GetValuesModeEnum aMode, object[] Names, object[] Values);
    }

    /// <summary>自定义属性</summary>
    [Serializable]
    public class PropertiesObject
    {
        /// <summary>
        /// Stored by reference, so later changes to a mutable value show through GetProperties.
        /// </summary>
        private object m_Value;

        /// <summary>返回保存的自定义属性</summary>
        public object GetProperties()
        {
            // Null until SetProperties is first called.
            return m_Value;
        }

        /// <summary>保存自定义属性</summary>
        public void SetProperties(object Value)
        {
            m_Value = Value;
        }
    }
}
