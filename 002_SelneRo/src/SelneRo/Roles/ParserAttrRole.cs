/*
 * Holds a number together with the measure system it was entered in, plus one unit per system, and
 * converts between English IP and Metric SI on demand. The units live in a two-slot array that is
 * reached through the nested FilterRepository indexer, which LoginPage binds to this instance on
 * each call. AsDouble and AsMetric read the number converted into one system and write it tagged
 * with that system. Changes that notify go through PushPage, and metric or typed input may first
 * be snapped to the owner's choice list by CalcPage. All formatting ends in OrderPage.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SelneRo.Managers;
using SelneRo.Structs;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Select.Values;
using SelneRo.Select.General;
using CoilSelectorAssembly.Consumers;
using SelneRo.Serialization;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Configurations;
using SelneRo.States;
using SelneRo.Maps;
using PelmeBex.Select.General;

namespace SelneRo.Roles
{
    public class ParserAttrRole : RulesTaskMock, IValue
    {
        /// <summary>
        /// Units indexed by the integer value of Measure.System; there are only two slots.
        /// </summary>
        private UM[] _PrototypeInvocation = new UM[2];
        private bool _WatcherRepository;
        private Measure.System _ProcInvocation;
        /// <summary>
        /// The stored number, in the unit of _ProcInvocation; ChangeTest on it decides whether the
        /// value counts as null.
        /// </summary>
        private double writerInvocation;
                private readonly FilterRepository producerInvocation = new FilterRepository();
        /// <summary>
        /// Reused buffer for the choice lists that CalcPage asks the owner for.
        /// </summary>
        private readonly List<string> _WrapperRepository = new List<string>();
        /// <summary>
        /// Returns the English value: as stored if already English, otherwise converted from the
        /// stored system's unit to the English unit. A null value becomes 0 before conversion.
        /// RunPage below is the metric counterpart.
        /// </summary>
        private double ResolvePage()
        {
            return
                IncludePage() == SelneRo.Select.General.Measure.System.EnglishIp
                    ? RegisterPage()
                    : Measure.Convert(DestroyPage(), QueryPage(), RegisterPage());
        }
        private void FlushPage(double ident)
        {
            PushPage(ident, SelneRo.Select.General.Measure.System.EnglishIp);
        }
        private double RunPage()
        {
            return
                IncludePage() == SelneRo.Select.General.Measure.System.MetricSi
                    ? RegisterPage()
                    : Measure.Convert(DestroyPage(), ClonePage(), RegisterPage());
        }
        /// <summary>
        /// When CalcPage returns false it may already have pushed this same value, which PushPage
        /// then ignores as unchanged.
        /// </summary>
        private void AssetPage(double param)
        {
            if (!CalcPage(param, SelneRo.Select.General.Measure.System.MetricSi)) 
                PushPage(param, SelneRo.Select.General.Measure.System.MetricSi);
        }
        private UM SetPage()
        {
            return LoginPage()[Owner.SortObserver()];
        }
        private UM ForgotPage()
        {
            return LoginPage()[SelneRo.Select.General.Measure.System.EnglishIp];
        }
        private UM DisablePage()
        {
            return LoginPage()[SelneRo.Select.General.Measure.System.MetricSi];
        }
        public string ChangePage()
        {
            return Measure.GetDescription(ConcatPage());
        }
        private UM DestroyPage()
        {
            return LoginPage()[IncludePage()];
        }
        /// <summary>
        /// key is taken as an English value and shown in the owner's system, with typical decimals
        /// and the unit name, rounded by the caller's method.
        /// </summary>
        public override string FormatForMessage(double key, RoundMethod cust)
        {
            return OrderPage(key, SelneRo.Select.General.Measure.System.EnglishIp, Owner.SortObserver(), true, true, cust);
        }
        protected override string GetAsReportString()
        {
            return SearchPage(Owner.SortObserver(), true, false);
        }
        protected override string GetAsString()
        {
            // _WatcherRepository picks between the unit-typical decimals path and the
            // RegisterToken path in OrderPage.
            return SearchPage(Owner.SortObserver(), EnablePage(), false) + CustomizeTest(AsDouble);
        }
        protected double CollectPage()
        {
            // Null values read as 0, so ResolvePage and RunPage convert 0 rather than the null
            // marker.
            return !ChangeTest(writerInvocation) ? writerInvocation : 0;
        }
        protected internal override string GetDescriptionSuffix()
        {
            return ImporterMessageConfig.InvokeGlobal(30428) + ChangePage() + ImporterMessageConfig.InvokeGlobal(28822);
        }
        protected override bool GetNull()
        {
            return ChangeTest(writerInvocation);
        }
        protected override bool GetShouldRightAlign()
        {
            return true;
        }
        /// <summary>
        /// Compares in English units so that values stored in different systems order consistently;
        /// null compares as ConnectTest().
        /// </summary>
        protected override double GetValueForCompare()
        {
            return !ChangeTest(writerInvocation) ? AsDouble : ConnectTest();
        }
        /// <summary>
        /// Text is taken in the owner's display system. Blank text restores ConnectTest(), text
        /// starting with the looked-up keyword sets EventTestStatus.WriteReg(), and anything else
        /// is parsed and may be snapped by CalcPage.
        /// </summary>
        protected override void SetAsString(string info)
        {
            if (StrLib.IsBlank(info))
            {
                PushPage(ConnectTest(), Owner.SortObserver());
            }
            else if (info.StartsWith(ImporterMessageConfig.InvokeGlobal(56578), StringComparison.OrdinalIgnoreCase))
            {
                PushPage(EventTestStatus.WriteReg(), Owner.SortObserver());
            }
            else
            {
                double typed = ImporterIssuerConsumer.CallPage(info, -1, -1);
                if (!CalcPage(typed, Owner.SortObserver()))
                    PushPage(typed, Owner.SortObserver());
            }
        }
        protected override void XmlReadValue(XmlNode reference, int ivk_min)
        {
            WritePage(reference.InnerText, false);
        }
        /// <summary>
        /// Expected text is "&lt;system as int&gt;&lt;separator&gt;&lt;number&gt;", with the system
        /// before the first separator that XmlWriteValue writes. Blank text restores the
        /// ConnectTest() value in the current system. When nob is false the fields are set
        /// directly, so no change notification is raised during XML reads.
        /// </summary>
        public void WritePage(string param, bool nob = true)
        {
            Measure.System sys;
            double val;
            if (param.Trim() == "")
            {
                val = ConnectTest();
                sys = _ProcInvocation;
            }
            else
            {
                string separator = ImporterMessageConfig.InvokeGlobal(36588);
                int i = param.IndexOf(separator);
                // Text without the separator has no system prefix and is rejected.
                if (i == -1)
                    throw new GetterExceptionStruct(1019, param);
                // int.Parse throws on a non-numeric system prefix.
                sys = (Measure.System)int.Parse(param.Substring(0, i));
                val = ProcessSpecification.ResetInitializer(param.Substring(i + separator.Length));
            }

            if (nob)
                PushPage(val, sys);
            else
            {
                writerInvocation = val;
                _ProcInvocation = sys;
            }
        }
        protected override void XmlWriteValue(XmlWriter info, StateOrderException token)
        {
            // A null value writes no text, which WritePage reads back as blank and replaces with
            // ConnectTest().
            if (ChangeTest(writerInvocation))
                return;
            // Writes the system as its integer value, then the separator, then the number, which
            // is the layout WritePage splits.
            info.WriteString(ProcessSpecification.AssetInitializer((int) IncludePage())
                             + ImporterMessageConfig.InvokeGlobal(36588)
                             + ProcessSpecification.RunInitializer(RegisterPage()));
        }
        /// <summary>
        /// Both constructors store the value as English IP; this one starts at 0.
        /// </summary>
        public ParserAttrRole(UM key, UM ord)
        {
            MockSerializerStatus.LoginTests();

            LoginPage()[SelneRo.Select.General.Measure.System.EnglishIp] = key;
            LoginPage()[SelneRo.Select.General.Measure.System.MetricSi] = ord;
            writerInvocation = 0;
            _ProcInvocation = SelneRo.Select.General.Measure.System.EnglishIp;
        }
        public ParserAttrRole(UM englishUm, UM pol, double third)
        {
            MockSerializerStatus.LoginTests();

            LoginPage()[SelneRo.Select.General.Measure.System.EnglishIp] = englishUm;
            LoginPage()[SelneRo.Select.General.Measure.System.MetricSi] = pol;
            writerInvocation = third;
            _ProcInvocation = SelneRo.Select.General.Measure.System.EnglishIp;
        }
        public override void Assign(RulesTaskMock res)
        {
            base.Assign(res);
            // Copies the array reference, so both instances share one unit array and later unit
            // writes through either show in both.
            _PrototypeInvocation = (res as ParserAttrRole)._PrototypeInvocation;
        }
        public override void AssignValue(IValue task)
        {
            // Copies number and system directly, with no Changed() and no snapping.
            ParserAttrRole raw_typ = task as ParserAttrRole;
            _ProcInvocation = raw_typ._ProcInvocation;
            writerInvocation = raw_typ.writerInvocation;
        }
        public override void FormatChoices(List<string> value, Measure.System selection, params object[] choices)
        {
            foreach (object raw_typ in choices)
            {
                if (raw_typ.GetType().IsArray)
                {
                    for (int i = 0; i < ((Array) raw_typ).Length; i++)
                        FormatChoices(value, selection, ((Array) raw_typ).GetValue(i));
                }
                else
                {
                    double asset_dob = Convert.ToDouble(raw_typ);
                    value.Add(FindPage(asset_dob, Measure.System.EnglishIp, selection, EnablePage(), false)
                              + CustomizeTest(asset_dob));
                }
            }
        }
        public string SearchPage(Measure.System targetSystem, bool containsvis, bool evaluatepool)
        {
            return FindPage(writerInvocation, IncludePage(), targetSystem, containsvis, evaluatepool);
        }
        public string FindPage(double asset, Measure.System pol, Measure.System serv, bool removeasset2, bool createconfig3)
        {
            return OrderPage(asset, pol, serv, removeasset2, createconfig3, RoundMethod.AwayFromZero);
        }
        /// <summary>
        /// Converts info from col to helper when they differ. With issecond2 the unit's typical
        /// decimals apply, and the owner may adjust both decimals and value through StopObserver
        /// before formatting. Otherwise RegisterToken gets 15 for the same system and at least 3
        /// when converted. skipparam3 appends the unit description, and null input gives "".
        /// </summary>
        public string OrderPage(double info, Measure.System col, Measure.System helper, bool issecond2, bool skipparam3, RoundMethod spec4)
        {
            if (ChangeTest(info))
                return "";
            double new_value;
            if (helper == col)
                new_value = info;
            else
                new_value = Measure.Convert(LoginPage()[col], LoginPage()[helper], info);
            string value_as_string;
            if (issecond2)
            {
                int dp = Measure.GetTypicalDecimals(LoginPage()[helper]);
                Owner.StopObserver(Id, helper, ref dp, ref new_value);
                value_as_string = Measure.Format(new_value, LoginPage()[helper], false, dp, spec4);
            }
            else
            {
                if (helper == col)
                    value_as_string = BroadcasterOrderException.RegisterToken(new_value, 15, true, false);
                else
                    value_as_string = BroadcasterOrderException.RegisterToken(new_value,
                                                                              Math.Max(
                                                                                  3,
                                                                                  EventTestStatus.SetupInfo(info, 15)),
                                                                              true, false);
            }

            if (skipparam3)
                value_as_string += ImporterMessageConfig.InvokeGlobal(3792) + Measure.GetDescription(LoginPage()[helper]);
            return value_as_string;
        }

        /// <summary>
        /// CompareTo treats NaN as equal to NaN. A push with the same number and system raises no
        /// Changed(): 5 English after 5 English is silent, while 5 Metric afterwards notifies.
        /// </summary>
        public void PushPage(double spec, Measure.System pred)
        {
            if (writerInvocation.CompareTo(spec) != 0 || pred != IncludePage())
            {
                writerInvocation = spec;
                _ProcInvocation = pred;
                Changed();
            }
        }
        /// <summary>
        /// Fetches the owner's choices for system ord. For non-English input with choices, the
        /// smallest gap between neighbours sets the tolerance: choices 10, 12.5, 15 give 2.5, so
        /// 1.125 goes to MapInfo. On a match the same index i is read from the English list, so
        /// both lists must line up entry for entry; that entry is pushed and true returned.
        /// Otherwise the raw input is pushed only if there are no choices, ord is English or the
        /// owner set changed, and false is returned.
        /// </summary>
        private bool CalcPage(double last, Measure.System ord)
        {
                      _WrapperRepository.Clear();
            double min;
            bool changed = false;

            Owner.CalculateObserver(Id, ord, _WrapperRepository, ref changed);
            if (ord != SelneRo.Select.General.Measure.System.EnglishIp &&
                _WrapperRepository.Count > 0)
            {
                min = EventTestStatus.FindReg();
                double[] list = null;
                SerializerWrapperMap.MoveException(ref list, _WrapperRepository.Count);
                for (int i = 0; i < _WrapperRepository.Count; i++)
                    try
                    {
                        list[i] = Convert.ToDouble(_WrapperRepository[i]);
                        if (i > 0)
                            min = Math.Min(min, list[i] - list[i - 1]);
                    }
                    catch
                    {
                    }

                for (int i = 0; i < _WrapperRepository.Count; i++)
                    if (EventTestStatus.MapInfo(last - list[i], min * 0.45))
                    {
                        _WrapperRepository.Clear();

                        Owner.CalculateObserver(Id, SelneRo.Select.General.Measure.System.EnglishIp, _WrapperRepository, ref changed);
                        try
                        {
                            double set_val = Convert.ToDouble(_WrapperRepository[i]);
                            PushPage(set_val, SelneRo.Select.General.Measure.System.EnglishIp);
                        }
                        catch
                        {
                            PushPage(last, ord);
                        }

                        return true;
                    }
            }

            if (_WrapperRepository.Count == 0 || ord == SelneRo.Select.General.Measure.System.EnglishIp || changed)
                PushPage(last, ord);
            return false;
        }

        protected override bool GetIsSimpleFloatValue()
        {
            return true;
        }
        public override double AsDouble
        {
            get { return ResolvePage(); }
            set { FlushPage(value); }
        }
        public override double AsMetric
        {
            get { return RunPage(); }
            set { AssetPage(value); }
        }
        public override string AsReportStringWithSuffix
        {
            get { return SearchPage(Owner.SortObserver(), true, true); }
        }
        public override object AsObject
        {
            get { return RegisterPage(); }
            set { FlushPage(Convert.ToDouble(value)); }
        }
        public UM ConcatPage()
        {
            return SetPage();
        }
        public UM QueryPage()
        {
            return ForgotPage();
        }
        public UM ClonePage()
        {
            return DisablePage();
        }
        /// <summary>
        /// Rebinds the shared accessor to this instance before each use.
        /// </summary>
        public FilterRepository LoginPage()
        {
            producerInvocation.CreatePage(this);
            return producerInvocation;
        }
        public double RegisterPage()
        {
            return CollectPage();
        }
        public Measure.System IncludePage()
        {
            return _ProcInvocation;
        }
        public bool EnablePage()
        {
            return _WatcherRepository;
        }
        public void PatchPage(bool checkv)
        {
            _WatcherRepository = checkv;
        }
        protected override bool GetIsNumeric()
        {
            return true;
        }

        /// <summary>
        /// Indexer view over the bound role's unit array; CreatePage must run before indexing,
        /// which LoginPage ensures.
        /// </summary>
        public sealed class FilterRepository
        {
                                    private ParserAttrRole _MappingRepository;
            public void CreatePage(ParserAttrRole value)
            {
                _MappingRepository = value;
            }

            public UM this[Measure.System info]
            {
                get { return _MappingRepository._PrototypeInvocation[(int) info]; }
                set { _MappingRepository._PrototypeInvocation[(int) info] = value; }
            }

            public FilterRepository()
            {
                MockSerializerStatus.LoginTests();
            }
        }
    }
}
