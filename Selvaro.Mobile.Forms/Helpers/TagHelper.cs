/*
 * Decodes a hex-encoded tag read into an allocation class, a facility code and a tag ID.
 * ParseAsciiData turns the first twelve hex characters into six bytes, and the next eight into
 * four more bytes when present. HexCharToInt builds each byte from two HexNibble values. The first
 * byte picks a bit layout, and each case cuts the facility and tag bits out of the following
 * bytes; one case mirrors both fields with ReverseBits. Inputs shorter than twelve characters, and
 * unlisted first bytes, give a zero facility and a zero tag.
 */
namespace Selvaro.Mobile.Forms.Helpers
{
    public static class TagHelper
    {
        /// <summary>
        /// The class output is the first byte even when no case matches it, so callers see the raw
        /// value. A null string throws at the Length check.
        /// </summary>
        public static void ParseAsciiData(string sASCIIData, out int nOutAllocationClassID, out int nOutFacilityCode, out int nOutTagID)
        {
            const int SELVARO_ALLOCATION_CLASS_ID = 231;
            const int HID_ALLOCATION_CLASS_ID = 26;
            const int AMAN30_ALLOCATION_CLASS_ID = 30;
            const int DSX_ALLOCATION_CLASS_ID = 33;
            const int CARDKEY_ALLOCATION_CLASS_ID = 34;
            const int CORP1000_ALLOCATION_CLASS_ID = 35;
            const int AMAG_ALLOCATION_CLASS_ID = 37;

            const int PEACH_PASS_ALLOCATION_CLASS_ID = 62;
            const int PEACH_PASS_FIXED_FACILITY_CODE = 7;

            int nValue1 = 0;
            int nValue2 = 0;
            int nCase = 0;

            if (sASCIIData.Length >= 12)
            {
                int nByte1 = HexCharToInt(sASCIIData.Substring(0, 2));
                int nByte2 = HexCharToInt(sASCIIData.Substring(2, 2));
                int nByte3 = HexCharToInt(sASCIIData.Substring(4, 2));
                int nByte4 = HexCharToInt(sASCIIData.Substring(6, 2));
                int nByte5 = HexCharToInt(sASCIIData.Substring(8, 2));
                int nByte6 = HexCharToInt(sASCIIData.Substring(10, 2));

                int nByte7 = 0;
                int nByte8 = 0;
                int nByte9 = 0;
                int nByte10 = 0;
                // For strings of twelve to nineteen characters, bytes seven to ten stay zero. Only
                // the PEACH_PASS_ALLOCATION_CLASS_ID case reads them, so its tag is then zero.
                if (sASCIIData.Length >= 20)
                {
                    nByte7 = HexCharToInt(sASCIIData.Substring(12, 2));
                    nByte8 = HexCharToInt(sASCIIData.Substring(14, 2));
                    nByte9 = HexCharToInt(sASCIIData.Substring(16, 2));
                    nByte10 = HexCharToInt(sASCIIData.Substring(18, 2));
                }

                nCase = nByte1;

                switch (nCase)
                {
                    // This class matches, but facility and tag stay at zero.
                    case SELVARO_ALLOCATION_CLASS_ID:
                        break;
                    case HID_ALLOCATION_CLASS_ID:
                        // Facility is 8 bits: the low seven bits of byte 2, then the top bit of
                        // byte 3. Tag is 16 bits: the low seven bits of byte 3, all of byte 4,
                        // then the top bit of byte 5. Example: bytes 2 to 5 = 81 80 01 80 give
                        // facility (1<<1)+1 = 3 and tag (((0<<8)+1)<<1)+1 = 3.
                        nValue1 = nByte2 & 0x7F;
                        nValue1 <<= 1;
                        if ((nByte3 & 0x80) != 0)
                        {
                            nValue1++;
                        }

                        nValue2 = nByte3 & 0x7F;
                        nValue2 <<= 8;
                        nValue2 += nByte4;
                        nValue2 <<= 1;
                        if ((nByte5 & 0x80) != 0)
                        {
                            nValue2++;
                        }

                        break;
                    case AMAN30_ALLOCATION_CLASS_ID:
                        // Facility is the same 8 bits as in the case above. Tag is 20 bits and
                        // ends with the top five bits of byte 5 (nByte5 >> 3).
                        nValue1 = nByte2 & 0x7F;
                        nValue1 <<= 1;
                        if ((nByte3 & 0x80) != 0)
                        {
                            nValue1++;
                        }

                        nValue2 = nByte3 & 0x7F;
                        nValue2 <<= 8;
                        nValue2 += nByte4;
                        nValue2 <<= 5;
                        nValue2 += nByte5 >> 3;
                        break;
                    case DSX_ALLOCATION_CLASS_ID:
                        // Facility is the low seven bits of byte 2; tag is the whole of bytes 3 to
                        // 5, 24 bits.
                        nValue1 = nByte2 & 0x7F;
                        
                        nValue2 = nByte3;
                        nValue2 <<= 8;
                        nValue2 += nByte4;
                        nValue2 <<= 8;
                        nValue2 += nByte5;
                        break;
                    case CARDKEY_ALLOCATION_CLASS_ID:
                        // Tag is 19 bits (the low seven bits of byte 2, byte 3, and the high
                        // nibble of byte 4). Facility is 13 bits (the low nibble of byte 4, byte
                        // 5, and the top bit of byte 6). Each is mirrored below at exactly that
                        // width.
                        nValue2 = nByte2 & 0x7F;
                        nValue2 <<= 8;
                        nValue2 += nByte3;
                        nValue2 <<= 4;
                        nValue2 += nByte4 >> 4;
                        nValue1 = nByte4 & 0x0F;
                        nValue1 <<= 8;
                        nValue1 += nByte5;
                        nValue1 <<= 1;
                        if ((nByte6 & 0x80) != 0)
                        {
                            nValue1++;
                        }

                        nValue1 = ReverseBits(nValue1, 13);
                        nValue2 = ReverseBits(nValue2, 19);
                        break;
                    case CORP1000_ALLOCATION_CLASS_ID:
                        // Facility is 12 bits (the low six bits of byte 2 and the top six of byte
                        // 3). Tag is 20 bits, running from the low two bits of byte 3 to the top
                        // two of byte 6.
                        nValue1 = nByte2 & 0x3F;
                        nValue1 <<= 6;
                        nValue1 += nByte3 >> 2;
                        nValue2 = nByte3 & 0x03;
                        nValue2 <<= 8;
                        nValue2 += nByte4;
                        nValue2 <<= 8;
                        nValue2 += nByte5;
                        nValue2 <<= 2;
                        nValue2 += nByte6 >> 6;

                        break;
                    case AMAG_ALLOCATION_CLASS_ID:
                        // Tag is 27 bits, so it stays positive in an int. The final |= acts as an
                        // add because the shift left four zero bits.
                        nValue1 = nByte2 & 0x7F;
                        nValue2 = nByte3 & 0x7F;
                        nValue2 <<= 8;
                        nValue2 += nByte4;
                        nValue2 <<= 8;
                        nValue2 += nByte5;
                        nValue2 <<= 4;
                        nValue2 |= (nByte6 >> 4);
                        break;

                    case PEACH_PASS_ALLOCATION_CLASS_ID:
                        // Facility comes from the constant, not from the data. Tag is 26 bits,
                        // taken from the low two bits of byte 7 and bytes 8 to 10.
                        nValue1 = PEACH_PASS_FIXED_FACILITY_CODE;
                        nValue2 = (nByte7 & 0x3);
                        // The two bits of byte 7 sit above the eight bits of byte 8.
                        nValue2 <<= 8;
                        nValue2 += nByte8;
                        nValue2 <<= 8;
                        nValue2 += nByte9;
                        nValue2 <<= 8;
                        nValue2 |= nByte10;
                        break;
                }
            }

            nOutFacilityCode = nValue1;
            nOutTagID = nValue2;
            nOutAllocationClassID = nCase;
        }

        /// <summary>
        /// Reads only the first two characters, high digit first, so it needs at least two
        /// characters; "7F" gives 7*16+15 = 127.
        /// </summary>
        private static int HexCharToInt(string sHexChar)
        {
            int nMSN = HexNibble(sHexChar.Substring(0, 1));

            int nLSN = HexNibble(sHexChar.Substring(1, 1));

            return (nMSN * 16) + nLSN;
        }

        /// <summary>
        /// Accepts one hexadecimal character in either case. Any other string yields 0 without
        /// error, so a malformed character decodes as a zero digit.
        /// </summary>
        private static int HexNibble(string sNibble)
        {
            int nOut = 0;
            switch (sNibble)
            {
                case "0":
                    break;
                case "1":
                    nOut = 1;
                    break;
                case "2":
                    nOut = 2;
                    break;
                case "3":
                    nOut = 3;
                    break;
                case "4":
                    nOut = 4;
                    break;
                case "5":
                    nOut = 5;
                    break;
                case "6":
                    nOut = 6;
                    break;
                case "7":
                    nOut = 7;
                    break;
                case "8":
                    nOut = 8;
                    break;
                case "9":
                    nOut = 9;
                    break;
                case "a":
                    nOut = 10;
                    break;
                case "A":
                    nOut = 10;
                    break;
                case "b":
                    nOut = 11;
                    break;
                case "B":
                    nOut = 11;
                    break;
                case "c":
                    nOut = 12;
                    break;
                case "C":
                    nOut = 12;
                    break;
                case "d":
                    nOut = 13;
                    break;
                case "D":
                    nOut = 13;
                    break;
                case "e":
                    nOut = 14;
                    break;
                case "E":
                    nOut = 14;
                    break;
                case "f":
                    nOut = 15;
                    break;
                case "F":
                    nOut = 15;
                    break;
            }

            return nOut;
        }

        /// <summary>
        /// Mirrors the low nBits bits: bit i moves to bit nBits-1-i, and bits at or above nBits are
        /// dropped. Example: ReverseBits(3, 4) moves set bits 0 and 1 to bits 3 and 2, giving 12.
        /// </summary>
        private static int ReverseBits(int nInData, int nBits)
        {
            int i;

            int nOutData = 0;

            for (i = 0; i < nBits; i++)
            {
                if ((nInData & (1 << i)) != 0)
                {
                    nOutData |= (1 << (nBits - 1 - i));
                }
            }

            return nOutData;
        }
    }
}
