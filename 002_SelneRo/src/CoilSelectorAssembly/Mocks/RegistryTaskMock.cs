/*
 * Drives a fetch, parse and submit cycle over HTTP. QueryRepository downloads a page, and
 * RegisterRepository reads the response. CalcRepository then scans it line by line for recognised
 * tags, collecting named values plus one target string into shared collections.
 * CustomizeRepository is the entry point: it checks the collected names against those the derived
 * class requires, refetches through CreateRepository if any are missing, lets ListInitializer
 * rewrite each value, then CloneRepository posts the values to a URL resolved from the target
 * string and the current address. All requests share one cookie container, and each successful
 * response updates m_ExporterAttr, so relative targets resolve against the last page actually
 * reached.
 */
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Consumers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using SelneRo.States;
using System.IO;
using SelneRo.Serialization;
using SelneRo.Dispatcher;
using SelneRo.Maps;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Mocks
{
    abstract class RegistryTaskMock
    {
        #region protected
        /// <summary>
        /// Lets the derived class rewrite the value of the field named by the first argument before
        /// it is stored back; called once per recorded name on every InstantiateRepository pass.
        /// </summary>
        protected abstract void ListInitializer(string last, ref string col);
        /// <summary>
        /// Returns the names that must all appear among the parsed fields for InstantiateRepository
        /// to report success.
        /// </summary>
        protected abstract string[] StartInitializer();
        /// <summary>
        /// Returns text that the submit response must contain, compared case-insensitively, or
        /// CustomizeRepository throws.
        /// </summary>
        protected abstract string DeleteInitializer();
        /// <summary>
        /// Returns the URL that CreateRepository fetches first.
        /// </summary>
        protected abstract string FillInitializer();

        #endregion protected

        #region private
        /// <summary>
        /// Current address (replaced by each successful response's final address), the target
        /// string read from the parsed page, and the text of the last response.
        /// </summary>
        private string m_ExporterAttr,m_CustomerAttr,_ExpressionAttr;
        /// <summary>
        /// First value seen for each name, matched case-insensitively; PushRepository seeds it with
        /// one fixed entry that is not listed in recordAttr and so is never submitted.
        /// </summary>
        private Dictionary<string, string> _ServerAttr;
        /// <summary>
        /// Names in first-seen order without duplicates; this order drives submission,
        /// ChangeRepository indexing and IncludeRepository.
        /// </summary>
        private List<string> recordAttr;
        /// <summary>
        /// Every value seen for each name in parse order, so repeated names keep all their values
        /// while _ServerAttr keeps only the first.
        /// </summary>
        private Dictionary<string, List<string>> callbackAttr;
        /// <summary>
        /// Names whose kind matched one configured value; AwakeRepository passes these to
        /// MoveRepository instead of InvokeRepository. A name can appear here more than once.
        /// </summary>
        private List<string> _TokenizerAttr;
        /// <summary>
        /// Shared by every request from this instance, so cookies set during the fetch are sent
        /// with the submit.
        /// </summary>
        private CookieContainer _HelperAttr;
        /// <summary>
        /// Re-entrancy guard for InsertRepository, whose recovery fetch can fail and call back into
        /// it.
        /// </summary>
        private bool m_InterceptorAttr;

        #endregion private
        #region public
        /// <summary>
        /// Returns the text of the last response, or the summary line built when the body was saved
        /// to a file; null before any request.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string PopRepository()
        {
            return _ExpressionAttr;
        }
        /// <summary>
        /// Both dictionaries use OrdinalIgnoreCase, so names differing only in case count as one
        /// field.
        /// </summary>
        public RegistryTaskMock()
        {
            MockSerializerStatus.LoginTests();
            _ServerAttr = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            recordAttr = new List<string>();
            callbackAttr = new Dictionary<string, List<string>>(System.StringComparer.OrdinalIgnoreCase);
            _TokenizerAttr = new List<string>();
            _HelperAttr = new CookieContainer();
        }
        protected static string SetRepository(string def, string connection, string filter)
        {
            return StrLib.GetStringBetween(def, connection, filter);
        }
        protected static int ForgotRepository(string first, string[] ivk)
        {
            return StrLib.LookupOrdStrSafe(first, ivk);
        }
        /// <summary>
        /// Finds the tag of a line: the text before the first occurrence of the first configured
        /// delimiter, else the second, else a tab, newline or carriage return, lowercased.
        /// Delimiters are tried in that priority, not by earliest position, so a later first
        /// delimiter wins over an earlier tab. Returns empty when none occurs, so such lines match
        /// no tag in CalcRepository.
        /// </summary>
        private static string DisableRepository(string def)
        {
            int position = 0;
            position = def.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(3792));
            if (position < 0)
            {
                position = def.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37676));
            }
            if (position < 0)
            {
                position = def.IndexOf('\t');
            }
            if (position < 0)
            {
                position = def.IndexOf('\n');
            }
            if (position < 0)
            {
                position = def.IndexOf('\r');
            }
            if (position >= 0)
            {
                return def.Substring(0, position).ToLower();
            }
            return "";
        }
        /// <summary>
        /// Reads the value of attribute cont from line def: finds cont plus a configured suffix
        /// case-insensitively, skips cont and two more characters, and returns the text up to the
        /// next closing delimiter.
        /// </summary>
        private static string CollectRepository(string def, string cont)
        {
            int start, end;
            string value = null;
            start = def.ToUpper().IndexOf(cont.ToUpper() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51898));
            // When the attribute is absent the result is empty, except for the kind attribute,
            // which is inferred from two markers in the line and set to one of the two kind values
            // CalcRepository tests.
            if (start < 0)
            {
                value = "";
                if (string.Compare(cont, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51906), System.StringComparison.OrdinalIgnoreCase) == 0 & def.ToUpper().IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51918)) >= 0)
                {
                    value = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51948);
                }
                else if (string.Compare(cont, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51906), System.StringComparison.OrdinalIgnoreCase) == 0 & def.ToUpper().IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51968)) >= 0)
                {
                    value = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51990);
                }
            }
            else
            {
                start = start + cont.Length + 2;
                end = def.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(1728), start);
                // A value with no closing delimiter yields a configured default rather than the
                // rest of the line.
                if (end < 0)
                {
                    value = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(41584);
                }
                else
                {
                    value = def.Substring(start, end - start);
                }
            }

            return value;
        }
        protected static bool WriteRepository(ref Dictionary<string, string> ident, string ord)
        {
            return ident.ContainsKey(ord);
        }
        /// <summary>
        /// Tells whether a name was parsed from the last page, including the seeded entry; matching
        /// ignores case.
        /// </summary>
        public bool SearchRepository(string value)
        {
            return WriteRepository(ref _ServerAttr, value);
        }
        protected static void FindRepository(ref Dictionary<string, string> param, string caller, string proc)
        {
            param[caller] = proc;
        }
        /// <summary>
        /// Records one parsed value: the first occurrence of a name sets its _ServerAttr value and
        /// its place in recordAttr, later ones only add to callbackAttr. Example: adding ("a","1")
        /// then ("A","2") gives _ServerAttr {a:1}, recordAttr [a] and callbackAttr[a] = [1, 2].
        /// </summary>
        private void OrderRepository(string ident, string result, bool useproc)
        {
            if (!WriteRepository(ref _ServerAttr, ident))
            {
                _ServerAttr.Add(ident, result);
                recordAttr.Add(ident);
            }
            if (!callbackAttr.ContainsKey(ident))
            {
                callbackAttr.Add(ident, new List<string>());
            }
            callbackAttr[ident].Add(result);
            if (useproc)
            {
                _TokenizerAttr.Add(ident);
            }
        }
        /// <summary>
        /// Empties all parsed state, including the target string, before a new set of fields is
        /// collected, then re-adds the one fixed entry to _ServerAttr.
        /// </summary>
        private void PushRepository()
        {
            m_CustomerAttr = "";
            _ServerAttr.Clear();
            recordAttr.Clear();
            callbackAttr.Clear();
            _TokenizerAttr.Clear();
            _ServerAttr.Add(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52002), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52026));
        }
        /// <summary>
        /// Parses response text: splits it into lines on a configured character and dispatches on
        /// each line's tag. One tag sets the target string, one opens a named group, one closes it,
        /// and three tags yield a field whose name comes from the line or, for the last of them,
        /// from the open group.
        /// </summary>
        private void CalcRepository(string res)
        {
            string[] lines = null;
            string kind = null;
            string currentName = default(string);
            string name = default(string);
            string tag = default(string);
            string savedAction = default(string);
            int index = 0;
            bool started = false;
            currentName = "";
            lines = res.Split(Convert.ToChar(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(37682)));
            for (index = 0; index <= lines.Length - 1; ++index)
            {
                tag = DisableRepository(lines[index]);
                if (string.Compare(tag, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52052), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // A further target tag after fields have been collected discards them, so the
                    // fields kept are those following the last such tag.
                    if (started)
                    {
                        PushRepository();
                    }
                    m_CustomerAttr = CollectRepository(lines[index], CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52064));
                }
                else if (string.Compare(tag, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52080), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    currentName = CollectRepository(lines[index], CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52096));
                }
                else if (string.Compare(tag, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52108), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    currentName = "";
                }
                else if (string.Compare(tag, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52126), StringComparison.OrdinalIgnoreCase) == 0 | string.Compare(tag, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52140), StringComparison.OrdinalIgnoreCase) == 0 | string.Compare(tag, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52160), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (string.Compare(tag, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52160), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        name = currentName;
                    }
                    else
                    {
                        name = CollectRepository(lines[index], CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52096));
                    }
                    if (!string.IsNullOrEmpty(name))
                    {
                        // State is cleared only when the first field is found, keeping the target
                        // string read earlier; if a response yields no field, the fields from the
                        // previous response stay in place.
                        if (!started)
                        {
                            savedAction = m_CustomerAttr;
                            PushRepository();
                            m_CustomerAttr = savedAction;
                            started = true;
                        }
                        // The kind decides handling: one kind marks the name for MoveRepository in
                        // AwakeRepository; another also records a placeholder value that
                        // DestroyRepository leaves out.
                        kind = CollectRepository(lines[index], CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51906));
                        OrderRepository(name, CollectRepository(lines[index], CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52176)),
                           string.Compare(kind,CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51990), StringComparison.OrdinalIgnoreCase) == 0);
                        if (string.Compare(kind, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(51948), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            OrderRepository(name, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52190), false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the name at position item_count and its first value; past the end it returns two
        /// configured defaults instead of throwing.
        /// </summary>
        private void ChangeRepository(int item_count, out string col, out string role)
        {
            col = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52216);
            role = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52226);
            if (item_count < recordAttr.Count)
            {

                col = recordAttr[item_count];
                role = _ServerAttr[col];
            }
        }
        /// <summary>
        /// Throws KeyNotFoundException when the name was not parsed.
        /// </summary>
        public string PublishRepository(string key)
        {
            return _ServerAttr[key];
        }
        /// <summary>
        /// Builds the request body as name, configured joiner, URL-encoded value, with a configured
        /// separator between entries; names are not encoded. Entries whose value is the placeholder
        /// are left out, but the separator is still added for every index from 1 on. Example:
        /// values "x y" and "1" are written as "x+y" and "1".
        /// </summary>
        private string DestroyRepository()
        {
            int index = 0;
            string postData = null;
            string key = null;
            string value = null;
            postData = "";
            key = "";
            value = "";
            for (index = 0; index < recordAttr.Count; ++index)
            {
                if (index >= 1)
                {
                    postData += CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52236);
                }
                ChangeRepository(index, out key, out value);
                if (value != CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52190))
                {
                    value = HttpUtility.UrlEncode(value);
                    postData = postData + key + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(42094) + value;
                }
            }
            return postData;
        }
        /// <summary>
        /// Hands each recorded field to a ConnectionTaskMock, split by whether its name is in
        /// _TokenizerAttr, then calls CheckRepository with the request. The third InvokeRepository
        /// argument is false only in the HIIDENPOST mode.
        /// </summary>
        private void AwakeRepository(ref HttpWebRequest request)
        {
            int index = 0;
            string key, value;
            ConnectionTaskMock builder = null;
            builder = new ConnectionTaskMock();
            key = "";
            value = "";
            for (index = 0; index < recordAttr.Count; ++index)
            {
                ChangeRepository(index, out  key, out  value);
                if (_TokenizerAttr.IndexOf(key) >= 0)
                {
                    builder.MoveRepository(key, value, "");
                }
                else
                {
                    builder.InvokeRepository(key, value, (GetInitializer() != PresetMaterialTypeValues.HIIDENPOST));
                }
            }
            builder.CheckRepository(ref request);
        }
        /// <summary>
        /// Applies the default proxy, a configured user agent and the shared cookie container;
        /// CloneRepository calls it before writing the body, since HttpWebRequest rejects header
        /// changes once the request stream is open.
        /// </summary>
        private void ConcatRepository(ref HttpWebRequest ident)
        {
            ident.Proxy = WebRequest.DefaultWebProxy;
            ident.UserAgent = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52242);
            ident.CookieContainer = _HelperAttr;
        }
        /// <summary>
        /// Address is the URI that actually responded, after any redirects, so later relative
        /// targets resolve against it.
        /// </summary>
        private void ManageRepository(ref HttpWebRequest ident)
        {
            if (ident.Address.AbsoluteUri != m_ExporterAttr)
            {
                m_ExporterAttr = ident.Address.AbsoluteUri;
            }
        }
        /// <summary>
        /// Fetches a page with the default GET method; with no argument it refetches the current
        /// address. Parsing happens in RegisterRepository, then the PostInitializer hook runs.
        /// </summary>
        private void QueryRepository(string reference = "")
        {
            HttpWebRequest request = null;
            global::System.Uri uri = null;

            if (!string.IsNullOrEmpty(reference))
            {
                m_ExporterAttr = reference;
            }
            uri = new global::System.Uri(m_ExporterAttr);
            request = (HttpWebRequest)WebRequest.CreateDefault(uri);
            ConcatRepository(ref request);
            RegisterRepository(ref request, false);
            PostInitializer();
        }
        /// <summary>
        /// Writes the body as ASCII bytes; Encoding.ASCII turns non-ASCII characters into question
        /// marks.
        /// </summary>
        private void PrepareRepository(WebRequest init, string second)
        {
            byte[] bytes = null;
            System.IO.Stream stream = null;

            bytes = System.Text.Encoding.ASCII.GetBytes(second);
            stream = init.GetRequestStream();
            stream.Write(bytes, 0, bytes.Length);
            stream.Close();
            stream = null;
        }
        /// <summary>
        /// Submits the parsed fields. The target string is resolved against the current address:
        /// the address is trimmed back to its last delimiter, then replaced whole when the target
        /// starts with one configured prefix, cut to its root when the target starts with the
        /// delimiter, or extended by the target otherwise.
        /// </summary>
        private void CloneRepository(string param = "")
        {
            string action = null;
            HttpWebRequest request = null;
            global::System.Uri uri = null;


            if (string.IsNullOrEmpty(param))
            {
                param = m_ExporterAttr;
            }
            action = m_CustomerAttr;
            // Drops characters from the end until the address ends with the delimiter, leaving its
            // directory part; an address with no delimiter becomes empty.
            while (!param.EndsWith(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158)) & param.Length > 0)
            {
                param = param.Substring(0, param.Length - 1);
            }
            if (action.StartsWith(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52372)))
            {
                param = action;
            }
            else if (action.StartsWith(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158)))
            {
                // Looks for a marker, then for the first delimiter at least two characters past
                // it; everything before that delimiter is the root the target is appended to.
                // Without it the address cannot be rooted and the method throws.
                int slash = param.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52390));
                if (slash >= 0)
                {
                    slash = param.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158), slash + 2);
                }
                if (slash >= 0)
                {
                    param = param.Substring(0, slash) + action;
                }
                else
                {
                    throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52398) + param);
                }
            }
            else
            {
                param = param + action;
            }
            if (string.Compare(m_ExporterAttr, param, StringComparison.OrdinalIgnoreCase) != 0)
            {
                m_ExporterAttr = param;
            }
            uri = new global::System.Uri(m_ExporterAttr);
            request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52454);
            ConcatRepository(ref request);
            // With the default mode NONE the fields are sent as an encoded body built by
            // DestroyRepository; any other mode hands them to the builder instead.
            if (GetInitializer() != PresetMaterialTypeValues.NONE)
            {
                AwakeRepository(ref request);
            }
            else
            {
                request.ContentType = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52466);
                PrepareRepository(request, DestroyRepository());
            }
            // RegisterRepository re-parses the submit response, replacing the fields and target,
            // then the ConnectInitializer hook runs.
            RegisterRepository(ref request, true);
            ConnectInitializer();
        }
        /// <summary>
        /// Derives a local file name from the current address: after configured replacements
        /// Path.GetFileName keeps the last segment, text from a marker on is cut off, one ending
        /// gets a suffix, and an empty result falls back to a configured default.
        /// </summary>
        private string CountRepository()
        {
            string fileName = null;
            int position = 0;
            fileName = System.IO.Path.GetFileName(m_ExporterAttr.Replace(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(35664)).Replace(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52536), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52554)).Replace(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52564), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52574)));
            position = fileName.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(41912));
            if (position >= 0)
            {
                fileName = fileName.Substring(0, position);
            }
            if (fileName.EndsWith(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52580)))
            {
                fileName += CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52592);
            }
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52604);
            }
            return fileName;
        }
        /// <summary>
        /// Copies the response stream to a file under a configured path prefix in 2049-byte chunks
        /// until Read returns 0. FileMode.Create overwrites an existing file, and the file is
        /// closed even if reading fails; the source stream is left for the caller to close.
        /// </summary>
        private void LoginRepository(string def, ref global::System.IO.Stream vis)
        {
            string path = null;
            System.IO.FileStream file = null;
            int count = 0;
            byte[] buffer = new byte[2049];
            path = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52632) + def;
            file = new System.IO.FileStream(path, System.IO.FileMode.Create);
            try
            {
                count = vis.Read(buffer, 0, buffer.Length);
                while (count > 0)
                {
                    file.Write(buffer, 0, count);
                    count = vis.Read(buffer, 0, buffer.Length);
                }
            }
            finally
            {
                file.Close();
            }
        }
        /// <summary>
        /// Reads the whole stream as text; StreamReader defaults to UTF-8 with byte-order-mark
        /// detection, and closing the reader also closes the stream.
        /// </summary>
        private string RemoveRepository(ref global::System.IO.Stream ident)
        {
            System.IO.StreamReader reader = null;
            string text = null;
            reader = new System.IO.StreamReader(ident);
            try
            {
                text = reader.ReadToEnd();
            }
            finally
            {
                reader.Close();
            }
            return text;
        }
        /// <summary>
        /// Sends the request and handles the response. Text responses are read into memory, others
        /// are saved to a file and summarised in one line; the result is parsed by CalcRepository
        /// and kept as _ExpressionAttr. The second parameter is not read.
        /// </summary>
        private void RegisterRepository(ref HttpWebRequest request, bool countb)
        {
            WebResponse response = null;
            global::System.IO.Stream stream = null;
            string fileName = null;
            string content = null;
            HttpStatusCode status;
            try
            {
                response = request.GetResponse();
                status = ((HttpWebResponse)response).StatusCode;
                // GetResponse already throws WebException for error codes; this check also rejects
                // other non-OK statuses such as 201 or 204.
                if (status != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(8526) + ((int)status).ToString() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52652) + status.ToString());
                }
            }
            catch (Exception ex)
            {
                // Closes whichever response exists so its connection is released before the
                // exception leaves.
                if (response != null)
                {
                    response.Close();
                }
                else if (ex is WebException && ((WebException)ex).Response != null)
                {
                    ((WebException)ex).Response.Close();
                }
                // When InsertRepository returns true, the error is replaced by
                // InitializerIssuerConsumer naming the segment of the address between a prefix and
                // the delimiter; otherwise the original exception is rethrown with its stack.
                if (InsertRepository(ex, request.RequestUri.AbsoluteUri))
                {
                    throw new InitializerIssuerConsumer(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52660) + SetRepository(request.RequestUri.AbsoluteUri, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52372), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158)) + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52690));
                }
                throw;
            }
            // Only a successful response updates the current address.
            ManageRepository(ref request);
            try
            {
                stream = response.GetResponseStream();
                if (response.ContentType.StartsWith(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52726)))
                {
                    content = RemoveRepository(ref stream);

                    // A text body containing a configured marker is treated as a 404: a
                    // WebException is raised and caught locally so it goes through the same
                    // InsertRepository check as a real failure.
                    if (content.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52738)) >= 0)
                    {
                        status = HttpStatusCode.NotFound;
                        try
                        {
                            throw new WebException(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(8526) + ((int)status).ToString() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52652) + status.ToString() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52794));
                        }
                        catch (Exception inner)
                        {
                            if (InsertRepository(inner, request.RequestUri.AbsoluteUri))
                            {
                                throw new InitializerIssuerConsumer(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52660) + SetRepository(request.RequestUri.AbsoluteUri, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52372), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158)) + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52690));
                            }
                            throw;
                        }
                    }
                }
                else
                {
                    fileName = CountRepository();
                    LoginRepository(fileName, ref  stream);
                    content = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52820) + fileName + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52854) + response.ContentLength + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52878) + response.ContentType;
                }
            }
            finally
            {
                // Closed in every case; the content was fully read or saved before this point.
                response.Close();
            }
            // Parsing runs before _ExpressionAttr is set, so PopRepository still returns the
            // previous content if CalcRepository throws.
            CalcRepository(content);
            _ExpressionAttr = content;
        }
        /// <summary>
        /// Decides whether a failure for URL second should become InitializerIssuerConsumer. Only a
        /// WebException whose message contains a configured marker qualifies; the root of the
        /// failed address is then fetched. The result is true when that fetch fails with the same
        /// marker, or succeeds but ends at an address whose segment after the prefix differs from
        /// the root's. Other fetch errors propagate.
        /// </summary>
        private bool InsertRepository(Exception last, string second)
        {
            bool notFound = false;
            string rootUrl = null;
            // The guard makes a nested call during the root fetch return false, so its error
            // reaches the catch below instead of recursing.
            if (!m_InterceptorAttr)
            {
                try
                {
                    m_InterceptorAttr = true;
                    if (last is WebException)
                    {
                        notFound = last.Message.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52926), StringComparison.OrdinalIgnoreCase) >= 0;
                        if (notFound)
                        {
                            try
                            {
                                rootUrl = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52372) + SetRepository(second, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52372), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158));
                                // This fetch goes through RegisterRepository and the
                                // PostInitializer hook, so it replaces the current address and the
                                // parsed fields.
                                QueryRepository(rootUrl);
                                notFound = !SetRepository(m_ExporterAttr + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52372), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158)).Equals(SetRepository(rootUrl + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52372), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158)));
                            }
                            catch (Exception ex)
                            {
                                if (ex is WebException)
                                {
                                    notFound = ex.Message.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52926), StringComparison.OrdinalIgnoreCase) >= 0;
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    m_InterceptorAttr = false;
                }
            }
            return notFound;
        }
        /// <summary>
        /// Overwrites the stored first value of the name at that position; callbackAttr keeps the
        /// values as parsed.
        /// </summary>
        private void IncludeRepository(int index, string selection)
        {
            _ServerAttr[recordAttr[index]] = selection;
        }
        #endregion public

        #region virtual
        /// <summary>
        /// Runs after each completed fetch, including the recovery fetch in InsertRepository.
        /// </summary>
        protected virtual void PostInitializer()
        {

        }
        /// <summary>
        /// Runs after the submit response has been parsed.
        /// </summary>
        protected virtual void ConnectInitializer()
        {

        }
        /// <summary>
        /// Fallback URL for CreateRepository; an empty string disables the retry.
        /// </summary>
        protected virtual string SetupInitializer()
        {
            return "";
        }
        /// <summary>
        /// Submit mode; NONE selects the encoded-body path in CloneRepository.
        /// </summary>
        protected virtual SelneRo.Dispatcher.PresetMaterialTypeValues GetInitializer()
        {
            return PresetMaterialTypeValues.NONE;
        }
        /// <summary>
        /// Message for the exception CustomizeRepository throws when the submit response lacks the
        /// DeleteInitializer text.
        /// </summary>
        protected virtual string ExcludeInitializer()
        {
            return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(52948);
        }
        #endregion virtual

        #region implementation
        /// <summary>
        /// Builds the message used when required names are missing, with the number placed between
        /// two configured strings.
        /// </summary>
        protected string ValidateRepository(int max_setup)
        {

            return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(53126) + max_setup.ToString() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(8056);
        }
        /// <summary>
        /// Returns every value parsed for a name in order, or an empty array when the name is
        /// unknown.
        /// </summary>
        public string[] EnableRepository(string setup)
        {
            if (callbackAttr.ContainsKey(setup))
            {
                return callbackAttr[setup].ToArray();
            }
            return new string[0];
        }
        /// <summary>
        /// Returns the last value parsed for a name, or empty. Lists are created only together with
        /// their first value, so Count - 1 is never negative.
        /// </summary>
        public string PatchRepository(string spec)
        {
            if (callbackAttr.ContainsKey(spec))
            {
                return callbackAttr[spec][callbackAttr[spec].Count - 1];
            }
            return "";
        }
        /// <summary>
        /// Checks and prepares the fields: marks each required name found among the recorded names,
        /// passes every value through ListInitializer and stores it back, and sets selection when a
        /// rewritten value contains a configured marker. selection is never reset here, so a marker
        /// seen in an earlier call stays reported. Returns true only if every required name was
        /// found.
        /// </summary>
        private bool InstantiateRepository(string[] names, ref bool selection)
        {
            int index, position;
            bool[] found = null;
            SerializerWrapperMap.MoveException<bool>(ref found, names.Length);
            bool complete = true;
            for (index = 0; index < recordAttr.Count; ++index)
            {
                string key, value;
                ChangeRepository(index, out key, out value);
                position = ForgotRepository(key, names);
                if (position >= 0)
                {
                    found[position] = true;
                }
                ListInitializer(key, ref value);
                IncludeRepository(index, value);
                if (value.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(53238)) >= 0)
                {
                    selection = true;
                }
            }
            position = 0;
            while (position < found.Length)
            {
                if (!found[position])
                {
                    complete = false;
                }
                ++position;
            }
            return complete;
        }

        /// <summary>
        /// Fetches the start page. If it fails with a message containing a configured marker past
        /// its first character and SetupInitializer gave a fallback, the fallback is fetched once;
        /// errors from that second fetch propagate unchanged.
        /// </summary>
        public void CreateRepository()
        {
            bool retry = false;
            string fallback = SetupInitializer();
            try
            {
                QueryRepository(FillInitializer());
            }
            catch (Exception ex)
            {
                if (ex.Message.IndexOf(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(53260), StringComparison.OrdinalIgnoreCase) > 0 && fallback != "")
                {
                    retry = true;
                }
                else
                {
                    throw;
                }
            }
            if (retry)
            {
                QueryRepository(fallback);
            }
        }

        /// <summary>
        /// Ensures the required fields are present, refetching the start page when none are
        /// recorded or any is missing, and throws if they are still missing. If any value carried
        /// the marker, it throws with the current address and every stored name and value,
        /// including the seeded entry. Otherwise it submits the fields and requires the success
        /// text in the response.
        /// </summary>
        public void CustomizeRepository()
        {
            string details;
            bool failed = false;
            string[] names = StartInitializer();
            // The || short-circuits, so with no recorded fields InstantiateRepository is not run
            // before the fetch.
            if (recordAttr.Count == 0 || !InstantiateRepository(names, ref failed))
            {
                CreateRepository();
                if (!InstantiateRepository(names, ref failed))
                {
                    throw new Exception(ValidateRepository(1));
                }
            }
            if (failed)
            {
                details = "";
                foreach (var update_proj in _ServerAttr)
                {
                    details = details + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2494) + update_proj.Key + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(42094) + update_proj.Value;
                }
                throw new Exception(m_ExporterAttr + details);
            }
            // An empty argument makes CloneRepository start from the current address.
            CloneRepository("");

            if (_ExpressionAttr.IndexOf(DeleteInitializer(), StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new Exception(ExcludeInitializer());
            }
        }
        #endregion implementation
    }
}
