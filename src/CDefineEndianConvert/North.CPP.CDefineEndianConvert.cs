/*
 * Overlays a float and its four bytes at the same memory offsets. Writing Float and then reading
 * Byte0 to Byte3, or the reverse, reinterprets the raw bytes with no arithmetic; Byte0 is the byte
 * at the lowest address.
 */
using System.Runtime.InteropServices;


namespace CDefineEndianConvert
{
    /// <summary>
    /// （構造体）変換用、floatでのアクセス、バイトでのアクセス
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct T_ByteFloat
    {
        [FieldOffset(0)]
        public float Float;

        [FieldOffset(0)]
        public byte Byte0;

        [FieldOffset(1)]
        public byte Byte1;

        [FieldOffset(2)]
        public byte Byte2;

        [FieldOffset(3)]
        public byte Byte3;
    }
}
