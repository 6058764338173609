namespace TALDANEX.Entities.LineStyleEntity
{
	using System;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;
	using TALDANEX.Entities.BaseEntityClass;

	/// <summary>
	/// Stroke类表示单个线图元
	/// </summary>
	/// <remarks>
	/// <para>一个Stroke对象表示线样式中的一个线段线符号化的描述这个
	///对象描述了一条线的样式（比如说粗细或者颜色），以及它的
	///特殊元素（比如平行线和垂线）符号化的描述
	///</para>
	///<note type="note"> 为具体的一个Stroke提供了一个逻辑的描述。
	///</note>
		///</remarks>
	[Serializable()]
public class Stroke:GeneralObject
	{
		#region Define variables
		/// <summary>
		/// The GUID text that GetTypeName parses to identify a Stroke in a WYS file.
		/// </summary>
		private string CLASS_Stroke ="6F3DE553-4FD2-4B0A-A754-7EEA9A41AC72";

		private EntiretyTypeEnum m_IsEntirety;
		private string m_ObjectID;
		private string m_MetaClassName;


		/// <summary>
		/// The Pairs and the four CellInfo members are created with the object and are embedded in
		/// its stream. The Cell properties are read-only, so these instances are never replaced,
		/// only reloaded in place.
		/// </summary>
		private Pairs	m_Pairs=new Pairs();
		private int	m_Color;
		private double	m_StartWidth;
		private double	m_EndWidth;
		private CellInfo	m_CellPolylineStart=new CellInfo();
		private CellInfo	m_CellPolylineEnd=new CellInfo();
		private CellInfo	m_CellLineStart=new CellInfo();
		private CellInfo	m_CellLineEnd=new CellInfo();
		/// <summary>
		/// Position of the variable cell. Per the property note, -1 is left, 1 is right, and other
		/// values mean no change.
		/// </summary>
		private int	m_VarSegmentPos;
		private double m_CellSize;
		private string m_Name;


		/// <summary>
		/// Shared scratch stream for GetAttrByName and SetAttrByName. It is overwritten on each
		/// call, so its contents are only meaningful until the next call.
		/// </summary>
		MemoryStream tmpStream;
#endregion

#region Define Properties
		/// <remarks>
		///Setting Pairs Property 
		///成对的点显示出折线的重复或均匀区域
		
		///Getting Pairs Property 
		///成对的点显示出折线的重复或均匀区域
///</remarks>
		public Pairs Pairs
		{ 
			get { return m_Pairs; }
			set { m_Pairs = value; }
		}

		/// <remarks>
		///Setting Color Property
		///线的颜色
		///Getting Color Property
		///线的颜色
///</remarks>
		public int Color
		{ 
			get { return m_Color; }
			set { m_Color = value; }
		}

		/// <summary>
		/// 线段的开始宽度
		/// </summary>
		/// <remarks>
		///Setting StartWidth Property 
		///线段的开始宽度
		
		///Getting StartWidth Property 
		///线段的开始宽度
		///</remarks>
		public double StartWidth
		{ 
			get { return m_StartWidth; }
			set { m_StartWidth  = value; }
		}

		/// <summary>
		/// 线段的结束宽度
		/// </summary>
		/// <remarks>
		///Setting EndWidth Property 
		///线段的结束宽度
		
		///Getting EndWidth Property 
		///线段的结束宽度
		///</remarks>
		public double EndWidth
		{ 
			get { return m_EndWidth; }
			set { m_EndWidth = value; }
		}

		/// <summary>
		/// 当线段类型为多边形时，多边形起始端描述符号的设置信息
		/// </summary>
		/// <remarks>
		///Getting CellPolylineStart Property 
		///多边形起始端描述符号的设置信息
		///</remarks>
		public CellInfo CellPolylineStart
		{ 
			get { return m_CellPolylineStart; }
		}

		/// <summary>
		/// 当线段类型为多边形时，多边形终止端描述符号的设置信息
		/// </summary>
		/// <remarks>
		///Getting CellPolylineEnd Property 
		///多边形终止端描述符号的设置信息
		///</remarks>
		public CellInfo CellPolylineEnd
		{ 
			get { return m_CellPolylineEnd; }
		}

		/// <summary>
		/// 线段起始端描述符号的设置信息
		/// </summary>
		/// <remarks>
		///Getting CellLineStart Property 
		///线段起始端描述符号的设置信息
		///</remarks>
		public CellInfo CellLineStart
		{ 
			get { return m_CellLineStart; }
		}

		/// <summary>
		/// 线段终止端描述符号的设置信息
		/// </summary>
		/// <remarks>
		///Getting CellLineEnd Property 
		///线段终止端描述符号的设置信息
		///</remarks>
		public CellInfo CellLineEnd
		{ 
			get { return m_CellLineEnd; }
		}

		/// <summary>
		///设置整个线段显示时符号的大小
		/// </summary>
		/// <remarks>
		///Setting CellSize Property 
		///整个线段显示时符号的大小
		
		///Getting CellSize Property 
		///整个线段显示时符号的大小
///</remarks>
		public double CellSize
		{ 
			get { return m_CellSize; }
			set { m_CellSize = value; }
		}

		/// <summary>
		///符号的名字
		/// </summary>
		/// <remarks>
		///Setting Name Property 
		///符号的名字
		
		///Getting Name Property 
		///符号的名字
///</remarks>
		public string Name
		{ 
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// 可变单元总是被画在实线的开头（这里是虚构的一个线条）：数值为-1表示在左边;1表示在右边，没有变化
		/// </summary>
		/// <remarks>
		///Setting VarSegmentPos Property 
		///可变单元总是被画在实线的开头（这里是虚构的一个线条）：数值为-1表示在左边;1表示在右边，没有变化
		
		///Getting VarSegmentPos Property 
		///可变单元总是被画在实线的开头（这里是虚构的一个线条）：数值为-1表示在左边;1表示在右边，没有变化
		///</remarks>
		public int VarSegmentPos
		{ 
			get { return m_VarSegmentPos; }
			set { m_VarSegmentPos = value; }
		}

		/// <remarks>
		///Setting IsEntirety Property
		///线样式的存储模式，不用考虑。
		///Getting IsEntirety Property
		///线样式的存储模式，不用考虑。
///</remarks>
		public override EntiretyTypeEnum IsEntirety
		{ 
			get { return m_IsEntirety; }
			set { m_IsEntirety = value; }
		}

		/// <summary>
		/// 子元模型类名
		/// </summary>
		/// <remarks>
		///Setting MetaClassName Property 
		///是Stroke类的一个实例，MetaClassName等于类名“_Stroke..”。
		
		///Getting MetaClassName Property 
		///是Stroke类的一个实例，MetaClassName等于类名“_Stroke..”。
///</remarks>
		public override string MetaClassName
		{ 
			get { return m_MetaClassName; }
			set { m_MetaClassName = value; }
		}

		/// <remarks>
		///Setting ObjectID Property
		///线样式的存储模式，不用考虑。
		///Getting ObjectID Property
		///线样式的存储模式，不用考虑
///</remarks>
		public override string ObjectID
		{ 
			get { return m_ObjectID; }
			set { m_ObjectID = value; }
		}
#endregion
		
#region Public Methods

		/// <summary>
		/// 根据属性组的常量，取得一个属性组
		/// </summary>
		/// <param name="Name">属性组常量</param>
		/// <param name="Properties">属性组</param>
		public object GetValueByAttr(string Name, object[,] Properties)
		{
			object Result = null;
			object[] Keys = new object[Properties.GetUpperBound(1) + 1];
			for (int i = 0; i <= Properties.GetUpperBound(1); i++)
			{
				Keys[i] = Properties[0, i];
			}
			for (int i = Keys.GetLowerBound(0); i <= Keys.GetUpperBound(0); i++)
			{
				if (string.Compare((string)Keys[i], Name)==0) 
				Result = Properties[1, i];
			}
			return Result;
		}

		/// <summary>
		/// 根据属性组的常量，设定属性组
		/// </summary>
		/// <param name="Name">属性组常量</param>
		/// <param name="Properties">属性组</param>
		public void SetValueByAttr(string Name, object[,] Properties, object Value)
		{
			object[] Keys = new object[Properties.GetUpperBound(1) + 1];
			object[] Values= new object[Properties.GetUpperBound(1) + 1];
			for (int i = 0; i <= Properties.GetUpperBound(1); i++)
			{
				Keys[i] = Properties[0, i];
				Values[i] = Properties[1, i];
			}
			for (int i = Keys.GetLowerBound(0); i <= Keys.GetUpperBound(0); i++)
			{
				if (string.Compare((string)Keys[i], Name)==0) 
					Values[i] = Value;
			}
			for (int i = 0; i <= Values.GetUpperBound(0); i++)
			{
				Properties[1, i] =Values[i];
			}
		}
		/// <summary>
		/// 根据属性的名字取得相应的属性的值
		/// </summary>
		/// <param name="AttrName">属性的名字</param>
		/// <returns>返回每个属性的值</returns>
		public override object GetAttrByName(string AttrName)
		{
			// Names are compared case-insensitively. Embedded entities (Pairs and the four cells)
			// are returned as byte arrays from their own SaveToStream.
			switch (AttrName.ToUpper())
			{
			
				case "ISENTIRETY":
					return IsEntirety;
				case "OBJECTID":
					return ObjectID;
				case "METACLASSNAME":
					return MetaClassName;
				case "CUSTOMPROPERTIES":
					BinaryFormatter binaryFmt = new BinaryFormatter();
					tmpStream = new MemoryStream();
					binaryFmt.Serialize(tmpStream, m_Properties);
					return tmpStream.GetBuffer();
				// GetBuffer can include unused capacity beyond the written length. Whoever loads
				// these bytes reads only the leading fields and ignores the rest.
				case "PAIRS":
					tmpStream = new MemoryStream();
					m_Pairs.SaveToStream(tmpStream);
					return tmpStream.GetBuffer();
				case "COLOR":
					return Color;
				case "STARTWIDTH":
					return StartWidth;
				case "ENDWIDTH":
					return EndWidth;
				case "CELLPOLYLINESTART":
					tmpStream = new MemoryStream();
					m_CellPolylineStart.SaveToStream(tmpStream);
					return tmpStream.GetBuffer();
				case "CELLPOLYLINEEND":
					tmpStream = new MemoryStream();
					m_CellPolylineEnd.SaveToStream(tmpStream);
					return tmpStream.GetBuffer();
				case "CELLLINESTART":
					tmpStream = new MemoryStream();
					m_CellLineStart.SaveToStream(tmpStream);
					return tmpStream.GetBuffer();
				case "CELLLINEEND":
					tmpStream = new MemoryStream();
					m_CellLineEnd.SaveToStream(tmpStream);
					return tmpStream.GetBuffer();
				case "VARSEGMENTPOS":
					return VarSegmentPos;
				case "CELLSIZE":
					return CellSize;
				case "NAME":
					return Name;
				// Unknown names are handed to m_Properties, which returns what SetAttrByName kept.
				default : 
					return m_Properties.GetProperties();
			}
			
		}

		/// <summary>
		/// 根据属性的名字设定相应的值
		/// </summary>
		/// <param name="AttrName">属性的名字</param>
		/// <param name="AttrValue">属性的值</param>
		public override void SetAttrByName(string AttrName, object AttrValue)
		{
			// Unlike StrokeInfo, several cases here cast AttrValue directly rather than converting
			// it. The value must already be of the exact boxed type, or an InvalidCastException is
			// thrown.
			switch (AttrName.ToUpper())
			{
				case "ISENTIRETY":
					// Unboxing succeeds for a boxed EntiretyTypeEnum or a boxed value of its
					// underlying type, but a string throws.
					IsEntirety = (EntiretyTypeEnum)AttrValue;
					break;
				case "OBJECTID":
					// A direct string cast lets null through, whereas ToString would throw.
					ObjectID = (string)AttrValue;
					break;
				case "METACLASSNAME":
					MetaClassName = (string)AttrValue;
					break;
				case "CUSTOMPROPERTIES":
					tmpStream = new MemoryStream((byte[])AttrValue);
					break;
				// Byte-array attributes reload the existing embedded instance rather than
				// replacing it. The array must start with that entity's own stream layout.
				case "PAIRS":
					tmpStream = new MemoryStream((byte[])AttrValue);
					m_Pairs.LoadFromStream(tmpStream);
					break;
				case "COLOR":
					// Convert accepts any numeric or numeric-string value; null becomes 0.
					Color = Convert.ToInt32(AttrValue);
					break;
				case "STARTWIDTH":
					StartWidth = Convert.ToDouble(AttrValue);
					break;
				case "ENDWIDTH":
					EndWidth = Convert.ToDouble(AttrValue);
					break;
				case "CELLPOLYLINESTART":
					tmpStream = new MemoryStream((byte[])AttrValue);
					m_CellPolylineStart.LoadFromStream(tmpStream);
					break;
				case "CELLPOLYLINEEND":
					tmpStream = new MemoryStream((byte[])AttrValue);
					m_CellPolylineEnd.LoadFromStream(tmpStream);
					break;
				case "CELLLINESTART":
					tmpStream = new MemoryStream((byte[])AttrValue);
					m_CellLineStart.LoadFromStream(tmpStream);
					break;
				case "CELLLINEEND":
					tmpStream = new MemoryStream((byte[])AttrValue);
					m_CellLineEnd.LoadFromStream(tmpStream);
					break;
				case "VARSEGMENTPOS":
					VarSegmentPos	 = Convert.ToInt32(AttrValue);
					break;
				case "CELLSIZE":
					CellSize = Convert.ToDouble(AttrValue);
					break;
				case "NAME":
					Name = (string)AttrValue;
					break;
				default : 
					m_Properties.SetProperties(AttrValue);
					break;
			}			
		}	
		/// <summary>
		/// 返回WYS文件中标识模型的字符串
		/// </summary>
		/// <returns>WYS文件中模型的标识字符串</returns>
		public override string GetTypeName()
		{
			// Parsing and reformatting yields the lowercase hyphenated form, for example
			// "6f3de553-4fd2-4b0a-a754-7eea9a41ac72".
			return new Guid(CLASS_Stroke).ToString ();
		}

		/// <summary>
		/// 将自定义属性写入流中
		/// </summary>
		/// <param name="AStream">存入的流</param>
		/// <param name="Value">自定义属性的值</param>
		//当没有自定义属性的时候使用
		public void WritePropertiesToIStream(Stream AStream, object[,] Value) 
		{
			// Layout: a 32-bit size, or -1 when there are no properties, then the entries. The
			// writer is not disposed, so AStream stays open.
			BinaryWriter pWriter =  new AnsiEncodingWriter(AStream);
			int size,i;

			// Deal With CustomProperties 
			//Deal With Properties
			object[] Names = new object[Value.GetUpperBound(1) + 1]; 
			object[] Values = new object[Value.GetUpperBound(1) + 1];

			// encode -1 for no CustomProperties 
			size = -1;
			if (! Value.GetType().IsArray) 
				pWriter.Write(size);
			for ( int j= 0; j <= Value.GetUpperBound(1); j++)
			{
				Names[j] =	Value[0, j];
				Values[j] =  Value[1, j];
			}
			if (  !Names.GetType().IsArray ||  !Values.GetType().IsArray) 
				pWriter.Write(size);

			// otherwise, write length and then CustomProperties 
			size = Value.GetUpperBound(1) - Value.GetLowerBound(1) + 1;
			if (size < 0) 
				pWriter.Write(size);
			pWriter.Write(size);
			for (i = 0; i < size; ++i) 
			{
				pWriter.Write(Convert.ToString(Names[i]));
				pWriter.Write(Convert.ToString(Values[i]));
			}
		}

		/// <summary>
		/// 从流中读出自定义属性
		/// </summary>
		/// <param name="AStream">读出的流</param>
		/// <param name="Value">自定义属性的值</param>
		//当没有自定义属性的时候使用
		public void ReadPropertiesFromIStream(Stream AStream, ref object[,] Value)
		{
			// Reads a 32-bit entry count, then a name and a value string per entry.
			BinaryReader pReader = new AnsiEncodingReader(AStream);
			int i;
			int count= pReader.ReadInt32() ;
			if (count <0)
			{
				return;
			}
			Value = new object[2,count];
			for ( i = 0; i < Value.GetUpperBound(1) + 1; i++)
			{
				Value[0,i] = pReader.ReadString();
				Value[1,i] = pReader.ReadString();
			}
			
		}
		#endregion

#region persist

		/// <summary>
		/// 将一个Stroke对象从流中加载,通过A_STREAM参数直接的二进制流来进行对象加载。
		/// </summary>
		/// <remarks>“A_STREAM参数”是需要加载对象的数据流。
		///</remarks>
		///<param name="AStream">要读取的流</param>
		public override void LoadFromStream(Stream AStream)
		{
			// The reader and the embedded entities share AStream. Each nested LoadFromStream must
			// consume exactly its own bytes, or every later field is read from the wrong position.
			BinaryReader reader = new AnsiEncodingReader(AStream);
			m_IsEntirety = (EntiretyTypeEnum)reader.ReadInt32();
			m_ObjectID= reader.ReadString();
			m_MetaClassName = reader.ReadString();
			m_Pairs.LoadFromStream(AStream);
			m_Color= reader.ReadInt32();
			m_StartWidth= reader.ReadDouble();
			m_EndWidth = reader.ReadDouble();
			m_CellLineStart.LoadFromStream(AStream);
			m_CellLineEnd.LoadFromStream(AStream);
			m_CellPolylineStart.LoadFromStream( AStream);
			m_CellPolylineEnd.LoadFromStream( AStream);
			m_VarSegmentPos= reader.ReadInt32();
			m_CellSize= reader.ReadDouble();
			// Name is the final field in the record.
			m_Name= reader.ReadString();
		}
	

		/// <summary>
		/// 将Stroke对象保存到流中, A_STREAM参数表示子元模型对象对应的数据流
		/// </summary>
		///<param name="AStream">要写入的流</param>
		public override void SaveToStream(Stream AStream)
		{
			// The header order IsEntirety, ObjectID, MetaClassName matches StrokeInfo, so both
			// records begin with the same three fields.
			BinaryWriter writer = new AnsiEncodingWriter(AStream);
			writer.Write((int)m_IsEntirety);
			writer.Write(m_ObjectID);
			writer.Write(m_MetaClassName);
			m_Pairs.SaveToStream(AStream);
			writer.Write(m_Color);
			writer.Write(m_StartWidth);
			writer.Write(m_EndWidth);
			m_CellLineStart.SaveToStream( AStream);
			m_CellLineEnd.SaveToStream( AStream);
			m_CellPolylineStart.SaveToStream( AStream);
			m_CellPolylineEnd.SaveToStream( AStream);
			writer.Write(m_VarSegmentPos);
			writer.Write(m_CellSize);
			// AnsiEncodingWriter writes a null name as "".
			writer.Write(m_Name);
		}
#endregion

		/// <summary>
		/// 对象数据类型
		/// </summary>
		/// <remarks>
		/// Accessing ObjectType Property
		///是Stroke类的一个实例
		///</remarks>
		public override ObjectTypeEnum ObjectType
		{ 
			// Stroke is an object-type entity, while StrokeInfo reports ValueTypeValue.
			get{ return ObjectTypeEnum.ObjectTypeValue; }
		}
		/// <summary>
		/// 取得属性
		/// </summary>
		/// <param name="aMode">取值模式</param>
		/// <param name="Names">属性名</param>
		/// <param name="Values">属性值</param>
		///<seealso cref="GeneralObject.SetValues"/>
		public override void GetValues(GetValuesModeEnum aMode, ref object[] Names, ref object[] Values)
		{
		}

		/// <summary>
		/// 设定属性
		/// </summary>
		/// <param name="aMode">取值模式</param>
		/// <param name="Names">属性名</param>
		/// <param name="Values">属性值</param>
		///<seealso cref="GeneralObject.GetValues"/>
		public override void SetValues(GetValuesModeEnum aMode, object[] Names, object[] Values)
		{
		}
}	
}
