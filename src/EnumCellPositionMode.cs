namespace TALDANEX.Entities.LineStyleEntity
{
	/// <summary>
	/// 定义了符号的位置
	/// </summary>
	/// <remarks>
	///<note type="note"> EnumCellPositionMode包括下列成员
	///<list type="bullet">
	///<item>pmSegmentLeft（线段的左边）</item>
	///<item>pmSegmentRight（线段的右边）</item>
	///<item>pmSegmentMiddle（线段的中心）</item>
	///</list>
	///</note></remarks>
	public enum EnumCellPositionMode
	{
	/// <summary>
	/// 线段的左边
	/// </summary>
	/// <remarks>
	///<note type="note">pmSegmentLeft表示符号位于线段的左边</note></remarks>
		pmSegmentLeft	=	1,

	/// <summary>
	/// 线段的右边
	/// </summary>
	/// <remarks>
	///<note type="note">pmSegmentRight表示符号位于线段的右边</note></remarks>
		pmSegmentRight	=	2,

	/// <summary>
	/// 线段的中心
	/// </summary>
	/// <remarks>
	///<note type="note">pmSegmentMiddle表示符号位于线段的中心</note></remarks>
		pmSegmentMiddle	=	3
	}
}
