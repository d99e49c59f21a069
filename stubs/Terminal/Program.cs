// Stand-in for the door-access terminal, a device on the network: listens on 127.0.0.1,
// checks and acknowledges the program's frames, keeps the cards sent to it, answers a card
// read from them, and answers polls with card readings typed on standard input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Terminal
{
    internal sealed class Reading
    {
        public long Card;
        public int Reader;
        public DateTime Time;
    }

    internal static class Program
    {
        private const byte CardFrame = 24;
        private const byte ReadCardFrame = 25;
        private const byte EraseFrame = 39;
        private const byte PollFrame = 41;
        private const byte Ok = (byte)'1';
        private const byte Bad = (byte)'0';
        private const long MaxCard = (1L << 40) - 1;

        private static readonly ConcurrentQueue<Reading> readings = new ConcurrentQueue<Reading>();
        private static readonly Dictionary<long, string> cards = new Dictionary<long, string>();
        private static readonly object outputLock = new object();
        private static byte terminalId;

        private static int Main(string[] args)
        {
            int port;
            int id;
            if (args.Length != 2
                || !int.TryParse(args[0], out port) || port < 1 || port > 65535
                || !int.TryParse(args[1], out id) || id < 0 || id > 255)
            {
                Console.Error.WriteLine("usage: mono Terminal.exe <port> <terminalId 0-255>");
                return 2;
            }
            terminalId = (byte)id;

            var input = new Thread(ReadInput);
            input.IsBackground = true;
            input.Start();

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Say("listening 127.0.0.1:" + port + " id " + id);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (IOException e)
                    {
                        Say("connection error: " + e.Message);
                    }
                    catch (SocketException e)
                    {
                        Say("connection error: " + e.Message);
                    }
                }
            }
        }

        // Lines "<card number> [reader]" wait in the queue for the next polls.
        private static void ReadInput()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }
                long card;
                int reader = 1;
                if (parts.Length > 2
                    || !long.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out card) || card > MaxCard
                    || (parts.Length == 2 && (!int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out reader) || reader > 255)))
                {
                    Say("ignored input \"" + line + "\" (expected: <card number> [reader])");
                    continue;
                }
                readings.Enqueue(new Reading { Card = card, Reader = reader, Time = DateTime.Now });
                Say("reading queued card=" + card + " reader=" + reader);
            }
        }

        private static void Serve(Stream stream)
        {
            var frame = new byte[511];
            while (true)
            {
                int got = ReadFully(stream, frame, 0, 9);
                if (got == 0)
                {
                    return;
                }
                int length = 9;
                if (got == 9 && (frame[0] == 24 || (frame[0] == 26 && frame[1] != 2)))
                {
                    length = 511;
                    got += ReadFully(stream, frame, 9, length - 9);
                }
                if (got < length)
                {
                    Say("connection closed inside a frame (cmd=" + frame[0] + ", " + got + " of " + length + " bytes)");
                    return;
                }
                byte[] reply = Handle(frame, length);
                stream.Write(reply, 0, reply.Length);
                stream.Flush();
            }
        }

        private static int ReadFully(Stream stream, byte[] buffer, int offset, int count)
        {
            int total = 0;
            while (total < count)
            {
                int n = stream.Read(buffer, offset + total, count - total);
                if (n == 0)
                {
                    break;
                }
                total += n;
            }
            return total;
        }

        private static byte[] Handle(byte[] frame, int length)
        {
            byte command = frame[0];
            long card = 0;
            for (int i = 1; i <= 5; i++)
            {
                card = (card << 8) | frame[i];
            }
            var line = new StringBuilder("frame cmd=" + command + " card=" + card);
            byte[] reply;

            if (!FrameIsGood(frame, length))
            {
                line.Append(" bad checksum or end byte");
                reply = new[] { Bad };
            }
            else if (command == CardFrame)
            {
                string name = (Text(frame, 7, 16) + " " + Text(frame, 23, 16)).Trim();
                line.Append(" name=\"" + name + "\"");
                line.Append(" valid=" + frame[39] + "." + frame[40] + "." + frame[41] + "-" + frame[42] + "." + frame[43] + "." + frame[44]);
                line.Append(" windows=");
                for (int w = 0; w < 5; w++)
                {
                    int at = 47 + 5 * w;
                    line.Append((w > 0 ? "," : "") + frame[at].ToString("00") + ":" + frame[at + 1].ToString("00") + "-" + frame[at + 2].ToString("00") + ":" + frame[at + 3].ToString("00") + "/" + frame[at + 4]);
                }
                line.Append(" antipass=" + (frame[75] == 0 ? "on" : "off"));
                if (card == 0)
                {
                    line.Append(" not stored");
                    reply = new[] { Bad, Ok };
                }
                else
                {
                    if (frame[6] == 34)
                    {
                        cards[card] = name;
                        line.Append(" stored");
                    }
                    else if (frame[6] == 33)
                    {
                        line.Append(cards.Remove(card) ? " removed" : " removed (was not kept)");
                    }
                    else
                    {
                        line.Append(" op=" + frame[6]);
                    }
                    line.Append(" cards=" + cards.Count);
                    reply = new[] { Ok };
                }
            }
            else if (command == ReadCardFrame)
            {
                bool held = cards.ContainsKey(card);
                line.Append(held ? " held" : " not held");
                reply = new[] { held ? Ok : Bad };
            }
            else if (command == EraseFrame)
            {
                cards.Clear();
                line.Append(" memory erased");
                reply = new[] { Ok };
            }
            else if (command == PollFrame)
            {
                reply = new byte[14];
                reply[0] = Ok;
                Reading reading;
                if (readings.TryDequeue(out reading))
                {
                    for (int i = 0; i < 5; i++)
                    {
                        reply[1 + i] = (byte)(reading.Card >> (8 * (4 - i)));
                    }
                    reply[6] = (byte)reading.Time.Day;
                    reply[7] = (byte)reading.Time.Month;
                    reply[8] = (byte)(reading.Time.Year - 2000);
                    reply[9] = (byte)reading.Time.Hour;
                    reply[10] = (byte)reading.Time.Minute;
                    reply[11] = (byte)reading.Time.Second;
                    reply[12] = (byte)reading.Reader;
                    reply[13] = terminalId;
                    line.Append(" reading card=" + reading.Card + " reader=" + reading.Reader
                        + " time=" + reading.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                }
                else
                {
                    line.Append(" no reading");
                }
            }
            else
            {
                reply = new[] { Ok };
            }

            line.Append(" -> ");
            line.Append(reply.Length == 14 ? "1 +13 bytes" : Encoding.ASCII.GetString(reply));
            Say(line.ToString());
            return reply;
        }

        private static bool FrameIsGood(byte[] frame, int length)
        {
            int sumEnd = length == 9 ? 7 : 509;
            int sum = 0;
            for (int i = 0; i < sumEnd; i++)
            {
                sum += frame[i];
            }
            byte end = length == 9 ? (byte)9 : (byte)255;
            return frame[sumEnd] == (byte)(sum % 256) && frame[length - 1] == end;
        }

        private static string Text(byte[] frame, int offset, int count)
        {
            return Encoding.ASCII.GetString(frame, offset, count).TrimEnd(' ', '\0');
        }

        private static void Say(string text)
        {
            lock (outputLock)
            {
                Console.Out.WriteLine(text);
                Console.Out.Flush();
            }
        }
    }
}
