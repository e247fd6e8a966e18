/*
 * Assembles a request body from text and file parts and streams it into an HttpWebRequest,
 * alongside static helpers for decoding text. The constructor fixes a per-instance marker from a
 * looked-up text and the current tick count. InvokeRepository and MoveRepository each append a
 * TaskSpecificationListener whose dicAttr header embeds that marker, and DefineRepository totals
 * the byte length. CheckRepository runs last, sending headers, file contents and the closing
 * _RegistryAttr in the order the parts were added. StopRepository maps a file's extension to a
 * name found under the registry's classes root, MapRepository undoes '='-escaped bytes, and
 * RateRepository gathers values from a stream scanned through TagInvocation.ComputeReg.
 */
namespace CoilSelectorAssembly.Mocks
{
    using CoilSelectorAssembly.Configurations;
using System;
    using System.Collections.Generic;
    using System.Net;
    using Microsoft.Win32;
    using System.Security.Permissions;
    using System.IO;
    using System.Text;
    using SelneRo.Importers;
    using SelneRo.Serialization;
    using System.Web;
    using SelneRo.States;
    using SelneRo.Listeners;
    using PelmeBex.Select.General;

    public class ConnectionTaskMock
    {
        /// <summary>
        /// Instances created within the same tick get the same marker, since only the tick count
        /// varies between them.
        /// </summary>
        private string _RulesAttr;
        /// <summary>
        /// Closing text written after every part; DefineRepository counts its length first.
        /// </summary>
        private string _RegistryAttr;
        /// <summary>
        /// Parts in send order; each listenerAttr is the number of bytes written after the header,
        /// and zero means no file follows.
        /// </summary>
        private List<TaskSpecificationListener> connectionAttr;

        public ConnectionTaskMock()
        {
            MockSerializerStatus.LoginTests();
            connectionAttr = new List<TaskSpecificationListener>();
            _RulesAttr = ImporterMessageConfig.InvokeGlobal(53352) + DateTime.Now.Ticks.ToString(ImporterMessageConfig.InvokeGlobal(41528));
            _RegistryAttr = ImporterMessageConfig.InvokeGlobal(53376) + _RulesAttr + ImporterMessageConfig.InvokeGlobal(53384);
        }

        //get extension
        public static string StopRepository(string reference)
        {
            new RegistryPermission(RegistryPermissionAccess.Read, ImporterMessageConfig.InvokeGlobal(53396));
            // Scans each subkey name of one key under the classes root, opens the entry for that
            // name under a second looked-up path and compares a named value to the file's
            // extension, both lowercased. The first match's subkey name is returned; if none
            // match, a fixed looked-up text comes back instead.
            RegistryKey rk = Registry.ClassesRoot;

            FileInfo lookup = new FileInfo(reference);
            // FileInfo.Extension keeps its leading dot and is empty for a path without one.
            string e = lookup.Extension.ToLower();
            RegistryKey init = rk.OpenSubKey(ImporterMessageConfig.InvokeGlobal(53438));
            string value = null;
            foreach (string ext in init.GetSubKeyNames())
            {
                value = ext;

                RegistryKey contextattr = rk.OpenSubKey(ImporterMessageConfig.InvokeGlobal(53494) + value);
                // A null subkey, a missing value or a non-string value throws inside the try and
                // lands in the catch, so the scan moves on to the next name.
                try
                {
                    string m = (string)contextattr.GetValue(ImporterMessageConfig.InvokeGlobal(53552));
                    if (m.ToLower() == e)
                    {
                        return value;
                    }
                }
                catch
                {
                    //doesn't have the value, there's no reason to continue.
                    continue;
                }
            }

            return ImporterMessageConfig.InvokeGlobal(53574);
        }

        /// <summary>
        /// Returns null, not an empty list, when the text lacks the prefix or the marker, or when
        /// no block qualifies.
        /// </summary>
        public static List<string> RateRepository(string i, Stream result)
        {
            List<string> addr = null;

            if (i.StartsWith(ImporterMessageConfig.InvokeGlobal(53626), StringComparison.OrdinalIgnoreCase))
            {
                result.Position = 0;

                int size = i.IndexOf(ImporterMessageConfig.InvokeGlobal(53668), StringComparison.OrdinalIgnoreCase);

                if (size >= 0)
                {
                    // The key handed to ComputeReg for every block is whatever starts 9 characters
                    // past the marker's index, trimmed.
                    string col = i.Substring(size + 9).Trim();


                    MemoryStream err = new MemoryStream();
                    while (result.Position < result.Length)
                    {
                        // Each pass skips one byte before asking ComputeReg for the next block;
                        // err is rewound and reused, so each block overwrites the start of the
                        // previous one.
                        result.Position = result.Position + 1;
                        err.Position = 0;

                        ulong sizeAttr;
                        TagInvocation.ComputeReg(result, err, col, out sizeAttr);
                        // A zero size ends the scan even if bytes remain in the stream.
                        if (sizeAttr == 0)
                        {
                            break;
                        }

                        // Only the first 256 bytes of a block are examined, so a value lying past
                        // that point is not seen.
                        if (sizeAttr > 256)
                        {
                            sizeAttr = 256;
                        }

                        byte[] lookup = new byte[sizeAttr];
                        err.Position = 0;
                        err.Read(lookup, 0, (int)sizeAttr);
                        string result2 = Encoding.UTF8.GetString(lookup);
                        List<string> r = StrLib.SplitToStringList(result2, new char[] { });
                        bool dicAttr = false;
                        string server = "";
                        // Pieces are checked until the first blank one. A block counts only when
                        // some piece contains the first marker and some piece yields a non-blank
                        // value, taken from 6 characters past the second marker up to a looked-up
                        // terminator. If several pieces carry the second marker, the last one
                        // wins.
                        for (int item = 0; item < r.Count; item++)
                        {
                            if (r[item].Trim() == "")
                            {
                                break;
                            }

                            if (r[item].IndexOf(ImporterMessageConfig.InvokeGlobal(53690), StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                dicAttr = true;
                            }

                            int component = r[item].IndexOf(ImporterMessageConfig.InvokeGlobal(53726));
                            if (component >= 0)
                            {
                                server = StrLib.GetStringBetween(r[item], component + 6, ImporterMessageConfig.InvokeGlobal(1728));
                            }
                        }

                        if (dicAttr && !StrLib.IsBlank(server))
                        {
                            if (addr == null)
                            {
                                addr = new List<string>();
                            }

                            // Duplicate values are kept, one per qualifying block.
                            addr.Add(server);
                        }
                    }
                }
            }
            return addr;
        }

        public static string MapRepository(string value, string cfg = null)
        {
            // Decodes '=' escapes in the manner of quoted-printable. '=' followed by CR LF is
            // dropped. '=' followed by two characters found in a looked-up set is parsed as a
            // base-16 byte. Every other character is kept as a byte. For example, "A=3DB" gives
            // bytes 0x41, 0x3D and 0x42, and "ab=\r\ncd" gives "abcd".
            int i = 0;
            List<byte> attr = new List<byte>();
            while (i < value.Length)
            {
                if (value[i] == '=' && i + 2 < value.Length && value[i + 1] == '\r' && value[i + 2] == '\n')
                {
                    i = i + 3;
                }
                else if (value[i] == '=' && i + 2 < value.Length)
                {
                    string a = value;
                    a = a.Substring(i + 1, 2);
                    if (ImporterMessageConfig.InvokeGlobal(53742).IndexOf(a[0]) >= 0 && ImporterMessageConfig.InvokeGlobal(53742).IndexOf(a[1]) >= 0)
                    {
                        //convert it
                        int ident = Convert.ToInt32(a, 16);
                        byte b = Convert.ToByte(ident);
                        attr.Add(b);
                        i = i + 3;
                    }
                    else
                    {
                        // An '=' whose next two characters aren't both in the set is kept
                        // literally, and scanning resumes right after it. An '=' with fewer than
                        // two characters after it reaches the last branch and is kept the same
                        // way.
                        attr.Add((byte)value[i]);
                        i = i + 1;
                    }
                }
                else
                {
                    attr.Add((byte)value[i]);
                    i = i + 1;
                }
            }

            // The bytes are decoded as UTF-8 when no encoding name is given, with a looked-up
            // encoding when cfg matches one name ignoring case, and otherwise by cfg itself, where
            // Encoding.GetEncoding throws for an unknown name.
            if (string.IsNullOrEmpty(cfg))
            {
                return Encoding.UTF8.GetString(attr.ToArray());
            }

            if (string.Compare(cfg, ImporterMessageConfig.InvokeGlobal(53778), true) == 0)
            {
                return Encoding.GetEncoding(ImporterMessageConfig.InvokeGlobal(53804)).GetString(attr.ToArray());
            }

            return Encoding.GetEncoding(cfg).GetString(attr.ToArray());
        }

        public void InvokeRepository(string asset, string b, bool isdic = false)
        {
            // Adds a text-only part whose header embeds the instance marker, asset and b, ending
            // with the same trailer MoveRepository counts. Its listenerAttr of 0 keeps
            // CheckRepository from opening a file for it.
            TaskSpecificationListener t = new TaskSpecificationListener();
            if (isdic)
            {
                // HTML-encoding changes characters such as < and &, so the header, and therefore
                // the counted length, grows accordingly.
                b = HttpUtility.HtmlEncode(b);
            }

            t = new TaskSpecificationListener();
            t._ContextAttr = "";
            t.listenerAttr = 0;
            t.dicAttr = ImporterMessageConfig.InvokeGlobal(53376) + _RulesAttr + ImporterMessageConfig.InvokeGlobal(53826) + asset + ImporterMessageConfig.InvokeGlobal(53910) + b + ImporterMessageConfig.InvokeGlobal(38318);

            connectionAttr.Add(t);
        }

        private long InterruptRepository(string spec)
        {
            // FileInfo.Length throws when the file doesn't exist.
            FileInfo serv = new FileInfo(spec);
            return serv.Length;
        }

        public void MoveRepository(string item, string cfg, string res = "")
        {
            // Adds a part naming item and, when cfg holds a file path, streams that file's bytes
            // after the header.
            TaskSpecificationListener tsrDetails1;
            tsrDetails1 = new TaskSpecificationListener();
            tsrDetails1 = new TaskSpecificationListener();
            tsrDetails1._ContextAttr = cfg;

            if (!string.IsNullOrEmpty(cfg))
            {
                // The extra length is the file size plus the trailer CheckRepository writes after
                // the file, so DefineRepository counts exactly those bytes. Convert.ToInt32 throws
                // OverflowException beyond int range. The file is measured now, so changing it
                // before CheckRepository breaks the declared ContentLength.
                tsrDetails1.listenerAttr = Convert.ToInt32(InterruptRepository(tsrDetails1._ContextAttr) + ImporterMessageConfig.InvokeGlobal(38318).Length);
                // With no res given, the name comes from StopRepository's registry lookup of cfg's
                // extension.
                if (string.IsNullOrEmpty(res))
                {
                    //set res
                    res = StopRepository(cfg);
                }

                tsrDetails1.dicAttr = ImporterMessageConfig.InvokeGlobal(53376) + _RulesAttr + ImporterMessageConfig.InvokeGlobal(53826) + item + ImporterMessageConfig.InvokeGlobal(53924) + cfg + ImporterMessageConfig.InvokeGlobal(53954) + res + ImporterMessageConfig.InvokeGlobal(53992);
            }
            else
            {
                // Without a path no file is sent, and the header closes with a different looked-up
                // text.
                tsrDetails1.listenerAttr = 0;
                tsrDetails1.dicAttr = ImporterMessageConfig.InvokeGlobal(53376) + _RulesAttr + ImporterMessageConfig.InvokeGlobal(53826) + item + ImporterMessageConfig.InvokeGlobal(54004);
            }

            connectionAttr.Add(tsrDetails1);
        }

        public int DefineRepository()
        {
            int i = 0;
            int l = 0;

            // Lengths are counted in chars, while CheckRepository writes them through ASCII at one
            // byte per char, so the sum matches the bytes sent. For example, a 100-char closing
            // text plus one part with a 150-char header and listenerAttr 1,002 gives 1,252.
            l = _RegistryAttr.Length;
            i = 0;
            while (i <= connectionAttr.Count - 1)
            {
                l += connectionAttr[i].dicAttr.Length + connectionAttr[i].listenerAttr;
                i += 1;
            }

            return l;
        }

        public void CheckRepository(ref HttpWebRequest i)
        {
            byte[] addr = null;
            // Any buffer size works, because each write uses the count the read returned.
            byte[] buff = new byte[2048 + 1];
            Stream s = null;
            FileStream fs = null;
            int len = 0;

            i.ContentType = ImporterMessageConfig.InvokeGlobal(54128) + _RulesAttr;
            // ContentType and ContentLength have to be set before GetRequestStream, because
            // HttpWebRequest rejects header changes once the stream is open. The declared length
            // must match the bytes written for the request to complete.
            i.ContentLength = DefineRepository();
            s = i.GetRequestStream();

            int ctrl = 0;
            ctrl = 0;
            while (ctrl <= connectionAttr.Count - 1)
            {
                addr = Encoding.ASCII.GetBytes(connectionAttr[ctrl].dicAttr);
                s.Write(addr, 0, addr.Length);

                // Only parts with a positive listenerAttr stream a file, opened read-only with
                // read sharing and followed by the trailer counted in that value.
                if (connectionAttr[ctrl].listenerAttr > 0)
                {
                    fs = new FileStream(connectionAttr[ctrl]._ContextAttr, FileMode.Open, FileAccess.Read, FileShare.Read);
                    try
                    {
                        len = fs.Read(buff, 0, buff.Length);
                        while (len > 0)
                        {
                            s.Write(buff, 0, len);
                            len = fs.Read(buff, 0, buff.Length);
                        }
                    }
                    finally
                    {
                        // The file is closed even when writing to the request stream throws.
                        fs.Close();
                    }


                    addr = Encoding.ASCII.GetBytes(ImporterMessageConfig.InvokeGlobal(38318));
                    s.Write(addr, 0, addr.Length);
                }

                ctrl += 1;
            }

            // The closing text goes after every part.
            addr = Encoding.ASCII.GetBytes(_RegistryAttr);
            s.Write(addr, 0, addr.Length);

            // Closing the stream ends the body; no response is read here.
            s.Close();
            s = null;
        }
    }
}
