/*
 * Converts an Int32 to 4 big-endian bytes and back: 0x12345678 becomes {0x12, 0x34, 0x56, 0x78},
 * and that array converts back to 0x12345678.
 */
using System;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// Int32与byte[]之间的相互转换 (最高字节在前)
    /// </summary>
    public class IntAndBytesConverter
    {
        /// <summary>
        /// int to byte[]
        /// </summary>
        /// <param name="intValue">intValue</param>
        /// <returns>byte[]</returns>
        public static byte[] ConvertInttoBytes(int intValue)
        {
            byte[] buffer = new byte[4];
            // The long mask makes the AND happen in long after sign extension and keeps only bits
            // 24 to 31, so -1 gives 0xFF here.
            buffer[0] = (byte)((intValue & 0xFF000000L) >> 24);
            buffer[1] = (byte)((intValue & 0x00FF0000) >> 16);
            buffer[2] = (byte)((intValue & 0x0000FF00) >> 8);
            buffer[3] = (byte)((intValue & 0x000000FF));
            return buffer;
        }

        /// <summary>
        /// byte[] 转 int
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <returns>int</returns>
        public static int ConvertBytestoInt(byte[] buffer)
        {
            // Only the first four bytes are read; a shorter array throws IndexOutOfRangeException.
            int result = 0;
            int th = buffer[0];
            // A first byte of 0x80 or more lands in the sign bit, so {0xFF, 0xFF, 0xFF, 0xFF}
            // gives -1. The four parts never overlap, so adding them works like OR-ing them.
            th = th << 24;
            result += th;

            th = buffer[1];
            th = th << 16;
            result += th;

            th = buffer[2];
            th = th << 8;
            result += th;

            th = buffer[3];
            result += th;
            return result;
        }
    }
}
