// Stand-in for the RFID reader board, a device: a TCP server on 127.0.0.1 that speaks the board's
// line protocol as the app reads and writes it. It keeps its settings, answers `get board_info N`
// and `get keepalive`, stores `set NAME VALUE`, beeps on `set do_beep` without answering, and after
// `set connect 1` streams the tag reads it is handed. It serves one connection at a time.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ReaderBoard
{
    public sealed class Board : IDisposable
    {
        /// <summary>
        /// The settings that each `get board_info N` reports, N = 1 to 5.
        /// </summary>
        static readonly string[][] Sections =
        {
            new[] { "rf", "reader_mode" },
            new[] { "timing_interval", "trigger_read_delay" },
            new[] { "wiegand_buffer", "led_hold" },
            new[] { "code_build", "wiegand_pulse_width", "wiegand_pulse_period" },
            new[] { "led", "audio" },
        };

        /// <summary>
        /// Names that the app writes for a setting that it reads under another name.
        /// </summary>
        static readonly (string Written, string Read)[] Aliases =
        {
            ("weigand_pulse_width", "wiegand_pulse_width"),
            ("weigand_pulse_period", "wiegand_pulse_period"),
            ("wiegand_delay", "wiegand_buffer"),
        };

        readonly TcpListener listener;
        readonly object gate = new object();
        Stream connection;
        bool streaming;

        /// <summary>
        /// Listens on 127.0.0.1 at the port; port 0 takes a free one.
        /// </summary>
        public Board(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "Board" }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// Settings in the board's own units: rf in tenths of dBm, times in milliseconds, pulses in
        /// microseconds, reader_mode 0 timed or 1 triggered, led and audio 0 or 1.
        /// </summary>
        public ConcurrentDictionary<string, string> Settings { get; } = new ConcurrentDictionary<string, string>
        {
            ["rf"] = "275",
            ["reader_mode"] = "1",
            ["timing_interval"] = "1500",
            ["trigger_read_delay"] = "0",
            ["wiegand_buffer"] = "2000",
            ["led_hold"] = "500",
            ["code_build"] = "2.1.13",
            ["wiegand_pulse_width"] = "50",
            ["wiegand_pulse_period"] = "2000",
            ["led"] = "1",
            ["audio"] = "1",
        };

        /// <summary>
        /// Status flag bits: 1 RFID module connected, 512 RED5 radio active, 2048 temperature warning,
        /// 4096 over temperature.
        /// </summary>
        public int Flags { get; set; } = 1 | 512;

        /// <summary>
        /// Degrees Celsius: radio, board, radio's highest and ambient.
        /// </summary>
        public int[] Temperatures { get; set; } = { 45, 38, 52, 24 };

        /// <summary>
        /// Every line received, in order.
        /// </summary>
        public ConcurrentQueue<string> Received { get; } = new ConcurrentQueue<string>();

        /// <summary>
        /// Sends a tag read to the app once it has asked for them with `set connect 1`.
        /// </summary>
        public void Present(string tag)
        {
            lock (gate)
            {
                if (connection != null && streaming)
                {
                    Write(tag + "\r\n");
                }
            }
        }

        /// <summary>
        /// Switches the board off: it stops listening and closes its connection.
        /// </summary>
        public void Dispose()
        {
            listener.Stop();
            lock (gate)
            {
                connection?.Dispose();
            }
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is InvalidOperationException)
                {
                    return;
                }

                Console.WriteLine("[board] connected");
                using (client)
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                {
                    lock (gate)
                    {
                        connection = client.GetStream();
                        streaming = false;
                    }

                    try
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            Received.Enqueue(line);
                            Answer(line.Split(' '));
                        }
                    }
                    catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                    {
                    }

                    lock (gate)
                    {
                        connection = null;
                    }
                }

                Console.WriteLine("[board] disconnected");
            }
        }

        void Answer(string[] words)
        {
            var command = string.Join(" ", words.Take(2));
            if (command == "set do_beep")
            {
                Console.WriteLine("[board] beep");
            }
            else if (command == "get board_info" && int.TryParse(words.ElementAtOrDefault(2), out var section) && section >= 1 && section <= Sections.Length)
            {
                var pairs = Sections[section - 1].Select(name => name + "|" + Settings[name]);
                Reply($"ack board_info {string.Join(",", pairs)},\r\n");
            }
            else if (command == "get keepalive")
            {
                var timing = int.Parse(Settings["timing_interval"]) / 100;
                Reply($"ack keepalive {Flags},{string.Join(",", Temperatures)},{Settings["rf"]},{timing}\r\n\r\n");
            }
            else if (command == "set connect" && words.Length == 3)
            {
                Console.WriteLine("[board] " + string.Join(" ", words));
                lock (gate)
                {
                    streaming = words[2] == "1";
                }
            }
            else if (words.Length == 3 && words[0] == "set")
            {
                Console.WriteLine("[board] " + string.Join(" ", words));
                var name = Aliases.FirstOrDefault(alias => alias.Written == words[1]).Read ?? words[1];
                Settings[name] = words[2];
            }
            else
            {
                Console.WriteLine("[board] unknown: " + string.Join(" ", words));
            }
        }

        void Reply(string text)
        {
            lock (gate)
            {
                Write(text);
            }
        }

        void Write(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            try
            {
                connection.Write(bytes, 0, bytes.Length);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
        }
    }
}
