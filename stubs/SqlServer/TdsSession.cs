// Part of the SQL Server stand-in: one client connection speaking TDS 7.4 (PRELOGIN without
// encryption, LOGIN7, SQL batches), each batch run on SQLite and answered with typed result sets,
// row counts or an error.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServer
{
    internal class TdsSession
    {
        private const int PacketSize = 4096;
        private enum Column { Int, BigInt, Bit, Float, DateTime, NVarChar }

        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly string dbFile;
        private byte packetId;

        public TdsSession(TcpClient client, string dbFile)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.dbFile = dbFile;
        }

        public void Run()
        {
            using (client)
            using (var db = new SQLiteConnection("Data Source=" + dbFile))
            {
                db.Open();
                using (var pragma = new SQLiteCommand("PRAGMA busy_timeout=10000", db))
                    pragma.ExecuteNonQuery();
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(out type)) != null)
                    {
                        // A LOGIN7 is acknowledged whatever user, password or database it holds,
                        // whereas SQL Server checks them. A message of any type other than these
                        // four, such as an RPC request, is read and left without a reply, whereas
                        // SQL Server answers it.
                        if (type == 0x12)
                            Send(PreLogin());
                        else if (type == 0x10)
                            Send(LoginAck());
                        else if (type == 0x01)
                            Send(Batch(db, message));
                        else if (type == 0x06)
                            Send(Done(0x20, 0));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private byte[] ReadMessage(out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            byte status;
            do
            {
                byte[] header = ReadExactly(8);
                if (header == null)
                    return null;
                type = header[0];
                status = header[1];
                byte[] body = ReadExactly(((header[2] << 8) | header[3]) - 8);
                message.Write(body, 0, body.Length);
            } while ((status & 0x01) == 0);
            return message.ToArray();
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return null;
            return buffer;
        }

        private void Send(byte[] payload)
        {
            for (int offset = 0; offset < payload.Length || offset == 0; offset += PacketSize - 8)
            {
                int length = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                var packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = ++packetId;
                Array.Copy(payload, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                if (last)
                    break;
            }
        }

        private static byte[] PreLogin()
        {
            // Options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS.
            byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var payload = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                payload.Write(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)(values[i].Length >> 8), (byte)values[i].Length }, 0, 5);
                offset += values[i].Length;
            }
            payload.WriteByte(0xFF);
            foreach (byte[] value in values)
                payload.Write(value, 0, value.Length);
            return payload.ToArray();
        }

        private static byte[] LoginAck()
        {
            var w = new TokenWriter();
            // The database is always reported as Legal and the packet size as 4096, whatever the
            // login asked for. SQL Server switches to the database and packet size the client
            // requests.
            w.EnvChange(1, BVarChar("Legal"), BVarChar(""));
            w.EnvChange(7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
            w.EnvChange(4, BVarChar(PacketSize.ToString()), BVarChar(PacketSize.ToString()));
            byte[] name = BVarChar("SQL Server stand-in");
            w.Byte(0xAD);
            w.UShort(1 + 4 + name.Length + 4);
            w.Bytes(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
            w.Bytes(name);
            w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Bytes(Done(0, 0));
            return w.ToArray();
        }

        private static byte[] Batch(SQLiteConnection db, byte[] message)
        {
            // TDS 7.2 and later put ALL_HEADERS, with its total length first, before the SQL text.
            int headers = BitConverter.ToInt32(message, 0);
            string batch = Encoding.Unicode.GetString(message, headers, message.Length - headers);
            var w = new TokenWriter();
            try
            {
                foreach (string statement in TSql.Split(batch))
                    Execute(db, TSql.Rewrite(statement), w);
                w.Bytes(Done(0, 0));
            }
            catch (SQLiteException ex)
            {
                w.Error(ex.Message);
                w.Bytes(Done(0x02, 0));
            }
            return w.ToArray();
        }

        private static void Execute(SQLiteConnection db, string sql, TokenWriter w)
        {
            using (var command = new SQLiteCommand(sql, db))
            using (var reader = command.ExecuteReader())
            {
                if (reader.FieldCount == 0)
                {
                    w.Bytes(Done(0x11, Math.Max(reader.RecordsAffected, 0)));
                    return;
                }

                var rows = new List<object[]>();
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? null : reader.GetValue(i)).ToArray());
                // A declared type outside those matched in TypeOf, or an expression column whose
                // values are all NULL, is sent as nvarchar. SQL Server types every result column
                // from the query itself.
                var columns = Enumerable.Range(0, reader.FieldCount).Select(i => TypeOf(reader.GetDataTypeName(i), rows.Select(r => r[i]).FirstOrDefault(v => v != null))).ToArray();

                w.Byte(0x81);
                w.UShort(columns.Length);
                for (int i = 0; i < columns.Length; i++)
                {
                    w.Bytes(new byte[] { 0, 0, 0, 0, 0x01, 0x00 });
                    w.TypeInfo(columns[i]);
                    w.Bytes(BVarChar(reader.GetName(i)));
                }
                foreach (object[] row in rows)
                {
                    w.Byte(0xD1);
                    for (int i = 0; i < columns.Length; i++)
                        w.Value(columns[i], row[i]);
                }
                w.Bytes(Done(0x11, rows.Count));
            }
        }

        /// <summary>
        /// The column's type from its declared type, or for an expression from its first value.
        /// </summary>
        private static Column TypeOf(string declared, object sample)
        {
            declared = (declared ?? "").ToUpperInvariant();
            if (declared.Contains("DATE") || declared.Contains("TIME"))
                return Column.DateTime;
            if (declared.Contains("BIT"))
                return Column.Bit;
            if (declared.Contains("INT"))
                return Column.Int;
            if (declared.Contains("REAL") || declared.Contains("FLOA") || declared.Contains("DOUB"))
                return Column.Float;
            if (declared.Length == 0 && (sample is long || sample is int))
                return Column.BigInt;
            if (declared.Length == 0 && sample is double)
                return Column.Float;
            return Column.NVarChar;
        }

        private static byte[] Done(int status, long rowCount)
        {
            var w = new TokenWriter();
            w.Byte(0xFD);
            w.UShort(status);
            w.UShort(0);
            w.Bytes(BitConverter.GetBytes(rowCount));
            return w.ToArray();
        }

        private static byte[] BVarChar(string text)
        {
            return new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();
        }

        private class TokenWriter
        {
            private static readonly string[] DateFormats = { "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" };
            private readonly MemoryStream buffer = new MemoryStream();

            public void Byte(int value) { buffer.WriteByte((byte)value); }
            public void UShort(int value) { Bytes(BitConverter.GetBytes((ushort)value)); }
            public void Bytes(byte[] value) { buffer.Write(value, 0, value.Length); }
            public byte[] ToArray() { return buffer.ToArray(); }

            public void EnvChange(int type, byte[] newValue, byte[] oldValue)
            {
                Byte(0xE3);
                UShort(1 + newValue.Length + oldValue.Length);
                Byte(type);
                Bytes(newValue);
                Bytes(oldValue);
            }

            public void Error(string message)
            {
                byte[] text = Encoding.Unicode.GetBytes(message);
                byte[] server = BVarChar("SqlServer");
                Byte(0xAA);
                UShort(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4);
                // Every failure is sent as error 50000, state 1, class 16, with SQLite's message
                // and no procedure name. SQL Server gives each error its own number and class.
                Bytes(BitConverter.GetBytes(50000));
                Byte(1);
                Byte(16);
                UShort(message.Length);
                Bytes(text);
                Bytes(server);
                Byte(0);
                Bytes(BitConverter.GetBytes(1));
            }

            public void TypeInfo(Column type)
            {
                switch (type)
                {
                    case Column.Int: Bytes(new byte[] { 0x26, 4 }); break;
                    case Column.BigInt: Bytes(new byte[] { 0x26, 8 }); break;
                    case Column.Bit: Bytes(new byte[] { 0x68, 1 }); break;
                    case Column.Float: Bytes(new byte[] { 0x6D, 8 }); break;
                    case Column.DateTime: Bytes(new byte[] { 0x6F, 8 }); break;
                    // Text is always announced as nvarchar(max) and sent in chunks, whereas SQL
                    // Server reports a column's declared nvarchar length.
                    default: Bytes(new byte[] { 0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
                }
            }

            /// <summary>
            /// A value in its column's type; one that does not convert is sent as NULL.
            /// </summary>
            public void Value(Column type, object value)
            {
                if (type == Column.NVarChar)
                {
                    if (value == null)
                    {
                        Bytes(BitConverter.GetBytes(ulong.MaxValue));
                        return;
                    }
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    Bytes(BitConverter.GetBytes((ulong)text.Length));
                    if (text.Length > 0)
                    {
                        Bytes(BitConverter.GetBytes(text.Length));
                        Bytes(text);
                    }
                    Bytes(BitConverter.GetBytes(0));
                    return;
                }

                byte[] data = null;
                try
                {
                    if (value != null)
                        data = Encode(type, value);
                }
                catch (FormatException)
                {
                }
                Byte(data == null ? 0 : data.Length);
                if (data != null)
                    Bytes(data);
            }

            private static byte[] Encode(Column type, object value)
            {
                switch (type)
                {
                    case Column.Int: return BitConverter.GetBytes(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                    case Column.BigInt: return BitConverter.GetBytes(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                    case Column.Bit: return new[] { (byte)(Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0 ? 1 : 0) };
                    case Column.Float: return BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    default:
                        DateTime date = value is DateTime ? (DateTime)value
                            : DateTime.ParseExact(Convert.ToString(value, CultureInfo.InvariantCulture), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        var days = (date.Date - new DateTime(1900, 1, 1)).Days;
                        var ticks = (uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3);
                        return BitConverter.GetBytes(days).Concat(BitConverter.GetBytes(ticks)).ToArray();
                }
            }
        }
    }
}
