namespace TALDANEX.Entities.LineStyleEntity
{
	using System;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;
	using TALDANEX.Entities.BaseEntityClass;

	/// <summary>
	/// 描述了线样式线段的样式信息.
	/// </summary>
	/// <remarks>
	///	<para>StrokeInfo类是构成线样式（StyleProprietoryLine对象和StyleLine对象）线段的样式信息的类。
	///一个StrokeInfo对象描述了一条线段上的样式信息，而线样式由一组（一条或一条以上）的线段组成。</para>
	///<para><note type="note"> 这一线段是一个逻辑的描述，在具体的线样式中是一个标记符或一条空白线。</note></para>
	///	</remarks>
	[Serializable()]
public class StrokeInfo:GeneralObject
	{
		#region Define variables
		/// <summary>
		/// The GUID text that GetTypeName parses to identify this model in a WYS file.
		/// </summary>
		private string CLASS_StrokeInfo = "2ACDD3E3-92FB-48A7-BBEE-6B16B3555DE3";
		private EntiretyTypeEnum m_IsEntirety;
		private string m_ObjectID;
		private string m_MetaClassName;
		/// <summary>
		/// Offset of this stroke from the template centre line. It is persisted as a double after
		/// the name.
		/// </summary>
		private double m_StrokePos;
		private string m_StrokeName;

		/// <summary>
		/// Reused by GetAttrByName. Each call replaces it with a fresh MemoryStream.
		/// </summary>
		MemoryStream tmpStream;

		#endregion

		
		
		#region Define Properties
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
		///是StrokeInfo类的一个实例，MetaClassName等于类名“_StrokeInfo” 。
		
		///Getting MetaClassName Property 
		///是StrokeInfo类的一个实例，MetaClassName等于类名“_StrokeInfo” 。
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

		/// <summary>
		///线段距样板中心线的距离 
		/// </summary>
		/// <remarks>
		///Setting StrokePos Property 
		///表示线段相对于样板中心线偏离的距离差
		
		///Getting StrokePos Property
		///表示线段相对于样板中心线偏离的距离差
///</remarks>
		public double StrokePos
		{ 
			get { return m_StrokePos; }
			set { m_StrokePos = value; }
		}


		/// <summary>
		/// 这一线段的名字
		/// </summary>
		/// <remarks>
		///Setting StrokeName Property
		///当前样式的名字,可不使用
		///Getting StrokeName Property
		///当前样式的名字,可不使用
		///</remarks>
		public string StrokeName
		{ 
			get { return m_StrokeName; }
			set { m_StrokeName = value; }
		}

	
		
		/// <summary>
		/// 对象数据类型
		/// </summary>
		/// <remarks>
		///Getting ObjectType Property
		///是StrokeInfo类的一个实例
		///</remarks>
		public override ObjectTypeEnum ObjectType
		{ 
			// StrokeInfo reports itself as a value-type entity, while Stroke reports
			// ObjectTypeValue.
			get{ return ObjectTypeEnum.ValueTypeValue; }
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
			// Keys are taken from row 0 of Properties and matched against Name with an ordinal,
			// case-sensitive compare.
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
			// Row 0 of Properties holds the names and row 1 the values. A name equal to Name has
			// its value slot set to Value.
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
			// Attribute names are matched case-insensitively through ToUpper. A null AttrName
			// throws before any case is tried.
			switch (AttrName.ToUpper())
			{
			
				case "ISENTIRETY":
					return IsEntirety;
				case "OBJECTID":
					return ObjectID;
				case "METACLASSNAME":
					return MetaClassName;
				case "CUSTOMPROPERTIES":
					// Serialises m_Properties with BinaryFormatter. GetBuffer returns the whole
					// internal buffer, which can be longer than the bytes written, so callers get
					// trailing zero bytes.
					BinaryFormatter binaryFmt = new BinaryFormatter();
					tmpStream = new MemoryStream();
					binaryFmt.Serialize(tmpStream, m_Properties);
					return tmpStream.GetBuffer();
				case "STROKENAME":
					return StrokeName;
				case "STROKEPOS":
					return StrokePos;
				// Any name not listed here goes to m_Properties, and the caller receives what
				// SetAttrByName kept there.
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
			switch (AttrName.ToUpper())
			{
				case "ISENTIRETY":
					// Convert.ToInt32 accepts a boxed enum, a numeric type or a numeric string, so
					// "1" and 1 give the same IsEntirety.
					IsEntirety = (EntiretyTypeEnum)Convert.ToInt32(AttrValue);
					break;
				case "OBJECTID":
					// ToString throws on a null AttrValue, so these string attributes cannot be
					// set to null this way.
					ObjectID =	 AttrValue.ToString();
					break;
				case "METACLASSNAME":
					MetaClassName =	AttrValue.ToString();
					break;
				case "CUSTOMPROPERTIES":
					break;
				case "STROKENAME":
					StrokeName =	AttrValue.ToString();
					break;
				case "STROKEPOS":
					StrokePos =	Convert.ToDouble(AttrValue);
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
			// Round-tripping through Guid normalises the text to lowercase with hyphens. For
			// example, "2ACDD3E3-…" becomes "2acdd3e3-…".
			return new Guid(CLASS_StrokeInfo).ToString ();
		}

		/// <summary>
		/// 将自定义属性写入流中
		/// </summary>
		/// <param name="AStream">存入的流</param>
		/// <param name="Value">自定义属性的值</param>
		//当没有自定义属性的时候使用
		public void WritePropertiesToIStream(Stream AStream, object[,] Value) 
		{
			// The writer is not disposed, so AStream stays open for the caller after this method
			// returns.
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
			// The property block starts with a 32-bit count, followed by name and value string
			// pairs in that order.
			BinaryReader pReader = new AnsiEncodingReader(AStream);
			int i;
			int count= pReader.ReadInt32() ;
			if (count <0)
			{
				return;
			}
			Value = new object[2,count];
			// Each entry reads a name string and then a value string, and the order must match the
			// writer.
			for ( i = 0; i < Value.GetUpperBound(1) + 1; i++)
			{
				Value[0,i] = pReader.ReadString();
				Value[1,i] = pReader.ReadString();
			}
			
		}

		#endregion
		#region persist
		/// <summary>
		/// 将一个StrokeInfo对象从流中加载,通过A_STREAM参数直接的二进制流来进行对象加载。
		/// </summary>
		/// <remarks>“A_STREAM参数”是需要加载对象的数据流。
///</remarks>
		///<param name="AStream">要读取的流</param>
		public override void LoadFromStream(Stream AStream)
		{
			// Field order must stay IsEntirety, ObjectID, MetaClassName, StrokeName, StrokePos,
			// matching SaveToStream. Reordering shifts every later field.
			BinaryReader reader = new AnsiEncodingReader(AStream);
			m_IsEntirety = (EntiretyTypeEnum)reader.ReadInt32();
			m_ObjectID= reader.ReadString();
			m_MetaClassName = reader.ReadString();
			m_StrokeName = reader.ReadString();
			m_StrokePos= reader.ReadDouble();
		}

		/// <summary>
		/// 将StrokeInfo对象保存到流中, A_STREAM参数表示子元模型对象对应的数据流
		/// </summary>
		///<param name="AStream">要写入的流</param>
		public override void SaveToStream(Stream AStream)
		{
			// Strings are written length-prefixed by BinaryWriter through AnsiEncodingWriter. The
			// writer is left undisposed so AStream remains usable.
			BinaryWriter writer = new AnsiEncodingWriter(AStream);
			writer.Write((int)m_IsEntirety);
			writer.Write(m_ObjectID);
			writer.Write(m_MetaClassName);
			// AnsiEncodingWriter writes a null string as "".
			writer.Write(m_StrokeName);
			writer.Write(m_StrokePos);
		}
#endregion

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
