// Stand-in for the RFID reader board: serves the board on 127.0.0.1 at the port given (5100 when
// none is), and presents each line typed on the console as a tag read.
using System;
using System.Threading;

namespace ReaderBoard
{
    static class Program
    {
        public static void Main(string[] args)
        {
            var board = new Board(args.Length > 0 ? int.Parse(args[0]) : 5100);
            Console.WriteLine($"[board] reader board stand-in on 127.0.0.1:{board.Port}; type a tag read and press Enter to present it.");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                board.Present(line);
            }

            Thread.Sleep(Timeout.Infinite);
        }
    }
}
