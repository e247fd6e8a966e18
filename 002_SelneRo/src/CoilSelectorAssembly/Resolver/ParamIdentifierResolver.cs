/*
 * Encrypts and decrypts byte arrays with Rijndael using 128-bit blocks in CBC mode with no
 * padding, framing each plaintext with its own length. ConnectRepository prefixes an 8-byte length
 * through SetupRepository, zero-fills to a multiple of 16 and hands the result to
 * SelectRepository. GetRepository reverses this through CalculateRepository, then strips the
 * header and the fill. Both directions build their cipher through ExcludeRepository, so the same
 * key and IV must be used on each side.
 */
namespace CoilSelectorAssembly.Resolver
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using CoilSelectorAssembly.Configurations;
    using SelneRo.States;

    public class ParamIdentifierResolver
    {
        /*
         * Connect Size and Repository
         */
        public static byte[] ConnectRepository(byte[] asset, byte[] map, byte[] helper)
        {
            //Fix the length in cipher text
            long status = asset.Length;
            // Room for the 8-byte length header, rounded up to whole 16-byte blocks. For 20 input
            // bytes, 28 rounds up to 32, leaving 4 zero bytes at the end; 24 input bytes give
            // exactly 32 with no fill.
            long e = status + 8;
            long g = 16;
            if (e % g > 0)
            {
                e += (g - (e % g));
            }

            byte[] addr = new byte[e];

            //Copy Length Data
            SetupRepository(status, addr, 0);

            //Copy original text
            Array.Copy(asset, 0, addr, 8, status);
            return SelectRepository(addr, map, helper);
        }

        /// <summary>
        /// Writes indexOf_item as 8 little-endian bytes through BinaryWriter into col starting at
        /// util, so col must have 8 bytes free there. Closing the writer also closes its stream,
        /// which is disposed on its own only when no writer was made.
        /// </summary>
        internal static void SetupRepository(long indexOf_item, byte[] col, int util)
        {
            MemoryStream indexOf_i = null;
            BinaryWriter value = null;
            try
            {
                indexOf_i = new MemoryStream();
                value = new BinaryWriter(indexOf_i);
                value.Write(indexOf_item);
                value.Flush();
                Array.Copy(indexOf_i.ToArray(), 0, col, util, indexOf_i.Length);
            }
            finally
            {
                if (value != null)
                {
                    value.Close();
                }
                else if (indexOf_i != null)
                {
                    indexOf_i.Dispose();
                }
            }
        }

        /*
         * Split Size and Repository
         */
        public static byte[] GetRepository(byte[] instance, byte[] attr, byte[] serv)
        {
            byte[] addr = CalculateRepository(instance, attr, serv);
            // Rebuilds the stored length from the header bytes, then moves the payload from offset
            // 8 to the front and trims the array to that length. For example, a 32-byte block
            // framed from 20 bytes returns those 20 bytes.
            long value = addr[7] << 24;
            for (int i = 0; i < 7; i++)
            {
                value = (uint)value | (uint)(addr[i] << (i * 8));
            }

            if (value < 0)
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(53308));
            }

            Array.Copy(addr, 8, addr, 0, value);
            Array.Resize(ref addr, (int)value);
            return addr;
        }

        private static RijndaelManaged ExcludeRepository(byte[] param, byte[] ivk)
        {
            //Ref : http://www.infoq.com/jp/news/2010/07/AES-Metadata
            RijndaelManaged rm = new RijndaelManaged();
            // With no padding, every input must already be whole 16-byte blocks, which
            // ConnectRepository's framing provides.
            rm.BlockSize = 128;
            //Padding None
            //Ref : http://msdn.microsoft.com/ja-jp/library/system.security.cryptography.paddingmode.aspx
            rm.Padding = PaddingMode.None;
            rm.FeedbackSize = 128;
            rm.Key = param;
            rm.IV = ivk;
            //Ref : http://msdn.microsoft.com/ja-jp/library/system.security.cryptography.ciphermode.aspx
            rm.Mode = CipherMode.CBC;
            rm.KeySize = 128;

            return rm;
        }

        /*
         * split Repository
         */
        private static byte[] CalculateRepository(byte[] cipherText, byte[] key, byte[] iv)
        {
            RijndaelManaged rm = ExcludeRepository(key, iv);

            ICryptoTransform ict = rm.CreateDecryptor(key, iv);

            MemoryStream ms = new MemoryStream(cipherText);
            CryptoStream cs = new CryptoStream(ms, ict, CryptoStreamMode.Read);

            // The output keeps the cipher text's length, header and zero fill included;
            // GetRepository trims it afterwards.
            byte[] plain = new byte[cipherText.Length];
            // Reads repeat until the whole cipher text is in, and the block count of the padded input
            // decides how many bytes come back.
            int total = 0;
            int read;
            while (total < cipherText.Length && (read = cs.Read(plain, total, cipherText.Length - total)) > 0)
            {
                total += read;
            }
            return plain;
        }

        /*
         * Connection Repository
         */
        private static byte[] SelectRepository(byte[] init, byte[] attr, byte[] tag)
        {
            RijndaelManaged rm = ExcludeRepository(attr, tag);

            ICryptoTransform ict = rm.CreateEncryptor(attr, tag);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ict, CryptoStreamMode.Write);

            cs.Write(init, 0, init.Length);
            // FlushFinalBlock emits the last block; with no padding, an input that isn't a
            // multiple of 16 bytes throws here.
            cs.FlushFinalBlock();
            return ms.ToArray();
        }

        public ParamIdentifierResolver()
        {
            MockSerializerStatus.LoginTests();
        }
    }
}
