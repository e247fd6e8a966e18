/*
 * Utility routines of two kinds. The numeric ones map a 32-bit value to another through a fixed
 * 16-bit table, and draw random doubles between two bounds through a fixed ascending threshold
 * table, folding the draw back across a midpoint when the range should be one-sided. The path ones
 * locate a base directory near the running assembly, build paths from it and find an executable.
 * They also compare the contents read from two paths that differ by a single text substitution;
 * when the contents differ, TestInterpreter starts that executable with both paths as arguments.
 * Texts come from ImporterMessageConfig.InvokeGlobal, and file access goes through
 * MappingSpecification.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;

using SelneRo.Maps;
using SelneRo.Select.General;
using SelneRo.Serialization;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using PelmeBex.Select.General;

namespace SelneRo.Filters
{
    public class ReaderSpecification
    {
        /// <summary>
        /// Ascending thresholds between 3 and 997. DefineInterpreter looks up a random draw from 3
        /// to 997 in this table, and its length sets how many equal slices a range is divided into.
        /// </summary>
        private static int[] _QueueSpecification;
        /// <summary>
        /// Table of 16-bit values that MoveInterpreter reads in pairs.
        /// </summary>
        private static int[] facadeSpecification;

        public ReaderSpecification()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
        }

        static ReaderSpecification()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
            _QueueSpecification = new int[]{ 3, 5, 6, 8, 11, 14, 18, 23, 29, 36, 45, 55, 67, 81, 97, 115, 136, 159, 184, 212, 242, 274, 308, 345, 382, 420, 460, 500, 540, 580, 618, 655, 692, 726, 758, 788, 816, 841, 864, 885, 903, 919, 933, 945, 955, 964, 971, 977, 982, 986, 989, 992, 994, 995, 997 };
            facadeSpecification = new int[] { 20861, 29071, 20121, 37331, 33879, 63725, 7425, 43629, 57300, 46733, 59719, 59851, 59361, 63590, 33544, 43687, 17706, 46866, 32967, 14396, 35282, 64790, 14588, 48553, 41259, 17081, 13734, 60298, 8962, 41783, 59939, 11450, 53919, 28429, 33264, 32060, 38979, 51596, 19854, 40850, 6124, 55699, 43831, 38785, 19838, 3251, 37842, 14992, 39103, 46450, 30591, 42681, 19856, 38679, 51759, 1705, 28979, 39550, 48978, 12087, 21401, 31889, 36880, 51835, 35084, 4954, 19858, 27234, 831, 59101, 18318, 40911, 5640, 45497, 45949, 42617, 63084, 21265, 64465, 27623, 47580, 10666, 26177, 1473, 14391, 41938, 55156, 587, 29335, 23233, 31846, 20784, 53578, 30367, 24969, 17137, 39333, 50198, 13394, 11891, 61408, 15441, 27812, 55226, 47744, 2445, 28237, 10062, 23933, 56309, 37134, 37209, 60223, 12772, 53239, 26435, 21640, 6210, 29828, 27791, 8837, 29730, 25260, 17278, 44494, 12625, 27032, 41141, 7244, 54358, 62491, 63834, 43513, 51510, 1172, 52037, 38983, 41926, 3937, 13319, 65110, 18946, 59363, 17605, 38556, 31261, 6931, 64486, 21983, 13027, 42858, 21080, 41389, 7145, 52842, 59618, 30320, 20993, 35055, 8226, 7996, 4637, 21954, 27234, 36685, 24816, 46692, 4897, 64822, 34733, 54379, 26068, 22438, 64406, 8179, 59271, 45211, 44048, 38066, 16319, 17131, 1613, 45467, 54749, 43302, 25691, 27298, 36816, 36304, 43338, 44802, 37568, 52377, 768, 59808, 51533, 4502, 56478, 50647, 47715, 50043, 41563, 42110, 12904, 5520, 53351, 63493, 26803, 16118, 53565, 28649, 48903, 26348, 49103, 42113, 30550, 14232, 58534, 9236, 5176, 23655, 36811, 62043, 20860, 64843, 29923, 39562, 49560, 30399, 29899, 45819, 28342, 34364, 6839, 39771, 45191, 35090, 28852, 53208, 9328, 14614, 45790, 33769, 60877, 57559, 21602, 22945, 52858, 49380, 27821, 47597, 58121, 11819, 17845, 4757, 5017, 61458, 26214, 17701, 9808, 29293, 46731, 46306, 60035, 32763, 9282, 62839, 39591, 37436, 60237, 29917, 22745, 15510, 37082, 38042, 60242, 52061, 13791, 21882, 10231, 44320, 32054, 19105, 16344, 17976, 5159, 10106, 35626, 61726, 22384, 43732, 20404, 9873, 48115, 52299, 214, 47737, 26559, 34584, 21998, 23990, 2992, 45960, 46807, 32908, 56462, 39839, 23289, 36612, 47427, 26590, 9968, 59384, 34020, 13374, 62733, 30688, 3045, 57295, 24300, 18335, 27541, 53021, 53022, 51909, 29227, 37171, 3272, 38785, 31736, 62342, 21000, 14900, 57825, 18100, 26970, 39584, 26293, 63674, 19938, 60235, 2402, 28826, 6231, 55462, 51938, 26133, 42364, 11931, 64006, 15012, 4740, 46418, 14702, 12286, 36988, 34840, 7831, 53332, 54565, 37516, 15039, 45604, 9938, 9607, 12396, 5601, 40084, 38879, 19581, 52880, 418, 43542, 47443, 12022, 58995, 1716, 56347, 52320, 19421, 21768, 36753, 5588, 63754, 16589, 57314, 9569, 36817, 55771, 39733, 53495, 24198, 47055, 59160, 23791, 717, 20134, 36325, 52065, 3493, 47818, 53248, 23722, 64893, 62607, 22761, 64343, 30679, 7866, 27998, 52724, 7856, 34036, 29116, 42620, 55517, 52061, 25693, 26834, 50369, 45025, 60998, 12316, 14450, 62050, 33198, 35548, 18556, 45262, 51421, 22324, 50766, 3933, 23266, 34757, 19471, 33302, 41982, 59601, 41377, 22929, 37802, 12165, 56065, 63219, 20052, 12587, 10823, 36725, 39213, 14516, 32730, 45027, 11521, 35775, 28800, 44563, 54563, 9619, 26059, 28101, 45458, 60744, 151, 61580, 22024, 59215, 2655, 18722, 6710, 34702, 22187, 36643, 61269, 9813, 18376, 19943, 6729, 6879, 47137, 28410, 8670, 4812, 45652, 4864, 12772, 25996, 65481, 11394, 58183, 59443, 4316, 29879, 60064, 38237, 39237, 38610, 26392, 23870, 21072, 8985, 12790, 44077, 9387, 58197, 4751, 6237, 38847, 29365, 11974, 28541, 7632, 65151, 27546, 12947, 19698, 61687, 39238, 1623, 58616, 2384, 15187, 54890, 3238, 7786, 51887, 30467, 53444, 18059, 47839, 54808, 37519, 23507, 18171, 45229, 16840, 19891, 60875, 2670, 46505, 4204, 63739, 8453, 44154, 20332, 30560, 1222, 30979, 58429, 30818, 13469, 2644, 720, 17537, 30781, 50621, 17500, 34957, 56604, 35802, 56631, 54276, 24791, 58721, 53348, 13205, 3294, 19447, 24884, 12887, 45878, 12649, 40180, 17445, 14727, 7188, 57561, 49453, 23811, 41693, 18512, 63051, 64158, 18026, 29177, 21210, 43100, 58317, 65209, 55126, 10364, 44484, 35110, 50732, 16097, 264, 27845, 21356, 37577 };
        }

        /// <summary>
        /// Maps next_item to a 32-bit value. The entry at 2 * next_item modulo the table length is
        /// added to the low 16 bits, and the following entry is added to the high 16 bits; each sum
        /// is kept to 16 bits. For 0 this gives a low half of 20861 and a high half of 29071. A
        /// negative next_item, or one whose doubling wraps to a negative number, gives a negative
        /// index and throws.
        /// </summary>
        public static int MoveInterpreter(int next_item)
        {
            int a = (next_item * 2) % facadeSpecification.Length;
            int b = (a + 1) % facadeSpecification.Length;

            int c = (facadeSpecification[a]
                + (next_item & 0xFFFF)) & 0xFFFF;
            int e = (facadeSpecification[b]
                + Math.Abs((int)(next_item / 0x10000))) & 0xFFFF;

            int i;
            // A high half of 0x8000 or more would overflow e * 0x10000, so its top bit is dropped
            // and int.MinValue is added unchecked instead, which produces the same bit pattern as
            // a negative int.
            if (e >= 0x8000)
            {
                i = unchecked((e & 0x7FFF) * 0x10000 + c + (int)0x80000000);
            }
            else
            {
                i = (e * 0x10000 + c);
            }
            return i;
        }

        /// <summary>
        /// Returns result plus (1 + i) equal steps of (comp - result) / (1 + table length), where i
        /// comes from SerializerWrapperMap.AddException applied to a random draw and the threshold
        /// table. When i lies between 0 and the table's last index, the value falls strictly
        /// between result and comp.
        /// </summary>
        public static double DefineInterpreter(Random instance, double result, double comp)
        {
            int i = SerializerWrapperMap.AddException(3 + instance.Next(995), CompareOp.Le, _QueueSpecification);
            double mid = (comp - result) / (1 + _QueueSpecification.Length);
            return result + mid * (1 + i);
        }

        /// <summary>
        /// Draws on the range from pred to the mirror of pred across dir, then reflects any value
        /// above dir back below it, so the result never exceeds dir. With pred 0 and dir 10, the
        /// range ends at 20, and a draw of 14 becomes 6.
        /// </summary>
        public static double CheckInterpreter(Random def, double pred, double dir)
        {
            double len = dir + (dir - pred);
            double result = DefineInterpreter(def, pred, len);
            if (result > dir)
            {
                result = dir - (result - dir);
            }
            return result;
        }

        /// <summary>
        /// Mirror image of CheckInterpreter: the range starts at cont reflected away from template,
        /// and draws below cont are reflected back above it, so the result is at least cont. With
        /// cont 10 and template 20, the range starts at 0, and a draw of 4 becomes 16.
        /// </summary>
        public static double LogoutInterpreter(Random i, double cont, double template)
        {
            double temp = cont - (template - cont);
            double final = DefineInterpreter(i, temp, template);
            if (final < cont)
            {
                final = cont + (cont - final);
            }
            return final;
        }

        /// <summary>
        /// Finds the base directory. It starts from the folder of the executing assembly's first
        /// module, or from the application base directory when that folder contains a given text,
        /// and searches for files matching one pattern, then a second. While nothing matches,
        /// location is replaced with MappingSpecification.ConcatInterpreter's result; the walk ends
        /// when that result comes back unchanged or longer, which keeps it from looping. If no
        /// match is found anywhere, an exception is thrown.
        /// </summary>
        private static String UpdateInterpreter()
        {
            String location;
            String location0 = "";
            location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            if (location.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(39204)) >= 0)
                location = AppDomain.CurrentDomain.BaseDirectory;
            String[] paths = Directory.GetFiles(location, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(39150));
            if (paths.Length == 0)
                paths = Directory.GetFiles(location, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(39170));
            while (paths.Length == 0 && location0 != location)
            {
                location0 = location;
                location = MappingSpecification.ConcatInterpreter(location);
                if (location.Length > location0.Length)
                    break;
                paths = Directory.GetFiles(location, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(39150));
                if (paths.Length == 0)
                    paths = Directory.GetFiles(location, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(39170));
            }
            if (paths.Length == 0)
                throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(138852));
            // When one subfolder is missing under location but another exists, location is moved
            // one more step through ConcatInterpreter.
            if (!Directory.Exists(location + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139090)))
            {
                if (Directory.Exists(location + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139104)))
                    location = MappingSpecification.ConcatInterpreter(location);
            }
            return location;
        }

        /// <summary>
        /// Builds a path ending in the text for 35664. If info already ends with that text, it is
        /// first passed through StrBefore. Blank info yields the base directory plus a fixed
        /// suffix, and text without that marker is appended to the base directory. Text that
        /// contains the marker is kept as given, so both non-blank branches end with it.
        /// </summary>
        public static String RestartInterpreter(String info = "")
        {
            String result;
            if (info.EndsWith(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(35664)))
            {
                info = StrLib.StrBefore(info, info.Length);
            }
            if (StrLib.Pos(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(35664), info) < 0)
            {
                if (StrLib.IsBlank(info))
                    result = UpdateInterpreter() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139124);
                else
                    result = UpdateInterpreter() + info + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(35664);
            }
            else
            {
                result = info + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(35664);
            }
            return result;
        }

        /// <summary>
        /// Appends vis to the directory path from RestartInterpreter, followed by the text for
        /// 139140 unless vis already contains it, so that text is never doubled.
        /// </summary>
        public static String PrintInterpreter(String last, String vis)
        {
            return RestartInterpreter(last) + vis + (vis.Contains(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139140)) ? "" : CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139140));
        }

        /// <summary>
        /// Locates the executable that TestInterpreter runs. If a fixed file exists, its trimmed
        /// contents are used. Otherwise the value SchemaException.OrderTask returns for two fixed
        /// keys is cut before a fixed ending and then given that ending again, or a fixed fallback
        /// is used when that value is blank. The resulting path must exist, or an exception is
        /// thrown.
        /// </summary>
        public static String ReflectInterpreter()
        {
            string foundFilePath = "";
            if (File.Exists(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139152)))
            {
                foundFilePath = MappingSpecification.QueryInterpreter(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139152), null).Trim();
            }
            else
            {
                foundFilePath = SchemaException.OrderTask(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139214), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139258), "");
                if (StrLib.IsBlank(foundFilePath))
                {
                    foundFilePath = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139270);
                }
                else
                {
                    foundFilePath = StrLib.StrBefore(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139358), foundFilePath, 0) + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139358);
                }
            }
            if (!File.Exists(foundFilePath))
                throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139370));
            return foundFilePath;
        }

        /// <summary>
        /// Returns ComputeInterpreter's verdict. When it is false, the executable from
        /// ReflectInterpreter is started with both the plain and the substituted paths formatted
        /// into its arguments. Process.Start does not wait for that program, and the verdict is not
        /// re-checked afterwards.
        /// </summary>
        public static Boolean TestInterpreter(String v, String col)
        {
            bool result = ComputeInterpreter(v, col);
            if (!result)
            {
                String exePath = ReflectInterpreter();
                String visarg = PrintInterpreter(v, col);
                String visarg2 = visarg.Replace(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139140), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139506));
                System.Diagnostics.Process.Start(exePath, String.Format(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139524), visarg2, visarg));
            }
            return result;
        }

        /// <summary>
        /// Passes the built path and temp to MappingSpecification.RemoveInterpreter before running
        /// TestInterpreter on the same two arguments, so the check sees whatever that call left at
        /// the path.
        /// </summary>
        public static bool SortInterpreter(string value, string ord, string temp)
        {
            String diff2;
            diff2 = PrintInterpreter(value, ord);
            MappingSpecification.RemoveInterpreter(diff2, temp);
            return TestInterpreter(value, ord);
        }

        /// <summary>
        /// Compares the contents read from the built path with those read from a copy in which the
        /// text for 139140 is replaced by the text for 139506. A failure reading the first path
        /// propagates to the caller. A failure reading the second is caught: that path is passed to
        /// RemoveInterpreter with empty text and its contents count as empty, so the method then
        /// returns true only when the first read is also empty.
        /// </summary>
        public static Boolean ComputeInterpreter(String ident, String token)
        {
            String visarg = PrintInterpreter(ident, token);
            String visarg2 = visarg.Replace(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139140), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(139506));
            string testResult = MappingSpecification.QueryInterpreter(visarg, null);
            String visarg2Result = "";
            try
            {
                visarg2Result = MappingSpecification.QueryInterpreter(visarg2, null);
            }
            catch
            {
                MappingSpecification.RemoveInterpreter(visarg2, "");
            }
            return (testResult == visarg2Result);
        }

    }
}
