/*
 * Supplies the choice lists, choice rules, input checks, null permissions, load defaults and
 * rating notes for a coil candidate, all reading and writing the values held by
 * InstantiateWrapper() indexed by VI. FillChoiceList appends option strings for one field, in some
 * cases by trying candidate counts through ValidateFilter and keeping those it accepts.
 * CheckChoiceRule and CheckRule apply local rules first and consult the table rules of
 * AssetMapping() or ReadFilter() only for fields that pass DeleteException against
 * ComputeInvocation(). CheckRule works in stages: base rules, table rules, single-field checks,
 * then cross-field checks, returning at the first failure with the message in second. LoginFilter
 * assembles RatingNotes from several conditions and also sets the Dehumidifying choice on the
 * AssetMapping() object.
 */
#region Using Directives
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Rules;
using SelneRo.Candidates;
using SelneRo.Listeners;
using SelneRo.Maps;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using SelneRo.Serialization;
using SelneRo.States;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace SelneRo.Identifiers
{
    /// <summary>
    /// Summary description for PrinterID.
    /// </summary>
    public partial class PrinterID : QueueInvocationCandidate
    {
        #region Public Methods

        /// <summary>
        /// The base list is filled first and the cases below only append to it. Fields not listed
        /// here get nothing beyond what the base adds.
        /// </summary>
        public override void FillChoiceList(VI asset, Select.General.Measure.System selection, List<string> control, ref bool init)
        {
            base.FillChoiceList(asset, selection, control, ref init);

            // Example: GetTubesHighInput() 20 and LogoutFilter() 4 give tubesYield 16 and
            // tubesMedium 32.
            int tubesYield = GetTubesHighInput() - LogoutFilter();
            int tubesMedium = tubesYield * 2; 

            switch (asset)
            {
                case VI.PassesAfterTripod:
                    control.Add(ImporterMessageConfig.InvokeGlobal(280));
                    // Integer division. With tubesYield 16 and Rows 4: (64 - 4) / 2 = 30 pass
                    // counts to try. A result of zero or less skips the loop, leaving only the
                    // header text added above.
                    int passes = (tubesYield * InstantiateWrapper()[VI.Rows].AsInt - 4) / 2;

                    // Called once before any ValidateFilter call in this case, with the current
                    // Rows and LogoutFilter() values.
                    ReflectFilter(InstantiateWrapper(), InstantiateWrapper()[VI.Rows].AsInt, 
                        LogoutFilter(), true);
                    // For each pass count i, the inner loop tries each j from 1 to tubesMedium.
                    // The break leaves only the inner loop, so each i is added at most once and
                    // the list stays in ascending order.
                    for (int i = 1; i <= passes; i++)
                        for (int j = 1; j <= tubesMedium; j++)
                        {
                             // The two connection flags are whether Connections is SameEndOnly or
                             // SameEnd, and whether it is OppositeEnd. The status from the out
                             // parameter is not used.
                             if (ValidateFilter(InstantiateWrapper()[VI.Application].AsId, 
                                GetTubesHighInput(), InstantiateWrapper()[VI.Rows].AsInt, 
                                CheckFilter(), j, i, ValueId.InArray(
                                    InstantiateWrapper()[VI.Connections].AsId, VI.SameEndOnly, VI.SameEnd), 
                                InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, 
                                out ListenerTaskMock status))
                            {
                                control.Add(i.ToString());
                                break;
                            }
                        }
                    break;

                case VI.FinAndTubeDesign:
                    // This case offers a single fixed message string.
                    control.Add(ImporterMessageConfig.InvokeGlobal(3040));
                    break;

                case VI.FinHeight:
                    // Choices for this field come entirely from RemoveFilter.
                    RemoveFilter(selection, control);
                    break;

                case VI.NumberOfCircuits:
                    // Zero is offered as a circuit count only when TestWrapper() is false.
                    List<int> circuits = new List<int>();
                    if (!TestWrapper())
                        circuits.Add(0);
     
                    ReflectFilter(InstantiateWrapper(), InstantiateWrapper()[VI.Rows].AsInt,
                        LogoutFilter(), true);
                    
                    // Unlike the pass case, the bound is twice the raw tubes-high input and the
                    // pass count is fixed to CalculateFilter(). The accepted counts are formatted
                    // by the serializer stored under this field, which must be a
                    // DescriptorMappingSerializer or the cast throws.
                    for (int n = 1; n <= GetTubesHighInput() * 2; n++)
                    {
                        if (ValidateFilter(InstantiateWrapper()[VI.Application].AsId,
                        GetTubesHighInput(), InstantiateWrapper()[VI.Rows].AsInt, CheckFilter(),
                       n, CalculateFilter(), 
                        ValueId.InArray(InstantiateWrapper()[VI.Connections].AsId, VI.SameEndOnly, 
                        VI.SameEnd), InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd,
                        out ListenerTaskMock v))
                        circuits.Add(n);
                    }

                    ((DescriptorMappingSerializer)InstantiateWrapper()[asset]).FormatChoices(
                        control, selection, circuits.ToArray());
                    break;

                case VI.SubcoolerTubesInFace:
                    // Offers 0 up to one less than tubes high. Example: 20 tubes gives "0" through
                    // "19".
                    for (int n = 0; n < GetTubesHighInput(); n++)
                        control.Add(n.ToString());
                    break;

                case VI.SubcoolerNumberOfPasses:
                    // Example: Size Specify, Rows 4 and LogoutFilter() 2 give 8. Otherwise 12 is
                    // used, the largest Rows value CheckRule accepts.
                    int maxPasses;
                    if (InstantiateWrapper()[VI.Size].AsId == VI.Specify)
                        maxPasses = InstantiateWrapper()[VI.Rows].AsInt * LogoutFilter();
                    else
                        maxPasses = 12 * LogoutFilter();
                    for (int n = 0; n <= maxPasses; n++)
                    {
                        // With Connections set to Any every count from 0 up is offered; otherwise
                        // only even counts, so a limit of 8 gives 0, 2, 4, 6, 8.
                        if (InstantiateWrapper()[VI.Connections].AsId == VI.Any || n % 2 == 0)
                            control.Add(n.ToString());
                    }
                    break;

                case VI.SubcoolerPressureDrop:
                    // No options are added for this field.
                    break;
            }
        }

        /// <summary>
        /// Local rules decide first; the table rule can only turn an allowed token into a rejected
        /// one.
        /// </summary>
        public override bool CheckChoiceRule(VI value, VI token)
        {
            bool retVal = false;

            switch (value)
            {
                case VI.Application:
                    retVal = true;
                    break;

                case VI.Connections:
                    // A connection token is allowed when RevertWrapper() equals the
                    // DeleteException result for that token against SameEnd, OppositeEnd and
                    // DualSupply.
                    retVal = RevertWrapper() == SerializerWrapperMap.DeleteException(token, 
                        new VI[] { VI.SameEnd, VI.OppositeEnd, VI.DualSupply });
                    break;

                case VI.Size:
                    // && binds tighter than ||: Specify is always allowed, and any other size
                    // token only when TestWrapper() is false and Correlation is known.
                    retVal = token == VI.Specify || !TestWrapper() && 
                        InstantiateWrapper()[VI.Correlation].AsId != VI.Unknown;
                    break;
                    
                default:
                    retVal = base.CheckChoiceRule(value, token);
                    break;
            }
            //Check the Table Rules next
            if (!retVal) return retVal;

            // The table rule applies only to fields for which DeleteException against
            // ComputeInvocation() holds; for the others the local result stands.
            if (SerializerWrapperMap.DeleteException(value, ReadFilter().ComputeInvocation()))
                retVal = AssetMapping().CheckChoiceRule(value, token);

            return retVal;
        }

        public override bool CheckRule(VI token, out string second)
        {
            // Each stage runs only if the previous one passed, so second holds the message of the
            // first failing check.
            bool retVal = base.CheckRule(token, out second);
            if (!retVal) return retVal;

            if (SerializerWrapperMap.DeleteException(token, ReadFilter().ComputeInvocation()))
            {
                // PrintWrapper runs before the table check, right before ReadFilter().CheckRule is
                // called.
                PrintWrapper();
                retVal = ReadFilter().CheckRule(token, out second);
            }
            if (!retVal) return retVal;

            // Single-field checks. Gt 0 requires a strictly positive value, Ge 0 allows zero, and
            // InsertTest gives an inclusive range. A field with no case here keeps its earlier
            // result.
            switch (token)
            {
                case VI.AirFlow:
                case VI.AirsideHeatTransferFactor:
                case VI.BarometricPressure:
                case VI.FaceVelocity:
                case VI.FinLength:
                case VI.FinSpacing:
                case VI.FinThickness:
                case VI.FluidDensity:
                case VI.FluidSpecificHeat:
                case VI.FluidThermalConductivity:
                case VI.FluidTubeWallViscosity:
                case VI.FluidViscosity:
                case VI.RefHeatTransferFactor:
                case VI.RefPressureDropFactor:
                case VI.TubeWallThickness:
                    retVal = InstantiateWrapper()[token].LoginTest(CompareOp.Gt, 0, out second);
                    break;

                case VI.CoilsPerBank:
                    retVal = InstantiateWrapper()[token].CountTest(CompareOp.Gt, 0, out second);
                    break;

                case VI.FinHeight:
                    retVal = InstantiateWrapper()[token].LoginTest(CompareOp.Gt, 0, out second);
                    break;

                case VI.ReturnConnSize:
                case VI.SupplyConnSize:
                    // Connection sizes may be zero only when TestWrapper() is false, the same
                    // condition under which AllowNull lets them be empty.
                    if (TestWrapper())
                        retVal = InstantiateWrapper()[token].LoginTest(CompareOp.Gt, 0, out second);
                    else
                        retVal = InstantiateWrapper()[token].LoginTest(CompareOp.Ge, 0, out second);
                    break;

                case VI.FluidFlowRate:
                case VI.FluidDeltaTemp:
                case VI.SubcoolerNumberOfPasses:
                case VI.SubcoolerTubesInFace:
                case VI.Superheat:
                case VI.TubesHigh:
                    retVal = InstantiateWrapper()[token].CountTest(CompareOp.Ge, 0, out second);
                    break;

                case VI.SteamPressure:
                    retVal = InstantiateWrapper()[token].InsertTest(1, 250, out second);
                    break;

                case VI.Rows:
                    retVal = InstantiateWrapper()[token].InsertTest(1, 12, out second);
                    break;

                case VI.Quantity:
                    // CoilsPerBank is tested first, so the modulo never divides by zero. Example:
                    // CoilsPerBank 3 and Quantity 7 leave remainder 1, which fails, and the
                    // message is filled with 3, 6 and 9.
                    retVal = InstantiateWrapper()[VI.CoilsPerBank].AsInt > 0 && 
                        InstantiateWrapper()[VI.Quantity].AsInt % 
                        InstantiateWrapper()[VI.CoilsPerBank].AsInt == 0;
                    if (!retVal)
                        second = String.Format(ImporterMessageConfig.InvokeGlobal(18038), 
                            InstantiateWrapper()[VI.CoilsPerBank].AsInt, 
                            InstantiateWrapper()[VI.CoilsPerBank].AsInt * 2, 
                            InstantiateWrapper()[VI.CoilsPerBank].AsInt * 3);
                    break;

                case VI.Altitude:
                    retVal = InstantiateWrapper()[token].InsertTest(-1500, 10000, out second);
                    break;

                case VI.FluidConc:
                    retVal = InstantiateWrapper()[token].InsertTest(10, 90, out second);
                    break;

                case VI.EnteringDryBulb:
                case VI.EnteringWetBulb:
                    // The dry bulb must not be below the wet bulb, checked only when SortWrapper()
                    // is true.
                    if (SortWrapper())
                        retVal = InstantiateWrapper()[VI.EnteringDryBulb].CloneTest(CompareOp.Ge, 
                            VI.EnteringWetBulb, out second);
                    break;

                case VI.SuctionTemp:
                case VI.LiquidTemp:
                    retVal = InstantiateWrapper()[VI.LiquidTemp].CloneTest(CompareOp.Ge, 
                        VI.SuctionTemp, out second);
                    break;

                case VI.FluidFoulingFactor:
                    retVal = InstantiateWrapper()[token].InsertTest(0, 0.01d, out second);
                    break;

                case VI.AirFoulingFactor:
                    retVal = InstantiateWrapper()[token].InsertTest(0, 0.1d, out second);
                    break;

                case VI.EnteringRelativeHumidity:
                    retVal = InstantiateWrapper()[token].InsertTest(0, 100, out second);
                    break;

                case VI.Size:
                    // When ComputeWrapper() is false, Size fails if either the selection rows or
                    // the selection fin spacings report a zero specification. Both entries must be
                    // MethodTestStatus for the casts to succeed.
                    if (!ComputeWrapper())
                    {
                        if (((MethodTestStatus)AssetMapping().InstantiateWrapper()[VI.SelectionRows]).CheckSpecification() == 0 ||
                            ((MethodTestStatus)AssetMapping().InstantiateWrapper()[VI.SelectionFinSpacings]).CheckSpecification() == 0)
                        {
                            retVal = false;
                            second = ImporterMessageConfig.InvokeGlobal(18230);
                        }
                    }
                    break;

                case VI.TargetCapacity:
                case VI.TargetLeavingDryBulb:
                case VI.TargetLeavingWetBulb:
                    // When SortWrapper() is true, capacity is tested together with both leaving
                    // temperatures; otherwise only with the leaving dry bulb.
                    if (SortWrapper())
                        retVal = InstantiateWrapper()[VI.TargetCapacity].QueryTest(
                            new VI[]{VI.TargetLeavingDryBulb, VI.TargetLeavingWetBulb}, 
                            false, out second);
                    else
                    {
                        retVal = InstantiateWrapper()[VI.TargetCapacity].ManageTest(
                            VI.TargetLeavingDryBulb, false, out second);
                    }
                    break;
            }

            // Cross-field checks run only after the single-field check of this token passed. A
            // token listed in both switches gets both checks.
            if (!retVal) return retVal;

            switch (token)
            {
                case VI.EnteringDryBulb:
                case VI.EnteringFluidTemp:
                case VI.SuctionTemp:
                    // When VisitWrapper() is true, suction must be below entering dry bulb, and
                    // the break skips the application-based fluid checks.
                    if (VisitWrapper())
                    {
                        retVal = InstantiateWrapper()[VI.SuctionTemp].CloneTest(
                            CompareOp.Lt, VI.EnteringDryBulb, out second);
                        break; 
                    }

                    // Hot water applications need fluid warmer than the entering air, and cold or
                    // chilled water applications need it cooler. Other applications leave the
                    // result unchanged.
                    if (InstantiateWrapper()[VI.Application].AsId == VI.HotWater || 
                        InstantiateWrapper()[VI.Application].AsId == VI.HotWaterBooster)
                        retVal = InstantiateWrapper()[VI.EnteringFluidTemp].CloneTest(
                            CompareOp.Gt, VI.EnteringDryBulb, out second);
                    else if (InstantiateWrapper()[VI.Application].AsId == VI.ColdWater || 
                        InstantiateWrapper()[VI.Application].AsId == VI.ChilledWater)
                        retVal = InstantiateWrapper()[VI.EnteringFluidTemp].CloneTest(
                            CompareOp.Lt, VI.EnteringDryBulb, out second);
                    break;

                case VI.BarometricPressure:
                case VI.Altitude:
                    // These paired checks run only when TestWrapper() is false. The boolean passed
                    // to ManageTest is false for some pairs and true for others.
                    if (!TestWrapper())
                        retVal = InstantiateWrapper()[VI.Altitude].ManageTest(
                            VI.BarometricPressure, false, out second);
                    break;

                case VI.FluidFlowRate:
                case VI.FluidDeltaTemp:
                    if (!TestWrapper())
                        retVal = InstantiateWrapper()[VI.FluidDeltaTemp].ManageTest(
                            VI.FluidFlowRate, true, out second);
                    break;

                case VI.AirFlow:
                case VI.FaceVelocity:
                    if (!TestWrapper())
                        retVal = InstantiateWrapper()[VI.AirFlow].ManageTest(
                            VI.FaceVelocity, true, out second);
                    break;

                case VI.SubcoolerNumberOfPasses:
                case VI.SubcoolerTubesInFace:
                    // Exclusive or: the subcooler is valid only when both values are zero or both
                    // are positive. Example: 4 tubes in face with 0 passes fails.
                    if (InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt > 0 ^
                            InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt > 0)
                    {
                        retVal = false;
                        second = ImporterMessageConfig.InvokeGlobal(18596);
                    }
                    break;

                case VI.SteamPressure:
                case VI.SteamTemp:
                    if (!TestWrapper())
                        retVal = InstantiateWrapper()[VI.SteamPressure].ManageTest(
                            VI.SteamTemp, false, out second);
                    break;

                case VI.EnteringRelativeHumidity:
                case VI.EnteringWetBulb:
                    if (!TestWrapper())
                        retVal = InstantiateWrapper()[VI.EnteringWetBulb].ManageTest(
                            VI.EnteringRelativeHumidity, false, out second);
                    break;

                case VI.FinSpacing:
                case VI.FinThickness:
                    // Fails when fin thickness fills the gap implied by spacing. Example:
                    // FinSpacing 10 gives 1/10 - 0.001 = 0.099, so a thickness of 0.1 fails. The
                    // spacing is checked to be positive before the division, and the check applies
                    // only when ComputeWrapper() is true.
                    if (ComputeWrapper() && 
                    InstantiateWrapper()[VI.FinSpacing].AsDouble > 0 &&
                    1 / InstantiateWrapper()[VI.FinSpacing].AsDouble - .001 <=
                    InstantiateWrapper()[VI.FinThickness].AsDouble)
                    {
                        retVal = false;
                        second = ImporterMessageConfig.InvokeGlobal(18802);
                    }
                    break;
                case VI.FinHeight:
                case VI.TubesHigh:
                    // Unlike most pairs, fin height and tubes high are tested together regardless
                    // of TestWrapper().
                    retVal = InstantiateWrapper()[VI.FinHeight].ManageTest(
                        VI.TubesHigh, true, out second);
                    break;
            }

            return retVal;

        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Does nothing in this class; the array is passed by reference so an override can replace
        /// it.
        /// </summary>
        protected virtual void AdjustCalculatedFpdComponents(ref double[] info, double pol, double field) { }

        #endregion

        #region Base Class Overrides

        public override void AfterLoad()
        {
            base.AfterLoad();
            // Runs after the base load and overwrites whatever InputStage held.
            InstantiateWrapper()[VI.InputStage].AsInt = 110;
        }

        /// <summary>
        /// The listed keys may always be empty. Entering temperatures may be empty only when
        /// TestWrapper() is true, and connection sizes only when it is false. All other keys defer
        /// to the base.
        /// </summary>
        public override bool AllowNull(VI key)
        {
            switch (key)
            {
                case VI.AirFlow:
                case VI.FluidFlowRate:
                case VI.AirPressureDropLimit:
                case VI.Altitude:
                case VI.BarometricPressure:
                case VI.EnteringRelativeHumidity:
                case VI.EnteringWetBulb:
                case VI.FaceVelocity:
                case VI.FinHeight:
                case VI.FinSpacingLimit:
                case VI.FluidDeltaTemp:
                case VI.Name:
                case VI.SteamPressure:
                case VI.SteamTemp:
                case VI.TargetCapacity:
                case VI.TargetLeavingDryBulb:
                case VI.TargetLeavingWetBulb:
                case VI.TubesHigh:
                    return true;

                case VI.EnteringDryBulb:
                case VI.EnteringFluidTemp:
                    return TestWrapper();

                case VI.ReturnConnSize:
                case VI.SupplyConnSize:
                    return !TestWrapper();
            }

            return base.AllowNull(key);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// When TestWrapper() is true, the notes are cleared and the dehumidifying choice is left
        /// untouched.
        /// </summary>
        private void LoginFilter()
        {
            if (TestWrapper())
            {
                InstantiateWrapper()[VI.RatingNotes].AsString = "";
                return;
            }

            string second;
            // A true result discards the message text; a false result keeps it as the start of the
            // notes.
            if (ProducerIssuerRule.ReadObserver(InstantiateWrapper(), out second))
                second = "";

            // Dehumidifying mode is written before notes are built, from the same ForgotMapping
            // result used below: a dry rating is not dehumidifying (the design object's choices).
            AssetMapping().InstantiateWrapper()[VI.Dehumidifying].AsId = ForgotMapping() ? 
                VI.No : VI.Yes;

            // Each later note is prefixed with the separator text 18994 and appended to what has
            // been collected so far.
            if (IsFinAndTubeDesignRatingNotesIncluded())
            {
                second = second + ImporterMessageConfig.InvokeGlobal(18994) + 
                        AssetMapping().RevertInvocation();
                second = second.Trim();
            }

            // Added only when ForgotMapping() is false. A value of zero or below selects text
            // 19408, and a value in (0, 2] selects 19396. Example: 1.5 uses 19396 and -0.5 uses
            // 19408.
            if (!ForgotMapping() && _ProducerWrapper <= 2.0)
            {
                second = second.Trim() + ImporterMessageConfig.InvokeGlobal(18994) + 
                    String.Format(ImporterMessageConfig.InvokeGlobal(19002), _ProducerWrapper <= 0 ?
                        ImporterMessageConfig.InvokeGlobal(19408) : 
                        ImporterMessageConfig.InvokeGlobal(19396));
            }

            // Precedence makes this (CancelFilter() && !VerifyWrapper()) || RevertWrapper().
            if (CancelFilter() && !VerifyWrapper() || RevertWrapper())
            {
                // num1 is the smallest of three values. num2 is 0 when RevertWrapper() is true and
                // _PolicyFilter otherwise, and a note is added when num1 is within 2 of num2.
                // Example: num2 5 and num1 6.5 add a note with 19396, while num1 4 uses 19408.
                double num1 = Math.Min(m_ThreadWrapper, Math.Min(_ConsumerWrapper, attrFilter));
                double num2 = RevertWrapper() ? 0.0 : _PolicyFilter;
                if (num1 <= num2 + 2.0)
                    second = second.Trim() + ImporterMessageConfig.InvokeGlobal(18994) +
                        String.Format(ImporterMessageConfig.InvokeGlobal(19422), 
                        RevertWrapper() ? ImporterMessageConfig.InvokeGlobal(19688) : 
                        ImporterMessageConfig.InvokeGlobal(19674), 
                        num1 <= num2 ? ImporterMessageConfig.InvokeGlobal(19408) : 
                        ImporterMessageConfig.InvokeGlobal(19396));
            }

            // The assembled text replaces any earlier RatingNotes, and is empty when no condition
            // applied.
            InstantiateWrapper()[VI.RatingNotes].AsString = second;
        }

        #endregion
    }
}
