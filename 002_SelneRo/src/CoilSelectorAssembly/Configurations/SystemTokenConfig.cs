using System;
using System.IO;

namespace CoilSelectorAssembly.Configurations
{
    /// <summary>
    /// Reads the text of data files shipped in folders beside this assembly. SelectTask picks the
    /// folder that ViewTask reads from; PatchTask takes a path that names its own folder.
    /// </summary>
    public static class SystemTokenConfig
    {
        private static string m_Folder;

        /// <summary>
        /// Selects the data folder, relative to the assembly's folder, for later ViewTask calls.
        /// </summary>
        public static void SelectTask(string folder)
        {
            m_Folder = Path.Combine(AssemblyFolder(), LocalPath(folder));
        }

        /// <summary>
        /// Returns the text of the named file in the selected folder (the assembly's folder when
        /// none is selected). A missing file throws.
        /// </summary>
        public static string ViewTask(string name)
        {
            return File.ReadAllText(Path.Combine(m_Folder ?? AssemblyFolder(), LocalPath(name)));
        }

        /// <summary>
        /// Returns the text of the file at path, taken relative to the assembly's folder unless
        /// it is rooted. A missing file throws.
        /// </summary>
        public static string PatchTask(string path)
        {
            return File.ReadAllText(Path.Combine(AssemblyFolder(), LocalPath(path)));
        }

        private static string AssemblyFolder()
        {
            return Path.GetDirectoryName(typeof(SystemTokenConfig).Assembly.Location);
        }

        // Callers join folders with '\'; other systems need their own separator.
        private static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
