/*
 * Binary reader and writer that encode length-prefixed strings with Encoding.Default, plus a
 * derived reader whose two methods forward to ReadString and ReadBoolean.
 */
using System.IO;
using System.Text;

namespace TALDANEX.Entities.BaseEntityClass
{
    /// <summary>以 ANSI（默认）编码读取长度前缀字符串的二进制读取器</summary>
    public class AnsiEncodingReader : BinaryReader
    {
        /// <summary>
        /// Reads must decode with the same encoding the writer used, so both sides pass
        /// Encoding.Default.
        /// </summary>
        public AnsiEncodingReader(Stream AStream)
            : base(AStream, Encoding.Default)
        { }
    }

    /// <summary>以 ANSI（默认）编码写入长度前缀字符串的二进制写入器</summary>
    public class AnsiEncodingWriter : BinaryWriter
    {
        public AnsiEncodingWriter(Stream AStream)
            : base(AStream, Encoding.Default)
        { }

        /// <summary>写入字符串，null 写作空字符串</summary>
        public override void Write(string value)
        {
            // BinaryWriter throws on a null string, so null goes out as a zero-length string and
            // reads back as "" rather than null.
            base.Write(value ?? "");
        }
    }

    /// <summary>读取 AnsiEncodingWriter 写入的字段</summary>
    public class TALDANEXEncodingReader : AnsiEncodingReader
    {
        public TALDANEXEncodingReader(Stream AStream)
            : base(AStream)
        { }

        /// <summary>读取 ANSI 编码的字符串</summary>
        public string ReadAnsiString()
        {
            return ReadString();
        }

        /// <summary>读取布尔值</summary>
        public bool ReadAnsiBoolean()
        {
            return ReadBoolean();
        }
    }
}
