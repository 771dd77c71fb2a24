// Stand-in for SQL Server, for running and testing E_Invoice_Reporter offline; not the real service.
// Byte-level reading and writing of TDS message bodies (little-endian unless named BE).
using System.Text;

namespace SqlServerStandIn
{
    class TdsWriter
    {
        MemoryStream ms = new MemoryStream();

        public byte[] ToArray() => ms.ToArray();
        public void Byte(byte b) => ms.WriteByte(b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void UShort(int v) { Byte((byte)v); Byte((byte)(v >> 8)); }
        public void UShortBE(int v) { Byte((byte)(v >> 8)); Byte((byte)v); }
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));

        public static byte[] BVarchar(string s)
        {
            var b = Encoding.Unicode.GetBytes(s);
            return new[] { (byte)s.Length }.Concat(b).ToArray();
        }

        public static byte[] BVarbyte(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort(1 + newValue.Length + oldValue.Length);
            Byte(type);
            Bytes(newValue);
            Bytes(oldValue);
        }

        /// <summary>
        /// INFO (0xAB) or ERROR (0xAA) token.
        /// </summary>
        public void Message(byte token, int number, byte cls, string text)
        {
            var body = new TdsWriter();
            body.Int(number);
            body.Byte(1);
            body.Byte(cls);
            body.UShort(text.Length);
            body.Bytes(Encoding.Unicode.GetBytes(text));
            // The server name is always this text and the line number always 1. SQL Server reports
            // its own name and the failing line.
            body.Bytes(BVarchar("SqlServerStandIn"));
            body.Bytes(BVarchar(""));
            body.Int(1);
            var b = body.ToArray();
            Byte(token);
            UShort(b.Length);
            Bytes(b);
        }

        /// <summary>
        /// DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).
        /// </summary>
        public void Done(byte token, ushort status, ushort cmd, long rows)
        {
            Byte(token);
            UShort(status);
            UShort(cmd);
            Bytes(BitConverter.GetBytes(rows));
        }
    }

    class TdsReader
    {
        byte[] m;
        public int Pos;

        public TdsReader(byte[] m, int pos)
        {
            this.m = m;
            Pos = pos;
        }

        public byte Byte() => m[Pos++];
        public int UShort() { int v = BitConverter.ToUInt16(m, Pos); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(m, Pos); Pos += 4; return v; }
        public byte[] Take(int n) { var b = new byte[n]; Array.Copy(m, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) => Encoding.Unicode.GetString(Take(chars * 2));
    }
}
