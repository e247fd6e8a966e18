/*
 * Converts between strings and a fixed set of types: bool, decimal, DateTime, int, double, string
 * and enums. VisitInterpreter reports whether a type is in that set, VerifyInterpreter parses text
 * into it, and ForgotInitializer formats a value back; each branch uses a helper for a single
 * type. Decimal, DateTime and double use invariant formatting in both directions, so stored text
 * reads back the same under any culture. Int uses the current culture in both directions.
 */
using System;
using System.Linq;
using System.Globalization;

using SelneRo.Structs;

namespace SelneRo.Managers
{
    public class ProcessSpecification
    {
        public ProcessSpecification()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// Must list the same types that VerifyInterpreter and ForgotInitializer handle; a type
        /// accepted here but missing there would fail when parsed or formatted. Enums pass because
        /// every enum type derives from System.Enum, while System.Enum itself is not its own
        /// subclass.
        /// </summary>
        public static Boolean VisitInterpreter(Type spec)
        {
            if (spec == typeof(bool) || spec == typeof(decimal) || spec == typeof(DateTime))
        	{
                return true;
        	}
			else if (spec == typeof(int) || spec == typeof(double) || spec == typeof(System.String))
        	{
				return true;
        	}
            else if (spec.IsSubclassOf(typeof(System.Enum)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Treats text as true when its first character is y, Y, t or T, so "True", "yes" and "t"
        /// all count. Empty text, and text starting with any other character, is false.
        /// </summary>
        public static Boolean InitInterpreter(String instance)
        {
            if (instance.Length > 0 && new char[] { 'y', 'Y', 't', 'T' }.Contains(instance[0]))
                return true;
            return false;
        }

        /// <summary>
        /// Dispatches on the exact target type. Unsupported types, including nullable ones, throw
        /// GetterExceptionStruct carrying the type's full name.
        /// </summary>
        public static Object VerifyInterpreter(String last, Type connection)
        {
            if (connection == typeof(bool))
            {
                return InitInterpreter(last);
            }
            else if (connection == typeof(decimal))
            {
                return CallInterpreter(last);
            }
            else if (connection == typeof(DateTime))
            {
                return RevertInterpreter(last);
            }
            else if (connection == typeof(int))
            {
                return NewInitializer(last);
            }
            else if (connection == typeof(double))
            {
                return ResetInitializer(last);
            }
            else if (connection == typeof(String))
            {
                return last;
            }
            else if (connection.IsSubclassOf(typeof(System.Enum)))
            {
                return CancelInitializer(last, connection);
            }
            throw new GetterExceptionStruct(1019, connection.FullName);
        }

        public static decimal CallInterpreter(String res)
        {
            return decimal.Parse(res, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses with invariant rules. ResolveInitializer writes the invariant general format,
        /// which holds only whole seconds, so fractions of a second and the value's Kind do not
        /// survive a round trip.
        /// </summary>
        public static DateTime RevertInterpreter(String config)
        {
            return DateTime.Parse(config, DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Matches names case-insensitively. Enum.Parse also accepts numeric text and
        /// comma-separated flag names, which is what SetInitializer produces for combined flags.
        /// </summary>
        public static object CancelInitializer(String setup, Type b)
        {
            return Enum.Parse(b, setup, true);
        }

        public static int NewInitializer(String value)
        {
            return int.Parse(value);
        }

        public static double ResetInitializer(String last)
        {
            return double.Parse(last, NumberFormatInfo.InvariantInfo);
        }


        public static String ReadInitializer(Boolean hasparam)
        {
            // InitInterpreter reads the first letter back, so the text is the framework's own.
            return hasparam.ToString();
        }

        public static String ResolveInitializer(DateTime config)
        {
            return config.ToString(DateTimeFormatInfo.InvariantInfo);
        }

        public static String FlushInitializer(decimal task)
        {
            return task.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The "R" format keeps enough digits for ResetInitializer to read back the same double.
        /// </summary>
        public static String RunInitializer(double v)
        {
            return v.ToString("R", NumberFormatInfo.InvariantInfo);
        }

        public static String AssetInitializer(int IDsetup)
        {
            return IDsetup.ToString();
        }

        public static String SetInitializer(Enum res)
        {
            return res.ToString();
        }

        /// <summary>
        /// Formats info according to its runtime type and returns true when that type is supported.
        /// Null also counts as handled and yields a null string. A boxed nullable arrives as its
        /// underlying type, so it matches the same branch. Unsupported types leave b null and
        /// return false.
        /// </summary>
        public static Boolean ForgotInitializer(Object info, out String b)
        {
            b = null;
            if (info == null) 
            {
                b = null;
            }
            else if (typeof(int) == info.GetType())
            {
                b = AssetInitializer((int)info);
            }
            else if (typeof(double) == info.GetType())
            {
                b = RunInitializer((double)info);
            }
            else if (typeof(decimal) == info.GetType())
            {
                b = FlushInitializer((decimal)info);
            }
            else if (typeof(DateTime) == info.GetType())
            {
                b = ResolveInitializer((DateTime)info);
            }
            else if (typeof(bool) == info.GetType())
            {
                b = ReadInitializer((bool)info);
            }
            else if (typeof(String) == info.GetType())
            {
                b = (String)info;
            }
            else if (info.GetType().IsSubclassOf(typeof(System.Enum)))
            {
                b = SetInitializer((System.Enum)info);
            }
            else
                return false;
            return true;
        }
    }
}
