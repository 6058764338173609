/*
 * Enumerations shared by the entity classes; values of the two empty ones appear only as casts
 * such as (EntiretyTypeEnum)1.
 */
namespace TALDANEX.Entities.BaseEntityClass
{
    /// <summary>对象的类型</summary>
    public enum ObjectTypeEnum
    {
        olClassEntity,
        olClassSubEntity,
        olClassObject,
        ObjectTypeValue,
        ValueTypeValue
    }

    /// <summary>实体的完整性</summary>
    public enum EntiretyTypeEnum
    {
    }

    /// <summary>取值模式</summary>
    public enum GetValuesModeEnum
    {
    }
}
