namespace TALDANEX.Entities.LineStyleEntity
{
	/// <summary>
	/// 定义了符号的方向，包括绝对方向和相对方向
	/// </summary>
	/// <remarks>
	///<note type="note"> EnumCellAngleMode包括下列成员
	///<list type="bullet">
	///<item>amAbsolute（绝对方向）</item>
	///<item>amRelative（相对方向）</item>
	///</list>
	///</note>
	///</remarks>
	public enum EnumCellAngleMode
	{
		/// <summary>
		/// 绝对方向
		/// </summary>
		/// <remarks>
		///符号的摆放取决于绝对方向。
		///</remarks>
		amAbsolute	=	1,
		/// <summary>
		/// 相对方向
		/// </summary>
		/// <remarks>
		///符号的摆放取决于相对方向。
		///</remarks>
		amRelative	=	2
	}
}
