/*
 * Reads a resource embedded in the assembly that called a public method, and returns it as a
 * bitmap or as text, or writes it to a file. Each public method gets its stream through
 * DestroyObserver, passing Assembly.GetCallingAssembly(), and closes that stream in a finally
 * block. DestroyObserver first tries the exact resource name. If that fails, it takes the first
 * resource name ending in a configured prefix plus the name, and throws GetterExceptionStruct when
 * none matches.
 */
namespace CoilSelectorAssembly.Consumers
{
    #region Using Directives

    using System.IO;
    using System.Reflection;

    using CoilSelectorAssembly.Configurations;
    using CoilSelectorAssembly.Messages;

    using SelneRo.States;
    using SelneRo.Structs;

    #endregion

    /// <summary>
    ///   class to capture the input
    /// </summary>
    public class GetterInvocation
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref = "GetterInvocation" /> class.
        /// </summary>
        public GetterInvocation()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        ///   Gets the resource stream.
        /// </summary>
        /// <param name = "ident">The resource_name.</param>
        /// <param name = "col">The assembly.</param>
        /// <returns></returns>
        internal static Stream DestroyObserver(string ident, Assembly col)
        {
            // GetManifestResourceStream returns null when no resource has exactly this name, which
            // starts the suffix search below.
            Stream stream = col.GetManifestResourceStream(ident);

            if (stream == null)
            {
                string[] names = col.GetManifestResourceNames();
                for (int index = 0; index < names.Length; index++)
                {
                    // Names are scanned in array order, so when several share the suffix, the
                    // first one wins.
                    if (names[index].EndsWith(ImporterMessageConfig.InvokeGlobal(1820) + ident))
                    {
                        return col.GetManifestResourceStream(names[index]);
                    }
                }

                throw new GetterExceptionStruct(1012, ident);
            }

            return stream;
        }

        /// <summary>
        /// Gets the file as bitmap.
        /// </summary>
        /// <param name="first">The resource_name.</param>
        /// <returns></returns>
        public static System.Drawing.Bitmap AwakeObserver(string first)
        {
            // Resources are looked up in the assembly of the code that called this method, not in
            // this class's own assembly.
            Stream stream = DestroyObserver(first, Assembly.GetCallingAssembly());

            try
            {
                using (System.Drawing.Bitmap source = new System.Drawing.Bitmap(stream))
                {
                    // Drawing into a new 32bpp ARGB bitmap gives a result that does not depend on
                    // the stream, which GDI+ would otherwise need kept open after the finally
                    // block closes it.
                    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    // Matching the DPI makes DrawImageUnscaled copy pixels one to one instead of
                    // rescaling by physical size.
                    bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        graphics.DrawImageUnscaled(source, 0, 0);
                    }

                    return bitmap;
                }
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        ///   Gets the file as string.
        /// </summary>
        /// <param name = "asset">The resource_name.</param>
        /// <returns></returns>
        public static string ConcatObserver(string asset)
        {
            Stream stream = DestroyObserver(asset, Assembly.GetCallingAssembly());
            StreamReader reader = new StreamReader(stream);

            try
            {
                return reader.ReadToEnd();
            }
            finally
            {
                reader.Close();
                stream.Close();
            }
        }

        /// <summary>
        ///   Saves the file.
        /// </summary>
        /// <param name = "param">The resource_name.</param>
        /// <param name = "cfg">The file_name.</param>
        public static void ManageObserver(string param, string cfg)
        {
            Stream stream = DestroyObserver(param, Assembly.GetCallingAssembly());
            FileStream file = null;

            try
            {
                // FileMode.Create overwrites an existing file. If opening throws, file stays null
                // and only the resource stream is closed.
                file = new FileStream(cfg, FileMode.Create);
                MappingSpecification.FindInterpreter(stream, file);
            }
            finally
            {
                stream.Close();

                if (file != null)
                {
                    file.Close();
                }
            }
        }
    }
}
