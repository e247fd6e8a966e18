/*
 * Resolves the integer codes 1001 to 1039 to strings from a static table. The table is filled once
 * by the static constructor, and each string comes from ImporterMessageConfig.InvokeGlobal.
 * AwakeInfo is the only way to read the table. A code missing from the table does not surface as
 * the dictionary's own exception; it is turned into a GetterExceptionStruct carrying error code
 * 1033 and the requested code as text. The strings are fetched while the type is initialized, so
 * each code holds whatever InvokeGlobal returned at that moment, for the life of the process.
 */
using SelneRo.Structs;

namespace CoilSelectorAssembly.Resolver
{
    public class AttributeIdentifierResolver
    {
        /// <summary>
        /// Keyed by code. Each key is added exactly once, in the static constructor, and the
        /// dictionary is only read after that.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> stateInvocation = new System.Collections.Generic.Dictionary<int, string>();
        /// <summary>
        /// The lookup costs one dictionary access. For example, AwakeInfo(1005) returns the string
        /// stored for 1005, and AwakeInfo(999) throws.
        /// </summary>
        public static string AwakeInfo(int res)
        {
            // The dictionary indexer throws KeyNotFoundException for an absent key, and the catch
            // below turns that into the code's own error type.
            try
            {
                return stateInvocation[res];
            }
            catch
            {
                // The bare catch handles any failure from the lookup the same way. The error code
                // 1033 is itself one of the keys in this table, so its text can be resolved
                // through AwakeInfo.
                throw new GetterExceptionStruct(1033,res.ToString());
            }
        }

        /// <summary>
        /// The runtime runs a static constructor once, before the first access to AwakeInfo. If any
        /// InvokeGlobal call here throws, the type fails to initialize, and every later use raises
        /// TypeInitializationException.
        /// </summary>
        static AttributeIdentifierResolver()
        {
            // Dictionary.Add throws on a duplicate key, so a code listed twice in this sequence
            // would make type initialization fail.
            stateInvocation.Add(1001, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115108));
            stateInvocation.Add(1002, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115142));
            stateInvocation.Add(1003, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115170));
            stateInvocation.Add(1004, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115218));
            stateInvocation.Add(1005, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115250));
            stateInvocation.Add(1006, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115306));
            stateInvocation.Add(1007, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115352));
            stateInvocation.Add(1008, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115388));
            stateInvocation.Add(1009, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115434));
            stateInvocation.Add(1010, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115472));
            stateInvocation.Add(1011, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115506));
            stateInvocation.Add(1012, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115546));
            stateInvocation.Add(1013, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115586));
            stateInvocation.Add(1014, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115646));
            stateInvocation.Add(1015, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115696));
            stateInvocation.Add(1016, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115740));
            stateInvocation.Add(1017, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115808));
            stateInvocation.Add(1018, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115870));
            stateInvocation.Add(1019, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115904));
            stateInvocation.Add(1020, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115944));
            stateInvocation.Add(1021, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115992));
            stateInvocation.Add(1022, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116044));
            stateInvocation.Add(1023, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116080));
            stateInvocation.Add(1024, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116118));
            stateInvocation.Add(1025, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116156));
            stateInvocation.Add(1026, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116192));
            stateInvocation.Add(1027, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116224));
            stateInvocation.Add(1028, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116268));
            stateInvocation.Add(1029, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116308));
            stateInvocation.Add(1030, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116340));
            stateInvocation.Add(1031, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116366));
            stateInvocation.Add(1032, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116398));
            stateInvocation.Add(1033, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116434));
            stateInvocation.Add(1034, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116494));
            stateInvocation.Add(1035, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116580));
            stateInvocation.Add(1036, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116610));
            stateInvocation.Add(1037, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116664));
            stateInvocation.Add(1038, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116722));
            // This is the last entry, so any code above 1039 or below 1001 leads to the
            // GetterExceptionStruct path in AwakeInfo.
            stateInvocation.Add(1039, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116818));
        }
    }
}
