using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;

namespace CoilSelectorAssembly.Consumers
{
    /// <summary>
    /// Hashes stream contents; the callers turn the hash into the name of a data entry.
    /// </summary>
    public static class PoolIssuerConsumer
    {
        /// <summary>
        /// The CRC-32 of the bytes from the stream's position to its end; the stream is left at
        /// its end.
        /// </summary>
        public static uint PostToken(Stream stream)
        {
            var crc = new Crc32();
            var buffer = new byte[4096];
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                crc.Update(new ArraySegment<byte>(buffer, 0, read));
            return (uint)crc.Value;
        }
    }
}
