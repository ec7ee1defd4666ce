/*
 * Checks that TypeConvert copies a packed struct to bytes and back without change, and that a byte
 * array shorter than the struct fills only the leading fields and leaves the rest zero.
 */
using System;
using System.Runtime.InteropServices;
using TalraVex.Converters;
using Xunit;

namespace TalraVex.Tests
{
    public class TypeConvertTests
    {
        /// <summary>
        /// With Pack = 1 there is no padding, giving 2 + 2 + 1 + 4 = 9 bytes. Default packing would
        /// align build to offset 8 and make the struct 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DeviceVersion
        {
            public ushort major;
            public ushort minor;
            public byte flags;
            public uint build;
        }

        [Fact]
        public void StructToBytes_AndBack_GivesAnEqualStruct()
        {
            DeviceVersion version = new DeviceVersion { major = 8, minor = 2206, flags = 3, build = 1717 };

            byte[] bytes = TypeConvert.StructToBytes(version);

            Assert.Equal(9, bytes.Length);
            Assert.Equal(version, TypeConvert.ConvertBytesToStruct<DeviceVersion>(bytes));
        }

        [Fact]
        public void ConverBytesToStruct_FromFewerBytesThanTheStruct_LeavesTheMissingFieldsZero()
        {
            byte[] bytes = TypeConvert.StructToBytes(new DeviceVersion { major = 8, minor = 2206, flags = 3, build = 1717 });
            // Five bytes cover major, minor and flags (2 + 2 + 1), and all four bytes of build are
            // cut off, so build is expected to be 0.
            Array.Resize(ref bytes, 5);

            Assert.Equal(new DeviceVersion { major = 8, minor = 2206, flags = 3 }, TypeConvert.ConvertBytesToStruct<DeviceVersion>(bytes));
        }
    }
}
