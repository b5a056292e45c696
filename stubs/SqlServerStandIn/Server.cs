// A plain stand-in for SQL Server, for running and testing the program where SQL Server can't be
// had. On 127.0.0.1 it answers the SQL Server Browser's query for its instance (UDP 1434) with its
// TCP port, and speaks TDS 7.4 there: PRELOGIN without encryption, LOGIN7 checked against its one
// user and password, then only the requests the program sends:
//   select 1
//   SELECT name FROM sys.databases          tempdb and one database per file in the data folder
//   BACKUP DATABASE @databaseName TO DISK = @destinationPath   (through sp_executesql)
//                                           copies that database's file to that path
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class Server
    {
        const byte ColMetadata = 0x81, Row = 0xD1, Done = 0xFD, DoneProc = 0xFE, Error = 0xAA, LoginAck = 0xAD, EnvChange = 0xE3;
        const string BackupStatement = "BACKUP DATABASE @databaseName TO DISK = @destinationPath";
        // SQL_Latin1_General_CP1_CI_AS
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly string instance, user, password, dataFolder;
        readonly TcpListener listener;
        UdpClient browser;

        public Server(int port, string instance, string user, string password, string dataFolder)
        {
            this.instance = instance;
            this.user = user;
            this.password = password;
            this.dataFolder = dataFolder;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>The TCP port it listens on; a free one when it was started with port 0.</summary>
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Start()
        {
            listener.Start();
            browser = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434));
            Background(Browse);
            Background(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Background(() => Serve(client));
                }
            });
        }

        static void Background(Action work)
        {
            new Thread(() =>
            {
                try { work(); }
                catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>SQL Server Browser: 0x04 and an instance name asks for that instance's TCP port.</summary>
        void Browse()
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] query = browser.Receive(ref from);
                // Only query type 0x04 naming this instance is answered and every other request is
                // dropped, whereas the SQL Server Browser also answers enumeration requests that
                // list all instances.
                if (query.Length < 2 || query[0] != 0x04 || !Encoding.ASCII.GetString(query, 1, query.Length - 1).TrimEnd('\0').Equals(instance, StringComparison.OrdinalIgnoreCase))
                    continue;
                // The version in this answer is fixed, where the SQL Server Browser reports the
                // installed one.
                byte[] text = Encoding.ASCII.GetBytes($"ServerName;{Dns.GetHostName()};InstanceName;{instance};IsClustered;No;Version;15.0.2000.5;tcp;{Port};;");
                byte[] answer = new byte[3 + text.Length];
                answer[0] = 0x05;
                answer[1] = (byte)text.Length;
                answer[2] = (byte)(text.Length >> 8);
                text.CopyTo(answer, 3);
                browser.Send(answer, answer.Length, from);
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                bool loggedIn = false;
                while (true)
                {
                    byte[] message = Read(stream, out byte type);
                    if (message == null) return;
                    // Any other message type after login, such as an attention, gets no reply
                    // here, whereas SQL Server answers an attention with a DONE token.
                    if (type == 0x12)
                    {
                        // The client's PRELOGIN is not read and the same reply goes back whatever
                        // it asks, so a client that requires encryption cannot connect, where SQL
                        // Server could negotiate TLS.
                        Send(stream, PreLogin());
                    }
                    else if (type == 0x10)
                    {
                        loggedIn = Login(message, out byte[] answer);
                        Send(stream, answer);
                        if (!loggedIn) return;
                    }
                    else if (!loggedIn)
                    {
                        return;
                    }
                    else if (type == 0x01)
                    {
                        int headers = HeadersLength(message);
                        Send(stream, Batch(Encoding.Unicode.GetString(message, headers, message.Length - headers).Trim()));
                    }
                    else if (type == 0x03)
                    {
                        Send(stream, Rpc(message));
                    }
                }
            }
        }

        /// <summary>Reads one message, which may span several packets; null when the client has gone.</summary>
        static byte[] Read(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            do
            {
                if (!Fill(stream, header)) return null;
                type = header[0];
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!Fill(stream, body)) return null;
                message.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        static bool Fill(Stream stream, byte[] buffer)
        {
            for (int done = 0, read; done < buffer.Length; done += read)
            {
                if ((read = stream.Read(buffer, done, buffer.Length - done)) == 0) return false;
            }
            return true;
        }

        /// <summary>Sends one tabular result message in packets of at most 4096 bytes.</summary>
        static void Send(Stream stream, byte[] message)
        {
            int at = 0;
            byte packetId = 1;
            do
            {
                // Packets are fixed at 4096 bytes here, whereas SQL Server uses the size the
                // client asks for in LOGIN7 and confirms it in an ENVCHANGE token.
                int length = Math.Min(4088, message.Length - at);
                var packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(at + length == message.Length ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Array.Copy(message, at, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                at += length;
            } while (at < message.Length);
        }

        /// <summary>VERSION and ENCRYPTION (not supported), so the whole session stays in plain TDS.</summary>
        static byte[] PreLogin()
        {
            return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 };
        }

        bool Login(byte[] login, out byte[] answer)
        {
            string loginUser = LoginText(login, 40, false);
            bool accepted = loginUser == user && LoginText(login, 44, true) == password;
            var w = new BinaryWriter(new MemoryStream());
            if (accepted)
            {
                // Only the collation change is sent, whereas SQL Server also reports the database,
                // language and packet size in ENVCHANGE tokens after a login.
                Token(w, EnvChange, t => { t.Write((byte)7); t.Write((byte)Collation.Length); t.Write(Collation); t.Write((byte)0); });
                Token(w, LoginAck, t =>
                {
                    t.Write((byte)1);
                    t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                    BVarChar(t, "Microsoft SQL Server");
                    t.Write(new byte[] { 15, 0, 0x07, 0xD0 });
                });
            }
            else
            {
                ErrorToken(w, 18456, 14, $"Login failed for user '{loginUser}'.");
            }
            DoneToken(w, Done, accepted, 0, 0);
            answer = ((MemoryStream)w.BaseStream).ToArray();
            return accepted;
        }

        /// <summary>A LOGIN7 string from its offset and length at position; a password is unscrambled.</summary>
        static string LoginText(byte[] login, int position, bool scrambled)
        {
            int offset = BitConverter.ToUInt16(login, position), length = BitConverter.ToUInt16(login, position + 2) * 2;
            byte[] text = new byte[length];
            Array.Copy(login, offset, text, 0, length);
            if (scrambled)
            {
                for (int i = 0; i < length; i++)
                {
                    int b = text[i] ^ 0xA5;
                    text[i] = (byte)((b << 4 | b >> 4) & 0xFF);
                }
            }
            return Encoding.Unicode.GetString(text);
        }

        /// <summary>TDS 7.2 and later put ALL_HEADERS, led by their total length, before a request.</summary>
        static int HeadersLength(byte[] request)
        {
            return BitConverter.ToInt32(request, 0);
        }

        List<string> Databases()
        {
            return new[] { "tempdb" }.Concat(Directory.GetFiles(dataFolder).Select(Path.GetFileNameWithoutExtension).OrderBy(name => name, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        byte[] Batch(string sql)
        {
            var w = new BinaryWriter(new MemoryStream());
            if (sql.Equals("select 1", StringComparison.OrdinalIgnoreCase))
            {
                // One INT column without a name, one row
                w.Write(ColMetadata); w.Write((ushort)1); w.Write(0); w.Write((ushort)0); w.Write((byte)0x38); w.Write((byte)0);
                w.Write(Row);
                w.Write(1);
                DoneToken(w, Done, true, 0xC1, 1);
            }
            else if (sql.Equals("SELECT name FROM sys.databases", StringComparison.OrdinalIgnoreCase))
            {
                // One NVARCHAR(128) column, "name", a row a database
                List<string> names = Databases();
                w.Write(ColMetadata); w.Write((ushort)1); w.Write(0); w.Write((ushort)0);
                w.Write((byte)0xE7); w.Write((ushort)256); w.Write(Collation);
                BVarChar(w, "name");
                foreach (string name in names)
                {
                    w.Write(Row);
                    w.Write((ushort)(name.Length * 2));
                    w.Write(Encoding.Unicode.GetBytes(name));
                }
                DoneToken(w, Done, true, 0xC1, names.Count);
            }
            else
            {
                ErrorToken(w, 40000, 16, "The SQL Server stand-in does not run this request.");
                DoneToken(w, Done, false, 0, 0);
            }
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        /// <summary>sp_executesql with NVARCHAR parameters: the statement, their declaration, then each by name.</summary>
        byte[] Rpc(byte[] request)
        {
            int at = HeadersLength(request);
            bool executeSql = BitConverter.ToUInt16(request, at) == 0xFFFF && BitConverter.ToUInt16(request, at + 2) == 10;
            at += executeSql ? 6 : 4 + BitConverter.ToUInt16(request, at) * 2;
            var values = new List<KeyValuePair<string, string>>();
            while (executeSql && at < request.Length)
            {
                string name = Encoding.Unicode.GetString(request, at + 1, request[at] * 2);
                at += 1 + request[at] * 2 + 1;
                if (request[at] != 0xE7 || BitConverter.ToUInt16(request, at + 1) == 0xFFFF)
                {
                    executeSql = false;
                    break;
                }
                int length = BitConverter.ToUInt16(request, at + 8);
                values.Add(new KeyValuePair<string, string>(name, length == 0xFFFF ? null : Encoding.Unicode.GetString(request, at + 10, length)));
                at += 10 + (length == 0xFFFF ? 0 : length);
            }

            var w = new BinaryWriter(new MemoryStream());
            bool succeeded = false;
            if (!executeSql || values.Count < 4 || values[0].Value != BackupStatement)
            {
                ErrorToken(w, 40000, 16, "The SQL Server stand-in does not run this request.");
            }
            else
            {
                string database = values.FirstOrDefault(v => v.Key == "@databaseName").Value;
                string destination = values.FirstOrDefault(v => v.Key == "@destinationPath").Value;
                string file = Directory.GetFiles(dataFolder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(database, StringComparison.OrdinalIgnoreCase));
                if (file == null)
                {
                    ErrorToken(w, 911, 16, $"Database '{database}' does not exist. Make sure that the name is entered correctly.");
                }
                else
                {
                    try
                    {
                        // Not File.Copy: under Mono it copies into a folder found at the destination,
                        // where SQL Server fails to open the backup device
                        File.WriteAllBytes(destination, File.ReadAllBytes(file));
                        succeeded = true;
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
                    {
                        ErrorToken(w, 3201, 16, $"Cannot open backup device '{destination}'. Operating system error ({ex.Message}).");
                    }
                }
                if (!succeeded) ErrorToken(w, 3013, 16, "BACKUP DATABASE is terminating abnormally.");
            }
            DoneToken(w, DoneProc, succeeded, 0, 0);
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        /// <summary>A token: its type, its length as 16 bits, then its body.</summary>
        static void Token(BinaryWriter w, byte type, Action<BinaryWriter> body)
        {
            var content = new BinaryWriter(new MemoryStream());
            body(content);
            byte[] bytes = ((MemoryStream)content.BaseStream).ToArray();
            w.Write(type);
            w.Write((ushort)bytes.Length);
            w.Write(bytes);
        }

        void ErrorToken(BinaryWriter w, int number, byte severity, string message)
        {
            Token(w, Error, t =>
            {
                t.Write(number);
                t.Write((byte)1);
                t.Write(severity);
                t.Write((ushort)message.Length);
                t.Write(Encoding.Unicode.GetBytes(message));
                BVarChar(t, instance);
                BVarChar(t, "");
                t.Write(1);
            });
        }

        static void DoneToken(BinaryWriter w, byte type, bool succeeded, ushort command, long rows)
        {
            w.Write(type);
            w.Write((ushort)((succeeded ? 0 : 0x02) | (rows > 0 ? 0x10 : 0)));
            w.Write(command);
            w.Write(rows);
        }

        static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
