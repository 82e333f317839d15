/*
 * Single-bit flags to test with bitwise AND; a value of 1025 has CONNECTED (1) and RLMENABLED
 * (1024) set.
 */
namespace Selvaro.Mobile.Forms.Constants
{
    public struct ReaderHexCodes
    {
        public const int CONNECTED = 0b1;
        public const int RED5ENABLED = 0b1000000000;
        public const int RLMENABLED = 0b10000000000;
        public const int TEMPWARNINGENABLED = 0b100000000000;
        public const int OVERTEMPWARNINGENABLED = 0b1000000000000;
    }
}
