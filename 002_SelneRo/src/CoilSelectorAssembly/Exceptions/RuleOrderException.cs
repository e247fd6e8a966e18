using System;
using System.IO;
using System.Linq;
using System.Reflection;

using SelneRo.States;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Configurations;

namespace CoilSelectorAssembly.Exceptions
{
    /// <summary>
    /// Collection of methods that are useful everywhere in the assembly.
    /// Was a static class.
    /// </summary>
    public  class RuleOrderException
    {
        public RuleOrderException()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// Do a case-insensitive search thru an array of properties looking for a given name.
        /// Returns null if property doesn't exist in array.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="selection"></param>
        /// <returns></returns>
        public static PropertyInfo CheckException(PropertyInfo[] v, string selection)
        {
            for (int i = 0; i < v.Length; ++i)
            {
                // ToLower is culture-sensitive, so some names may match differently under some
                // cultures.
                if (v[i].Name.ToLower() == selection.ToLower())
                    return (v[i]);
            }
            return (null);
        }

        /// <summary>
        /// Return true if this assembly is the "Entry" assembly.
        /// </summary>
        /// <returns></returns>
        public static bool LogoutException()
        {
            Assembly callee = Assembly.GetExecutingAssembly();
            Assembly caller = Assembly.GetEntryAssembly();

            // GetEntryAssembly is null when the process was started from unmanaged code, for
            // example under some hosts, so this reports false.
            if (caller == null)
                return (false);

            return (callee.Equals(caller));
        }

        /// <summary>
        /// Return true if any files are there.
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        private static bool UpdateException(string def)
        {
            // The patterns are tried in order, and the first pattern that finds files decides the
            // result.
            string[] files = Directory.GetFiles(def, ImporterMessageConfig.InvokeGlobal(39150));
            if (files.Length == 0)
                files = Directory.GetFiles(def, ImporterMessageConfig.InvokeGlobal(39170));
            if (files.Length == 0)
                files = Directory.GetFiles(def, ImporterMessageConfig.InvokeGlobal(39190));
            return (files.Length != 0);
        }

        /// <summary>
        /// Return the directory the given assembly is located in.
        /// </summary>
        public static string RestartException(Assembly spec)
        {
            string time = Path.GetDirectoryName(spec.GetModules()[0].FullyQualifiedName);
            // If the module path contains the marker, the app domain base directory is used
            // instead.
            if (time.IndexOf(ImporterMessageConfig.InvokeGlobal(39204)) >= 0)
            {
                time = AppDomain.CurrentDomain.BaseDirectory;
            }

            // Special code to handle unit test runs.
            if (MappingSpecification.ConcatInterpreter(time).EndsWith(ImporterMessageConfig.InvokeGlobal(39238)))
            {
                // Under a test run the directory is moved up two levels so that files are resolved
                // from outside the test output folder.
                if (time.Contains(ImporterMessageConfig.InvokeGlobal(39252)))
                {
                    time = MappingSpecification.ConcatInterpreter(MappingSpecification.ConcatInterpreter(time));   // don't put the tracked local file version in the unit test bin folder.
                }
            }
            return (time);
        }
    }
}
