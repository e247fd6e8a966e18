/*
 * Converts between bytes, text and numbers: bytes to and from two-character digit text drawn from
 * PC_AppGlobalConfig.hexString, a reversible escape of chosen characters, percent-encoding of
 * UTF-8, a pi/4 label, and extraction of an int or floating-point run from a string. RestartPage
 * and ResolveDatabase undo each other only when given the same character set and marker, because
 * both derive their substitute alphabet through UpdatePage and LogoutPage. VerifyPage, CallPage,
 * FlushDatabase and RunDatabase all end in InitPage, which drives the VisitPage state machine over
 * BodyState to pick the run and parses it with the format provider cached in m_InfoRepository. The
 * remaining helpers coerce boxed values to int, bool or DateTime.
 */
using SelneRo.Identifiers;
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using CoilSelectorAssembly.Configurations;

namespace CoilSelectorAssembly.Consumers
{
    public class ImporterIssuerConsumer
    {
        /// <summary>
        /// Format provider for InitPage's double.Parse, created on the first parse from the culture
        /// named by PC_AppGlobalConfig.invariantCultureString and reused afterwards.
        /// </summary>
        private static System.IFormatProvider m_InfoRepository;

        /// <summary>
        /// Converts a byte array to a hex string.
        /// optionally reverts the content of the byte array while doing so.
        /// </summary>
        public static string MovePage(byte[] info, bool reginstall = false)
        {
            var msg = "";
            const string number = PC_AppGlobalConfig.hexString;

            int attempt;
            int tice = info.Length;

            // Two output characters per byte, so an empty array yields an empty string.
            byte[] latency = new byte[tice * 2];

            int check = 0;    //string index counter

            for (attempt = 0; attempt < tice ; attempt++)
            {
                // With reginstall the bytes are read from last to first, so {1, 2} yields the
                // digits of 2 before those of 1; the two digits within a byte are never swapped.
                int step = reginstall ? info[tice - attempt - 1] : info[attempt]; //reverse || normal

                // High digit first: byte 47 gives number[2] then number[15], so the table needs at
                // least 16 characters.
                latency[check] = (byte)number[step / 16];
                check++;
                latency[check] = (byte)number[step % 16];
                check++;
            }

            msg = Encoding.ASCII.GetString(latency);
            return msg;
        }


        /// <summary>
        /// Renders bytes through MovePage and forces the text to exactly cfg characters: shorter
        /// text is left-padded with '0', longer text keeps only its rightmost cfg characters. Three
        /// bytes give six characters, so cfg 8 adds two '0's and cfg 4 drops the first two, the
        /// digits of the first byte read. A negative cfg makes Substring throw.
        /// </summary>
        public static string DefinePage(byte[] i, int cfg, bool accepthelper)
        {
            string msg = "";

            //convert to a string of the given length
            msg = MovePage(i, accepthelper);

            if (msg.Length < cfg)
            {
                msg = new String('0', cfg - msg.Length) + msg;
            }
            else if (msg.Length > cfg)
            {
                msg = msg.Substring(msg.Length - cfg, cfg);
            }
            return msg;
        }


        /// <summary>
        /// Each two-character pair is parsed as one hexadecimal byte, so "0AFF" gives {10, 255}.
        /// The text must have even length, since an odd length makes the last Substring run past
        /// the end and throw, and each pair must be hex digits or int.Parse throws FormatException.
        /// </summary>
        public static byte[] CheckPage(string instance)
        {
            int a, b;
            int x = instance.Length;
            byte[] i = new byte[x/2];
            b = 0;
            a = 0;

            while (a < x)
            {
                i[b] = (byte) int.Parse(instance.Substring(a,2), System.Globalization.NumberStyles.HexNumber);
                a += 2;
                b += 1;
            }

            return (i);
        }


        /// <summary>
        /// Hands out the next character, cycling through '!'..'~', that is neither in key nor equal
        /// to cust. pool is a cursor shared across calls and is left one past the returned
        /// character, so successive calls yield distinct characters. If key and cust together fill
        /// the whole range, the first loop has nothing to stop on.
        /// </summary>
        private static char LogoutPage(string key, char cust, ref char pool)
        {
            while ((key.IndexOf(pool) >= 0 || pool == cust ) )
            {
                pool++;

                if ((pool > '~') || pool < 0)
                {
                    pool = '!';
                }
            }
            char ret = pool;
            pool++;

            if ((pool > '~') || pool < 0)
            {
                pool = '!';
            }

            return (ret);
        }

        /// <summary>
        /// Builds the substitute alphabet: one character per character of info, taken in order from
        /// LogoutPage starting after selection. With info "ab" and selection '$', comp is "%&amp;",
        /// so comp[k] stands in for info[k].
        /// </summary>
        private static void UpdatePage(string info, char selection, out string comp)
        {
            char pool = selection;
            char[] I = new char[info.Length];

            for (int attempt = 0; attempt < I.Length; attempt++)
            {
                I[attempt] = LogoutPage(info, selection, ref pool);
            }

            comp = new string(I);
        }


        /// <summary>
        /// Escapes ident: each character found in b is written as dic plus its substitute from the
        /// UpdatePage alphabet, dic itself is written twice, and all others pass through. A buffer
        /// of twice ident's length covers every character being escaped. With b "ab" and dic '$'
        /// (alphabet "%&amp;"), "xa$b" becomes "x$%$$$&amp;" and "ay" becomes "$y".
        /// </summary>
        public static string RestartPage (string ident, string b, char dic)
        {
            int a, check;

            int x = ident.Length;
            string encoded;

            UpdatePage(b, dic, out encoded);
            bool success;

            char[] I = new char[x * 2];

            int i = 0;          //selection index
            int e = 0;          //encodedIndex

            for (; i < x ; i++)
            {
                success = false;
                if (b.IndexOf(ident[i]) < 0 && ident[i] != dic)
                {
                    //not an escaped char
                    I[e] = ident[i];
                }
                else
                {
                    I[e] = dic;
                    e++;

                    if (ident[i] == dic)
                    {
                        I[e] = dic;
                    }
                    else
                    {
                        //search for index
                        check = b.IndexOf(ident[i]);
                        // b[0] may be written as a lone dic when it is last or the next character
                        // is plain (not in the alphabet, not in b, not dic); ResolveDatabase reads
                        // such a lone dic as b[0]. The alphabet check matters because dic followed
                        // by an alphabet character would be decoded as an escape.
                        if (check == 0 && (i + 1) < x)
                        {
                            a = i + 1;
                            if (encoded.IndexOf(ident[a]) < 0 &&
                                b.IndexOf(ident[a]) < 0 &&
                                ident[a] != dic)
                            {
                                // Undoing the increment keeps only the dic already written; the
                                // e++ at the loop end then steps past it.
                                e--;
                                success = true;
                            }

                        }
                        else if (check == 0)
                        {
                            e--;
                            success = true;
                        }
                        if (!success)
                        {
                            I[e] = encoded[check];
                        }
                    }
                }
                e++;
            }

            return (new string(I, 0, e));
        }


        /// <summary>
        /// Percent-encodes the UTF-8 bytes of value. Spaces become '+', and the characters of
        /// alwaysEncoded are always encoded.
        /// </summary>
        public static string PrintPage(string value, string alwaysEncoded)
        {
            return(ReflectPage(Encoding.UTF8.GetBytes(value), alwaysEncoded));
        }

        /// <summary>
        /// An escaped byte takes three characters, '%' then hex[s/16] and hex[s%16], so byte 195
        /// gives '%', hex[12], hex[3]; this is why the buffer is three times the byte count.
        /// </summary>
        private static string ReflectPage(byte[] bytes, string alwaysEncoded)
        {
            const string hex = PC_AppGlobalConfig.hexString;

            byte s;
            char[] encoded;

            int total = bytes.Length;

            encoded = new char[total * 3];

            int t = 0;       // original
            int e = 0;      //encoded

            for (; t < total; t++)
            {
                s = bytes[t];

                // A byte is copied through only when it is unreserved and not in alwaysEncoded.
                // Listed characters and everything above '~', including all multi-byte UTF-8
                // parts, go to the %XY branch.
                if (alwaysEncoded.IndexOf((char)s) < 0 &&
                    PC_AppGlobalConfig.unreserved.IndexOf((char)s) >= 0 &&
                    s <= '~')
                {
                    encoded[e] = (char)s;
                }
                else if (s == ' ')
                {
                    encoded[e] = '+';
                }
                else
                {
                    encoded[e] = '%';
                    e++;
                    encoded[e] = (char)hex[s / 16];
                    e++;
                    encoded[e] = (char)hex[s % 16];
                }
                e++;
            }


            return (new string(encoded, 0, e));
        }


        /// <summary>
        /// i*4 is rounded to an integer by Convert.ToInt32; the whole part pos/4, truncated toward
        /// zero, is written when |pos| is at least 4 or pos is 0, and |pos|%4 picks the suffix. So
        /// 1.25 gives pos 5 and "1+pi/4", 0.5 gives "+pi/2", 1 gives "1", and 0 gives "0".
        /// </summary>
        public static string TestPage(double i)
        {
            string[] s = {"", "+pi/4", "+pi/2", "+3pi/4"};

            int pos = Convert.ToInt32(i * 4);

            return (((Math.Abs(pos) >= 4 || pos == 0) ? (
                    (pos/4).ToString()) :
                    (pos < 0 ? "-" : "")) + s[Math.Abs(pos)%4]
                );
        }


        /// <summary>
        /// Without position_cust the start is the first digit or PC_AppGlobalConfig.parsable
        /// character up to num_dic (or the end), falling back to 0; without num_dic the run extends
        /// while the next character is a digit. SortPage("x345y", 1) gives start 1, end 3 and 345.
        /// Non-integer text, including an empty value, makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static int SortPage(string value, int position_cust = -1, int num_dic = -1)
        {
            int a = 0;
            int c = ((num_dic >= 0) ? num_dic : value.Length - 1);

            while (position_cust < 0 && a <= c)
            {
                if (char.IsDigit(value,a) ||
                    PC_AppGlobalConfig.parsable.IndexOf(value[a]) >= 0)
                {
                    position_cust = a;
                }
                else
                {
                    a++;
                }
            }

            if (position_cust < 0)
            {
                position_cust = (0);
            }

            a = position_cust;
            c = value.Length - 1;

            while (num_dic < 0 && a < c)
            {
                if (!char.IsDigit(value,a + 1))
                {
                    num_dic = a;
                }
                else
                {
                    a++;
                }
            }

            if (num_dic < 0)
            {
                num_dic = c;
            }

            return Convert.ToInt32(value.Substring(position_cust, ((num_dic - position_cust) + 1)));
        }


        /// <summary>
        /// Applied after an accepted sign or digit: a number not yet started enters Integer, and an
        /// exponent marker enters ExponentNumber; other states are kept.
        /// </summary>
        private static void ComputePage(ref BodyState i)
        {
            if(i == BodyState.BeforeBody)
            {
                i = BodyState.Integer;
            }
            if(i == BodyState.Exponent)
            {
                i = BodyState.ExponentNumber;
            }
        }


        /// <summary>
        /// One scanner step: reports whether cust can extend the number in state role and, if so,
        /// advances role. The separator spec is read as '.', and a literal '.' is accepted too.
        /// Signs are taken only in BeforeBody or Exponent, 'E'/'e' only in Integer or Decimals, a
        /// point only in BeforeBody or Integer, and digits in any state. Refusals leave role
        /// unchanged, so "12-3" stops before '-'.
        /// </summary>
        private static bool VisitPage(char spec, char cust, ref BodyState role)
        {
            if(cust == spec)
            {
                cust = '.';
            }

            bool result = false;
            
            switch(cust)
            {
                case '+':
                case '-':
                    if (role == BodyState.BeforeBody || role == BodyState.Exponent)
                    {
                        result = true;
                        ComputePage(ref role);
                    }
                    break;
                case 'E':
                case 'e':
                    if (role == BodyState.Integer || role == BodyState.Decimals)
                    {
                        result = true;
                        role = BodyState.Exponent;
                    }
                    break;
                case '.':
                    if (role == BodyState.BeforeBody || role == BodyState.Integer)
                    {
                        result = true;
                        role = BodyState.Decimals;
                    }
                    break;
                default:
                    if (char.IsDigit(cust))
                    {
                        result = true;
                        ComputePage(ref role);
                    }
                    break;
            }
            return (result);
        }


        /// <summary>
        /// With start &lt; 0 the first scan, from BeforeBody and bounded by end or the last index,
        /// takes the first character VisitPage accepts, falling back to 0; with end &lt; 0 the
        /// second scan looks one character ahead and stops before the first refused one. In
        /// "x-1.5e3y" the run is indices 1 to 6, "-1.5e3", giving -1500.
        /// </summary>
        private static double InitPage(string value, int start, int end, char decimalSeparator)
        {
            int a, c;
            BodyState role = BodyState.BeforeBody;
            a = 0;
            c = (end >= 0 ? end : value.Length - 1);
            while (start < 0 && a <= c)
            {
                if (VisitPage(decimalSeparator, value[a], ref role))
                {
                    start = a;
                }
                else
                {
                    a++;
                }
            }

            if (start < 0)
            {
                start = (0);
            }

            // The second scan restarts in Integer whatever the start character was, treating it as
            // a consumed sign or digit.
            role = BodyState.Integer;
            a = start;
            c = value.Length - 1;

            while (end < 0 && a < c)
            {
                if(!VisitPage(decimalSeparator, value[a + 1], ref role))
                {
                    end = a;
                }
                else
                {
                    a++;
                }
            }
            if (end < 0)
            {
                end = c;
            }

            // Only a leading sign, decimal point and exponent are allowed by the NumberStyles, so
            // a run that is not a number, such as a lone sign, makes double.Parse throw
            // FormatException.
            string run = value.Substring(start, ((end - start) + 1)).Replace(decimalSeparator, '.');

            if(run.Equals(PC_AppGlobalConfig.emptyString))
            {
                return 0;
            }
            if (m_InfoRepository == null) 
            {
                m_InfoRepository = System.Globalization.CultureInfo.CreateSpecificCulture(PC_AppGlobalConfig.invariantCultureString);
            }
            return(double.Parse(run,
                NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
                m_InfoRepository));
        }

        /// <summary>
        /// The two optional values are InitPage's start and end indices, -1 meaning that bound is
        /// found by scanning.
        /// </summary>
        public static double VerifyPage(string ident, int ID_caller=-1, int pool=-1)
        {
            return (InitPage(ident, ID_caller, pool, '.'));
        }

        public static double CallPage (string v, int b_low = -1, int template_Position = -1)
        {
            // Uses the current culture's decimal separator in the scan; the run is parsed with
            // that separator read as '.', in the invariant culture.
            return(InitPage(v, b_low, template_Position, AssetDatabase()[0]));
        }


        /// <summary>
        /// True for any value ResetDatabase turns into a nonzero int; values it cannot convert
        /// throw rather than give false.
        /// </summary>
        public static bool RevertPage(object task)
        {
            return(!(ResetDatabase(task) == 0));
        }

        /// <summary>
        /// A null value or one with empty text is false before conversion is tried, so "0" is
        /// false, "5" true, and "" false.
        /// </summary>
        public static bool CancelDatabase(object instance)
        {
            if (instance == null || instance.ToString() == "")
            {
                return false;
            }
            return RevertPage(instance);
        }


        /// <summary>
        /// Only a boxed DateTime is returned; any other value, including date text, throws with the
        /// value's text in the message.
        /// </summary>
        public static DateTime NewDatabase(object v)
        {
            if(v is DateTime)
            {
                return (DateTime) v;
            }
            throw new Exception("Cannot cast:" + v.ToString() + " to type DateTime");
        }

        /// <summary>
        /// A boxed long goes through Convert.ToInt32, which throws OverflowException outside the
        /// int range; other non-int values go through their text, so "42" gives 42 and "4.2" throws
        /// FormatException.
        /// </summary>
        public static int ResetDatabase(object key)
        {
            if (key is long)
            { // if data comes from DataSet directly.
                return Convert.ToInt32(((long) key));
            }
            if(key is int)
            {
                return ((int) key);
            }
            return Convert.ToInt32(key.ToString());
        }


        /// <summary>
        /// Returns a new object array of the same length whose elements refer to the same strings.
        /// </summary>
        public static object[] ReadDatabase(string[] instance)
        {
            object[] dest = new object[instance.Length];

            for (int attempt = 0; attempt < instance.Length; attempt++)
            {
                dest[attempt] = instance[attempt];
            }
            return dest;
        }

        /// <summary>
        /// Decodes RestartPage output made with the same map and marker: a doubled temp becomes
        /// temp, temp plus an alphabet character becomes map at that index, and temp at the end or
        /// before any other character stands for map[0]. Output is never longer than input. With
        /// map "ab" and temp '$', "x$%$$$&amp;" gives back "xa$b".
        /// </summary>
        public static string ResolveDatabase(string var1, string map, char temp)
        {
            int a, i, check;

            int x = var1.Length;
            string encoded;

            UpdatePage(map, temp, out encoded);

            char[] A = new char[x];

            a = 0;          //selection index
            i = 0;          //encodedIndex

            for (; a < x ; a++)
            {

                if (var1[a] != temp)
                {
                    //not an escaped char
                    A[i] = var1[a];
                }
                else
                {
                    a++;

                    if (a >= x)
                    {
                        //check for end of string
                        A[i] = map[0];
                        a--;
                    }
                    else if (var1[a] == temp)
                    {
                        A[i] = temp;
                    }
                    else
                    {
                        //search for index
                        check = encoded.IndexOf(var1[a]);
                        if (check >= 0)
                        {
                            A[i] = map[check];
                        }
                        else
                        {
                            // Stepping back lets the next pass copy that character as ordinary
                            // text, since the lone marker consumed only itself.
                            A[i] = map[0];
                            a--;
                        }
                    }
                }
                i++;
            }

            return (new string(A, 0, i));
        }

        /// <summary>
        /// Explicit bounds 0 and last index skip both scans, so the whole trimmed text is parsed
        /// and a stray character such as in "1.5x" makes it throw.
        /// </summary>
        public static double FlushDatabase(string key)
        {
            string value = key.Trim();

            return VerifyPage(value, 0, value.Length - 1);
        }

        /// <summary>
        /// Same parse as FlushDatabase, but any exception is caught: attr becomes NaN, the square
        /// root of -1, and the result is false.
        /// </summary>
        public static bool RunDatabase(string var1, out double attr)
        {
            string key = var1.Trim();
            try
            {
                attr = VerifyPage(key, 0, key.Length - 1);
            }
            catch
            {
                attr = Math.Sqrt(-1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// CallPage uses only the first character of this string.
        /// </summary>
        public static string AssetDatabase()
        {
            return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// The static constructor calls LoginTests once for the type and this constructor calls it
        /// again for each instance.
        /// </summary>
        public ImporterIssuerConsumer()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
        }

        static ImporterIssuerConsumer()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// BeforeBody until a number starts, Integer after a sign or whole digits, Decimals after
        /// the point, Exponent right after 'E'/'e', ExponentNumber once an exponent sign or digit
        /// follows.
        /// </summary>
        private enum BodyState
        {
            BeforeBody = 0,
            Integer = 1,
            Decimals = 2,
            Exponent = 3,
            ExponentNumber = 4
        }

    }
}
