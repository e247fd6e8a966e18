/*
 * Sends a batch of product items to a pricing service and parses the reply into one model-or-error
 * message and one price per item. Items come in through the static PatchException or through
 * AddItemToBePriced, and each result in m_SchemaValue shares its index with its item in
 * interceptorValue. ExecutePriceRequest, which RegisterException calls, makes the request.
 * EnableException serializes each item through a temporary file, URL-encodes the text with the two
 * cleaned setup strings and passes it all to ClientException.VerifyIssuer. The reply is split into
 * segments and walked as a small state machine, and a converted job file can be pulled out of it
 * into _ContextValue.
 */
using System;
using System.IO;
using System.Web;
using SelneRo.Maps;
using SelneRo.States;
using SelneRo.Roles;
using SelneRo.Managers;
using SelneRo.Serialization;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Welvitia;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Configurations;

namespace CoilSelectorAssembly.Mocks
{
    /// <summary>
    /// Represents what the REST services returned when we requested prices.
    /// </summary>
    public class RecordValue :IPricingLink
    {
        private string m_CallbackValue;
        private string _TokenizerValue;
        private string _HelperValue;
        private IProductItem[] interceptorValue;
        private ModelPricePair[] m_SchemaValue;
        private string _AlgoValue;
        /// <summary>
        /// Static, so every instance draws temporary file names from the same counter.
        /// </summary>
        private static int _TempFileCounter;
        /// <summary>
        /// Timeout handed to VerifyIssuer; the constructors set it to -1, and any value of zero or
        /// less makes EnableException use 2000 instead.
        /// </summary>
        private int _CollectionValue;
        /// <summary>
        /// When true, the request asks for the converted job file and ExecutePriceRequest tries to
        /// pull it out of the reply.
        /// </summary>
        private bool _DicValue;
        private string _ContextValue;

        private void LoginException()
        {
            // The serialized item text is built once per instance and cached, so items added after
            // the first request are not sent again.
            if (!String.IsNullOrEmpty(_HelperValue))
                return;
            string check = "";
            for (int i = 0; i < interceptorValue.Length; ++i)
            {
                // Each item is cloned, written to a temporary file and read back, so the request
                // carries the serialized form of the item.
                string filename = File.ReadAllText(IncludeException(RemoveException(interceptorValue[i]), Path.GetTempPath()));
                int http = filename.IndexOf(ImporterMessageConfig.InvokeGlobal(38108));
                // Everything up to and including the marker is dropped, leaving only the body that
                // follows it; text without the marker is kept whole.
                if (http >= 0)
                    filename = filename.Substring(http + ImporterMessageConfig.InvokeGlobal(38108).Length);
                check += filename;
                filename = "";
            }
            _HelperValue = ImporterMessageConfig.InvokeGlobal(38116) + check + ImporterMessageConfig.InvokeGlobal(38284);
        }

        private Observer RemoveException(IProductItem config)
        {
            return (Observer)((Observer)config).Clone();
        }

        /// <summary>
        /// Parse the string returned by the REST service and split into Coil object model and Price.
        /// Also parse a converted job file XML if it's there.
        /// </summary>
        /// <param name="res"></param>
        /// <param name="second"></param>
        public void RegisterException(ModelPricePair[] res, out string second)
        {
            ExecutePriceRequest();
            // We expect one item in res for each string we passed in to item handler.
            for (int i = 0; i < res.Length; ++i)
            {
                // res is indexed in step with m_SchemaValue, so it must not be longer than the
                // number of items priced; null slots are filled before copying.
                if (res[i] == null)
                    res[i] = new ModelPricePair();

                res[i].ModelOrErrorMsg = m_SchemaValue[i].ModelOrErrorMsg;
                res[i].Price = m_SchemaValue[i].Price;
            }

            // second stays empty unless a converted job file was requested and found in the reply.
            second = _ContextValue;
        }

        public void ExecutePriceRequest()
        {
            double reader = 0;
            string par = "";
            bool column = false, what = false;
            int job = 0;
            int task = -1;

            // Null result slots are filled first because the parse below writes into them by
            // index.
            for (int i = 0; i < m_SchemaValue.Length; ++i)
            {
                if (m_SchemaValue[i] == null)
                    m_SchemaValue[i] = new ModelPricePair();
            }
            string val = EnableException();
            string sub = val;
            string[] db2 = sub.Split(new string[] { ImporterMessageConfig.InvokeGlobal(38318) },
                                     StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < db2.Length; ++i)
            {
                string result = db2[i];
                // A segment starts a new entry when it has the start marker, or has the alternate
                // marker and is the only segment in the reply.
                if (result.IndexOf(ImporterMessageConfig.InvokeGlobal(38326)) >= 0 ||
                    (result.IndexOf(ImporterMessageConfig.InvokeGlobal(38342)) >= 0 &&
                     db2.Length == 1))
                {
                    // An entry with no price line is complete when it is the last segment or the
                    // next segment starts another entry.
                    if (i + 1 >= db2.Length || db2[i + 1].IndexOf(ImporterMessageConfig.InvokeGlobal(38326)) >= 0)
                        what = true;

                    int abc = result.IndexOf(ImporterMessageConfig.InvokeGlobal(38342));
                    if (abc >= 0)
                    {
                        par = result.Substring(abc + ImporterMessageConfig.InvokeGlobal(38342).Length).Trim();
                        // column set to true means the following unmarked segments are appended to
                        // this message as continuation text.
                        column = true;
                    }
                    else
                    {
                        par = result.Substring(ImporterMessageConfig.InvokeGlobal(38366).Length);
                        column = false;
                    }
                }
                else if (result.IndexOf(ImporterMessageConfig.InvokeGlobal(38384)) >= 0)
                {
                    // Double.Parse uses the invariant culture and throws on text it cannot read, so
                    // a malformed price stops the whole parse.
                    reader = Double.Parse(result.Substring(ImporterMessageConfig.InvokeGlobal(38384).Length), System.Globalization.CultureInfo.InvariantCulture);
                    what = true;
                    column = false;
                }
                else if (result.IndexOf(ImporterMessageConfig.InvokeGlobal(38404)) >= 0)
                {
                    // Segments with this marker are ignored and do not change the current entry.
                    continue;
                }
                else
                {
                    // An unmarked segment outside continuation mode ends parsing, so later entries
                    // stay as they were.
                    if (!column)
                        break;

                    par += result;
                }

                if (!what)
                    continue;

                // Extra entries beyond the number of items are dropped.
                if (job >= m_SchemaValue.Length)
                    break;

                m_SchemaValue[job].ModelOrErrorMsg = par;
                m_SchemaValue[job].Price = reader;
                // task records the first slot that was filled while not in continuation mode,
                // which the job-file fallback below overwrites.
                if (!column && task < 0)
                    task = job;
                par = "";
                reader = 0d;
                job++;
                what = false;
            }

            if (_DicValue)
            {
                // The job file runs from the first start marker through the end marker; both
                // markers are removed and the text between them is trimmed.
                if (val.Contains(ImporterMessageConfig.InvokeGlobal(38424)) && val.Contains(ImporterMessageConfig.InvokeGlobal(38464)))
                {
                    int http = val.IndexOf(ImporterMessageConfig.InvokeGlobal(38424));
                    int start =
                        val.IndexOf(ImporterMessageConfig.InvokeGlobal(38464)) +
                        ImporterMessageConfig.InvokeGlobal(38464).Length - http;
                    _ContextValue = val.Substring(http, start).Replace(ImporterMessageConfig.InvokeGlobal(38424), string.Empty)
                                             .Replace(ImporterMessageConfig.InvokeGlobal(38464), string.Empty).Trim();
                }
                else
                {
                    // Without the job-file markers, the first slot recorded in task gets a fixed
                    // message, and nothing changes if no slot was recorded.
                    if (task < 0)
                        return;

                    _ContextValue = "";
                    m_SchemaValue[task].ModelOrErrorMsg = ImporterMessageConfig.InvokeGlobal(38508);
                }
            }
        }

        private string InsertException(string def)
        {
            // Masking with 15 cycles through 16 names, so the 17th call (counter 17, 17 & 15 = 1)
            // reuses the second name; Interlocked keeps the increment atomic across threads.
            int state = System.Threading.Interlocked.Increment(ref _TempFileCounter) & 15;
            return (Path.GetFullPath(def) + ImporterMessageConfig.InvokeGlobal(38650) + state + ImporterMessageConfig.InvokeGlobal(38692));
        }

        private string IncludeException(IProductItem v, string result)
        {
            string path = InsertException(result);
            MerchantSpecificationManager.CancelInterpreter(path, (Observer)v, new System.Text.UTF8Encoding(false));
            return (path);
        }
        private void ValidateException(IProductItem[] init, string result, string template)
        {
            interceptorValue = init;
            // The result array is resized to match the item count so that later reads by index
            // line up.
            if (init != null)
                SerializerWrapperMap.MoveException<ModelPricePair>(ref m_SchemaValue, interceptorValue.Length);
            // Both setup strings lose two marker substrings and surrounding whitespace before they
            // are stored.
            m_CallbackValue = result.Replace(ImporterMessageConfig.InvokeGlobal(2494), "").Replace(ImporterMessageConfig.InvokeGlobal(28822), "").Trim();
            _TokenizerValue = template.Replace(ImporterMessageConfig.InvokeGlobal(2494), "").Replace(ImporterMessageConfig.InvokeGlobal(28822), "").Trim();
        }

        private string EnableException()
        {
            string v = HttpUtility.UrlEncode(m_CallbackValue);
            string mapping = ClientException.InitIssuer(_TokenizerValue);
            LoginException();
            string str = HttpUtility.UrlEncode(_HelperValue);
            string coil = HttpUtility.UrlEncode(ImporterMessageConfig.InvokeGlobal(36488));
            string esince7 = HttpUtility.UrlEncode((_DicValue) ? ImporterMessageConfig.InvokeGlobal(36476) : ImporterMessageConfig.InvokeGlobal(36488));
            // A positive _CollectionValue is passed as the timeout; -1 or 0 falls through to the
            // default of 2000.
            if (_CollectionValue > 0)
                return (ClientException.VerifyIssuer(_AlgoValue, ImporterMessageConfig.InvokeGlobal(38736) + v + ImporterMessageConfig.InvokeGlobal(38752) + mapping + ImporterMessageConfig.InvokeGlobal(38776) + str + ImporterMessageConfig.InvokeGlobal(38798) + coil + ImporterMessageConfig.InvokeGlobal(38812) + esince7 + ImporterMessageConfig.InvokeGlobal(38864), ImporterMessageConfig.InvokeGlobal(38876), _CollectionValue));
            return (ClientException.VerifyIssuer(_AlgoValue, ImporterMessageConfig.InvokeGlobal(38736) + v + ImporterMessageConfig.InvokeGlobal(38752) + mapping + ImporterMessageConfig.InvokeGlobal(38776) + str + ImporterMessageConfig.InvokeGlobal(38798) + coil + ImporterMessageConfig.InvokeGlobal(38812) + esince7 + ImporterMessageConfig.InvokeGlobal(38864), ImporterMessageConfig.InvokeGlobal(38876), 2000));
        }

        public RecordValue(string i)
        {
            MockSerializerStatus.LoginTests();
            // -1 marks "no timeout set", which EnableException turns into 2000.
            _CollectionValue = -1;
            _ContextValue = string.Empty;
            _AlgoValue = i;
        }

        public RecordValue(string asset, string map, string helper)
            : this(asset)
        {
            _CollectionValue = -1;
            _ContextValue = string.Empty;
            // Items are not supplied here, so m_SchemaValue stays unsized until AddItemToBePriced
            // adds them.
            ValidateException(null, map, helper);
        }

        /// <summary>
        /// Static utility method for executing  a price request on the current thread.
        /// </summary>
        public static bool PatchException(string setup, IProductItem[] selection, string temp, string cfg2, ModelPricePair[] connection3, out string
            res4, int visitor5counter = 2000,
                                bool canivk6 = false)
        {
            // Runs the whole request on the calling thread; exceptions from serialization, the
            // call or Double.Parse propagate, and every call that completes returns true.
            RecordValue pricer = new RecordValue(setup);
            pricer.ValidateException(selection, temp, cfg2);
            pricer.SetTimeout(visitor5counter);
            pricer.SetShallReturnConvertedJobFileXml(canivk6);
            pricer.RegisterException(connection3, out res4);
            return (true);
        }

        #region IPricingLink members
        /// <summary>
        /// Implement IPricingLink.AddItemToBePriced
        /// </summary>
        /// <param name="def"></param>
        public void AddItemToBePriced(IProductItem def)
        {
            // The item array grows by one on each call, for example from 2 to 3, and the result
            // array is resized to the same length so the indexes stay paired.
            if (interceptorValue == null)
            {
                interceptorValue = new IProductItem[1];
            }
            else
            {
                SerializerWrapperMap.MoveException<IProductItem>(ref interceptorValue, interceptorValue.Length + 1);
            }

            SerializerWrapperMap.MoveException<ModelPricePair>(ref m_SchemaValue, interceptorValue.Length);
            interceptorValue[interceptorValue.Length - 1] = def;
        }
        
        /// <summary>
        /// Implement IPricingLink.GetModelOrErrorMsg
        /// </summary>
        /// <param name="next_i"></param>
        /// <returns></returns>
        public string GetModelOrErrorMsg(int next_i)
        {
            // next_i is the item's position in the order it was added; the value comes from the
            // most recent parse.
            return m_SchemaValue[next_i].ModelOrErrorMsg;
        }

        /// <summary>
        /// IPricingLink.GetPrice()
        /// </summary>
        /// <returns></returns>
        public double GetPrice(int task)
        {
            return m_SchemaValue[task].Price;
        }

        /// <summary>
        /// Implement PriceClient.GetConvertedJobFile
        /// </summary>
        /// <returns></returns>
        public string GetConvertedJobFile()
        {
            // Empty string unless SetShallReturnConvertedJobFileXml(true) was set and the reply
            // contained the job-file markers.
            return _ContextValue;
        }
        #endregion

        #region PriceClient members

        /// <summary>
        /// Implement IPricingLink.SetShallReturnConvertedJobFileXml
        /// </summary>
        /// <param name="istask"></param>
        public void SetShallReturnConvertedJobFileXml(bool istask)
        {
            _DicValue = istask;
        }

        /// <summary>
        /// Implement IPricingLink.SetTimeout
        /// </summary>
        /// <param name="max_key"></param>
        public void SetTimeout(int max_key)
        {
            // Only values above zero take effect; see EnableException.
            _CollectionValue = max_key;
        }
        #endregion

    }
}
