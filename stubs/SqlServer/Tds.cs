// Stand-in for Microsoft SQL Server (see Program.cs): the part of the TDS 7.4 protocol that the framework's
// System.Data.SqlClient (Mono) uses: packets, the tokens of a reply, and the encoding of types and values.
using System.Data.SqlTypes;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads whole request messages and writes replies split into packets.</summary>
    sealed class TdsConnection
    {
        readonly Stream _stream;

        public int PacketSize = 4096;

        public TdsConnection(Stream stream) { _stream = stream; }

        /// <summary>Reads one message; null at end of stream. resetConnection tells the pooled-reopen flag.</summary>
        public byte[] Read(out byte type, out bool resetConnection)
        {
            type = 0;
            resetConnection = false;
            var message = new MemoryStream();
            var header = new byte[8];
            bool first = true;
            while (true)
            {
                if (!ReadExactly(header, 8))
                    return null;
                int length = (header[2] << 8) | header[3];
                var payload = new byte[length - 8];
                if (!ReadExactly(payload, payload.Length))
                    return null;
                if (first)
                {
                    type = header[0];
                    resetConnection = (header[1] & 0x08) != 0;
                    first = false;
                }
                message.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0)
                    return message.ToArray();
            }
        }

        bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        public void Write(byte type, byte[] data)
        {
            int chunk = PacketSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                var header = new byte[] { type, (byte)(last ? 0x01 : 0x00), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, packetId++, 0 };
                _stream.Write(header, 0, 8);
                _stream.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
            _stream.Flush();
        }
    }

    /// <summary>A TDS TYPE_INFO: the type byte with its length, precision, scale and collation.</summary>
    sealed class TdsType
    {
        public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DateTimN = 0x6F, MoneyN = 0x6E, Guid = 0x24,
            DecimalN = 0x6A, NumericN = 0x6C, NVarChar = 0xE7, NChar = 0xEF, VarChar = 0xA7, Char = 0xAF,
            VarBinary = 0xA5, Binary = 0xAD, NText = 0x63, Text = 0x23, Image = 0x22, Xml = 0xF1, Variant = 0x62,
            Date = 0x28, Time = 0x29, DateTime2 = 0x2A;

        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public byte Type;
        public int Length;      // byte length or maximum byte length; 0xFFFF for the (max) types
        public byte Precision;
        public byte Scale;

        public bool IsPlp => (Type == NVarChar || Type == VarChar || Type == VarBinary || Type == NChar || Type == Char || Type == Binary) && Length == 0xFFFF
            || Type == Xml;
        public bool IsString => Type == NVarChar || Type == NChar || Type == VarChar || Type == Char || Type == NText || Type == Text || Type == Xml;
        public bool HasCollation => Type == NVarChar || Type == NChar || Type == VarChar || Type == Char || Type == NText || Type == Text;

        public static TdsType Of(byte type, int length, byte precision = 0, byte scale = 0)
        {
            return new TdsType { Type = type, Length = length, Precision = precision, Scale = scale };
        }

        public static readonly Encoding Ansi;

        static TdsType()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Ansi = Encoding.GetEncoding(1252);
        }

        public static TdsType ReadInfo(BinaryReader r)
        {
            var t = new TdsType { Type = r.ReadByte() };
            switch (t.Type)
            {
                case IntN: case BitN: case FltN: case DateTimN: case MoneyN: case Guid:
                    t.Length = r.ReadByte();
                    break;
                case DecimalN: case NumericN:
                    t.Length = r.ReadByte();
                    t.Precision = r.ReadByte();
                    t.Scale = r.ReadByte();
                    break;
                case NVarChar: case NChar: case VarChar: case Char:
                    t.Length = r.ReadUInt16();
                    r.ReadBytes(5);
                    break;
                case VarBinary: case Binary:
                    t.Length = r.ReadUInt16();
                    break;
                case NText: case Text:
                    t.Length = r.ReadInt32();
                    r.ReadBytes(5);
                    break;
                case Image: case Variant:
                    t.Length = r.ReadInt32();
                    break;
                case Xml:
                    if (r.ReadByte() != 0)
                    {
                        ReadBVarChar(r);
                        ReadBVarChar(r);
                        r.ReadBytes(r.ReadUInt16() * 2);
                    }
                    break;
                case Date:
                    break;
                case Time: case DateTime2:
                    t.Scale = r.ReadByte();
                    break;
                default:
                    throw new NotSupportedException($"TDS type 0x{t.Type:X2} is not supported by the stand-in.");
            }
            return t;
        }

        /// <summary>Reads a value of this type; null for SQL NULL.</summary>
        public object ReadValue(BinaryReader r)
        {
            switch (Type)
            {
                case IntN: case BitN: case FltN: case DateTimN: case MoneyN: case Guid:
                case DecimalN: case NumericN: case Date: case Time: case DateTime2:
                    int n = r.ReadByte();
                    return n == 0 ? null : FixedValue(Type, Scale, r.ReadBytes(n));
                case NVarChar: case NChar: case VarChar: case Char: case VarBinary: case Binary:
                    byte[] bytes;
                    if (IsPlp)
                        bytes = ReadPlp(r);
                    else
                    {
                        int len = r.ReadUInt16();
                        bytes = len == 0xFFFF ? null : r.ReadBytes(len);
                    }
                    return bytes == null ? null : Decode(Type, bytes);
                case NText: case Text: case Image:
                    int count = r.ReadInt32();
                    return count == -1 ? null : Decode(Type, r.ReadBytes(count));
                case Xml:
                    var xml = ReadPlp(r);
                    return xml == null ? null : Encoding.Unicode.GetString(xml).TrimStart('\uFEFF');
                case Variant:
                    int total = r.ReadInt32();
                    if (total == 0)
                        return null;
                    byte baseType = r.ReadByte();
                    int propBytes = r.ReadByte();
                    var props = r.ReadBytes(propBytes);
                    var data = r.ReadBytes(total - 2 - propBytes);
                    switch (baseType)
                    {
                        case NVarChar: case NChar: case VarChar: case Char: case VarBinary: case Binary:
                            return Decode(baseType, data);
                        case DecimalN: case NumericN: case DateTime2: case Time:
                            return FixedValue(baseType, props[propBytes - 1], data);
                        default:
                            return FixedValue(baseType, 0, data);
                    }
            }
            throw new NotSupportedException($"TDS type 0x{Type:X2} is not supported by the stand-in.");
        }

        static object Decode(byte type, byte[] bytes)
        {
            switch (type)
            {
                case NVarChar: case NChar: case NText:
                    return Encoding.Unicode.GetString(bytes);
                case VarChar: case Char: case Text:
                    return Ansi.GetString(bytes);
                default:
                    return bytes;
            }
        }

        /// <summary>The value of a fixed-length or nullable fixed-length type, from its data bytes.</summary>
        static object FixedValue(byte type, byte scale, byte[] b)
        {
            switch (type)
            {
                case 0x30: return b[0];                                   // tinyint
                case 0x34: return BitConverter.ToInt16(b, 0);             // smallint
                case 0x38: return BitConverter.ToInt32(b, 0);             // int
                case 0x7F: return BitConverter.ToInt64(b, 0);             // bigint
                case 0x32: return b[0] != 0;                              // bit
                case 0x3E: return BitConverter.ToDouble(b, 0);            // float
                case 0x3B: return BitConverter.ToSingle(b, 0);            // real
                case 0x3D: case 0x3A:                                     // datetime, smalldatetime
                    return FixedValue(DateTimN, 0, b);
                case 0x3C: case 0x7A:                                     // money, smallmoney
                    return FixedValue(MoneyN, 0, b);
                case IntN:
                    return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                case BitN:
                    return b[0] != 0;
                case FltN:
                    return b.Length == 4 ? BitConverter.ToSingle(b, 0) : (object)BitConverter.ToDouble(b, 0);
                case DateTimN:
                    if (b.Length == 4)
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0)));
                case MoneyN:
                    long money = b.Length == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4);
                    return money / 10000m;
                case Guid:
                    return new System.Guid(b);
                case DecimalN: case NumericN:
                    var bits = new int[4];
                    for (int i = 0; i < 4 && 1 + i * 4 < b.Length; i++)
                        bits[i] = BitConverter.ToInt32(b, 1 + i * 4);
                    return new SqlDecimal(38, scale, b[0] == 1, bits).Value;
                case Date:
                    return new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
                case Time: case DateTime2:
                    int timeLength = b.Length - (type == DateTime2 ? 3 : 0);
                    long units = 0;
                    for (int i = timeLength - 1; i >= 0; i--)
                        units = (units << 8) | b[i];
                    long ticks = units * (long)Math.Pow(10, 7 - scale);
                    if (type == Time)
                        return new TimeSpan(ticks);
                    int days = b[timeLength] | (b[timeLength + 1] << 8) | (b[timeLength + 2] << 16);
                    return new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks);
            }
            throw new NotSupportedException($"TDS type 0x{type:X2} is not supported by the stand-in.");
        }

        static byte[] ReadPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue)
                return null;
            var data = new MemoryStream();
            int chunk;
            while ((chunk = r.ReadInt32()) != 0)
                data.Write(r.ReadBytes(chunk), 0, chunk);
            return data.ToArray();
        }

        public static string ReadBVarChar(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));

        public void WriteInfo(BinaryWriter w)
        {
            w.Write(Type);
            switch (Type)
            {
                case IntN: case BitN: case FltN: case DateTimN: case MoneyN: case Guid:
                    w.Write((byte)Length);
                    break;
                case DecimalN: case NumericN:
                    w.Write((byte)17);
                    w.Write(Precision);
                    w.Write(Scale);
                    break;
                case NVarChar: case NChar: case VarChar: case Char:
                    w.Write((ushort)Length);
                    w.Write(DefaultCollation);
                    break;
                case VarBinary: case Binary:
                    w.Write((ushort)Length);
                    break;
                case Xml:
                    w.Write((byte)0);
                    break;
                default:
                    throw new NotSupportedException($"TDS type 0x{Type:X2} cannot be sent by the stand-in.");
            }
        }

        /// <summary>Writes a value (already of this type's CLR type, or null) in this type's encoding.</summary>
        public void WriteValue(BinaryWriter w, object value)
        {
            if (value == null || value is DBNull)
            {
                if (IsPlp)
                    w.Write(ulong.MaxValue);
                else if (Type == NVarChar || Type == NChar || Type == VarChar || Type == Char || Type == VarBinary || Type == Binary)
                    w.Write((ushort)0xFFFF);
                else
                    w.Write((byte)0);
                return;
            }
            switch (Type)
            {
                case IntN:
                    w.Write((byte)Length);
                    long l = Convert.ToInt64(value);
                    if (Length == 1) w.Write((byte)l);
                    else if (Length == 2) w.Write((short)l);
                    else if (Length == 4) w.Write((int)l);
                    else w.Write(l);
                    break;
                case BitN:
                    w.Write((byte)1);
                    w.Write((byte)(Convert.ToBoolean(value) ? 1 : 0));
                    break;
                case FltN:
                    w.Write((byte)Length);
                    if (Length == 4) w.Write(Convert.ToSingle(value));
                    else w.Write(Convert.ToDouble(value));
                    break;
                case DateTimN:
                    var dt = Convert.ToDateTime(value);
                    w.Write((byte)8);
                    int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                    long ticks300 = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks300 >= 300L * 86400)
                    {
                        days++;
                        ticks300 = 0;
                    }
                    w.Write(days);
                    w.Write((uint)ticks300);
                    break;
                case MoneyN:
                    long money = (long)Math.Round(Convert.ToDecimal(value) * 10000m);
                    w.Write((byte)8);
                    w.Write((int)(money >> 32));
                    w.Write((uint)money);
                    break;
                case Guid:
                    w.Write((byte)16);
                    w.Write((value is System.Guid g ? g : System.Guid.Parse(value.ToString())).ToByteArray());
                    break;
                case DecimalN: case NumericN:
                    var d = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(value)), Precision, Scale);
                    w.Write((byte)17);
                    w.Write((byte)(d.IsPositive ? 1 : 0));
                    foreach (int part in d.Data)
                        w.Write(part);
                    break;
                case NVarChar: case NChar: case VarChar: case Char: case VarBinary: case Binary: case Xml:
                    byte[] bytes = value as byte[] ?? (Type == VarChar || Type == Char ? Ansi : Encoding.Unicode).GetBytes(value.ToString());
                    if (IsPlp)
                    {
                        w.Write((ulong)bytes.Length);
                        for (int offset = 0; offset < bytes.Length; offset += 8000)
                        {
                            int n = Math.Min(8000, bytes.Length - offset);
                            w.Write(n);
                            w.Write(bytes, offset, n);
                        }
                        w.Write(0);
                    }
                    else
                    {
                        int n = Math.Min(bytes.Length, Length);
                        if (Type == NVarChar || Type == NChar)
                            n &= ~1;
                        w.Write((ushort)n);
                        w.Write(bytes, 0, n);
                    }
                    break;
                default:
                    throw new NotSupportedException($"TDS type 0x{Type:X2} cannot be sent by the stand-in.");
            }
        }
    }

    /// <summary>Builds the tokens of one reply.</summary>
    sealed class TokenWriter
    {
        public const ushort DoneMore = 0x0001, DoneError = 0x0002, DoneCount = 0x0010;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;

        readonly MemoryStream _buffer = new MemoryStream();
        public readonly BinaryWriter W;

        public TokenWriter() { W = new BinaryWriter(_buffer, Encoding.Unicode); }

        public byte[] ToArray() => _buffer.ToArray();

        public void Clear() => _buffer.SetLength(0);

        public void BVarChar(string s)
        {
            W.Write((byte)s.Length);
            W.Write(Encoding.Unicode.GetBytes(s));
        }

        public void UsVarChar(string s)
        {
            W.Write((ushort)s.Length);
            W.Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>Writes a token whose body is preceded by its u16 length.</summary>
        void Sized(byte token, Action<TokenWriter> body)
        {
            var inner = new TokenWriter();
            body(inner);
            var bytes = inner.ToArray();
            W.Write(token);
            W.Write((ushort)bytes.Length);
            W.Write(bytes);
        }

        public void EnvChange(byte type, string newValue, string oldValue) => Sized(0xE3, t =>
        {
            t.W.Write(type);
            t.BVarChar(newValue);
            t.BVarChar(oldValue);
        });

        public void CollationChange() => Sized(0xE3, t =>
        {
            t.W.Write((byte)7);
            t.W.Write((byte)TdsType.DefaultCollation.Length);
            t.W.Write(TdsType.DefaultCollation);
            t.W.Write((byte)0);
        });

        public void LoginAck() => Sized(0xAD, t =>
        {
            t.W.Write((byte)1);
            t.W.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            t.BVarChar("Microsoft SQL Server");
            t.W.Write(new byte[] { 16, 0, 0x10, 0x00 });
        });

        /// <summary>An ERROR (class above 10) or INFO message.</summary>
        public void Message(int number, byte severity, string message, string procedure, int line = 1) => Sized(severity > 10 ? (byte)0xAA : (byte)0xAB, t =>
        {
            t.W.Write(number);
            t.W.Write((byte)1);
            t.W.Write(severity);
            t.UsVarChar(message.Length > 4000 ? message.Substring(0, 4000) : message);
            t.BVarChar("SQLSERVER-STANDIN");
            t.BVarChar(procedure ?? "");
            t.W.Write(line);
        });

        public void Done(byte token, ushort status, ushort command, long rows)
        {
            W.Write(token);
            W.Write(status);
            W.Write(command);
            W.Write(rows);
        }

        public void ReturnStatus(int value)
        {
            W.Write((byte)0x79);
            W.Write(value);
        }

        public void ReturnValue(ushort ordinal, string name, TdsType type, object value)
        {
            W.Write((byte)0xAC);
            W.Write(ordinal);
            BVarChar(name);
            W.Write((byte)1);
            W.Write(0);
            W.Write((ushort)0x0001);
            type.WriteInfo(W);
            type.WriteValue(W, value);
        }

        public void ColMetadata(IList<(string Name, TdsType Type)> columns)
        {
            W.Write((byte)0x81);
            W.Write((ushort)columns.Count);
            foreach (var c in columns)
            {
                W.Write(0);
                W.Write((ushort)0x0009);
                c.Type.WriteInfo(W);
                BVarChar(c.Name);
            }
        }

        public void Row(IList<(string Name, TdsType Type)> columns, object[] values)
        {
            W.Write((byte)0xD1);
            for (int i = 0; i < columns.Count; i++)
                columns[i].Type.WriteValue(W, values[i]);
        }
    }
}
