/*
 * Extension helpers that reverse the byte order of 16-, 32- and 64-bit integers using masks and
 * shifts, and convert between a double and its raw 64-bit pattern, so a value read in one
 * endianness can be turned into the other.
 */
using System;

namespace CyleRa.Compete.Library.ByteOrder
{
    public static class ByteOrderUtil
    {
        public static ushort SwapBytes(this ushort value)
        {
            // Moves the low byte up and the high byte down, so 0x1234 becomes 0x3412.
            return (ushort)(((value & 0x00FF) << 8) | ((value & 0xFF00) >> 8));
        }

        public static uint SwapBytes(this uint value)
        {
            return ((value & 0x000000FF) << 24) | ((value & 0x0000FF00) << 8) | ((value & 0x00FF0000) >> 8) | ((value & 0xFF000000) >> 24);
        }

        public static ulong SwapBytes(this ulong value)
        {
            return ((value & 0x00000000000000FF) << 56) 
                | ((value & 0x000000000000FF00) << 40) 
                | ((value & 0x0000000000FF0000) << 24) 
                | ((value & 0x00000000FF000000) << 8) 
                | ((value & 0x000000FF00000000) >> 8) 
                | ((value & 0x0000FF0000000000) >> 24) 
                | ((value & 0x00FF000000000000) >> 40) 
                | ((value & 0xFF00000000000000) >> 56);
        }

        /// <summary>
        /// Treats the signed value as unsigned before swapping, so the result is a ulong and the
        /// sign bit moves with its byte.
        /// </summary>
        public static ulong SwapBytes(this long value)
        {
            return SwapBytes((ulong) value);
        }

        public static long ToLongBits(this double value)
        {
            return BitConverter.DoubleToInt64Bits(value);
        }

        public static double ToDouble(this ulong value)
        {
            return ToDouble((long) value);
        }

        public static double ToDouble(this long value)
        {
            return BitConverter.Int64BitsToDouble(value);
        }
    }
}
