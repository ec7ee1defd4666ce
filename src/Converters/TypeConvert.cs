/*
 * Copies structs to and from raw byte arrays through a temporary unmanaged buffer, using the
 * marshalled layout rather than the managed one.
 */
using System;
using System.Runtime.InteropServices;

namespace TalraVex.Converters
{
    public class TypeConvert
    {
        public static byte[] StructToBytes(object structObj)
        {
            int rawsize = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[rawsize];

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            // false is passed because the freshly allocated buffer holds no earlier structure to
            // release.
            Marshal.StructureToPtr(structObj, buffer, false);
            Marshal.Copy(buffer, bytes, 0, rawsize);
            Marshal.FreeHGlobal(buffer);

            return bytes;
        }

        public static StructType ConvertBytesToStruct<StructType>(byte[] bytesBuffer)
        {
            int length = bytesBuffer.Length;

            int size = Marshal.SizeOf(typeof(StructType));
            // Example: a 6-byte array for an 8-byte struct is grown to 8 bytes with two trailing
            // zeros, while an array longer than size is copied whole and its extra bytes are
            // ignored.
            if (length < size)
            {
                //fields that the bytes do not reach are read as zero
                Array.Resize(ref bytesBuffer, size);
            }
            IntPtr buffer = Marshal.AllocHGlobal(bytesBuffer.Length);

            Marshal.Copy(bytesBuffer, 0, buffer, bytesBuffer.Length);
            StructType structObj = (StructType)Marshal.PtrToStructure(buffer, typeof(StructType));

            Marshal.FreeHGlobal(buffer);

            return structObj;
        }
    }
}
