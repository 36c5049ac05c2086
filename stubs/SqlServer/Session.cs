// Stand-in for Microsoft SQL Server (see Program.cs): one client connection, from PRELOGIN and LOGIN7 to the
// requests (RPC, SQL batch) that it hands on to PostgreSQL through the Bridge.
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    sealed class Session
    {
        // PRELOGIN reply: VERSION 16.0.4096, ENCRYPTION = not supported (so no TLS at all), INSTOPT 0, MARS off.
        static readonly byte[] PreloginReply =
        {
            0x00, 0x00, 0x1A, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
            0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xFF,
            0x10, 0x00, 0x10, 0x00, 0x00, 0x00, 0x02, 0x00, 0x00
        };

        readonly TcpClient _client;
        readonly string _pgConnectionString;
        Bridge _bridge;

        public Session(TcpClient client, string pgConnectionString)
        {
            _client = client;
            _pgConnectionString = pgConnectionString;
        }

        public void Run()
        {
            try
            {
                using (_client)
                {
                    var tds = new TdsConnection(_client.GetStream());
                    while (true)
                    {
                        var message = tds.Read(out byte type, out bool resetConnection);
                        if (message == null)
                            return;
                        // A pooled connection reopened: like sp_reset_connection, drop the session state the previous
                        // user left (no reply token is needed).
                        if (resetConnection)
                            _bridge?.Reset();
                        var tokens = new TokenWriter();
                        switch (type)
                        {
                            case 0x12:
                                tds.Write(0x04, PreloginReply);
                                continue;
                            case 0x10:
                                bool ok = Login(message, tokens, out int packetSize);
                                tds.Write(0x04, tokens.ToArray());
                                if (!ok)
                                    return;
                                tds.PacketSize = packetSize;
                                continue;
                            case 0x01:
                                Batch(message, tokens);
                                break;
                            case 0x03:
                                Rpc(message, tokens);
                                break;
                            case 0x06:
                                tokens.Done(0xFD, 0x0020, 0, 0);
                                break;
                            default:
                                tokens.Message(40000, 16, $"Requests of type 0x{type:X2} (such as transactions) are not supported by the SQL Server stand-in.", null);
                                tokens.Done(0xFD, TokenWriter.DoneError, 0, 0);
                                break;
                        }
                        tds.Write(0x04, tokens.ToArray());
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("connection dropped: " + e);
            }
            finally
            {
                _bridge?.Dispose();
            }
        }

        bool Login(byte[] message, TokenWriter tokens, out int packetSize)
        {
            packetSize = BitConverter.ToInt32(message, 8);
            if (packetSize < 512 || packetSize > 32767)
                packetSize = 8000;
            string user = LoginString(message, 40);
            string database = LoginString(message, 68);
            try
            {
                _bridge = new Bridge(_pgConnectionString);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"login of '{user}': PostgreSQL connection failed: {e.Message}");
                tokens.Message(18456, 14, $"Login failed for user '{user}'. The stand-in could not reach PostgreSQL: {e.Message}", null);
                tokens.Done(0xFD, TokenWriter.DoneError, 0, 0);
                return false;
            }
            if (database.Length == 0)
                database = "master";
            tokens.EnvChange(1, database, "master");
            tokens.CollationChange();
            tokens.EnvChange(2, "us_english", "");
            tokens.LoginAck();
            tokens.EnvChange(4, packetSize.ToString(), "4096");
            tokens.Done(0xFD, 0, 0, 0);
            return true;
        }

        static string LoginString(byte[] message, int offset)
        {
            int start = BitConverter.ToUInt16(message, offset), length = BitConverter.ToUInt16(message, offset + 2);
            return Encoding.Unicode.GetString(message, start, length * 2);
        }

        static BinaryReader Body(byte[] message)
        {
            var reader = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
            int headers = reader.ReadInt32();
            reader.BaseStream.Position = headers;
            return reader;
        }

        void Batch(byte[] message, TokenWriter tokens)
        {
            var reader = Body(message);
            string text = Encoding.Unicode.GetString(reader.ReadBytes((int)(reader.BaseStream.Length - reader.BaseStream.Position)));
            Execute(tokens, 0xFD, "", () => _bridge.ExecuteText(text, new List<RpcParam>(), tokens, false));
        }

        void Rpc(byte[] message, TokenWriter tokens)
        {
            var reader = Body(message);
            var stream = reader.BaseStream;
            while (stream.Position < stream.Length)
            {
                int nameLength = reader.ReadUInt16();
                string procName = nameLength == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(nameLength * 2));
                int procId = procName == null ? reader.ReadUInt16() : 0;
                reader.ReadUInt16();
                var parameters = new List<RpcParam>();
                Action run = null;
                try
                {
                    while (stream.Position < stream.Length)
                    {
                        int next = message[stream.Position];
                        if (next == 0xFF || next == 0x80 || next == 0xFE)
                        {
                            stream.Position++;
                            break;
                        }
                        var p = new RpcParam { Name = TdsType.ReadBVarChar(reader) };
                        byte status = reader.ReadByte();
                        p.Output = (status & 0x01) != 0;
                        p.UseDefault = (status & 0x02) != 0;
                        p.Type = TdsType.ReadInfo(reader);
                        p.Value = p.Type.ReadValue(reader);
                        parameters.Add(p);
                    }
                    if (procId == 10 || procName != null && procName.Replace("[", "").Replace("]", "").Split('.').Last().Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                        run = () => _bridge.ExecuteText((string)parameters[0].Value, parameters.Skip(2).ToList(), tokens, true);
                    else if (procName == null)
                        throw new SqlError(2812, $"System procedure {procId} (prepared statements) is not supported by the SQL Server stand-in.");
                    else
                        run = () => _bridge.ExecuteProcedure(procName, parameters, tokens);
                }
                catch (Exception e)
                {
                    run = () => throw e;
                    stream.Position = stream.Length;
                }
                Execute(tokens, 0xFE, procName ?? "sp_executesql", run);
            }
        }

        /// <summary>Runs a request; on failure its tokens give way to a SQL Server error, which SqlClient raises as SqlException.</summary>
        static void Execute(TokenWriter tokens, byte done, string procedure, Action run)
        {
            long start = tokens.W.BaseStream.Position;
            int number;
            string text;
            try
            {
                run();
                return;
            }
            catch (SqlError e)
            {
                number = e.Number;
                text = e.Message;
            }
            catch (PostgresException e)
            {
                number = Bridge.ErrorNumber(e);
                text = e.MessageText + (e.Detail != null ? " " + e.Detail : "");
            }
            catch (Exception e)
            {
                number = 50000;
                text = e.Message;
            }
            Console.Error.WriteLine($"{procedure}: error {number}: {text}");
            tokens.W.Flush();
            tokens.W.BaseStream.SetLength(start);
            tokens.Message(number, 16, text, procedure);
            tokens.Done(done, TokenWriter.DoneError, 0, 0);
        }
    }
}
