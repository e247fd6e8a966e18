/*
 * Builds a single TagInvocationCandidate on demand and caches it in a static field. ConcatOrder
 * encodes a string as UTF-8 in a memory stream and passes it to PoolIssuerConsumer.PostToken. It
 * then formats the result with a fixed format string, appends a fixed suffix, and returns what
 * SystemTokenConfig.ViewTask makes of that text. Each candidate is built from a key plus two
 * values derived this way from the key with two different suffixes.
 */
using SelneRo.Candidates;

namespace CoilSelectorAssembly.Rules
{
    /// <summary>
    /// Container for managing thread invocation candidates.
    /// </summary>
    internal class PrinterIssuerRule
    {
        /// <summary>
        /// Stays null until ManageOrder first runs, and is replaced on every later ManageOrder
        /// call.
        /// </summary>
        private static SelneRo.Candidates.TagInvocationCandidate classException;

        private static string ConcatOrder(string ident)
        {
            var ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(ident));
            // This sets the stream to read from its first byte before PostToken receives it.
            ms.Position = 0;
            string s = CoilSelectorAssembly.Consumers.PoolIssuerConsumer.PostToken(ms).ToString(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(35670)) + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(35678);
            return CoilSelectorAssembly.Configurations.SystemTokenConfig.ViewTask(s);
        }

        //-----------------------------------------------------------------

        public static void ManageOrder()
        {
            // SelectTask runs before the candidate is built, so every ViewTask call made by
            // ConcatOrder during QueryOrder happens after it.
            CoilSelectorAssembly.Configurations.SystemTokenConfig.SelectTask(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114374));
            classException = QueryOrder(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(36064));
        }

        private static TagInvocationCandidate QueryOrder(string res)
        {
            return new TagInvocationCandidate(res,
                ConcatOrder(res + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114442)),
                ConcatOrder(res + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114460)));
        }

        /// <summary>
        /// Builds a candidate the same way as QueryOrder but also passes the given column names to
        /// the constructor.
        /// </summary>
        private static TagInvocationCandidate PrepareOrder(string key, params string[] keyColNames)
        {
            return new TagInvocationCandidate(key, 
                ConcatOrder(key + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114442)),
                ConcatOrder(key + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114460)), keyColNames);
        }


        public static SelneRo.Candidates.TagInvocationCandidate DistributorBodies
        {
            get
            {
                // ManageOrder runs only while the field is null, so the candidate is built on
                // first access and reused afterwards.
                if (classException == null) ManageOrder();
                return classException;
            }
        }

        }
}
