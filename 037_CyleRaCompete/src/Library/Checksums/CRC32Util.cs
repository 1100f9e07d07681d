/*
 * Computes a 32-bit CRC bit by bit, most significant bit first, with polynomial 0x04C11DB7, a
 * starting value of zero and no final XOR, so an empty array returns 0.
 */
using System;

namespace CyleRa.Compete.Library.Checksums
{
    public static class CRC32Util
    {
        public static UInt32 GetCRC(Byte[] bytes)
        {
            UInt32 wCRC32 = 0;

            foreach (var index in bytes)
            {
                wCRC32 ^= ((UInt32)index) << 24;
                for (int i = 0; i < 8; ++i)
                {
                    if ((wCRC32 & 0x80000000) != 0)
                    {
                        wCRC32 = (wCRC32 << 1) ^ 0x04C11DB7;
                    }
                    else
                    {
                        wCRC32 <<= 1;
                    }
                }
            }

            return wCRC32;
        }
    }
}
