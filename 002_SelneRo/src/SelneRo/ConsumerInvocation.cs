using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using SelneRo.Select.Values;
using SelneRo.Select.ProductItems;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Resolver;
using SelneRo.Dispatcher;

namespace SelneRo
{
    namespace States
    {
        /// <summary>
        /// Provides a collection of parameters.
        /// This allows you to retrieve a parameter by VI Id.
        /// </summary>
        public class ConsumerInvocation : IEnumerable, ICloneable, IValueList
        {
            #region Fields

            /// <summary>
            /// The owner ParameterManager (only available of currently used by ParameterManager).
            /// </summary>
            private Roles.Observer stubInvocation;

            /// <summary>
            /// Stack of filter lists.
            /// </summary>
            private List<IValueIdList> _PredicateInvocation;

            /// <summary>
            /// Dictionary to store parameters by VI Id.
            /// </summary>
            private Dictionary<VI, RulesTaskMock> m_DispatcherInvocation;

            /// <summary>
            /// Handlers called when the state of FilterList becomes IsFixed.
            /// </summary>
            private SelneRo.Serialization.ThreadInvocation _ManagerInvocation;

            #endregion Fields

            #region Constructors

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ConsumerInvocation()
            {
                MockSerializerStatus.LoginTests();
                // The filter stack starts empty, so CheckObserver reports ids straight to the
                // handlers until ConnectObserver pushes a list.
                this._PredicateInvocation = new List<IValueIdList>();

                // 項目数加算→ 64+3 (Items, ParentCoilTemperatureMin, ParentCoilTemperatureMax) → 素数にしておくと、たくさん入れても*1.5の展開が効きやすい
                this.m_DispatcherInvocation = new Dictionary<VI, RulesTaskMock>(67, new DefinitionIdentifierResolver());
            }

            /// <summary>
            /// パラメータマネージャー内で用いられるバーチャルパラメータコレクションを構築する。
            /// </summary>
            /// <param name="item">パラメータマネージャー</param>
            internal ConsumerInvocation(Roles.Observer item)
                : this()
            {
                MockSerializerStatus.LoginTests();
                this.stubInvocation = item;
            }

            /// <summary>
            /// パラメータマネージャー内で用いられるバーチャルパラメータコレクションを構築する。
            /// </summary>
            /// <param name="info">パラメータマネージャー</param>
            /// <param name="second">バーチャルパラメータコレクション</param>
            internal ConsumerInvocation(Roles.Observer info, ConsumerInvocation second)
                : this(info)
            {
                MockSerializerStatus.LoginTests();
                this.ListObserver(second);
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// Owner is null for a collection built without an observer, so this call then throws
            /// NullReferenceException; it is only usable inside an owning manager.
            /// </summary>
            public bool AllowNull(VI key)
            {
                return this.Owner.AllowNull(key);
            }

            /// <summary>
            /// 指定したVirtualParameterの文字列に、区切りと引数の文字列と改行を追加する。
            /// </summary>
            /// <param name="ident">追加先VirtualParameterのId。</param>
            /// <param name="vis">追加する文字列。</param>
            public void CompareObserver(VI ident, string vis)
            {
                // Both reads and the write go through the indexer, so the id must already be
                // present or the null entry throws. Each call appends a separator, the text and a
                // line break, so repeated calls grow the text line by line.
                this[ident].AsString = this[ident].AsString + // 1つ目
                                                      ImporterMessageConfig.InvokeGlobal(113020) + vis + Environment.NewLine; //// 追加部
            }

            /// <summary>
            /// 引数として受け取ったVirtualParameterを持つ全てのVirtualParameterの値を取得し、それを自分の対応するVirtualParameterに設定する。
            /// </summary>
            /// <param name="asset">別のバーチャルパラメータコレクション</param>
            public void ListObserver(ConsumerInvocation asset)
            {
                // The dictionary is cleared first because the indexer setter refuses a key that
                // already holds a non-null value; without the clear, copying into a filled
                // collection would throw on the first shared id.
                this.SetupObserver();
                // Each entry is cloned rather than shared, so later edits to this collection leave
                // the source values untouched. The setter then re-binds every clone to this
                // collection.
                foreach (RulesTaskMock param in asset)
                {
                    //// クローンした場合に個数分エラーがでないようにする。
                    this[param.Id] = (RulesTaskMock)param.Clone();
                }
            }

            /// <summary>
            /// コレクションの内容をプロパティの値で復元する。元データのプロパティと数が異なる場合は、例外発生。
            /// 引数指定した定義リストの内容で再構成。
            /// </summary>
            /// <param name="def">プロパティの内容が入っているもの</param>
            /// <exception cref="SelneRo.Structs.GetterExceptionStruct">数が異なる場合に発生</exception>
            public void StartObserver(IValueList def)
            {
                // The count check runs before any value is assigned, so a size mismatch leaves
                // every value unchanged. A missing id found later in the loop throws after earlier
                // ids were already restored, so a failure can leave the collection partly
                // restored.
                if (this.Count != def.Count)
                {
                    throw new SelneRo.Structs.GetterExceptionStruct(1007, ImporterMessageConfig.InvokeGlobal(120344)); //// プロパティに構成するバーチャルパラメータの数が異なります。
                }

                // Only the keys are read while iterating and AssignValue changes values, not keys,
                // so the enumeration stays valid.
                foreach (VI vi in this.m_DispatcherInvocation.Keys)
                {
                    if (def.Contains(vi))
                    {
                        //// プロパティのバーチャルパラメータの値で復元する。
                        this[vi].AssignValue(def[vi]);
                    }
                    else
                    {
                        //// プロパティの中にバーチャルパラメータのIDがない場合。
                        throw new SelneRo.Structs.GetterExceptionStruct(1007, ImporterMessageConfig.InvokeGlobal(120364)); //// プロパティに構成されていないバーチャルパラメータがあります。
                    }
                }
            }

            /// <summary>
            /// コレクション内は、そのままにしてあるが値は、引数のものにしてコピーする
            /// </summary>
            /// <param name="i">これに書かれているバーチャルパラメータのみコピーする</param>
            public void DeleteObserver(ConsumerInvocation i)
            {
                // Ids missing from the argument are skipped silently, unlike StartObserver, and
                // ids found only in the argument are ignored, so the key set never changes.
                foreach (VI vi in this.m_DispatcherInvocation.Keys)
                {
                    if (i.Contains(vi))
                    {
                        //// プロパティのバーチャルパラメータの値で復元する。
                        this[vi].AssignValue(i[vi]);
                    }
                }
            }

            /// <summary>
            /// Copies the values in arguments to the object which call the method.
            /// </summary>
            /// <param name="key">The parameter collection which is used to get the value.</param>
            /// <param name="caller">IdCollection of coping. 2 original parameters share 1 name.</param>
            /// <exception cref="SelneRo.Structs.GetterExceptionStruct">Type of copying is different.</exception>
            public void FillObserver(ConsumerInvocation key, VI[] caller)
            {
                // Each pair maps an id to the same id on both sides, so this is PostObserver with
                // identical source and target ids. An empty array copies nothing.
                ValueIdPair[] valuePairs = new ValueIdPair[caller.Length];
                for (int i = 0; i < caller.Length; i++)
                {
                    valuePairs[i].A = caller[i];
                    valuePairs[i].B = caller[i];
                }

                this.PostObserver(key, valuePairs);
            }

            /// <summary>
            /// コレクション内は、そのままにしてあるが値は、引数のものにして返す
            /// </summary>
            /// <param name="asset">バーチャルパラメータを持つ情報</param>
            /// <param name="valuePairs">VirtualParameter IDペア列(A=自身VP, B=引数側VP)</param>
            /// <exception cref="SelneRo.Structs.GetterExceptionStruct">指定した2つのバーチャルパラメータの型が異なる場合</exception>
            public void PostObserver(ConsumerInvocation asset, params ValueIdPair[] valuePairs)
            {
                ////引数（valuePairs）を増やす場合、以下のforeachで値を取得しているので、引数を増やすとEnumerable修正エラー
                RulesTaskMock valueParameter;
                RulesTaskMock criterionValueParameter;

                // Pairs are applied in order and each is checked just before its assignment, so a
                // type mismatch throws after earlier pairs were already copied.
                foreach (ValueIdPair valuePair in valuePairs)
                {
                    valueParameter = this[valuePair.A];
                    criterionValueParameter = asset[valuePair.B];
                    // An id missing on either side makes the indexer return null, and that is
                    // reported with the same error as a type mismatch. The exact runtime type must
                    // match; a derived type is not accepted.
                    if (criterionValueParameter == null || valueParameter == null || criterionValueParameter.GetType() != valueParameter.GetType())
                    {
                        throw new SelneRo.Structs.GetterExceptionStruct(1002, string.Format(ImporterMessageConfig.InvokeGlobal(120566), valuePair.B.ToString(), valuePair.A.ToString())); //// タイプが合致しません！→ ソース:Id:{0}, 先:{1}
                    }

                    //// 上の条件文で引っかからなければ、フィールドの型は同じだから、値の代入に成功する
                    valueParameter.AssignValue(criterionValueParameter);
                }
            }

            /// <summary>
            /// The public method to call FilterList from other classes.
            /// </summary>
            public void ConnectObserver()
            {
                // Each call pushes a fresh list, and ExcludeObserver pops one, so the two must be
                // paired; ids from CheckObserver collect in the newest list.
                this._PredicateInvocation.Add(new HelperTokenConfig());
            }

            /// <summary>
            /// Clears the collection.
            /// </summary>
            public void SetupObserver()
            {
                this.m_DispatcherInvocation.Clear();
            }

            /// <summary>
            /// CloneしたVirtualParameterCollection(新しく生成)を生成して返す。
            /// </summary>
            /// <returns>Cloneした新しいVirtualParameterCollection(新しく生成)を返す。</returns>
            public object Clone()
            {
                // The clone is built with no owner, so Owner is null on the copy and every method
                // that forwards to Owner throws on it, while the methods that check for an owner
                // fall back to their defaults.
                ConsumerInvocation asset = new ConsumerInvocation();
                asset.ListObserver(this);
                return asset;
            }

            /// <summary>
            /// Judging whether the data has a VirtualParameterwith the specified id.
            /// </summary>
            /// <param name="instance">VirtualParameterId</param>
            /// <returns>If the data has the specified parameter, it returns "true".</returns>
            public bool Contains(VI instance)
            {
                return this.m_DispatcherInvocation.ContainsKey(instance);
            }

            /// <summary>
            /// Get a string of the VirtualParameters contained in the collection, joined by a separator.
            /// </summary>
            /// <returns>joined string of the VirtualParameters</returns>
            public string GetObserver()
            {
                // The id order follows the dictionary's key enumeration, which is not a guaranteed
                // order, so the joined text should not be relied on to keep a fixed ordering.
                VI[] ids = new VI[this.Count];
                this.m_DispatcherInvocation.Keys.CopyTo(ids, 0);
                return string.Join(ImporterMessageConfig.InvokeGlobal(7736), this.MapObserver(ids));
            }

            /// <summary>
            /// Pop the filter collection of VirtualParameter.
            /// </summary>
            /// <exception cref="SelneRo.Structs.GetterExceptionStruct">Pop the list more than one number of times from the beginning of push is performed.</exception>
            public void ExcludeObserver()
            {
                // Popping more times than pushing throws instead of removing nothing, which keeps
                // the pushes and pops balanced.
                if (this._PredicateInvocation.Count == 0)
                {
                    //// ListがStackから飛び出しました。
                    throw new SelneRo.Structs.GetterExceptionStruct(1021);
                }

                IValueIdList temp = this._PredicateInvocation[this._PredicateInvocation.Count - 1];
                this._PredicateInvocation.RemoveAt(this._PredicateInvocation.Count - 1);

                //// If the number of times pushed the filters reaches to 0 after pop, this collection calls OnFilterListFixed and clears its items.
                if (this._PredicateInvocation.Count == 0 && this._ManagerInvocation != null && temp.Count > 0)
                {
                    this._ManagerInvocation(this, temp);
                }
            }

            /// <summary>
            /// Get the measurement conditions from the type of VirtualParameter which is represented by Id.
            /// </summary>
            /// <param name="ident">VirtualParameter Id</param>
            /// <param name="visitor">Object that allows parameter filtering
            /// referring to a measurement condition is taken for case statement
            /// measure the VirtualParameter.</param>
            /// <param name="field">ResourceDictionaryObject</param>
            public void CalculateObserver(VI ident, SelneRo.Select.General.Measure.System visitor, List<string> field, ref bool result2)
            {
                this.Owner.FillChoiceList(ident, visitor, field, ref result2);
            }

            /// <summary>
            /// Get values of the 2-dimensional list representing the tab-delimited character,
            /// which is represented by Id in the collection, in a string.
            /// <example>Example [["黒皮", "A", "AA132345", "220.19", "ｍｍ", "920.0", "ｍｍ", "100", "㎏"],["白皮", "A", "AA132344", "215", "ｍｍ", "920.0", "ｍｍ", "100", "㎏"]]</example>
            /// </summary>
            /// <returns>A  2-dimensional list value of VirutalParameter.</returns>
            /// <remarks>If the string is empty, the conversion fails.</remarks>
            public string SelectObserver(bool outputinfo, object[][] cust)
            {
                StringBuilder sb = new StringBuilder();
                bool rowFirst = true;
                // Null rows are skipped entirely and produce no blank line, because the line break
                // is written before each row except the first row that is actually written.
                foreach (object[] row in cust)
                {
                    if (row == null)
                    {
                        continue;
                    }

                    if (rowFirst)
                    {
                        rowFirst = false;
                    }
                    else
                    {
                        sb.Append(Environment.NewLine);
                    }

                    bool colFirst = true;
                    // Tabs go between cells only, so a row of n cells gives n-1 tabs; for example
                    // three cells give "a\tb\tc".
                    foreach (object col in row)
                    {
                        if (colFirst)
                        {
                            colFirst = false;
                        }
                        else
                        {
                            sb.Append('\t');
                        }

                        string s;
                        // A VI cell is looked up in this collection; if the id is missing the
                        // indexer returns null and reading the report string throws
                        // NullReferenceException.
                        if (col is VI)
                        {
                            RulesTaskMock ovp = this[(VI)col];
                            s = outputinfo ? ovp.AsReportStringWithSuffix : ovp.AsReportString;
                        }
                        else if (col == null)
                        {
                            // A null cell still gets its tab separator, so the column positions
                            // stay aligned.
                            s = "";
                        }
                        else
                        {
                            s = col.ToString();
                        }

                        sb.Append(s);
                    }
                }

                return sb.ToString();
            }

            /// <summary>
            /// Gets the floating-point format of the specified VirtualParameter.
            /// </summary>
            /// <param name="config">VirtualParameter Id</param>
            /// <param name="second">Measurement system</param>
            /// <param name="control">Format value</param>
            /// <param name="pol2">Format value</param>
            public void StopObserver(VI config, SelneRo.Select.General.Measure.System second, ref int control, ref double pol2)
            {
                this.Owner.FormatFloatingPoint(config, second, ref control, ref pol2);
            }

            /// <summary>
            /// Gets the description.
            /// </summary>
            /// <param name="last">VirtualParameter which you want to obtain</param>
            /// <param name="vis">Description of the parameter</param>
            public void RateObserver(RulesTaskMock last, ref string vis)
            {
                this.Owner.GetCustomDescription(last, ref vis);
            }

            /// <summary>
            /// Represents the specified VirtualParameters as strings of description and value.
            /// </summary>
            /// <returns>Strings representing the VirtualParameters.</returns>
            public string[] MapObserver(VI[] res)
            {
                // Each id must be present, because a missing id gives a null entry and reading its
                // description throws.
                string[] returnValue = new string[res.Length];
                for (int i = 0; i < res.Length; i++)
                {
                    RulesTaskMock ovp = this[res[i]];
                    returnValue[i] = ovp.Description + ImporterMessageConfig.InvokeGlobal(42094) + ovp.AsString;
                }

                return returnValue;
            }

            /// <summary>
            /// Returns an enumerator of the collection.
            /// </summary>
            /// <returns>Returns an enumerator of the collection.</returns>
            public IEnumerator GetEnumerator()
            {
                // This enumerates the values, not the keys, so a foreach over the collection
                // yields the parameters; any null value stored through the setter is yielded too.
                return this.m_DispatcherInvocation.Values.GetEnumerator();
            }

            /// <summary>
            /// Returns the persistent object of the specified VirtualParameter for a string.
            /// </summary>
            /// <param name="instance">VirtualParameter id</param>
            /// <param name="counter">String value</param>
            /// <returns>persistent object</returns>
            public ContextTaskMock InvokeObserver(VI instance, string counter)
            {
                return this.Owner.GetPersistentObjectByString(instance, counter);
            }

            /// <summary>
            /// Returns the string of a persistent object of the specified VirtualParameter.
            /// </summary>
            /// <param name="v">VirtualParameter id</param>
            /// <param name="pred">persistent object</param>
            /// <returns>string value</returns>
            public string InterruptObserver(VI v, ContextTaskMock pred)
            {
                return this.Owner.GetStringByPersistentObject(v, pred);
            }

            /// <summary>
            /// Returns the unit of the VirtualParameter value (VirtualParameter which has double type).
            /// </summary>
            /// <param name="def">VirtualParameter id</param>
            /// <param name="pred">VirtualParameter value</param>
            /// <returns>The unit.</returns>
            public string MoveObserver(VI def, double pred)
            {
                // Without an owner the suffix is empty instead of an exception, unlike most of the
                // other forwarding methods.
                if(this.stubInvocation != null)
                    return this.stubInvocation.GetValueSuffix(def, pred);
                return "";
          }

            /// <summary>
            /// This method is used in changing a behavior(line return and tooltip) of a certain UIElement such as DataGrid in input page.
            /// </summary>
            /// <param name="spec">A ValueID</param>
            /// <returns>Return true if VirtualParameter info is created with the specified VirtualParameter ID.</returns>
            public bool DefineObserver(VI spec)
            {
                return this.Owner.IsMultiline(spec);
            }

            /// <summary>
            /// プロパティに登録する。
            /// </summary>
            /// <param name="def">The target VirtualParameterID</param>
            public void CheckObserver(VI def)
            {
                // While a filter list is pushed, ids are only collected; with no list pushed, each
                // id is reported at once as a one-item list, and it is dropped if no handler is
                // attached.
                if (this._PredicateInvocation.Count != 0)
                {
                    this._PredicateInvocation[this._PredicateInvocation.Count - 1].Add(def);
                }
                else if (this._ManagerInvocation != null)
                {
                    this._ManagerInvocation(this, new HelperTokenConfig(new VI[] { def }));
                }
            }

            /// <summary>
            /// Reads an XML node in XML file and sets the value to the related VirtualParameter.
            /// Only VirtualParameters corresponds to the XML node will be modified and others remain intact.
            /// Files handled are specifically the user setting files.
            /// <example>
            /// <![CDATA[
            /// <VirtualParameter>A1</VirtualParameter>
            /// ]]>
            /// <para>
            /// if n th node is an element, node name is "VirtualParameter", and InnerText is "A1")</para>
            /// <para>VirtualParameter A1's value will be "A1".</para>
            /// </example>
            /// </summary>
            /// <param name="config">The XmlNodeList contains a XML node which has data about VirtualParameter value</param>
            public void LogoutObserver(XmlNode config, int cont)
            {
                foreach (XmlNode node in config.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element && node.Name == ImporterMessageConfig.InvokeGlobal(37662))
                    {
                        // SelectSingleNode returns null when the name attribute is missing, so an element
                        // without it throws here.
                        string ret = node.SelectSingleNode('@' + ImporterMessageConfig.InvokeGlobal(37668)).InnerText;
                        VI id = ValueId.ParseXml(ret);   // 項目名強制変換
                        // An unknown id is only logged, not skipped; the owner hook may still
                        // replace it through the ref argument, and otherwise the lookup below
                        // finds nothing and the node is ignored.
                        if (id == VI.InvalidId)
                        {
                            ItemValueDispatcher.CustomizeObserver().RegisterObserver(ImporterMessageConfig.InvokeGlobal(120596), ret, cont);
                        }
                        var currentIsEnable = true; //// true = 代入する
                        if (this.stubInvocation != null)
                        {
                            // The owner hook runs before the lookup and may change id, so the
                            // lookup must come after it.
                            currentIsEnable = this.Owner.XmlBeforeReadValue(node, cont, ref id);
                        }

                        RulesTaskMock val = this[id];
                        if (val != null)
                        {
                            if (currentIsEnable)
                            {
                                val.IncludeTest(node, cont); //// ID取得等を行いデータをクラスへ格納する
                            }                            
                        }
                        // The after-read hook runs even when the before hook turned off the
                        // assignment, as long as the parameter exists.
                        if (this.stubInvocation != null && val != null)
                        {
                            //// 適用後
                            this.Owner.XmlAfterReadValue(val, cont);
                        }
                    }
                }
            }

            /// <summary>
            /// XMLイメージに項目を書き込み
            /// </summary>
            /// <param name="instance">XmlWriter</param>
            /// <param name="connection">StateOrderException</param>
            public void UpdateObserver(XmlWriter instance, StateOrderException connection)
            {
                IValueIdList useList;
                bool stubFunc= (this.stubInvocation != null);
                if (stubFunc)
                {
                    //// 可視バーチャルパラメータリストを返す。
                    useList = this.Owner.GetVisibleIds(VisibilityContext.Input);

                    if (useList == null)
                    {
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(120704)); //// リストが取得できませんでした。
                    }

                    // The result of Union is discarded, so the useList variable still refers to
                    // the input-visible list here.
                    useList.Union(this.Owner.GetVisibleIds(VisibilityContext.NonInputXml));
                }
                else
                {
                    // Without an owner, every parameter in the collection is taken as visible.
                    useList = new HelperTokenConfig();
                    foreach (RulesTaskMock ovp in this.m_DispatcherInvocation.Values)
                    {
                        useList.Add(ovp.Id);
                    }
                }

                ////項目は、最初に出力する
                if (this.Contains(VI.Items) && useList.IndexOf(VI.Items) >= 0)
                {
                    RulesTaskMock itemsVp = this.m_DispatcherInvocation[VI.Items];
                    if (itemsVp.ReflectTest())
                    {
                        bool itemsWrite = true;
                        if (this.stubInvocation != null)
                        {
                            itemsWrite = this.Owner.XmlBeforeWriteValue(instance, connection, itemsVp);
                        }

                        if (itemsWrite)
                        {
                            itemsVp.ValidateTest(instance, connection);
                        }
                    }
                }

                // Apart from Items, elements are written in dictionary enumeration order, not in
                // the order of useList.
                foreach (RulesTaskMock vp in this.m_DispatcherInvocation.Values)
                {
                    if (vp.ReflectTest() && vp.Id != VI.Items && useList.IndexOf(vp.Id) >= 0)
                    {
                        bool doWrite = true;
                        if (this.stubInvocation != null)
                        {
                            doWrite = this.Owner.XmlBeforeWriteValue(instance, connection, vp);
                        }

                        if (doWrite)
                        {
                            vp.ValidateTest(instance, connection);
                        }
                    }
                }
            }

            /// <summary>
            /// ValueParameter点検ルールチェックInvoke用メソッド
            /// </summary>
            /// <param name="key">バーチャルパラメータ</param>
            /// <param name="attr">点検していて、タダシクナイものは、エラーメッセージを返す</param>
            /// <returns>true=整合性エラー</returns>
            public bool CheckRule(VI key, out string attr)
            {
                // Without an owner the answer is "no error" with an empty message, so the out
                // argument is always set.
                bool result = false;
                attr = "";
                if (this.stubInvocation != null)
                {
                    result = this.Owner.CheckRule(key, out attr);
                }
                return result;
            }

            /// <summary>
            /// ValueParameter文字列取得Invoke用メソッド
            /// </summary>
            /// <param name="def">バーチャルパラメータ</param>
            public void RestartObserver(RulesTaskMock def, ref string cont)
            {
                if (this.stubInvocation != null)
                {
                    this.Owner.GetValueAsStringOverride(def, ref cont);
                }
            }

            /// <summary>
            /// ValueParameter文字列設定Invoke用メソッド
            /// </summary>
            /// <param name="res">バーチャルパラメータ</param>
            /// <param name="caller">文字列</param>
            public void PrintObserver(RulesTaskMock res, ref string caller)
            {
                if (this.stubInvocation != null)
                {
                    this.Owner.SetValueAsStringOverride(res, ref caller);
                }
            }

            #endregion Methods

            #region Properties

            /// <summary>
            /// Gets or sets the VirtualParameter with the specified id.
            /// </summary>
            /// <param name="instance">element id</param>
            /// <returns>object specified by parameter field</returns> 
            public RulesTaskMock this[VI instance]
            {
                get
                {
                    RulesTaskMock target;
                    if (this.m_DispatcherInvocation.TryGetValue(instance, out target))
                    {
                        return target;
                    }

                    return null;
                }

                set
                {
                    RulesTaskMock target;
                    //// If there already has same key, it throws the exception.
                    if (this.m_DispatcherInvocation.TryGetValue(instance, out target) && target != null)
                    {
                        throw new SelneRo.Structs.GetterExceptionStruct(1003); //// The element which has the same key is already existence.
                    }

                    //// If the value is null, the element is added to this collection.
                    this.m_DispatcherInvocation[instance] = value;
                    // Only non-null values are bound to this collection and id; storing null just
                    // reserves the key.
                    if (value != null)
                    {
                        value.PushTest(this, instance);
                    }
                }
            }

            /// <summary>
            /// Gets IValue Class
            /// </summary>
            /// <param name="key"></param>
            /// <returns>IValue</returns>
            IValue IValueList.this[VI key]
            {
                get
                {
                    return this[key];
                }
                set
                {
                    // A value that is not a RulesTaskMock becomes null through the as cast and is
                    // stored as a reserved null entry instead of throwing.
                    this[key] = value as RulesTaskMock;
                }
            }

            /// <summary>
            /// The number of the VirtualParameter element in this collection.
            /// </summary>
            public int Count
            {
                get
                {
                    return this.m_DispatcherInvocation.Count;
                }
            }

            /// <summary>
            /// Gets VirtualParameter ID list of the collection. VirtualParameter IDs are gotten from dictionary keys.
            /// </summary>
            public HelperTokenConfig Ids
            {
                get
                {
                    // The ids are copied into an array, so later changes to the collection do not
                    // alter the returned list.
                    VI[] ids = new VI[this.m_DispatcherInvocation.Count];
                    this.m_DispatcherInvocation.Keys.CopyTo(ids, 0);
                    return new HelperTokenConfig(ids);
                }
            }

            /// <summary>
            /// Gets the measurement system in use.
            /// </summary>
            public SelneRo.Select.General.Measure.System SortObserver()
            {
                return Roles.Observer.InsertWrapper();
            }

            /// <summary>
            /// Returns own ParameterManager. (Only a ParameterManager that is using this collection
            /// can be returned. Otherwise NULL is returned.)
            /// </summary>
            /// <remarks>The only class that can be gotten is ParameterManager.</remarks>
            internal Roles.Observer Owner
            {
                get
                {
                    return this.stubInvocation;
                }
            }

            /// <summary>
            /// Adds a handler that is called when the state of FilterList becomes IsFixed.
            /// </summary>
            public void InitObserver(SelneRo.Serialization.ThreadInvocation def)
            {
                SelneRo.Serialization.ThreadInvocation newComparer;
                SelneRo.Serialization.ThreadInvocation delegateCallbacks = this._ManagerInvocation;
                // Lock-free add: the handler is combined with a snapshot and written back only if
                // the field still holds that snapshot; otherwise the loop retries against the
                // newer value, so concurrent adds are not lost.
                do
                {
                    newComparer = delegateCallbacks;

                    SelneRo.Serialization.ThreadInvocation combinedDelegate = (SelneRo.Serialization.ThreadInvocation)Delegate.Combine(newComparer, def);
                    delegateCallbacks = System.Threading.Interlocked.CompareExchange(ref this._ManagerInvocation, combinedDelegate, newComparer);

                } while (delegateCallbacks != newComparer);
            }

            /// <summary>
            /// Removes a handler that is called when the state of FilterList becomes IsFixed.
            /// </summary>
            public void VerifyObserver(SelneRo.Serialization.ThreadInvocation reference)
            {
                SelneRo.Serialization.ThreadInvocation startJudge;
                SelneRo.Serialization.ThreadInvocation delegateCallbacks = this._ManagerInvocation;
                do
                {
                    startJudge = delegateCallbacks;

                    // Removal uses the same compare-and-swap retry as InitObserver; removing a
                    // handler that was never added leaves the chain as it was.
                    SelneRo.Serialization.ThreadInvocation removedDelegate = (SelneRo.Serialization.ThreadInvocation)Delegate.Remove(startJudge, reference);
                    delegateCallbacks = System.Threading.Interlocked.CompareExchange(ref this._ManagerInvocation, removedDelegate, startJudge);

                } while (delegateCallbacks != startJudge);
            }

            #endregion Properties
        }//// end class
    }//// end namespace
}
