// Stand-in: the CAN bus behind the PEAK and RP1210 stand-ins. No adapter or device is attached to
// this machine, so the bus is fed from a text file and what the program sends is written to
// another one.
//   TALRALIX_BUS_FRAMES  file of frames to receive, one a line: an 8-digit hex ID, then the data
//                        bytes in hex, then optionally @ and a time offset in ms, for example
//                        "18FFE01A 36 00 00 00 FF FF 01 FF @250". A frame with an offset is not
//                        received before that many ms have passed since the connect. A line that
//                        holds only ">" holds the frames after it back until the program next
//                        sends a frame. Lines starting with # are skipped.
//   TALRALIX_BUS_SENT    file that each frame the program sends is appended to, in the same form.
// Without TALRALIX_BUS_FRAMES no adapter answers. Each connect starts the feed from its first line.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TalraLix.Stubs
{
    class BusFrame
    {
        public uint ID;
        public byte[] Data = new byte[0];
        public uint Millis;
    }

    static class SimulatedBus
    {
        static readonly object sync = new object();
        static List<string> lines = new List<string>();
        static int next;
        static bool held;
        static Stopwatch clock = new Stopwatch();
        static uint filterFrom = 0, filterTo = 0x1FFFFFFF;

        public static bool Connected { get; private set; }

        /// <summary>Opens the bus; false when no frame file is set, as when no adapter is plugged in.</summary>
        public static bool Connect()
        {
            string path = Environment.GetEnvironmentVariable("TALRALIX_BUS_FRAMES");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return false;
            lock (sync)
            {
                lines = File.ReadAllLines(path).ToList();
                next = 0;
                held = false;
                OpenFilter();
                clock.Restart();
                Connected = true;
            }
            return true;
        }

        public static void Disconnect()
        {
            lock (sync) { Connected = false; }
        }

        public static void OpenFilter()
        {
            lock (sync) { filterFrom = 0; filterTo = 0x1FFFFFFF; }
        }

        public static void SetFilter(uint from, uint to)
        {
            lock (sync) { filterFrom = from; filterTo = to; }
        }

        /// <summary>The next frame that is due, or null when the queue is empty.</summary>
        public static BusFrame Receive()
        {
            lock (sync)
            {
                while (Connected && !held && next < lines.Count)
                {
                    string line = lines[next].Trim();
                    if (line == ">")
                    {
                        held = true;
                        next++;
                        break;
                    }
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        next++;
                        continue;
                    }
                    BusFrame frame = Parse(line);
                    if (frame.Millis > clock.ElapsedMilliseconds)
                        return null;
                    next++;
                    if (frame.ID < filterFrom || frame.ID > filterTo)
                        continue;
                    // An untimed frame is stamped with the moment it is read.
                    if (frame.Millis == 0)
                        frame.Millis = Now;
                    return frame;
                }
                return null;
            }
        }

        /// <summary>Records a frame the program sends, and lets held frames through.</summary>
        public static void Send(uint id, byte[] data, int length)
        {
            lock (sync)
            {
                string path = Environment.GetEnvironmentVariable("TALRALIX_BUS_SENT");
                if (!string.IsNullOrEmpty(path))
                    File.AppendAllText(path, Format(id, data, length) + Environment.NewLine);
                held = false;
            }
        }

        public static string Format(uint id, byte[] data, int length)
        {
            return id.ToString("X8") + string.Concat(data.Take(length).Select(b => " " + b.ToString("X2")));
        }

        static BusFrame Parse(string line)
        {
            string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            BusFrame frame = new BusFrame { ID = uint.Parse(parts[0], NumberStyles.HexNumber) };
            List<byte> data = new List<byte>();
            foreach (string part in parts.Skip(1))
            {
                if (part.StartsWith("@"))
                    frame.Millis = uint.Parse(part.Substring(1), CultureInfo.InvariantCulture);
                else
                    data.Add(byte.Parse(part, NumberStyles.HexNumber));
            }
            frame.Data = data.ToArray();
            return frame;
        }

        /// <summary>Milliseconds since the connect, the bus's own clock.</summary>
        public static uint Now { get { return (uint)clock.ElapsedMilliseconds; } }
    }
}
