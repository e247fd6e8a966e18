namespace SelneRo.Dispatcher
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    using CoilSelectorAssembly.Configurations;

    using SelneRo.States;

    #endregion

    /// <summary>
    ///   Item logging.
    /// </summary>
    public class ItemValueDispatcher
    {
        #region Static Fields

        /// <summary>
        /// private hashtable for work type management
        /// </summary>
        private static Hashtable instances;

        #endregion

        #region Fields

        /// <summary>
        ///   private String for name management.
        /// </summary>
        private string m_Name;

        /// <summary>
        ///   private String for file name management.
        /// </summary>
        private string logFilePath;

        /// <summary>
        ///   private String for file writer management.
        /// </summary>
        private StreamWriter m_Writer;

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes static members of the <see cref="ItemValueDispatcher" /> class.
        /// </summary>
        static ItemValueDispatcher()
        {
            MockSerializerStatus.LoginTests();
            // Holds one dispatcher per name. A Hashtable returns null for a missing key, which the
            // lookup below relies on.
            instances = new Hashtable();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ItemValueDispatcher" /> class.
        /// </summary>
        /// <param name="instance">The name.</param>
        public ItemValueDispatcher(string instance)
        {
            MockSerializerStatus.LoginTests();
            m_Name = instance;

            /// set the work
            instances[instance] = this;

            ///  prepare the logging.
            PrepareLogFile(false);
        }

        #endregion

        #region  Properties

        /// <summary>
        ///   Gets the work file path.
        /// </summary>
        /// <value>The work file path.</value>
        public string AddObserver()
        {
            // When the file could not be opened, a fixed text from the message table is returned
            // in place of the path.
            return m_Writer != null ? logFilePath : (ImporterMessageConfig.InvokeGlobal(120526));
        }

        /// <summary>
        ///   Gets the work named after the current process.
        /// </summary>
        /// <value>The work of the current process.</value>
        public static ItemValueDispatcher CustomizeObserver()
        {
            return CloneObserver(Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName));
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///   This method access the work.
        /// </summary>
        /// <param name="spec">The work name string.</param>
        /// <returns>
        ///   The work .
        /// </returns>
        public static ItemValueDispatcher CloneObserver(string spec)
        {
            // Creating a dispatcher registers it in the table, so later calls with the same name
            // reuse it; this check-then-create is not synchronized.
            ItemValueDispatcher dispatcher = instances[spec] as ItemValueDispatcher;

            /// check for valid work
            if (dispatcher == null)
            {
                dispatcher = new ItemValueDispatcher(spec);
            }

            return dispatcher;
        }

        /// <summary>
        ///   Closes the current log file and starts a new one.
        /// </summary>
        public void CountObserver()
        {
            /// close the logging file and start a new one.
            PrepareLogFile(true);
        }

        /// <summary>
        ///   Writes the specified message to the log file.
        /// </summary>
        /// <param name="setup">The message.</param>
        public void LoginObserver(String setup)
        {
            if (IsEnabled())
            {
                // Every entry is written with the current local time and flushed straight away, so
                // it survives a crash at the cost of one flush per write.
                m_Writer.WriteLine(ImporterMessageConfig.InvokeGlobal(120498), DateTime.Now, setup);

                /// flush the logging stream
                m_Writer.Flush();
            }
        }

        /// <summary>
        ///   Writes the formatted message with one argument.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="caller">The caller.</param>
        public void RemoveObserver(String param, object caller)
        {
            LoginObserver(String.Format(param, caller));
        }

        /// <summary>
        ///   Outs the specified PR.
        /// </summary>
        /// <param name="setup">The parameter.</param>
        /// <param name="ivk">The PR.</param>
        public void RegisterObserver(String setup, object ivk, object third)
        {
            LoginObserver(String.Format(setup, ivk, third));
        }

        /// <summary>
        ///   Outs the specified messaage.
        /// </summary>
        /// <param name="spec">The parameter.</param>
        /// <param name="cfg">The PR.</param>
        /// <param name="helper"></param>
        /// <param name="setup2"></param>
        public void InsertObserver(String spec, object cfg, object helper, object setup2)
        {
            LoginObserver(String.Format(spec, cfg, helper, setup2));
        }

        /// <summary>
        ///   Outs the specified spec.
        /// </summary>
        /// <param name="task">The spec.</param>
        /// <param name="args">The args.</param>
        public void IncludeObserver(string task, params object[] args)
        {
            LoginObserver(String.Format(task, args));
        }

        /// <summary>
        ///   Outs the specified exception.
        /// </summary>
        /// <param name="key">The exception.</param>
        public void ValidateObserver(Exception key)
        {
            LoginObserver(key.ToString());
        }

        /// <summary>
        ///   Prepares the file to use
        /// </summary>
        /// <param name="deleteExisting">Whether an existing file is deleted.</param>
        private void PrepareLogFile(bool deleteExisting)
        {
            /// check first the work file is currently enabled
            if (IsEnabled())
            {
                /// this disable the writing to a log file and free the memory hold by the stream.
                m_Writer.Close();
            }

            // combine the file path with the name
            logFilePath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // The log sits beside the process executable and is named after the dispatcher name.
            logFilePath = logFilePath + ImporterMessageConfig.InvokeGlobal(35664) + m_Name + ImporterMessageConfig.InvokeGlobal(120486);

            FileInfo fileInfo = new FileInfo(logFilePath);
            try
            {
                if (fileInfo.Exists)
                {
                    // The file is cleared once it grows past 1 MiB (1048576 bytes), so the log
                    // never grows far beyond that across runs.
                    if (deleteExisting || (fileInfo.Length > 1048576))
                    {
                        /// the file need to delete.
                        fileInfo.Delete();
                    }
                }

                /// enable writing to a log file.
                m_Writer = new StreamWriter(logFilePath, true);
            }
            catch
            {
                /// disable writing to a log file.
                m_Writer = null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Gets the value indicating whether log the output.
        /// </summary>
        /// <value><c>true</c> if this instance is file exist; otherwise, <c>false</c>.</value>
        private bool IsEnabled()
        {
            // A null writer means the file could not be opened, and every write is silently
            // skipped.
            return (m_Writer != null);
        }

        /// <summary>
        /// Gets the directory of the executing assembly.
        /// </summary>
        /// <value>The directory of the executing assembly.</value>
        private static string GetAssemblyDirectory()
        {
            /// get the executing assembly location
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;

            // CodeBase is a file URI; UriBuilder and the unescape step turn it back into a local
            // path, so "%20" becomes a space.
            UriBuilder uriBuilder = new UriBuilder(codeBase);

            string path = Uri.UnescapeDataString(uriBuilder.Path);

            /// return the directory of the file
            return Path.GetDirectoryName(path);
        }

        #endregion
    }
}
