/*
 * Holds one value that is a string, an int (a bool stored as 1 or 0), a double, or nothing, with
 * the private kind tag specificationRepository naming which field is live. StopPage reads any
 * non-empty kind as a double, parsing strings through ImporterIssuerConsumer.VerifyPage, and
 * RatePage renders any kind as text, doubles through the provider built by the static constructor.
 * MapPage orders two values by their kind pair, and the relational and equality operators, Equals
 * and GetHashCode build on it; relational operators yield a new PrototypeID holding 1 or 0 rather
 * than a bool. +, - and * keep Int for two Int operands, + concatenates two Strings, other
 * combinations work in doubles, and an empty operand makes any binary arithmetic result empty.
 */
using System;
using System.Globalization;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Consumers;

namespace SelneRo.Identifiers
{
    public class PrototypeID
    {
        /// <summary>
        /// Text value, read only when the kind is String.
        /// </summary>
        private string m_IdentifierRepository;
        /// <summary>
        /// Int value, also holding a bool as 1 or 0; read only for kind Int.
        /// </summary>
        private int m_TokenRepository;
        /// <summary>
        /// Double value, read only for kind Double.
        /// </summary>
        private double _IssuerRepository;
        /// <summary>
        /// Provider for rendering doubles in RatePage, built once by the static constructor from
        /// PC_AppGlobalConfig.invariantCultureString.
        /// </summary>
        private static System.IFormatProvider _PolicyRepository;
        /// <summary>
        /// Kind tag deciding which value field the casters, comparison and operators read; fields
        /// of other kinds keep their defaults.
        /// </summary>
        private CollectionChangeAction specificationRepository;

        // Initializers
        public PrototypeID()
        {
            // Each constructor calls MockSerializerStatus.LoginTests and then sets one value field
            // with its kind; this one leaves the empty kind.
            SelneRo.States.MockSerializerStatus.LoginTests();
            specificationRepository = CollectionChangeAction.EmptyOrError; // Default
        }

        public PrototypeID(string param)
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
            m_IdentifierRepository = param;
            specificationRepository = CollectionChangeAction.String;
        }

        public PrototypeID(int positiondef)
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
            m_TokenRepository = positiondef;
            specificationRepository = CollectionChangeAction.Int;
        }

        /// <summary>
        /// A bool becomes Int 1 or 0, so it compares and computes as that number and prints as "1"
        /// or "0".
        /// </summary>
        public PrototypeID(bool islast)
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
            m_TokenRepository = (islast ? 1 : 0);
            specificationRepository = CollectionChangeAction.Int;
        }

        public PrototypeID(double reference)
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
            _IssuerRepository = reference;
            specificationRepository = CollectionChangeAction.Double;
        }

        static PrototypeID()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
            _PolicyRepository = System.Globalization.CultureInfo.CreateSpecificCulture(PC_AppGlobalConfig.invariantCultureString);
        }
 
        // Built-in casting checkers
        public bool CalculatePage()
        {
            return(specificationRepository == CollectionChangeAction.EmptyOrError);
        }

        public bool SelectPage()
        {
            return (specificationRepository == CollectionChangeAction.String);
        }

        public override string ToString()
        {
            return(RatePage());
        }

        public static System.IFormatProvider InvokePage()
        {
            return(_PolicyRepository);
        }

        // Casters without value specification (take argumented value)
        public double StopPage()
        {
            // Int widens to double; String goes through VerifyPage, which parses the first
            // number-like run with '.' as separator, so "x12" gives 12 while text whose chosen run
            // is not a number makes double.Parse throw; the empty kind throws.
            switch(specificationRepository)
            {
                case CollectionChangeAction.Double:
                    return(_IssuerRepository);
                case CollectionChangeAction.Int:
                    return(Convert.ToDouble(this.m_TokenRepository));
                case CollectionChangeAction.String:
                    return(CoilSelectorAssembly.Consumers.ImporterIssuerConsumer.VerifyPage(m_IdentifierRepository));
                default:
                    throw new Exception( ImporterMessageConfig.UndefinedComparisonPropertyType+specificationRepository.ToString()+ImporterMessageConfig.CaseNotHappenMsg);  // Should never be hit
            }
        }

        public string RatePage()
        {
          // Int uses int.ToString() with the current culture, unlike Double, which uses the cached
          // provider.
          switch(specificationRepository)
            { 
                case CollectionChangeAction.Double:
                    return(_IssuerRepository.ToString(InvokePage()));
                case CollectionChangeAction.Int:
                    return(m_TokenRepository.ToString());
                case CollectionChangeAction.String:
                    return(m_IdentifierRepository);
                case CollectionChangeAction.EmptyOrError:
                    return(string.Empty);
                default:
                    throw new Exception( ImporterMessageConfig.UndefinedComparisonPropertyType+specificationRepository.ToString()+ImporterMessageConfig.ItemIPHistoryConstantEnforced);  // Should never be hit
            }
        }

        // Compare Functions
        public int MapPage(PrototypeID value)
        {
        // Two numbers compare numerically, doubles through EventTestStatus.InterruptInfo with last
        // argument 0 and two Ints by CompareTo. A number against a String compares the number's
        // RatePage text with the string by culture-sensitive string.CompareTo, so Int 10 against
        // "9" is negative and Int 2 against "2.0" is unequal though both parse to 2. The empty
        // kind sorts before every other kind and equals only itself.
        switch(this.specificationRepository)
            {
                case CollectionChangeAction.Double:
                switch(value.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                        return SelneRo.States.EventTestStatus.InterruptInfo(_IssuerRepository, value._IssuerRepository,0);
                    case CollectionChangeAction.Int:
                        return SelneRo.States.EventTestStatus.InterruptInfo(_IssuerRepository, value.StopPage(),0);
                    case CollectionChangeAction.String:
                        return this.RatePage().CompareTo(value.m_IdentifierRepository);
                    case CollectionChangeAction.EmptyOrError:
                        return 1;
                }
                break;
                case CollectionChangeAction.Int:
                switch(value.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                        return SelneRo.States.EventTestStatus.InterruptInfo(StopPage(), value._IssuerRepository,0);
                    case CollectionChangeAction.Int:
                        return m_TokenRepository.CompareTo(value.m_TokenRepository);
                    case CollectionChangeAction.String:
                        return this.RatePage().CompareTo(value.m_IdentifierRepository);
                    case CollectionChangeAction.EmptyOrError:
                        return 1;
                }
                break;
                case CollectionChangeAction.String:
                switch(value.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                    case CollectionChangeAction.Int:
                        return this.m_IdentifierRepository.CompareTo(value.RatePage());
                    case CollectionChangeAction.String:
                        return this.m_IdentifierRepository.CompareTo(value.m_IdentifierRepository);
                    case CollectionChangeAction.EmptyOrError:
                        return 1;
                }
                break;
                case CollectionChangeAction.EmptyOrError:
                switch(value.specificationRepository)
                {
                    case CollectionChangeAction.String:
                    case CollectionChangeAction.Int:
                    case CollectionChangeAction.Double:
                        return -1;
                    case CollectionChangeAction.EmptyOrError:
                        return 0;
                }
                break;
            }

            throw new Exception(ImporterMessageConfig.ProgramCantGetHere);
        }

        // Arithemtic overloads
        public static PrototypeID operator /(PrototypeID res, PrototypeID map)
        {
        // Division always yields Double, even Int by Int, so Int 7 / Int 2 gives 3.5. String
        // operands are parsed through StopPage, and division by zero follows double rules
        // (infinity or NaN) without throwing.
        switch(res.specificationRepository)
            {
                case CollectionChangeAction.Double:
                switch(map.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                        return(new PrototypeID(res._IssuerRepository / map._IssuerRepository));
                    case CollectionChangeAction.Int:
                    case CollectionChangeAction.String:
                        return(new PrototypeID(res._IssuerRepository / map.StopPage()));
                    case CollectionChangeAction.EmptyOrError:
                        return(new PrototypeID());
                }
                break;
                case CollectionChangeAction.Int:
                switch(map.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                        return(new PrototypeID(res.StopPage() / map._IssuerRepository));
                    case CollectionChangeAction.Int:
                    case CollectionChangeAction.String:
                        return(new PrototypeID(res.StopPage() / map.StopPage()));
                    case CollectionChangeAction.EmptyOrError:
                        return(new PrototypeID());
                }
                break;
                case CollectionChangeAction.String:
                switch(map.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                        return(new PrototypeID(res.StopPage() / map._IssuerRepository));
                    case CollectionChangeAction.String:
                    case CollectionChangeAction.Int:
                        return(new PrototypeID(res.StopPage() / map.StopPage()));
                    case CollectionChangeAction.EmptyOrError:
                        return(new PrototypeID());
                }
                break;
                case CollectionChangeAction.EmptyOrError:
                return(new PrototypeID());
            }

            throw new Exception(ImporterMessageConfig.ProgramCantGetHere);
        }

        public static PrototypeID operator +(PrototypeID res, PrototypeID result)
        {
        // String mixed with a number is parsed, so "1" + Int 2 is Double 3, while "1" + "2" is the
        // String "12".
        switch(res.specificationRepository)
            {
                case CollectionChangeAction.Double:
                switch(result.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                        return(new PrototypeID(res._IssuerRepository + result._IssuerRepository));
                    case CollectionChangeAction.Int:
                    case CollectionChangeAction.String:
                        return(new PrototypeID(res._IssuerRepository +
                                               result.StopPage()));
                    case CollectionChangeAction.EmptyOrError:
                        return(new PrototypeID());
                }
                break;
                case CollectionChangeAction.Int:
                switch(result.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                        return(new PrototypeID(res.StopPage() +
                                               result._IssuerRepository));
                    case CollectionChangeAction.Int:
                        return(new PrototypeID(res.m_TokenRepository +
                                               result.m_TokenRepository));
                    case CollectionChangeAction.String:
                        return(new PrototypeID(res.StopPage() +
                                               result.StopPage()));
                    case CollectionChangeAction.EmptyOrError:
                        return(new PrototypeID());
                }
                break;
                case CollectionChangeAction.String:
                switch(result.specificationRepository)
                {
                    case CollectionChangeAction.Double:
                        return(new PrototypeID(res.StopPage() +
                                               result._IssuerRepository));
                    case CollectionChangeAction.Int:
                        return(new PrototypeID(res.StopPage() +
                                               result.StopPage()));
                    case CollectionChangeAction.String:
                        return(new PrototypeID(res.m_IdentifierRepository +
                                               result.m_IdentifierRepository));
                    case CollectionChangeAction.EmptyOrError:
                        return(new PrototypeID());
                }
                break;
                case CollectionChangeAction.EmptyOrError:
                return(new PrototypeID());
            }

            throw new Exception(ImporterMessageConfig.ProgramCantGetHere);
        }

        public static PrototypeID operator*(PrototypeID ident, PrototypeID second)
        {
        // Other kinds compute ident / (1 / second): Double 3 * Int 4 becomes 3 / 0.25, Double 12,
        // and two Strings are multiplied as parsed numbers, unlike +. A zero second gives 1/0,
        // infinity, and a finite ident divided by it gives 0.
        if(ident.specificationRepository == CollectionChangeAction.Int &&
           second.specificationRepository == CollectionChangeAction.Int)
        {
            return(new PrototypeID(ident.m_TokenRepository *
                second.m_TokenRepository));
        }

            return ident/((new PrototypeID(1))/second);
        }

        public static PrototypeID operator-(PrototypeID res, PrototypeID map)
        {
        // Otherwise map divided by Int -1 always gives a Double or empty, which is then added, so
        // String "5" minus String "2" is "5" + Double -2 and yields Double 3 rather than text.
        if(res.specificationRepository == CollectionChangeAction.Int &&
           map.specificationRepository == CollectionChangeAction.Int)
        {
            return(new PrototypeID(res.m_TokenRepository -
                map.m_TokenRepository));
        }

            return res + map / new PrototypeID(-1);
        }

        public static PrototypeID operator-(PrototypeID first)
        {
            // Negation is 0 minus the value, so Int stays Int, String and Double give Double, and
            // empty stays empty.
            return (new PrototypeID(0)) - first;
        }

        /// <summary>
        /// Returns the same instance, not a new one.
        /// </summary>
        public static PrototypeID operator+(PrototypeID setup)
        {
            return(setup);
        }

        // Relational overloads
        public static PrototypeID operator<(PrototypeID first, PrototypeID ivk)
        {
            // Each relational and equality operator returns a new Int PrototypeID, 1 when
            // MapPage's result satisfies the relation and 0 otherwise; a null on either side
            // throws, because MapPage reads both kinds.
            if (first.MapPage(ivk) < 0)
                return (new PrototypeID(1));
            else
                return (new PrototypeID(0));
        }

        public static PrototypeID operator <= (PrototypeID instance, PrototypeID ord)
        {
            if(instance.MapPage(ord) <= 0)
                return(new PrototypeID(1));
            else
                return(new PrototypeID(0));
        }

        public static PrototypeID operator>(PrototypeID ident, PrototypeID ord)
        {
            if (ident.MapPage(ord) > 0)
                return (new PrototypeID(1));
            else
                return (new PrototypeID(0));
        }

        public static PrototypeID operator >=(PrototypeID init, PrototypeID cont)
        {
            if(init.MapPage(cont) >= 0)
                return(new PrototypeID(1));
            else
                return(new PrototypeID(0));
        }

        public static PrototypeID operator ==(PrototypeID def, PrototypeID second)
        {
            if(def.MapPage(second) == 0)
                return(new PrototypeID(1));
            else
                return(new PrototypeID(0));
        }

        public static PrototypeID operator !=(PrototypeID res, PrototypeID selection)
        {
            if(res.MapPage(selection) != 0)
                return(new PrototypeID(1));
            else
                return(new PrototypeID(0));
        }

        // Overrides for Object
        public override int GetHashCode()
        {
            // Every kind hashes its text, so values that Equals reports equal, such as int 2,
            // double 2.0 and text "2", hash alike.
            return(RatePage().GetHashCode());
        }

        public override bool Equals(object last)
        {
            if(last == null)
                return(false);

            PrototypeID other = last as PrototypeID;
            // Casting to object makes this a reference test; the overloaded == would return a
            // PrototypeID and call MapPage on the null.
            if((object)other == null)
                return(false);

            return(this.MapPage(other)==0);
        }

        /// <summary>
        /// EmptyOrError is 0, so it is also the enum's default value.
        /// </summary>
        private enum CollectionChangeAction : int
        {
            EmptyOrError = 0,
            String = 1,
            Int = 2,
            Double = 3,
        }
    }

}
