/*
 * Decides which values each coil input may take, using the current inputs that
 * InstantiateWrapper() returns and indexes by VI. CheckChoiceRule handles one input per case,
 * allows or rejects one candidate value, and passes inputs it does not handle to the base class.
 * The small boolean helpers join the CustomizeDimensions flag with UpdateWrapper thresholds and
 * the ViewMapping, PopMapping and ConnectMapping tests, and those rules reuse them.
 * LoadDefaultInputs sets the airflow, runs InitMapping and then enforces every choice rule, in
 * that order. Validate adds the Quantity and Multiplier checks after the base validation, and
 * BeforeValidateAllRules may trim the fin height first.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SelneRo.Select;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Identifiers;
using SelneRo.Dispatcher;
using SelneRo.Listeners;
using SelneRo.States;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;

namespace CoilSelectorAssembly.Consumers
{
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
    {
        // Nested Types
        //
        public enum TagMapping
        {
            /// <summary>
            /// The IntertwineStyle rule switches on these first eight names. DenyAll,
            /// DenyOrientationOnly, OppositeEnd and Reserved are 2, 3, 5 and 6, the same numbers as
            /// the intertwined split tags.
            /// </summary>
            Allow = 0,
            Deny = 1,
            DenyAll = 2,
            DenyOrientationOnly = 3,
            DualSupply = 4,
            OppositeEnd = 5,
            Reserved = 6,
            SameEndOnly = 7,
            // The coil tags InterruptMapping returns: the split tags follow the VI.Split choices,
            // so the intertwined ones are 2, 3, 5 and 6, the casts PublishAttr and QueryAttr test.
            TSingleCoil = 0, TSplitCoilFace = 1, TSplitCoilIntertwined = 2, TSplitCoilIntertwinedAndFace = 3, TSplitCoilTripleFace = 4,
            TSplitCoilTripleIntertwined = 5, TSplitCoilFourCircuit = 6, TFeedCoil = 7, TFeedCoilFaceSplit = 8, TFeedCoilFaceSplitTriple = 9,
            // Other names the switches over InterruptMapping() give the same tags.
            WetBottom = 2, LaminateDown = 3, LaminateUp = 5, PlasterTurbulators = 6,
            Fpcb2 = 2, Fpcb3 = 3, Fpcb6 = 5, Fpcb8 = 6,
            TwoCircuitFace = 1, TwoCircuitIntertwined = 2, TwoCircuitRow = 3, ThreeCircuitFace = 4, FourCircuitIntertwined = 6,
            CalcT = 3, Hydraulics = 4, Orthogonality = 8, ProdOut = 9,
            Refrigerant = 1, Glycol = 3, SuctionTemp = 4, ReheatTemp = 8,
            ShowFloat = 1, ShowSingle = 3, ShowParse = 4, ShowString = 7, ShowBool = 8, ShowParseHashtable = 9,
            FinType = 1, Application = 2, SupplyBends = 3, ReturnConnSize = 4, DrainPanType = 5,
            ReturnConnSizeAlt = 6, PressureAdjustedSHC = 7, CoilBends = 8, HeaderOrder = 9,
        }

        // Methods
        //
        private bool ManageMapping()
        {
            // True only when CustomizeDimensions is Yes, UpdateWrapper(50, true) holds and
            // ViewMapping() is true. Because && short-circuits, the later calls do not run when
            // dimensions are not customized.
            return (((this.InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes) &&
                     this.UpdateWrapper(50, true)) && this.ViewMapping());
        }
        private bool QueryMapping()
        {
            // Differs from ManageMapping in its threshold (70), in the extra ValidateAttr() test
            // and in needing ViewMapping() to be false.
            return (((this.InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes) &&
                     this.UpdateWrapper(70, true)) && (this.ValidateAttr() && !this.ViewMapping()));
        }
        private bool ConcatMapping()
        {
            // The same pattern as ManageMapping with 60 as the threshold and the opposite
            // ViewMapping() result.
            return (((this.InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes) &&
                     this.UpdateWrapper(60, true)) && !this.ViewMapping());
        }
        private WorkerTaskMock DefineAttr()
        {
            // Created on the first call only, so later calls return the same instance until the
            // field is replaced elsewhere.
            if (m_RulesMapping == null)
            {
                m_RulesMapping = new WorkerTaskMock();
            }
            return m_RulesMapping;
        }
        private bool OrderMapping()
        {
            // The same test as CalcMapping. It checks PopMapping first and the CustomizeDimensions
            // flag last, so ViewMapping and ConnectMapping run only when PopMapping is true.
            return ((this.PopMapping() && !this.ViewMapping()) && (this.ConnectMapping() &&
                                                                   (this.InstantiateWrapper()[VI.
                                                                              CustomizeDimensions].AsId ==
                                                                    VI.Yes)));
        }
        private bool PushMapping()
        {
            // The adapter length must be at least 0.001, so a zero or negative length returns
            // false before LoginAttr() or OrderMapping() is called.
            double a = this.InstantiateWrapper()[VI.AdapterLength].AsDouble;
            // Also needs EventTestStatus.MapInfo to be false for the absolute gap between the
            // adapter length and LoginAttr() with 0.1, and OrderMapping() to be true.
            return ((a >= 0.001) && (!EventTestStatus.MapInfo(Math.Abs((a -
                                                                        this.LoginAttr())), 0.1) &&
                                     this.OrderMapping()));
        }
        /// <summary>
        /// Static, so callers can get the number without an instance. It takes the same VI members
        /// that the CoilType rule below offers.
        /// </summary>
        public static double PublishMapping(VI ident)
        {
            // Each member gives the fraction its name spells, for example FiveEighths is 5/8 =
            // 0.625 and FiveSixteenths is 5/16 = 0.3125.
            switch (ident)
            {
                case VI.OneInch:
                    {
                        return 1.0;
                    }
                case VI.FiveEighths:
                    {
                        return 0.625;
                    }
                case VI.FiveSixteenths:
                    {
                        return 0.3125;
                    }
                case VI.ThreeEighths:
                    {
                        return 0.375;
                    }
                case VI.OneHalf:
                    {
                        return 0.5;
                    }
                default:
                    {
                        // Any other value, including sizes the CoilType rule may allow, throws.
                        // The message is a configured text followed by the value's description.
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(0x5b06) +
                                            ValueId.GetDescription(ident));
                    }
            }
        }
        private bool CalcMapping()
        {
            return ((this.PopMapping() && !this.ViewMapping()) && (this.ConnectMapping() &&
                                                                   (this.InstantiateWrapper()[VI.
                                                                              CustomizeDimensions].AsId ==
                                                                    VI.Yes)));
        }
        private bool ChangeMapping()
        {
            // CalcMapping's test, with VI.OverrideAdapterOffsets also required to be Yes. The
            // override flag is checked first, so CalcMapping runs only when it is set.
            return ((this.InstantiateWrapper()[VI.OverrideAdapterOffsets].AsId == VI.Yes) &&
                    this.CalcMapping());
        }
        private double AwakeMapping()
        {
            // Rows counts from 1 while the table counts from 0, so Rows = 1 reads the first entry
            // and Rows = 3 reads the third.
            return _BridgeMapping[this.InstantiateWrapper()[VI.Rows].AsInt - 1];
        }
        protected override void RequestHashBCoef()
        {
            ReflectWatcher(0u);
        }
        public override void Assign(ContextTaskMock last)
        {
            base.Assign(last);
            // Only these three fields are taken from last here, after the base copy. The cast
            // requires last to be an InterpreterIssuerConsumer, and any other ContextTaskMock type
            // fails it.
            m_InterpreterMapping = ((InterpreterIssuerConsumer)last).m_InterpreterMapping;
            _ContextMapping = ((InterpreterIssuerConsumer)last)._ContextMapping;
            _SystemMapping = ((InterpreterIssuerConsumer)last)._SystemMapping;
        }
        public override void LoadDefaultInputs()
        {
            // The airflow default is written first and InitMapping runs next. The choice rules are
            // enforced last so that they apply to the values the two earlier calls wrote.
            this.DestroyMapping();
            this.InitMapping();
            this.EnforceAllChoiceRules();
        }
        public void DestroyMapping()
        {
            // The airflow factor is 500, or 600 when InitWrapper() is true.
            double num = 500.0;
            if (this.InitWrapper())
            {
                num = 600.0;
            }
            // Face area FinLength × FinHeight / 144, times the factor and RateMapping(), then
            // passed to ResolveReg with 50. For example, 48 × 36 = 1728, 1728 / 144 = 12, and 12 ×
            // 500 = 6000 before the RateMapping factor.
            this.InstantiateWrapper()[VI.AirFlow].AsDouble =
                EventTestStatus.
                    ResolveReg((((this.InstantiateWrapper()[VI.FinLength].AsDouble *
                                  this.InstantiateWrapper()[VI.FinHeight].AsDouble) / 144.0)*
                                num*this.RateMapping()), 50.0);
        }
        public override bool CheckChoiceRule(VI init, VI caller)
        {
            // init names the input being chosen and caller is the candidate value. The return says
            // whether that value is allowed given the other inputs now held.
            switch (init)
            {
                case VI.Style:
                    {
                        // Booster is offered only for an IndividualCoil, and every other style is
                        // always allowed.
                        return ((caller != VI.Booster) || (this.InstantiateWrapper()[VI.Coil].AsId ==
                                                           VI.IndividualCoil));
                    }
                case VI.Application:
                    {
                        // A Booster style limits the application to the two hot-water choices, and
                        // any other style leaves the application open.
                        if (this.InstantiateWrapper()[VI.Style].AsId == VI.Booster)
                        {
                            return ValueId.InArray(caller, new VI[] {
                                                                        VI.HotWater,
                                                                        VI.HotWaterBooster
                                                                    });
                        }
                        return true;
                    }
                case VI.Size:
                    {
                        // Specify is always allowed. A fixed size needs a Custom, Booster or
                        // Thermicoil style together with RequirePerformanceData set to Yes.
                        if (caller != VI.Specify)
                        {
                            VI autom = this.InstantiateWrapper()[VI.Style].AsId;
                            return ((((autom == VI.Custom) || (autom == VI.Booster)) || (autom == VI.Thermicoil))
                                    && (this.InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.Yes));
                        }
                        return true;
                    }
                case VI.FinMaterial:
                    {
                        // FlushAttr takes coil type, fin type and fin material in that order, then
                        // -1.0 and AssetAttr(). Each of the three rules fills the slot under test
                        // with the candidate and puts VI.Any in the slots it leaves open.
                        return FlushAttr(this.InstantiateWrapper()[VI.CoilType].AsId, VI.Any, caller, -1.0,
                                              this.AssetAttr());
                    }
                case VI.FinType:
                    {
                        return FlushAttr(this.InstantiateWrapper()[VI.CoilType].AsId, caller,
                                              this.InstantiateWrapper()[VI.FinMaterial].AsId, -1.0, this.AssetAttr());
                    }
                case VI.CoilType:
                    {
                        // The FlushAttr result applies to every coil type. The cases below add
                        // conditions for single tube sizes, and FiveEighths and any unlisted size
                        // rely on FlushAttr alone.
                        bool autoc = FlushAttr(caller, VI.Any, VI.Any, -1.0, this.AssetAttr());
                        switch (caller)
                        {
                            case VI.FiveSixteenths:
                                {
                                    return (autoc && this.CallWrapper());
                                }
                            case VI.ThreeEighths:
                                {
                                    return ((autoc && !this.RevertWrapper()) &&
                                            (this.InstantiateWrapper()[VI.Application].AsId != VI.Desaturation));
                                }
                            case VI.OneHalf:
                                {
                                    return (autoc && !this.RevertWrapper());
                                }
                            case VI.OneInch:
                                {
                                    return (autoc &&
                                            (this.InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing));
                                }
                        }
                        return autoc;
                    }
                case VI.TubeInterior:
                    {
                        // Smooth is always allowed. Other interiors need either a FiveSixteenths
                        // coil, or CallWrapper() with a ThreeEighths coil for which InvokeInfo
                        // accepts the wall thickness against 0.016 with 0.0001.
                        return (((caller == VI.Smooth) || (this.CallWrapper() &&
                                                           ((this.InstantiateWrapper()[VI.CoilType].AsId ==
                                                             VI.ThreeEighths) &&
                                                            EventTestStatus.InvokeInfo(
                                                                this.InstantiateWrapper()[VI.TubeWallThickness].
                                                                    AsDouble, 0.016, 0.0001)))) ||
                                (this.InstantiateWrapper()[VI.CoilType].AsId == VI.FiveSixteenths));
                    }
                case VI.Turbulators:
                    {
                        return ((caller == VI.No) ||
                                (this.InstantiateWrapper()[VI.CoilType].AsId == VI.FiveEighths));
                    }
                case VI.Connections:
                    {
                        // When any of these three flags is set, only SameEnd, OppositeEnd or
                        // DualSupply pass the equality below. When none is set, only values
                        // outside that list pass.
                        bool tagm = (this.RevertWrapper() || this._InterceptorMapping) || this._SchemaMapping;
                        // StandardSteam also rejects DualSupply. For example, with no flag set, a
                        // Desaturation application and SameEndOnly, the list test gives false ==
                        // false, the steam test passes, and the value is allowed.
                        if ((tagm == ValueId.InArray(caller, new VI[] {
                                                                          VI.SameEnd,
                                                                          VI.OppositeEnd,
                                                                          VI.DualSupply
                                                                      })) &&
                            ((this.InstantiateWrapper()[VI.Application].AsId != VI.StandardSteam) ||
                             (caller != VI.DualSupply)))
                        {
                            // A Desaturation application accepts only SameEndOnly at this point.
                            return ((this.InstantiateWrapper()[VI.Application].AsId != VI.Desaturation) ||
                                    (caller == VI.SameEndOnly));
                        }
                        return false;
                    }
                case VI.ConnectionType:
                    {
                        // Sweat is always offered, and other types only when CallWrapper() is
                        // false.
                        return ((caller == VI.Sweat) || !this.CallWrapper());
                    }
                case VI.ConnectionMaterial:
                    {
                        // This steam check comes first, so for a SteamDistributing coil over 36 in
                        // FinHeight with Mpt connections it replaces the type switch below and
                        // rejects only Brass.
                        if ((((this.InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing) &&
                              (this.InstantiateWrapper()[VI.FinHeight].AsDouble > 36.0)) &&
                             (this.InstantiateWrapper()[VI.ConnectionType].AsId == VI.Mpt)))
                        {
                            return (caller != VI.Brass);
                        }
                        switch (this.InstantiateWrapper()[VI.ConnectionType].AsId)
                        {
                            case VI.Sweat:
                            case VI.Fpt:
                                {
                                    return (caller == VI.Copper);
                                }
                            case VI.Victaulic:
                                {
                                    return (caller == VI.Steel);
                                }
                        }
                        // For other connection types, Steel and Brass need ConnectMapping() once
                        // UpdateWrapper(50, true) holds.
                        if (this.UpdateWrapper(50, true))
                        {
                            return (this.ConnectMapping() || ((caller != VI.Steel) && (caller != VI.Brass)));
                        }
                        return true;
                    }
                case VI.Split:
                    {
                        // UpdateWrapper runs on its own line, so it is called even when
                        // NumberOfCircuits is already positive. FFU is true when circuits are set
                        // or that test holds.
                        bool bownd = this.UpdateWrapper(50, true);
                        bool FFU = this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt > 0 || bownd;
                        return PredicateRepository.LogoutAdvisor(caller, this.InstantiateWrapper()[VI.Application].AsId,
                                                                 bownd, this.ConnectMapping(), FFU, this.GetMapping(true));
                    }
                case VI.IntertwineStyle:
                    {
                        // The intertwined tags (2, 3, 5 and 6) allow any intertwine style, and
                        // every other tag allows only Normal.
                        switch (this.InterruptMapping())
                        {
                            case InterpreterIssuerConsumer.TagMapping.DenyAll:
                            case InterpreterIssuerConsumer.TagMapping.DenyOrientationOnly:
                            case InterpreterIssuerConsumer.TagMapping.OppositeEnd:
                            case InterpreterIssuerConsumer.TagMapping.Reserved:
                                {
                                    return true;
                                }
                        }
                        return (caller == VI.Normal);
                    }
                case VI.Casing:
                    {
                        // When AddMapping() is true, the final return limits the casing to
                        // StandardBooster or SlipAndDrive.
                        if (!this.AddMapping())
                        {
                            VI autom = caller;
                            if (autom != VI.Pitched)
                            {
                                // These two casings are offered only for chilled-water,
                                // desaturation, hot-water and standard-steam applications, and
                                // casings other than Pitched are always allowed.
                                if (autom == VI.SlipAndDrive || autom == VI.StandardBooster)
                                {
                                    return ValueId.InArray(this.InstantiateWrapper()[VI.Application].AsId, new VI[] {
                                                                                                                        VI.
                                                                                                                            ChilledWater,
                                                                                                                        VI.
                                                                                                                            Desaturation,
                                                                                                                        VI.
                                                                                                                            HotWater,
                                                                                                                        VI.
                                                                                                                            StandardSteam
                                                                                                                    });
                                }
                                return true;
                            }
                            // Pitched is allowed for SteamDistributing. Otherwise it needs
                            // StandardSteam with OppositeEnd connections and ViewMapping() false.
                            if (this.InstantiateWrapper()[VI.Application].AsId != VI.SteamDistributing)
                            {
                                return ((this.InstantiateWrapper()[VI.Application].AsId == VI.StandardSteam) &&
                                        (this.InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd) &&
                                        !this.ViewMapping());
                            }
                            return true;
                        }
                        return ValueId.InArray(caller, new VI[] {
                                                                    VI.StandardBooster,
                                                                    VI.SlipAndDrive
                                                                });
                    }
                case VI.CasingMaterial:
                    {
                        // This rule reads the input it governs, so PointZeroSixThickCopper can be
                        // kept when it is already selected but cannot be newly chosen.
                        return ((caller != VI.PointZeroSixThickCopper) ||
                                (this.InstantiateWrapper()[VI.CasingMaterial].AsId ==
                                 VI.PointZeroSixThickCopper));
                    }
                case VI.Header:
                    {
                        // When DeleteMapping() is false, Standard is the only header.
                        if (this.DeleteMapping())
                        {
                            // Without UpdateWrapper(50, true), or with RevertWrapper(), every
                            // header is allowed.
                            if (!this.UpdateWrapper(50, true) || this.RevertWrapper())
                            {
                                return true;
                            }
                            if (caller == VI.Collection)
                            {
                                // Collection needs hot water, no AddMapping(), fewer than 3 rows,
                                // GetMapping(true) of 3 or more, and StopMapping above 0.249999,
                                // so a result of exactly 0.25 passes.
                                return (((this.InstantiateWrapper()[VI.Application].AsId == VI.HotWater) &&
                                         (!this.AddMapping() && (this.InstantiateWrapper()[VI.Rows].AsInt < 3))) &&
                                        ((this.GetMapping(true) >= 3) &&
                                         (StopMapping(this.InstantiateWrapper()[VI.CoilType].AsId,
                                                           this.GetMapping(true),
                                                           this.InstantiateWrapper()[VI.FinHeight].AsDouble,
                                                           this.LogoutFilter()) > 0.249999)));
                            }
                            // Unless AddMapping() is true, an InvokeMapping() of true allows only
                            // None, and false allows every header except None.
                            return (this.AddMapping() ||
                                    (this.InvokeMapping() == (caller == VI.None)));
                        }
                        return (caller == VI.Standard);
                    }
                case VI.ConnectionHand:
                    {
                        if (this.AddMapping())
                        {
                            // With AddMapping() true, only Right is allowed.
                            return (caller == VI.Right);
                        }
                        // Universal needs CancelFilter() or a Desaturation application.
                        // ToBeDetermined, like the copper casing, is allowed only when it is
                        // already the current value.
                        return ((caller != VI.Universal) || this.CancelFilter() ||
                                (this.InstantiateWrapper()[VI.Application].AsId == VI.Desaturation)) &&
                               ((caller != VI.ToBeDetermined) ||
                                (this.InstantiateWrapper()[VI.ConnectionHand].AsId == VI.ToBeDetermined));
                    }
                case VI.RightAngleConnections:
                    {
                        // None is always allowed, and the whole rule applies only while
                        // UpdateWrapper(50, true) holds.
                        if (this.UpdateWrapper(50, true))
                        {
                            if (caller != VI.None)
                            {
                                // Any other value needs a non-Universal hand and a header.
                                // DualSupply connections also need ViewMapping().
                                if ((this.InstantiateWrapper()[VI.ConnectionHand].AsId != VI.Universal) &&
                                    ((this.InstantiateWrapper()[VI.Header].AsId != VI.None) &&
                                     ((this.InstantiateWrapper()[VI.Connections].AsId != VI.DualSupply) ||
                                      this.ViewMapping())))
                                {
                                    // SameEnd connections, or ViewMapping() true, then restrict
                                    // the value to SteamDistributing applications.
                                    if ((this.InstantiateWrapper()[VI.Connections].AsId == VI.SameEnd) ||
                                        this.ViewMapping())
                                    {
                                        return (this.InstantiateWrapper()[VI.Application].AsId ==
                                                VI.SteamDistributing);
                                    }
                                    return true;
                                }
                                return false;
                            }
                            return true;
                        }
                        return true;
                    }
                case VI.CustomizeDimensions:
                    {
                        // Yes is refused while AddMapping() is true, and No is always allowed.
                        return ((caller == VI.No) || !this.AddMapping());
                    }
                case VI.VentDrainType:
                    {
                        if (this.UpdateWrapper(50, true))
                        {
                            // Under UpdateWrapper(50, true), only None is allowed unless
                            // ConnectMapping() is true.
                            return ((caller == VI.None) || this.ConnectMapping());
                        }
                        return true;
                    }
                case VI.CabinetMaterial:
                    {
                        // Painted and caulked cabinets allow only GalvanizedSteel.
                        return ((this.InstantiateWrapper()[VI.PaintedAndCaulked].AsId != VI.Yes) ||
                                (caller == VI.GalvanizedSteel));
                    }
                case VI.AllowTripodCircuiting:
                case VI.AutoSelectSubcooler:
                    {
                        // No is always allowed, and the other values only when InterruptValue() is
                        // true.
                        return ((caller == VI.No) || this.InterruptValue());
                    }
                case VI.DistributorExtension:
                    {
                        // Only a direct-expansion coil whose nitrogen charge is not No is limited,
                        // and for it Yes is the only value.
                        return (((caller == VI.Yes) || (this.InstantiateWrapper()[VI.NitrogenCharge].AsId ==
                                                        VI.No)) ||
                                (this.InstantiateWrapper()[VI.Application].AsId != VI.DirectExpansion));
                    }
            }
            // Inputs without a case here are judged by the base class.
            return base.CheckChoiceRule(init, caller);
        }
        public override bool Validate(out string value)
        {
            // Each check stops the chain when it fails, so value holds the message from the first
            // failing step, or from the Multiplier check when all pass.
            bool flag = base.Validate(out value);
            return (((flag && this.CheckRule(VI.Quantity, out value)) &&
                     this.CheckRule(VI.Multiplier, out value)));
        }
        public override void BeforeValidateAllRules(bool setinit)
        {
            // The fin height is trimmed only when InvokeInfo accepts the coil type's CallMapping
            // value against 1.25 with 0.0.
            double autom = CallMapping(this.InstantiateWrapper()[VI.CoilType].AsId);
            if (EventTestStatus.InvokeInfo(autom, 1.25, 0.0))
            {
                double daysInFinancialYear = this.InstantiateWrapper()[VI.FinHeight].AsDouble;
                // Keeps only the fractional part of the height, so 30.3 leaves about 0.3.
                daysInFinancialYear -= Math.Truncate(daysInFinancialYear);
                if (EventTestStatus.InvokeInfo(daysInFinancialYear, 0.8, 0.0) || EventTestStatus.InvokeInfo(daysInFinancialYear, 0.3, 0.0))
                {
                    // When a fraction test passes, 0.05 comes off the height, so 30.3 becomes
                    // 30.25 and 36.8 becomes 36.75.
                    this.InstantiateWrapper()[VI.FinHeight].AsDouble = this.InstantiateWrapper()[VI.FinHeight].AsDouble - 0.05;
                }
            }
        }
    }
}
