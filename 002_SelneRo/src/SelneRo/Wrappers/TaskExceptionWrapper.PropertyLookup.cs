/*
 * Looks up tabulated properties for each fluid key, converts a value given in one property into
 * another, and reports the extremes of a column. Every public lookup first calls
 * InstantiateAdvisor, because the static constructor leaves _VisitorRepository null and sets only
 * m_MerchantRepository. Per-property tables live in m_DecoratorRepository under a key built by
 * CreateAdvisor. ListAdvisor is the core conversion: CustomizeAdvisor checks the input against its
 * column and finds its position, then EventTestStatus.CancelReg reads the matching entry from the
 * output column. AddAdvisor, ViewAdvisor and FillAdvisor all build on ListAdvisor.
 */
using System;
using System.Collections.Generic;

namespace SelneRo.Wrappers
{
    internal partial class TaskExceptionWrapper
    {
        /// <summary>
        /// Marks an empty table cell. StartAdvisor skips it, and it is passed into the
        /// EventTestStatus and SerializerWrapperMap helpers.
        /// </summary>
        private const double NoValue = -2.917848917e+09;

        /// <summary>
        /// Stride for CreateAdvisor keys. Keys stay distinct only while every property index is
        /// below this value.
        /// </summary>
        private static int getterRepository;
        /// <summary>
        /// Scale factors indexed by property. A value is divided by its factor to get table units,
        /// and the result is multiplied by the output property's factor.
        /// </summary>
        private static double[] _VisitorRepository;
        private static Dictionary<SelneRo.Select.Values.VI, SelneRo.Select.Values.VI> indexerRepository;
        private static Dictionary<SelneRo.Select.Values.VI, double[]> m_ResolverRepository;
        private static Dictionary<int, double[]> m_DecoratorRepository;
        private static Dictionary<SelneRo.Select.Values.VI, double[]> m_TestsRepository;
        private static Dictionary<SelneRo.Select.Values.VI, double[]> requestRepository;
        private static double[] m_MerchantRepository;

        public TaskExceptionWrapper()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
        }

        static TaskExceptionWrapper()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
            _VisitorRepository = null;
            // Eleven evenly spaced grid values from 0 to 50, passed to VerifyInfo in FillAdvisor.
            m_MerchantRepository = new double[] { 0.0, 5.0, 10.0, 15.0, 20.0, 25.0, 30.0, 35.0, 40.0, 45.0, 50.0 };
        }

        private static int CreateAdvisor(SelneRo.Select.Values.VI init, SelneRo.Roles.MockRepository result)
        {
            // Example: with a stride of 8, fluid 1 and property 3 give key 1*8+3 = 11.
            return ((int)init * getterRepository + (int)result);
        }

        /// <summary>
        /// If the requested value lies outside the tabulated range, throws an exception naming the violated limit.
        /// </summary>
        private static void CustomizeAdvisor(SelneRo.Select.Values.VI item, SelneRo.Roles.MockRepository visitor, SelneRo.Roles.MockRepository @field, double config2, double ord3, double[] pred4, out int res5)
        {
            // SI units conversion...
            double in2 = config2 / ord3;
            
            // TestInfo signals an out-of-range value by throwing PolicyExceptionWrapper. The catch
            // block then works out which limit was broken.
            try
            {
                // Check requested value against specified range...
                SelneRo.States.EventTestStatus.TestInfo(in2, NoValue, pred4, out res5);
            }
            catch (PolicyExceptionWrapper)
            {
                // Only the two property names appear in the message; the fluid key passed in is
                // not used here.
                string FlowContext = visitor.ToString();
                string FlowType = field.ToString();

                // Limits are stored in table units, so the message multiplies them by ord3 to give
                // them back in the caller's units. For example, config2 = 500 with ord3 = 1000 is
                // checked as 0.5.
                double bound = SelneRo.Maps.SerializerWrapperMap.InvokeException(pred4, NoValue);

                if (in2 < bound)
                {
                    // ...requested value falls below minimum criteria...
                    throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123628) +
                        FlowContext + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2804) +
                        FlowType + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123666) +
                        config2.ToString() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123678) +
                        (bound*ord3).ToString());
                }
                
                // Reached only if the value is not below the lower limit; the upper limit is
                // tested next.
                bound = SelneRo.Maps.SerializerWrapperMap.RateException(pred4, NoValue);

                if (in2 > bound)
                {
                    // ...requested value falls above maximum criteria...
                    throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123628) + 
                        FlowContext + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2804) + 
                        FlowType + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123666) +
                        config2.ToString() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123724) + 
                        (bound*ord3).ToString());
                }
                    
                // Forward other exceptions...
                throw;
            }
        }

        /// <summary>
        /// Returns the fluid keys in the dictionary's enumeration order. If the map is empty, the
        /// result is an empty array.
        /// </summary>
        public static SelneRo.Select.Values.VI[] PopAdvisor()
        {
            InstantiateAdvisor();

            SelneRo.Select.Values.VI[] prototype = new SelneRo.Select.Values.VI[indexerRepository.Count];
            int index = 0;

            foreach (KeyValuePair<SelneRo.Select.Values.VI, SelneRo.Select.Values.VI> pair in indexerRepository)
            {
                prototype[index++] = pair.Key;
            }

            return prototype;
        }

        public static double AddAdvisor(SelneRo.Select.Values.VI spec, SelneRo.Roles.MockRepository connection, double dic)
        {
            // Takes the reciprocal of the VaporVolume value converted from connection. A zero
            // result gives infinity under double division.
            return (1.0/TaskExceptionWrapper.ListAdvisor(spec, SelneRo.Roles.MockRepository.VaporVolume, connection, dic));
        }

        /// <summary>
        /// Calculates and returns latent heat of refrigerant as vapor enthalpy minus liquid enthalpy.
        /// </summary>
        public static double ViewAdvisor(SelneRo.Select.Values.VI setup, SelneRo.Roles.MockRepository connection, double dic)
        {
            return (TaskExceptionWrapper.ListAdvisor(setup, SelneRo.Roles.MockRepository.VaporEnthalpy, connection, dic) - 
                TaskExceptionWrapper.ListAdvisor(setup, SelneRo.Roles.MockRepository.LiquidEnthalpy, connection, dic));
        }

        public static SelneRo.Select.Values.VI CompareAdvisor(SelneRo.Select.Values.VI value)
        {
            InstantiateAdvisor();

            // The dictionary indexer throws KeyNotFoundException if the key has no entry.
            return indexerRepository[value];
        }

        public static double ListAdvisor(SelneRo.Select.Values.VI item, SelneRo.Roles.MockRepository cont, SelneRo.Roles.MockRepository dir, double ident2)
        {
            InstantiateAdvisor();

            // NaN would defeat every range comparison, so it is rejected before any table access.
            if (Double.IsNaN(ident2))
            {
                string filter2 = cont.ToString();
                string text2 = dir.ToString();
                
                throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123628) + 
                    filter2 + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123768) +
                    text2 + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123794));
            }

            // Set by the range check, and then used to pick the entry from the output column.
            int index;
            
            // Verify media flow within valid limits...
            TaskExceptionWrapper.CustomizeAdvisor(item, cont, dir,
                ident2, _VisitorRepository[(int)dir], m_DecoratorRepository[CreateAdvisor(item, dir)], out index);

            // Return result from valid tests...
            return SelneRo.States.EventTestStatus.CancelReg(index, ident2 / _VisitorRepository[(int)dir], NoValue,
                m_DecoratorRepository[CreateAdvisor(item, dir)], m_DecoratorRepository[CreateAdvisor(item, cont)]) * _VisitorRepository[(int)cont];
        }

        /// <summary>
        /// Returns the smallest non-empty entry of the column, scaled to caller units. For example,
        /// the column {NoValue, 3, 1.5} gives 1.5. If every cell is NoValue, the result is NoValue
        /// times the scale.
        /// </summary>
        public static double StartAdvisor(SelneRo.Select.Values.VI reference, SelneRo.Roles.MockRepository result)
        {
            InstantiateAdvisor();

            int id = CreateAdvisor(reference, result);
            double val = NoValue;

            for (int index = 0; index < m_DecoratorRepository[id].Length; index++)
            {
                double value = m_DecoratorRepository[id][index];
                
                if (value != NoValue)
                {
                    // The first real value replaces the sentinel; after that, only smaller values
                    // replace it.
                    if ((val == NoValue) || (val > value))
                    {
                        val = value;
                    }
                }
            }

            return (val * _VisitorRepository[(int)result]);
        }

        public static double DeleteAdvisor(SelneRo.Select.Values.VI init, SelneRo.Candidates.EFileAttributes ivk)
        {
            InstantiateAdvisor();

            // Reads the row for the fluid at the position given by the attribute's integer value.
            return m_ResolverRepository[init][(int)ivk];
        }

        public static double FillAdvisor(SelneRo.Select.Values.VI value, SelneRo.Roles.MockRepository pol, double template, double reference2)
        {
            InstantiateAdvisor();

            // Fluids with no entry in m_TestsRepository get the WriteReg() value instead of an
            // exception.
            if (!m_TestsRepository.ContainsKey(value))
            {
                return SelneRo.States.EventTestStatus.WriteReg();
            }

            if (pol != SelneRo.Roles.MockRepository.Pressure) // Convert to pressure first...
            {
                // Converts the input from property pol to Pressure through ListAdvisor, then
                // recurses once with Pressure, so the recursive call takes the branch below.
                double notifier = TaskExceptionWrapper.FillAdvisor(value, 
                    SelneRo.Roles.MockRepository.Pressure, ListAdvisor(value, SelneRo.Roles.MockRepository.Pressure, pol, template),
                    reference2);
                // Should not result in negative value...
                if (notifier < 0.0) { notifier = 0.0; }

                return notifier;
            }

            // Verify flow temperature...
            if ((reference2 < 0.0) || (reference2 > 55.0))
            {
                throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(123866));
            }

            // Filled by VerifyInfo but not returned; only VerifyInfo's return value is used.
            double result;  // Result for calculated value...

            // Return result for specified point...
            return SelneRo.States.EventTestStatus.VerifyInfo(template / _VisitorRepository[(int)SelneRo.Roles.MockRepository.Pressure],
                reference2, NoValue, m_TestsRepository[value], m_MerchantRepository, requestRepository[value],
                out result) * _VisitorRepository[5];
        }
    }
}
