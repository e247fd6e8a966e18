/*
 * Holds two static numeric helpers: LogoutRepository combines five inputs into one ratio, and
 * UpdateRepository takes the logarithmic mean of two values, returning whether that mean exists.
 */
namespace SelneRo.Structs
{
    using System;
    using SelneRo.States;

    internal class MapExceptionStruct
    {
        public static void LogoutRepository(double key, double cont, double control, double item2, double ident3, out double asset4)
        {
            // With key = 1 the first term is 0 and val is 1/control, so asset4 is 1; with key = 0,
            // asset4 is 0. A negative ident3 * (item2 - control) makes Math.Pow return NaN.
            double dicAttr = 1.18 * (1 - key) * Math.Pow(9.81 * ident3 * (item2 - control), 0.25) / (cont * Math.Sqrt(item2));
            double val = (1 + 0.12 * (1 - key)) * (key / control + (1 - key) / item2);
            double serv = val + dicAttr;
            asset4 = key / (control * serv);
        }

        public static bool UpdateRepository(double instance, double ivk, out double consumer)
        {
            // For 4 and 1, consumer is 3 / ln 4 ≈ 2.164. Equal values, a zero ivk or a
            // non-positive ratio return false with consumer left at 0.
            bool addr = ivk != 0 && instance / ivk > 0 && !(Math.Log(instance / ivk) == 0);
            consumer = 0;
            if (addr)
            {
                consumer = (instance - ivk) / Math.Log(instance / ivk);
            }

            return addr;
        }

        public MapExceptionStruct()
        {
            MockSerializerStatus.LoginTests();
        }
    }
}
