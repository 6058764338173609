namespace TALDANEX.Entities.LineStyleEntity
{
	/// <summary>
	/// 定义了线段的类型
	/// </summary>
	/// <remarks>
	///<note type="note"> EnumSegmentType包括下列成员
	///<list type="bullet">
	///<item>ssDash</item>
	///<item>ssGap</item>
	///</list>
	///</note></remarks>
	public enum EnumSegmentType
	{
		/// <summary>
		/// 虚线
		/// </summary>
		/// <remarks>
		///<note type="note">ssDash表示线段为虚线</note>
		///</remarks>
		ssDash	=	0,
		/// <summary>
		/// 实线
		/// </summary>
		/// <remarks>
		///<note type="note">ssGap表示线段为实线</note>
		///</remarks>
		ssGap	=	1
	}
}
