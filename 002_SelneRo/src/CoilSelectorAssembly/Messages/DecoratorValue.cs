/*
 * Rates the air side of a fin-and-tube coil from its geometry, air properties and face velocity,
 * producing a Colburn j-factor, a friction factor, an air-side heat transfer coefficient and a
 * pressure drop. The constructor registers the inputs and outputs in the value list from
 * InstantiateWrapper(). DoRate reads them into the protected fields, computes geometry and
 * Reynolds numbers, runs one dry Calc method chosen by correlation and fin profile and optionally
 * a wet one, then writes the results back. Those fields are shared scratch state, so the Calc
 * methods and RevertInvocation's range report depend on DoRate having filled them first.
 */
using System;
using System.Collections.Generic;
using SelneRo.Serialization;
using SelneRo.Select.Values;
using SelneRo.Dispatcher;
using SelneRo.Select.General;
using SelneRo.Listeners;
using SelneRo.Roles;
using SelneRo.States;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo.Select.ProductItems;
using SelneRo.Maps;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Messages 
{
	/// <summary>
	/// Observer subclass for fin-and-tube air-side rating. Every lookup goes through the IValueList
	/// returned by InstantiateWrapper(), keyed by VI ids. The numeric fields at the end of the
	/// class carry values between ReadInputs, the Calc methods and WriteOutputs during one DoRate
	/// call.
	/// </summary>
	[VisitorInvocation("RSFinAndTubeDesign")]
    public class DecoratorValue : Observer
    {
        /// <summary>
        /// Builds the value list in a fixed order: the shared design values first, then the
        /// wet-factor and Reynolds entries, then this class's own air and fin entries. Where a
        /// ParserAttrRole gets a third argument, that number is its default in the first unit
        /// named.
        /// </summary>
        public DecoratorValue() : base()
        {
            MockSerializerStatus.LoginTests();
            // Multiplier on the 0.0051 fin-pitch term of CalcHerringboneWet. At 1.0 that term is
            // used unchanged. The field is public, so callers can alter it between ratings.
            stateAttr = 1.0;
            userValues = new Dictionary<VI, double>();
            // CreateSharedValues is virtual and runs from this constructor. An override therefore
            // executes before any derived constructor body, and cannot rely on fields that body
            // sets.
            CreateSharedValues(InstantiateWrapper());
            PostInvocation(InstantiateWrapper());
            InstantiateWrapper()[VI.ColburnJFactor] = new MockValueDispatcher();
            InstantiateWrapper()[VI.FrictionFactor] = new MockValueDispatcher();
            InstantiateWrapper()[VI.Name] = new PrinterInvocation();
            // The default relative humidity of 0.5 gives the wet-correlation humidity exponent
            // -2*0.5^2 + 3*0.5 = 1.0.
            InstantiateWrapper()[VI.RelativeHumidity] = new MockValueDispatcher(0.5);
            InstantiateWrapper()[VI.AirSpecificHeat] = new ParserAttrRole(
                UM.BtusPerPoundFahrenheit, UM.KiloJoulesPerKilogramKelvin, 0.241);
            InstantiateWrapper()[VI.AirThermalCond] = new ParserAttrRole(UM.BtusPerHourFootFahrenheit, UM.WattsPerMeterKelvin);
            InstantiateWrapper()[VI.EnteringAirDensity] = new ParserAttrRole(UM.PoundsPerCubicFoot,
                UM.KiloGramsPerCubicMeter);
            InstantiateWrapper()[VI.LeavingAirDensity] = new ParserAttrRole(UM.PoundsPerCubicFoot,
                UM.KiloGramsPerCubicMeter);
            InstantiateWrapper()[VI.MeanAirDensity] = new ParserAttrRole(UM.PoundsPerCubicFoot, UM.KiloGramsPerCubicMeter);
            InstantiateWrapper()[VI.AirDynamicViscosity] = new ParserAttrRole(UM.Centipoise, UM.Centipoise);
            InstantiateWrapper()[VI.FinThickness] = new ParserAttrRole(UM.Inches, UM.MilliMeters, 0.0075);
            InstantiateWrapper()[VI.FinPitch] = new ParserAttrRole(UM.Inches, UM.MilliMeters, 0.08779527559055118);
            // The default of two rows steers the single-row versus multi-row branches in CalcFlat
            // and CalcLouver until the user changes it.
            InstantiateWrapper()[VI.Rows] = new DescriptorMappingSerializer(2);
            InstantiateWrapper()[VI.FaceVelocity] = new ParserAttrRole(UM.FeetPerMinute, UM.MetersPerSecond, 500.0);
            // Dehumidifying is a two-choice id value (No or Yes). DoRate, GetVisibleIds and
            // RevertInvocation all compare it against VI.Yes to switch on the wet handling.
            InstantiateWrapper()[VI.Dehumidifying] = new CoilSelectorAssembly.Exceptions.ConfigOrderException(VI.No, VI.Yes);
            InstantiateWrapper()[VI.WetToTotalAreaRatio] = new MockValueDispatcher();
            InstantiateWrapper()[VI.AirPressureDrop] = new ParserAttrRole(UM.InchesWater, UM.Pascals);
            InstantiateWrapper()[VI.MaxAirVelocity] = new ParserAttrRole(UM.FeetPerMinute, UM.MetersPerSecond);
            InstantiateWrapper()[VI.AirsideHeatTransferCoef] = new ParserAttrRole(
                UM.BtusPerHourSquareFootFahrenheit, UM.WattsPerSquareMeterKelvin);
            InstantiateWrapper()[VI.AirPrandtl] = new MockValueDispatcher();
            InstantiateWrapper()[VI.ScriptLog] = new PrinterInvocation();
        }

        /// <summary>
        /// Returning true lets the base Observer run this object inside a calculation loop.
        /// </summary>
        protected override bool IsCalculationLoopAllowed()
        {
            return true;
        }

        /// <summary>
        /// Registers the outputs DoRate writes besides the main results. The two wet factors start
        /// at 1.0, which leaves the dry result unchanged when they are applied. The three Reynolds
        /// entries are filled by WriteIntermediates.
        /// </summary>
        public void PostInvocation(IValueList info)
        {
            info[VI.AirsideHeatTransferWetFactor] = new MockValueDispatcher(1.0);
            info[VI.AirsidePressureDropWetFactor] = new MockValueDispatcher(1.0);
            info[VI.WaffleHeightReynoldsNumber] = new MockValueDispatcher();
            info[VI.TwoTimesFinSpacingReynoldsNumber] = new MockValueDispatcher();
            info[VI.CollarOdReynoldsNumber] = new MockValueDispatcher();
        }
        /// <summary>
        /// Registers the design values shared with other fin-and-tube users: the correlation and
        /// fin-profile choices, the profile geometry with built-in defaults, tube dimensions,
        /// selection lists and the four adjustment factors, which default to 1.0.
        /// </summary>
        public virtual void CreateSharedValues(IValueList info)
        {
            // The first id listed for each choice (Generic here, Herringbone for FinProfile) is
            // presumably its initial selection. Generic makes GetEffectiveCorrelation pick a
            // correlation from the fin profile.
            info[VI.Correlation] = new CoilSelectorAssembly.Exceptions.ConfigOrderException(
                VI.Generic, VI.CCWang, VI.Rich, VI.MirthAndRamadhyani, VI.Custom);
            info[VI.UserCalculation] = new PrinterInvocation();
            info[VI.FinProfile] = new CoilSelectorAssembly.Exceptions.ConfigOrderException(VI.Herringbone,
                VI.Flat, VI.Louver, VI.Slit, VI.SmoothWavyA, VI.SmoothWavyB);
            double waffheight;
            double pattlen;
            // The default-geometry helpers return millimetres, while these entries are stored in
            // inches, so each default is divided by 25.4. For example, a waffle height of 1.4 mm
            // becomes about 0.0551 in.
            GetDefaultHerringboneGeometry(out waffheight, out pattlen);
            info[VI.WaffleHeight] = new ParserAttrRole(UM.Inches, UM.MilliMeters, waffheight / 25.4);
            info[VI.ProjectedFinPatternLength] = new ParserAttrRole(
                UM.Inches, UM.MilliMeters, pattlen / 25.4);
            
            double louv_height;
            double louv_pitch;
            GetDefaultLouverGeometry(out louv_height, out louv_pitch);
            info[VI.LouverHeight] = new ParserAttrRole(UM.Inches, UM.MilliMeters, louv_height / 25.4);
            info[VI.LouverPitch] = new ParserAttrRole(UM.Inches, UM.MilliMeters, louv_pitch / 25.4);
            double sh_height;
            double sh_width;
            int numslits;
            GetDefaultSlitGeometry(out sh_height, out sh_width, out numslits);
            info[VI.SlitHeight] = new ParserAttrRole(UM.Inches, UM.MilliMeters, sh_height / 25.4);
            info[VI.SlitWidth] = new ParserAttrRole(
                UM.Inches, UM.MilliMeters, sh_width / 25.4);
            info[VI.NumberOfSlitsPerRow] = new DescriptorMappingSerializer(numslits);
            info[VI.TubeOutsideDiameter] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            info[VI.TransverseTubePitch] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            info[VI.LongitudinalTubePitch] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            info[VI.SelectionRowsTemplate] = new DescriptorMappingSerializer();
            // Each selection list is tied to its template entry: SelectionRows to the integer
            // template above it and SelectionFinSpacings to the fins-per-length template.
            // CheckRule requires both templates to be greater than zero.
            info[VI.SelectionRows] = new MethodTestStatus(VI.SelectionRowsTemplate);
            info[VI.SelectionFinSpacingsTemplate] = new ParserAttrRole(UM.FinsPerInch, UM.FinsPerCentimeter);
            info[VI.SelectionFinSpacings] = new MethodTestStatus(VI.SelectionFinSpacingsTemplate);
            // Smooth is the only tube-interior choice offered.
            info[VI.TubeInterior] = new CoilSelectorAssembly.Exceptions.ConfigOrderException(VI.Smooth);
            info[VI.AirsideHeatTransferFactor] = new MockValueDispatcher(1.0);
            info[VI.AirsidePressureDropFactor] = new MockValueDispatcher(1.0);
            info[VI.InTubeHeatTransferFactor] = new MockValueDispatcher(1.0);
            info[VI.InTubePressureDropFactor] = new MockValueDispatcher(1.0);
        }

        /// <summary>
        /// Hands the base class a fixed identifier through ReflectWatcher. Nothing else in this
        /// class reads it.
        /// </summary>
        protected override void RequestHashBCoef()
        {
            ReflectWatcher(402255421U);
        }
        /// <summary>
        /// Only Name may be left null here; every other id defers to the base rule.
        /// </summary>
        public override bool AllowNull(VI param)
        {
            switch (param)
            {
                case VI.Name:
                    return true;
            }
            return base.AllowNull(param);
        }

        public override VI[] GetInputGroupIds()
        {
            return new VI[] { VI.FinAndTubeDesign };
        }
        /// <summary>
        /// For the single FinAndTubeDesign group, lists Name first and then the shared design ids
        /// from ComputeInvocation. Other groups fall through to the base class.
        /// </summary>
        public override VI[] GetInputIdsByGroupId(VI item)
        {
            switch (item)
            {
                case VI.FinAndTubeDesign:
                    HelperTokenConfig helper = new HelperTokenConfig(VI.Name);
                    helper.AddRange(ComputeInvocation());
                    return helper.CollectTest();
            }
            return base.GetInputIdsByGroupId(item);
        }

        /// <summary>
        /// Resolves Generic to a concrete correlation from the fin profile. Flat, Herringbone,
        /// Louver and Slit map to CCWang, and both smooth-wavy profiles map to MirthAndRamadhyani.
        /// Any other correlation choice is returned unchanged, so Rich and Custom pass straight
        /// through. CalcFlat, CalcFlatWet and RevertInvocation switch on this result.
        /// </summary>
        private VI GetEffectiveCorrelation()
        {
            VI correlation = InstantiateWrapper()[VI.Correlation].AsId;
            if (correlation == VI.Generic)
            {
                switch (InstantiateWrapper()[VI.FinProfile].AsId)
                {
                    case VI.Flat:
                        correlation = VI.CCWang;
                        break;
                    case VI.Herringbone:
                    case VI.Louver:
                    case VI.Slit:
                        correlation = VI.CCWang;
                        break;
                    case VI.SmoothWavyA:
                    case VI.SmoothWavyB:
                        correlation = VI.MirthAndRamadhyani;
                        break;
                    default:
                        // A fin profile outside the handled set stops the rating, with the
                        // profile's report string placed inside the message.
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(41988) + InstantiateWrapper()[VI.FinProfile].AsReportString + ImporterMessageConfig.InvokeGlobal(42016));
                }
            }
            return correlation;
        }
        private Dictionary<VI, double> ParseUserCalculation(string str)
        {
            // Unit-conversion flag. While it is false, values for unit-bearing entries are
            // converted. A control line can switch it on or off, and the setting applies to every
            // line after it, not to earlier ones.
            bool value = false;
            userValues.Clear();
            foreach (String theitem in StrLib.SplitLines(str))
            {
                String mystr = theitem.Trim();
                // A leading prefix is rewritten to another token before the separator search, so
                // both spellings are then split the same way.
                if (mystr.StartsWith(ImporterMessageConfig.InvokeGlobal(42054)))
                {
                    mystr = mystr.Replace(ImporterMessageConfig.InvokeGlobal(42054), ImporterMessageConfig.InvokeGlobal(42072));
                }
                // The trimmed line is split at the separator position i: the text before it is the
                // key, and the text after it is the number.
                int i = StrLib.Pos(ImporterMessageConfig.InvokeGlobal(42094), mystr);
                if (i >= 0)
                {
                    string sub = StrLib.StrBefore(mystr, i).Trim();
                    string number = StrLib.StrAfter(mystr, i + 1).Trim();
                    // A control key matched case-insensitively against two texts sets or clears
                    // the conversion flag. Any other number after this key leaves the flag as it
                    // was.
                    if (sub.Equals(ImporterMessageConfig.InvokeGlobal(42100), StringComparison.OrdinalIgnoreCase))
                    {
                        if (number.Equals(ImporterMessageConfig.InvokeGlobal(36322), StringComparison.OrdinalIgnoreCase))
                            value = true;
                        else if (number.Equals(ImporterMessageConfig.InvokeGlobal(36296), StringComparison.OrdinalIgnoreCase))
                            value = false;
                    }
                    else if (sub.StartsWith(ImporterMessageConfig.InvokeGlobal(42116)))
                    {
                        // Keeps only the text after a marker and parses it as an XML value-id
                        // name.
                        sub = StrLib.StrAfter(ImporterMessageConfig.InvokeGlobal(1820), sub, 0);
                        VI vi = ValueId.ParseXml(sub);
                        // The id must parse and also be registered in the value list. Otherwise
                        // the rating fails with the offending name in the message.
                        if (vi == VI.None || !InstantiateWrapper().Contains(vi))
                            throw new Exception(ImporterMessageConfig.InvokeGlobal(42134) + sub);
                        userValues[vi] = Convert.ToDouble(number);
                        // When conversion is on and the entry is a ParserAttrRole, the number is
                        // converted from the unit returned by QueryPage to the one from ClonePage.
                        // Plain numeric entries are kept as typed.
                        if (!value && InstantiateWrapper()[vi] is ParserAttrRole)
                        {
                            UM unitFrom = ((ParserAttrRole)InstantiateWrapper()[vi]).QueryPage();
                            UM unitTo = ((ParserAttrRole)InstantiateWrapper()[vi]).ClonePage();
                            userValues[vi] = Measure.Convert(unitFrom, unitTo, userValues[vi]);
                        }
                    }
                }
            }
            return userValues;
        }
        /// <summary>
        /// Custom correlation path. Each of j-factor, heat transfer coefficient, friction factor
        /// and pressure drop takes the user value if present, or otherwise the
        /// EventTestStatus.WriteReg() placeholder that DoRate's Double.IsNaN tests look for. At
        /// least one of j and h, and one of friction and pressure drop, must be given.
        /// </summary>
        protected virtual void CalcCustom()
        {
            Dictionary<VI, double> dictionary = ParseUserCalculation(InstantiateWrapper()[VI.UserCalculation].AsString);
            if (dictionary.ContainsKey(VI.ColburnJFactor))
            {
                colburnJ = dictionary[VI.ColburnJFactor];
            }
            else
            {
                colburnJ = EventTestStatus.WriteReg();
            }
            if (dictionary.ContainsKey(VI.AirsideHeatTransferCoef))
            {
                heatTransferCoef = dictionary[VI.AirsideHeatTransferCoef];
            }
            else
            {
                heatTransferCoef = EventTestStatus.WriteReg();
            }
            if (dictionary.ContainsKey(VI.FrictionFactor))
            {
                frictionFactor = dictionary[VI.FrictionFactor];
            }
            else
            {
                frictionFactor = EventTestStatus.WriteReg();
            }
            if (dictionary.ContainsKey(VI.AirPressureDrop))
            {
                airPressureDrop = dictionary[VI.AirPressureDrop];
                // A user pressure drop with no friction factor back-solves friction through
                // FrictionFromPressureDrop. This relies on CalcGeometry, massFlux and
                // rowLossCoefficient (still 0 on this path) being set earlier in DoRate.
                if (Double.IsNaN(frictionFactor))
                {
                    frictionFactor = FrictionFromPressureDrop(airPressureDrop);
                }
            }
            else
            {
                airPressureDrop = EventTestStatus.WriteReg();
            }
            // User wet factors default to 1.0, so leaving them out gives no wet adjustment. DoRate
            // applies them only when it computes the heat transfer coefficient itself from j.
            if (dictionary.ContainsKey(VI.AirsideHeatTransferWetFactor))
            {
                heatTransferWetFactor = dictionary[VI.AirsideHeatTransferWetFactor];
            }
            else
            {
                heatTransferWetFactor = 1.0;
            }
            if (dictionary.ContainsKey(VI.AirsidePressureDropWetFactor))
            {
                pressureDropWetFactor = dictionary[VI.AirsidePressureDropWetFactor];
            }
            else
            {
                pressureDropWetFactor = 1.0;
            }
            // Rejects input that gives neither heat-transfer quantity, naming both XML ids so the
            // user sees which keys are accepted.
            if (Double.IsNaN(heatTransferCoef) && Double.IsNaN(colburnJ))
            {
                throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(42236), ValueId.ToXml(VI.ColburnJFactor), ValueId.ToXml(VI.AirsideHeatTransferCoef)));
            }
            if (Double.IsNaN(frictionFactor) && Double.IsNaN(airPressureDrop))
            {
                throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(42236), ValueId.ToXml(VI.FrictionFactor), ValueId.ToXml(VI.AirPressureDrop)));
            }
        }
        /// <summary>
        /// Dry flat-fin correlations. CCWang uses a separate j-factor fit for one row and shares
        /// one friction fit for all row counts. Rich computes j and friction from Reynolds scaled
        /// by longitudinalPitch/collarDiameter, and also sets the per-row loss coefficient that
        /// CalcPressureDrop adds. Every other correlation throws.
        /// </summary>
        private void CalcFlat()
        {
            VI correlation = GetEffectiveCorrelation();
            switch (correlation)
            {
                case VI.CCWang:
                    // Single-row coils use the simpler j fit. Its exponents vary with
                    // ln(collarReynolds).
                    if (rows == 1)
                    {
                        double pitchExp = 1.9 - 0.23 * Math.Log(collarReynolds);
                        double finExp = -0.236 + 0.126 * Math.Log(collarReynolds);
                        colburnJ = 0.108 * Math.Pow(collarReynolds, -0.29) * Math.Pow(transversePitch / longitudinalPitch, pitchExp) * Math.Pow(finPitch / collarDiameter, -1.084) * Math.Pow(finPitch / hydraulicDiameter, -0.786) * Math.Pow(finPitch / transversePitch, finExp);
                    }
                    else
                    {
                        // The multi-row exponents divide by ln(collarReynolds). The fit therefore
                        // depends on Re staying well above 1, where the log is zero.
                        double reExp = -0.361 - 0.042 * rows / Math.Log(collarReynolds) + 0.158 * Math.Log(rows * Math.Pow(finPitch / collarDiameter, 0.41));
                        double rowExp = -1.224 - 0.076 * Math.Pow(longitudinalPitch / hydraulicDiameter, 1.42) / Math.Log(collarReynolds);
                        double collarExp = -0.083 + 0.058 * rows / Math.Log(collarReynolds);
                        double hydraulicExp = -5.735 + 1.21 * Math.Log(collarReynolds / rows);
                        colburnJ = 0.086 *
                        Math.Pow(collarReynolds, reExp) * Math.Pow(rows, rowExp) *
                        Math.Pow(finPitch / collarDiameter, collarExp) *
                        Math.Pow(finPitch / hydraulicDiameter, hydraulicExp) *
                        Math.Pow(finPitch / transversePitch, -0.93);
                    }
                    // The friction exponent includes -0.00758/rows, so both row branches flow into
                    // this one friction expression.
                    double frictionReExp = -0.764 + 0.739 * transversePitch / longitudinalPitch + 0.177 * finPitch / collarDiameter - 0.00758 / rows;
                    double frictionPitchExp = -15.689 + 64.021 / Math.Log(collarReynolds);
                    double frictionFinExp = 1.696 - 15.695 / Math.Log(collarReynolds);
                    frictionFactor = 0.0267 *
                        Math.Pow(collarReynolds, frictionReExp) *
                        Math.Pow(transversePitch / longitudinalPitch, frictionPitchExp) *
                        Math.Pow(finPitch / collarDiameter, frictionFinExp);
                    break;

                case VI.Rich:
                    colburnJ =
                        0.195 * Math.Pow(collarReynolds * longitudinalPitch / collarDiameter, -0.35);
                    frictionFactor =
                        1.7 * Math.Pow(collarReynolds * longitudinalPitch / collarDiameter, -0.5);
                    // Rich row-loss term. CalcPressureDrop multiplies it by rows. DoRate resets it
                    // to 0 before dispatch, so only the Rich and smooth-wavy paths add a row loss.
                    rowLossCoefficient = (2.17 / Math.Pow(transversePitch / collarDiameter, 1.08)) -
                        (0.174 * Math.Log(collarReynolds) / Math.Pow(transversePitch / collarDiameter, 1.24));
                    break;

                default:
                    throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(42446), ValueId.GetDescription(correlation)));
            }
        }
        /// <summary>
        /// Wet multipliers for flat fins. CCWang sets both the pressure-drop and heat-transfer wet
        /// factors. Rich sets only a constant pressure-drop factor of 1.5, so its heat-transfer wet
        /// factor stays at the 1.0 set in DoRate. Other correlations throw.
        /// </summary>
        private void CalcFlatWet()
        {
            VI correlation = GetEffectiveCorrelation();
            switch (correlation)
            {
                case VI.CCWang:
                    {
                        double vall;
                        // Outside a transverse/longitudinal pitch ratio of 1.15–1.66 the Reynolds
                        // exponent is fixed at a constant rather than computed. RevertInvocation
                        // reports the same band for wet flat fins.
                        if (transversePitch / longitudinalPitch < 1.15 || transversePitch / longitudinalPitch > 1.66)
                        {
                            vall = 0.111481722;
                        }
                        else
                        {
                            vall = 11.8 - 0.798 * (transversePitch / longitudinalPitch) / Math.Log(transversePitch / longitudinalPitch) - 49.8 * Math.Log(transversePitch / longitudinalPitch) / Math.Pow(transversePitch / longitudinalPitch, 2.0);
                        }
                        double vall2 = -2.45 + 0.303 * Math.Log(collarReynolds) + 378.4 / collarReynolds + 0.022 * rows - 0.11 * relativeHumidity;
                        double vall3 = 0.253 + 7.07 * Math.Pow(transversePitch / collarDiameter, 2.0) * Math.Log(transversePitch / collarDiameter) - 2.6 * Math.Pow(transversePitch / collarDiameter, 3.0);
                        // The fitted product is raised to -2*RH^2 + 3*RH. At RH = 0 the exponent
                        // is 0 and the factor is 1. At RH = 0.5 and RH = 1 it is 1, so the full
                        // fit applies.
                        pressureDropWetFactor = Math.Pow(1.12 * Math.Pow(collarReynolds, vall) * Math.Pow(finPitch / collarDiameter, vall2) * Math.Pow(transversePitch / collarDiameter, vall3), (-2.0 * Math.Pow(relativeHumidity, 2.0) + 3.0 * relativeHumidity));
                        double vall4 = -0.213 + 0.0176 * Math.Log(collarReynolds) + 0.0172 * collarDiameter / finPitch;
                        double vall5 = 0.551 - 2.63 * finPitch / collarDiameter - 0.012 * rows;
                        heatTransferWetFactor = 0.968 * Math.Pow(collarReynolds, vall4) *
                            Math.Pow(finPitch / collarDiameter, vall5);
                        break;
                    }

                case VI.Rich:
                    pressureDropWetFactor = 1.5;
                    break;

                default:
                    throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(42446), ValueId.GetDescription(correlation)));
            }
        }
        /// <summary>
        /// Derives the heat-exchanger geometry for one tube cell per fin pitch from the inputs read
        /// by ReadInputs. For example, OD 9.5 mm, fin thickness 0.25 and fin pitch 2.25 give a
        /// collar of 10 and spacing 2.0. With a transverse pitch of 25 this yields a minimum flow
        /// area of 2*(25-10) = 30 and a contraction ratio of 30/(2.25*25) ≈ 0.533.
        /// </summary>
        private void CalcGeometry()
        {
            coilDepth = rows * longitudinalPitch;
            collarDiameter = tubeOutsideDiameter + 2.0 * finThickness;
            finSpacing = finPitch - finThickness;
            minFlowArea = finSpacing * (transversePitch - collarDiameter);
            // Tube area is the exposed collar surface between fins across all rows. Total area
            // adds both fin faces minus the collar holes.
            tubeArea = collarDiameter * Math.PI * finSpacing * rows;
            totalArea =
                tubeArea + 2.0 * (transversePitch * longitudinalPitch - Math.Pow(collarDiameter / 2.0, 2.0) * Math.PI) * rows;
            contractionRatio = minFlowArea /
                (finPitch * transversePitch);
            // The hydraulic diameter is the usual 4 * flow area * depth / wetted area. The
            // correlations use it in several of their ratios.
            hydraulicDiameter = 4.0 * minFlowArea * coilDepth /
                totalArea;
        }
        /// <summary>
        /// Herringbone dry correlations, with one fit below a collar Reynolds number of 1000 and
        /// another at or above it. Both fits use waffleRatio, the waffle height divided by the
        /// projected pattern length. For the defaults that is 1.4/4.5 ≈ 0.311.
        /// </summary>
        private void CalcHerringbone()
        {
            double waffleRatio = waffleHeight / patternLength;
            if (collarReynolds < 1000.0)
            {
                double jReExp = 0.0045 - 0.491 * Math.Pow(collarReynolds,
                    -0.0316 - 0.0171 * Math.Log(rows * waffleRatio)) *
                    Math.Pow(longitudinalPitch / transversePitch, -0.109 * Math.Log(rows * waffleRatio)) *
                    Math.Pow(collarDiameter / hydraulicDiameter, 0.542 + 0.0471 * rows) * Math.Pow(finSpacing / collarDiameter, 0.984) * Math.Pow(finSpacing / transversePitch, -0.349);
                double vall4 = -2.72 + 6.84 * waffleRatio;
                double vall5 = 2.66 * waffleRatio;
                colburnJ = 0.882 * Math.Pow(collarReynolds, jReExp) *
                        Math.Pow(collarDiameter / hydraulicDiameter, vall4) *
                        Math.Pow(finSpacing / transversePitch, vall5) *
                        Math.Pow(finSpacing / collarDiameter, -1.58) *
                        Math.Pow(waffleRatio, -0.2);
                // Math.Max(0, ln Re - 5.26) keeps the base of the 0.245 power non-negative, since
                // Math.Pow of a negative base with a fractional exponent gives NaN. Below Re ≈
                // e^5.26 ≈ 192.5 the term becomes 0 and drops out.
                double fReExp = -0.574 - 0.137 * Math.Pow(Math.Max(0.0, Math.Log(collarReynolds) - 5.26), 0.245) * Math.Pow(transversePitch / collarDiameter, -0.765) * Math.Pow(collarDiameter / hydraulicDiameter, -0.243) * Math.Pow(finSpacing / hydraulicDiameter, -0.474) * Math.Pow(waffleRatio, -0.217) * Math.Pow(rows, 0.035);
                double spacingExp = -3.05 * waffleRatio;
                double pitchExp = -0.192 * rows;
                double rowExp = -0.646 * waffleRatio;
                frictionFactor = 4.37 * Math.Pow(collarReynolds, fReExp) * Math.Pow(finSpacing / hydraulicDiameter, spacingExp) * Math.Pow(longitudinalPitch / transversePitch, pitchExp) * Math.Pow(collarDiameter / hydraulicDiameter, 0.2054) * Math.Pow(rows, rowExp);
            }
            else
            {
                double localQQQ = -0.0545 - 0.0538 * waffleRatio - 0.302 * Math.Pow(rows, -0.24) * Math.Pow(finSpacing / longitudinalPitch, -1.3) * Math.Pow(longitudinalPitch / transversePitch, 0.379) * Math.Pow(longitudinalPitch / hydraulicDiameter, -1.35) * Math.Pow(waffleRatio, -0.256);
                // The last factor's exponent uses ln(0.5*rows). At two rows that is ln 1 = 0, so
                // the factor is 1. One row makes the exponent positive.
                double localWWW = -1.29 * Math.Pow(longitudinalPitch / transversePitch,
                    1.77 - 9.43 * waffleRatio) * Math.Pow(collarDiameter / hydraulicDiameter,
                    0.229 - 1.43 * waffleRatio) * Math.Pow(rows, -0.166 - 1.08 * waffleRatio) *
                    Math.Pow(finSpacing / transversePitch, -0.174 * Math.Log(0.5 * rows));
                colburnJ = 0.0646 * Math.Pow(collarReynolds, localQQQ) *
                    Math.Pow(collarDiameter / hydraulicDiameter, localWWW) *
                    Math.Pow(finSpacing / transversePitch, -1.03) *
                    Math.Pow(longitudinalPitch / collarDiameter, 0.432) *
                    Math.Pow(waffleRatio, -0.692) *
                    Math.Pow(rows, -0.737);
                double localEEE = -0.141 * Math.Pow(finSpacing / longitudinalPitch, 0.0512) * Math.Pow(waffleRatio, -0.472) * Math.Pow(longitudinalPitch / transversePitch, 0.35) * Math.Pow(transversePitch / hydraulicDiameter, 0.449 * waffleRatio) * Math.Pow(rows, -0.049 + 0.237 * waffleRatio);
                double localRRR = -0.562 * Math.Pow(Math.Log(collarReynolds), -0.0923) * Math.Pow(rows, 0.013);
                double localTTT = 0.302 * Math.Pow(collarReynolds, 0.03) * Math.Pow(transversePitch / collarDiameter, 0.026);
                double localYYY = -0.306 + 3.63 * waffleRatio;
                frictionFactor = 0.228 * Math.Pow(collarReynolds, localEEE) * Math.Pow(waffleRatio, localRRR) * Math.Pow(finSpacing / longitudinalPitch, localTTT) * Math.Pow(longitudinalPitch / collarDiameter, localYYY) * Math.Pow(collarDiameter / hydraulicDiameter, 0.383) * Math.Pow(longitudinalPitch / transversePitch, -0.247);
            }
        }
        /// <summary>
        /// Smooth-wavy correlation used for both wavy profiles. It ignores the correlation choice,
        /// computes a Nusselt number from the fin-spacing Reynolds number, and turns it into a
        /// j-factor. The row-loss term matches Rich's. The friction fit depends on whether the
        /// profile is A or B.
        /// </summary>
        private void CalcSmoothWavy()
        {
            double nusseltBase = 0.0197 * Math.Pow(finSpacingReynolds, 0.94) * Math.Pow((transversePitch - collarDiameter) / (2.0 * finSpacing), -0.3) * (1.0 + 111900.0 / Math.Pow(finSpacingReynolds * rows * longitudinalPitch / (2.0 * finSpacing), 1.2)) * Math.Pow(prandtl, 1.0 / 3.0);
            // Heat transfer coefficient from the Nusselt number over the 2*finSpacing length.
            // Spacing is in millimetres, so the factor 1000 converts it to metres.
            double coefficient = 1000.0 * nusseltBase * airThermalCond / (2.0 * finSpacing);
            // This is the inverse of DoRate's h = j*G*cp/Pr^(2/3)*1000, so DoRate's later step
            // recovers exactly the coefficient computed on the line above.
            colburnJ = coefficient * Math.Pow(prandtl, 2.0 / 3.0) / (1000.0 * massFlux * airSpecificHeat);
            rowLossCoefficient = 2.17 / Math.Pow(transversePitch / collarDiameter, 1.08) - 0.174 * Math.Log(collarReynolds) / Math.Pow(transversePitch / collarDiameter, 1.24);
            if (InstantiateWrapper()[VI.FinProfile].AsId == VI.SmoothWavyA)
            {
                frictionFactor = 0.331 / Math.Pow(waffleReynolds, 0.368) * Math.Pow(2.0 * finSpacing / waffleHeight, 0.473);
            }
            else
            {
                frictionFactor = 8.64 / Math.Pow(waffleReynolds, 0.457) * Math.Pow(2.0 * finSpacing / transversePitch, 0.473) * Math.Pow(rows * longitudinalPitch / waffleHeight, -0.545);
            }
        }
        /// <summary>
        /// Wet adjustment shared by herringbone and both wavy profiles. Only herringbone gets a
        /// fitted pressure-drop wet factor. The wavy profiles instead add 2.71/Re_waffle^0.737
        /// directly to the friction factor already set by CalcSmoothWavy and leave the
        /// pressure-drop wet factor at 1.0. All three profiles get the heat-transfer wet factor at
        /// the end.
        /// </summary>
        private void CalcHerringboneWet()
        {
            if (InstantiateWrapper()[VI.FinProfile].AsId == VI.Herringbone)
            {
                // stateAttr scales only this fin-pitch term. At its constructor value of 1.0 the
                // published coefficient is used unchanged.
                double value01 = 0.13 + stateAttr * 0.0051 / (finPitch / collarDiameter) - 0.0187 * Math.Log(rows);
                double value02 = 1.27 - 0.0168 * Math.Sqrt(collarReynolds) + 7.55 * Math.Pow(Math.Log(transversePitch / longitudinalPitch), 2.0);
                double value03 = 1.01 - 2.42 * finPitch / collarDiameter - 0.0965 * rows;
                double value04 = -0.481 - 0.168 * transversePitch / collarDiameter + 0.187 * transversePitch / longitudinalPitch;
                pressureDropWetFactor = Math.Pow(
                    0.0971 * Math.Pow(collarReynolds, value01) * Math.Pow(transversePitch / collarDiameter, value02) * Math.Pow(transversePitch / longitudinalPitch, value03) * Math.Pow(waffleHeight / patternLength, value04) * Math.Pow(finPitch / collarDiameter, -0.2065) * Math.Pow(rows, -0.0204)
                    , (-2.0 * (relativeHumidity * relativeHumidity) + 3.0 * relativeHumidity));
            }
            else
            {
                frictionFactor = 2.71 / Math.Pow(waffleReynolds, 0.737) + frictionFactor;
            }
            double localQQL = 0.0374 - 0.0018 * Math.Log(collarReynolds) - 0.00685 * collarDiameter / finPitch;
            heatTransferWetFactor = 0.794 * Math.Pow(collarReynolds, localQQL) * Math.Pow(transversePitch / longitudinalPitch, 0.308) * Math.Pow(waffleHeight / patternLength, -0.119);
        }
        /// <summary>
        /// Air-side pressure drop as dynamic pressure G²/(2ρ_in) times the sum of three terms:
        /// entrance and exit acceleration with (1+σ²)(ρ_in/ρ_out - 1), core friction scaled by area
        /// and density ratios, and rowLossCoefficient*rows. DoRate applies pressureDropFactor
        /// afterwards, not this method.
        /// </summary>
        private double CalcPressureDrop(double friction)
        {
            return massFlux * massFlux / (2.0 * enteringAirDensity) * ((1.0 + contractionRatio * contractionRatio) * (enteringAirDensity / leavingAirDensity - 1.0) + friction * totalArea * enteringAirDensity / (minFlowArea * meanAirDensity) + rowLossCoefficient * rows);
        }

        /// <summary>
        /// Copies the base state and the Application id from another instance. def must be a
        /// DecoratorValue, or the cast throws InvalidCastException.
        /// </summary>
        public override void Assign(ContextTaskMock def)
        {
            base.Assign(def);
            application = ((DecoratorValue)def).application;
        }
        /// <summary>
        /// Algebraic inverse of CalcPressureDrop that solves for the friction factor.
        /// pressureDropFactor is divided out first because DoRate multiplies the final drop by it.
        /// That keeps a user-entered drop consistent with the friction value derived from it.
        /// </summary>
        private double FrictionFromPressureDrop(double pressureDrop)
        {
            double k = pressureDrop;
            k /= pressureDropFactor;
            double l = (k * (2.0 * enteringAirDensity) / (massFlux * massFlux) - (1.0 + contractionRatio * contractionRatio) * (enteringAirDensity / leavingAirDensity - 1.0) - rowLossCoefficient * rows) * minFlowArea * meanAirDensity / (totalArea * enteringAirDensity);
            return l;
        }
        /// <summary>
        /// One rating. It reads inputs, computes geometry and flow, writes the Reynolds and Prandtl
        /// outputs, resets the results to the placeholder, and dispatches to Custom or a profile
        /// correlation plus its wet variant. Pressure drop and h are filled only if still NaN, then
        /// the factors are applied and the outputs written. Failures inside the try are rethrown
        /// with only the original message text. ReadInputs sits outside the try, so its errors
        /// propagate unwrapped.
        /// </summary>
        protected override void DoRate()
        {
            ReadInputs();
            try
            {
                // Only Rich and smooth-wavy set a row loss, so it must be cleared here. Otherwise
                // a previous rating's value would leak into CalcPressureDrop.
                rowLossCoefficient = 0.0;
                CalcGeometry();
                // Air speeds up through the minimum flow area by 1/σ. For example, 2.5 m/s at σ ≈
                // 0.533 gives about 4.69 m/s.
                maxAirVelocity = faceVelocity / contractionRatio;
                // Mass flux is a density obtained from MethodOrderException.ChangeDatabase with
                // two fixed arguments, multiplied by the maximum velocity. The read-in air
                // densities are not used in this step.
                double value01 = MethodOrderException.ChangeDatabase(101.325, 21.1);
                massFlux = value01 * maxAirVelocity;
                // Lengths are in millimetres, so each Reynolds number divides by 1000 to reach
                // metres. airViscosity is already in Pa·s after ReadInputs.
                collarReynolds = massFlux * collarDiameter / (1000.0 * airViscosity);
                waffleReynolds = massFlux * waffleHeight / (1000.0 * airViscosity);
                finSpacingReynolds = massFlux * 2.0 * finSpacing / (1000.0 * airViscosity);
                // With cp in kJ/(kg·K), the factor 1000 puts it in J/(kg·K), giving a
                // dimensionless Prandtl number.
                prandtl = airSpecificHeat * airViscosity / airThermalCond * 1000.0;
                // The wet factors start at 1.0. A dry rating, or a wet path that sets only one of
                // them, therefore multiplies by 1 for the other.
                pressureDropWetFactor = 1.0;
                heatTransferWetFactor = 1.0;
                // The list entries for the wet factors are overwritten here before the
                // calculation. WriteOutputs replaces them again on success.
                InstantiateWrapper()[VI.AirsideHeatTransferWetFactor].AsDouble = RulesTaskMock.ConnectTest();
                InstantiateWrapper()[VI.AirsidePressureDropWetFactor].AsDouble = RulesTaskMock.ConnectTest();
                // The intermediates are written before the correlations run, so they stay visible
                // even when a correlation throws and WriteOutputs is skipped.
                WriteIntermediates();
                frictionFactor = EventTestStatus.WriteReg();
                colburnJ = EventTestStatus.WriteReg();
                airPressureDrop = EventTestStatus.WriteReg();
                heatTransferCoef = EventTestStatus.WriteReg();
                // Custom bypasses the fin-profile dispatch entirely. Every other choice, including
                // Generic and Rich, goes by fin profile, and CalcFlat and CalcFlatWet then resolve
                // the actual correlation.
                switch (InstantiateWrapper()[VI.Correlation].AsId)
                {
                    case VI.Custom:
                        CalcCustom();
                        break;
                    default:
                        switch (InstantiateWrapper()[VI.FinProfile].AsId)
                            {
                                case VI.Flat:
                                    CalcFlat();
                                    break;
                                case VI.Herringbone:
                                    CalcHerringbone();
                                    break;
                                case VI.Louver:
                                    CalcLouver();
                                    break;
                                case VI.Slit:
                                    CalcSlit();
                                    break;
                                case VI.SmoothWavyA:
                                case VI.SmoothWavyB:
                                    CalcSmoothWavy();
                                    break;
                                default:
                                    throw new Exception(ImporterMessageConfig.InvokeGlobal(41988) + InstantiateWrapper()[VI.FinProfile].AsReportString + ImporterMessageConfig.InvokeGlobal(42016));
                            }
                            // The wet correlations run only after the dry ones, because they read
                            // or modify the dry frictionFactor and use the same Reynolds numbers.
                            if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                            {
                                switch (InstantiateWrapper()[VI.FinProfile].AsId)
                                {
                                    case VI.Flat:
                                        CalcFlatWet();
                                        break;
                                    case VI.Herringbone:
                                    case VI.SmoothWavyA:
                                    case VI.SmoothWavyB:
                                        CalcHerringboneWet();
                                        break;
                                    case VI.Louver:
                                        CalcLouverWet();
                                        break;
                                    case VI.Slit:
                                        CalcSlitWet();
                                        break;
                                    default:
                                        throw new Exception(ImporterMessageConfig.InvokeGlobal(41988) + InstantiateWrapper()[VI.FinProfile].AsReportString + ImporterMessageConfig.InvokeGlobal(42016));
                                }
                            }
                        break;
                }
                // A pressure drop supplied through Custom is kept. Otherwise it is computed from
                // whatever friction factor the path produced.
                if (Double.IsNaN(airPressureDrop))
                {
                    airPressureDrop = CalcPressureDrop(frictionFactor);
                }
                airPressureDrop *= pressureDropFactor;
                // h is derived from j only when no Custom value was supplied. The wet adjustments
                // below sit inside this branch, so a user-given h never gets them.
                if (Double.IsNaN(heatTransferCoef))
                {
                    heatTransferCoef = colburnJ * massFlux * airSpecificHeat /
                        Math.Pow(prandtl, 2.0 / 3.0) * 1000.0;
                    if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                    {
                        // The pressure drop is scaled by what MoveInfo returns for the wet factor
                        // and a wetted-area term 1 - (1 - wetAreaRatio)^2. For example, a
                        // wetAreaRatio of 0.5 gives 0.75.
                        airPressureDrop *= EventTestStatus.MoveInfo(0.0, 1.0, 1.0, pressureDropWetFactor, 1.0 - Math.Pow(1.0 - wetAreaRatio, 2.0));
                        heatTransferCoef *= heatTransferWetFactor;
                    }
                }
                // heatTransferFactor is applied when m_DescriptorAttr is false or when
                // dehumidifying. A dry rating with the flag set keeps h unscaled.
                if (!m_DescriptorAttr || InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                {
                    heatTransferCoef *= heatTransferFactor;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(42510), ex.Message));
            }
            WriteOutputs();
        }
        /// <summary>
        /// After the base formatting, overrides the role value for the listed ids: 2 for humidity
        /// and lengths, 3 for air properties and the j, friction and wet factors, 4 for fin
        /// thickness, and 0 for the three Reynolds numbers. Other ids keep the base result.
        /// </summary>
        public override void FormatFloatingPoint(VI i, Measure.System selection, ref int role, ref double res2)
        {
            base.FormatFloatingPoint(i, selection, ref role, ref res2);
            VI temp = i;
            switch (temp)
            {
                case VI.RelativeHumidity:
                case VI.FinPitch:
                case VI.LongitudinalTubePitch:
                case VI.ProjectedFinPatternLength:
                case VI.TransverseTubePitch:
                case VI.TubeOutsideDiameter:
                case VI.WaffleHeight:
                    role = 2;
                    break;
                case VI.AirSpecificHeat:
                case VI.AirThermalCond:
                case VI.ColburnJFactor:
                case VI.FrictionFactor:
                case VI.AirsideHeatTransferWetFactor:
                case VI.AirsidePressureDropWetFactor:
                    role = 3;
                    break;
                case VI.FinThickness:
                    role = 4;
                    break;
                case VI.CollarOdReynoldsNumber:
                case VI.WaffleHeightReynoldsNumber:
                case VI.TwoTimesFinSpacingReynoldsNumber:
                    role = 0;
                    break;
            }
        }
        /// <summary>
        /// Builds the set of ids shown for a given visibility context. The common design and air
        /// ids come first. Custom adds the UserCalculation text, while other correlations add the
        /// fin profile and, when not Generic, that profile's geometry. Output and NonInputXml
        /// contexts add their extra ids.
        /// </summary>
        public override HelperTokenConfig GetVisibleIds(VisibilityContext first)
        {
            HelperTokenConfig res = base.GetVisibleIds(first);
            res.AddRange(VI.LongitudinalTubePitch, VI.TransverseTubePitch, VI.TubeOutsideDiameter,
                VI.EnteringAirDensity, VI.LeavingAirDensity, VI.MeanAirDensity,
                VI.AirDynamicViscosity, VI.FinThickness, VI.FinPitch, VI.TransverseTubePitch, VI.LongitudinalTubePitch,
                VI.Rows, VI.FaceVelocity, VI.MaxAirVelocity,
                VI.Dehumidifying, VI.AirSpecificHeat, VI.RelativeHumidity, VI.AirThermalCond,
                VI.AirsideHeatTransferCoef, VI.SelectionFinSpacings, VI.AirsideHeatTransferFactor, VI.InTubeHeatTransferFactor,
                VI.AirsidePressureDropFactor, VI.InTubePressureDropFactor, VI.SelectionRows, VI.Correlation);
            if (InstantiateWrapper()[VI.Correlation].AsId == VI.Custom)
            {
                res.Add(VI.UserCalculation);
            }
            else
            {
                res.Add(VI.FinProfile);
                // Under Generic, ReadInputs uses the built-in default geometry, so the editable
                // geometry ids are shown only for a specific correlation.
                if (InstantiateWrapper()[VI.Correlation].AsId != VI.Generic)
                {
                    switch (InstantiateWrapper()[VI.FinProfile].AsId)
                    {
                        case VI.SmoothWavyA:
                        case VI.SmoothWavyB:
                        case VI.Herringbone:
                            res.AddRange(VI.ProjectedFinPatternLength, VI.WaffleHeight);
                            break;
                        case VI.Louver:
                            res.AddRange(VI.LouverPitch, VI.LouverHeight);
                            break;
                        case VI.Slit:
                            res.AddRange(VI.SlitWidth, VI.SlitHeight, VI.NumberOfSlitsPerRow);
                            break;
                    }
                }
            }
            if (first == VisibilityContext.Output)
            {
                res.AddRange(VI.WaffleHeightReynoldsNumber, VI.TwoTimesFinSpacingReynoldsNumber, VI.CollarOdReynoldsNumber,
                    VI.ColburnJFactor, VI.FrictionFactor, VI.AirPressureDrop, VI.AirPrandtl);
                // The wet factors are listed as outputs only when dehumidifying, since they stay
                // at 1.0 otherwise.
                if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                {
                    res.AddRange(VI.AirsideHeatTransferWetFactor, VI.AirsidePressureDropWetFactor);
                }
            }
            else if (first == VisibilityContext.NonInputXml)
            {
                res.Add(VI.ScriptLog);
            }
            return res;
        }
        /// <summary>
        /// Copies inputs from the value list into the fields in metric units, with lengths in
        /// millimetres. Under Generic only the chosen profile's geometry is filled from the
        /// defaults, so fields for other profiles keep earlier values. Otherwise every profile's
        /// geometry is read from the list.
        /// </summary>
        private void ReadInputs()
        {
            enteringAirDensity = InstantiateWrapper()[VI.EnteringAirDensity].AsMetric;
            leavingAirDensity = InstantiateWrapper()[VI.LeavingAirDensity].AsMetric;
            meanAirDensity = InstantiateWrapper()[VI.MeanAirDensity].AsMetric;
            // Viscosity is entered in centipoise. Dividing by 1000 gives Pa·s, because 1 cP is
            // 0.001 Pa·s.
            airViscosity = InstantiateWrapper()[VI.AirDynamicViscosity].AsMetric / 1000.0;
            tubeOutsideDiameter = InstantiateWrapper()[VI.TubeOutsideDiameter].AsMetric;
            finThickness = InstantiateWrapper()[VI.FinThickness].AsMetric;
            transversePitch = InstantiateWrapper()[VI.TransverseTubePitch].AsMetric;
            longitudinalPitch = InstantiateWrapper()[VI.LongitudinalTubePitch].AsMetric;
            finPitch = InstantiateWrapper()[VI.FinPitch].AsMetric;
            rows = InstantiateWrapper()[VI.Rows].AsInt;
            faceVelocity = InstantiateWrapper()[VI.FaceVelocity].AsMetric;
            if (InstantiateWrapper()[VI.Correlation].AsId == VI.Generic)
            {
                switch (InstantiateWrapper()[VI.FinProfile].AsId)
                {
                    case VI.Herringbone:
                        GetDefaultHerringboneGeometry(out waffleHeight, out patternLength);
                        break;
                    case VI.Louver:
                        GetDefaultLouverGeometry(out louverHeight, out louverPitch);
                        break;
                    case VI.Slit:
                        GetDefaultSlitGeometry(out slitHeight, out slitWidth, out slitsPerRow);
                        break;
                    case VI.SmoothWavyA:
                        GetDefaultSmoothWavyAGeometry(out waffleHeight, out patternLength);
                        break;
                    case VI.SmoothWavyB:
                        GetDefaultSmoothWavyBGeometry(out waffleHeight, out patternLength);
                        break;
                }
            }
            else
            {
                waffleHeight = InstantiateWrapper()[VI.WaffleHeight].AsMetric;
                patternLength = InstantiateWrapper()[VI.ProjectedFinPatternLength].AsMetric;
                louverHeight = InstantiateWrapper()[VI.LouverHeight].AsMetric;
                louverPitch = InstantiateWrapper()[VI.LouverPitch].AsMetric;
                slitWidth = InstantiateWrapper()[VI.SlitWidth].AsMetric;
                slitHeight = InstantiateWrapper()[VI.SlitHeight].AsMetric;
                slitsPerRow = InstantiateWrapper()[VI.NumberOfSlitsPerRow].AsInt;
            }
            airSpecificHeat = InstantiateWrapper()[VI.AirSpecificHeat].AsMetric;
            airThermalCond = InstantiateWrapper()[VI.AirThermalCond].AsMetric;
            // Humidity and the adjustment factors are plain ratios read with AsDouble, so no unit
            // conversion applies.
            relativeHumidity = InstantiateWrapper()[VI.RelativeHumidity].AsDouble;
            heatTransferFactor = InstantiateWrapper()[VI.AirsideHeatTransferFactor].AsDouble;
            pressureDropFactor = InstantiateWrapper()[VI.AirsidePressureDropFactor].AsDouble;
            wetAreaRatio = InstantiateWrapper()[VI.WetToTotalAreaRatio].AsDouble;
        }
        private void WriteIntermediates()
        {
            InstantiateWrapper()[VI.WaffleHeightReynoldsNumber].AsDouble = waffleReynolds;
            InstantiateWrapper()[VI.TwoTimesFinSpacingReynoldsNumber].AsDouble = finSpacingReynolds;
            InstantiateWrapper()[VI.CollarOdReynoldsNumber].AsDouble = collarReynolds;
            InstantiateWrapper()[VI.MaxAirVelocity].AsMetric = maxAirVelocity;
            InstantiateWrapper()[VI.AirPrandtl].AsDouble = prandtl;
        }
        /// <summary>
        /// Publishes the results in metric units. The pressure drop and h go through AsMetric,
        /// while the dimensionless factors are written as plain doubles.
        /// </summary>
        private void WriteOutputs()
        {
            InstantiateWrapper()[VI.ColburnJFactor].AsDouble = colburnJ;
            InstantiateWrapper()[VI.FrictionFactor].AsDouble = frictionFactor;
            InstantiateWrapper()[VI.AirPressureDrop].AsMetric = airPressureDrop;
            InstantiateWrapper()[VI.AirsideHeatTransferCoef].AsMetric = heatTransferCoef;
            InstantiateWrapper()[VI.AirsideHeatTransferWetFactor].AsDouble = heatTransferWetFactor;
            InstantiateWrapper()[VI.AirsidePressureDropWetFactor].AsDouble = pressureDropWetFactor;
        }
        /// <summary>
        /// Louver dry correlations. The j-factor fit depends on whether collar Reynolds is below
        /// 1000, and the friction fit on whether there is one row. Both use the louver
        /// height-to-pitch ratio as well as the fin, tube and row geometry.
        /// </summary>
        private void CalcLouver()
        {
            if (collarReynolds < 1000.0)
            {
                double localQQQ = -0.991 - 0.1055 *
                    Math.Pow(longitudinalPitch / transversePitch, 3.1) *
                    Math.Log(louverHeight / louverPitch);
                // The denominator ln Re - 3.2 is positive only above Re ≈ e^3.2 ≈ 24.5.
                double localWWW = -0.7344 + 2.1059 * Math.Pow(rows, 0.55) / (Math.Log(collarReynolds) - 3.2);
                double localEEE = 0.08485 * Math.Pow(longitudinalPitch / transversePitch, -4.4) * Math.Pow(rows, -0.68);
                double localRRR = -0.1741 * Math.Log(rows);
                colburnJ = 14.3117 * Math.Pow(collarReynolds, localQQQ) *
                        Math.Pow(finPitch / collarDiameter, localWWW) *
                        Math.Pow(louverHeight / louverPitch, localEEE) *
                        Math.Pow(finPitch / longitudinalPitch, localRRR) *
                        Math.Pow(longitudinalPitch / transversePitch, -1.724);
            }
            else
            {
                double localQQQ = -0.6027 +
                    0.02593 * Math.Pow(longitudinalPitch / hydraulicDiameter, 0.52) * Math.Pow(rows, -0.5) *
                    Math.Log(louverHeight / louverPitch);
                double localWWW = -0.4776 +
                    0.40774 * Math.Pow(rows, 0.7) / (Math.Log(collarReynolds) - 4.4);
                double localEEE = -0.58655 * Math.Pow(finPitch / hydraulicDiameter, 2.3) * Math.Pow(longitudinalPitch / transversePitch, -1.6) * Math.Pow(rows, -0.65);
                double localRRR = 0.0814 * (Math.Log(collarReynolds) - 3.0); 
                colburnJ = 1.1373 * Math.Pow(collarReynolds, localQQQ) *
                        Math.Pow(finPitch / longitudinalPitch, localWWW) *
                        Math.Pow(louverHeight / louverPitch, localEEE) *
                        Math.Pow(longitudinalPitch / transversePitch, localRRR) *
                        Math.Pow(rows, 0.3545);
            }

            if (rows == 1)
            {
                double localQ1 = 0.1691 + 4.4118 * Math.Pow(finPitch / longitudinalPitch, -0.3) * Math.Pow(louverHeight / louverPitch, -2.0) * Math.Log(longitudinalPitch / transversePitch) * Math.Pow(finPitch / transversePitch, 3.0);
                double localQ2 = -2.6642 - 14.3809 / Math.Log(collarReynolds);
                double localQ3 = -0.6816 * Math.Log(finPitch / longitudinalPitch);
                // ln(totalArea/tubeArea) needs the fin area to make total area larger than tube
                // area. CalcGeometry guarantees this whenever the fin area term is positive.
                double localQ4 = 6.4668 * Math.Pow(finPitch / transversePitch, 1.7) * Math.Log(totalArea / tubeArea);
                frictionFactor = 0.00317 * Math.Pow(collarReynolds, localQ1) * Math.Pow(finPitch / longitudinalPitch, localQ2) * Math.Pow(hydraulicDiameter / collarDiameter, localQ3) * Math.Pow(louverHeight / louverPitch, localQ4) * Math.Pow(Math.Log(totalArea / tubeArea), -6.0483);
            }
            else
            {
                double localQ1 = 0.1395 - 0.0101 * Math.Pow(finPitch / longitudinalPitch, 0.58) * Math.Pow(louverHeight / louverPitch, -2.0) * Math.Log(totalArea / tubeArea) * Math.Pow(longitudinalPitch / transversePitch, 1.9);
                double localQ2 = -6.4367 / Math.Log(collarReynolds);
                double localQ3 = 0.07191 * Math.Log(collarReynolds);
                double localQ4 = -2.0585 * Math.Pow(finPitch / transversePitch, 1.67) * Math.Log(collarReynolds);
                double localQ5 = 0.1036 * Math.Log(longitudinalPitch / transversePitch);
                // The final factor raises ln Re - 4.0 to -1.093. It is finite and positive only
                // for collar Reynolds above e^4 ≈ 54.6.
                frictionFactor = 0.06393 * Math.Pow(collarReynolds, localQ1) * Math.Pow(finPitch / collarDiameter, localQ2) * Math.Pow(hydraulicDiameter / collarDiameter, localQ3) * Math.Pow(louverHeight / louverPitch, localQ4) * Math.Pow(rows, localQ5) * Math.Pow(Math.Log(collarReynolds) - 4.0, -1.093);
            }
        }

        /// <summary>
        /// Slit-fin dry correlations with one fit for all Reynolds numbers and row counts.
        /// slitsPerRow enters both exponents linearly. For example, two slits give a j exponent of
        /// -0.63 + 0.172 = -0.458 on the slit width/height ratio.
        /// </summary>
        private void CalcSlit()
        {
            double localTmp01 = -0.647 +
                0.198 * rows / Math.Log(collarReynolds) -
                0.458 * finSpacing / collarDiameter +
                2.52 * rows / collarReynolds;
            double localTmp02 = 0.116 +
                1.125 * rows / Math.Log(collarReynolds) +
                47.6 * rows / collarReynolds;
            double localTmp03 = 0.49 + 175.0 * finSpacing / (collarDiameter *
                collarReynolds) - 3.08 / Math.Log(collarReynolds);
            double localTmp04 = -0.63 + 0.086 * slitsPerRow;
            colburnJ = 5.98 * Math.Pow(collarReynolds, localTmp01) * Math.Pow(finSpacing / collarDiameter, localTmp02) * Math.Pow(rows, localTmp03) * Math.Pow(slitWidth / slitHeight, localTmp04) *
                Math.Pow(transversePitch / longitudinalPitch, 0.804);
            // The temporaries are reused with new values for the friction fit. localTmp03 is not
            // reassigned and does not appear in the friction expression.
            localTmp01 = -1.485 +
                0.656 * finSpacing / collarDiameter + 0.855 * transversePitch / longitudinalPitch;
            localTmp02 = -1.04 - 125.0 / collarReynolds;
            localTmp04 = -0.83 + 0.117 * slitsPerRow;
            frictionFactor = 0.1851 * Math.Pow(collarReynolds, localTmp01) * Math.Pow(finSpacing / collarDiameter, localTmp02) * Math.Pow(slitWidth / slitHeight, localTmp04) * Math.Pow(rows, -0.046);
        }
        /// <summary>
        /// Louver wet factors. Both fits depend on relative humidity, and the pressure-drop fit
        /// uses the same -2*RH^2 + 3*RH outer exponent as the flat and herringbone wet fits.
        /// </summary>
        private void CalcLouverWet()
        {
            double localTmp01 = -0.0834 + 0.062 * Math.Log(collarReynolds) - 0.0057 * Math.Pow(Math.Log(collarReynolds), 2.0) + 0.0316 * relativeHumidity;
            double localTmp02 = -0.1376 + 0.1226 * rows - 0.0357 * relativeHumidity;
            double localTmp03 = -0.706 + 0.164 / Math.Log(finPitch / collarDiameter) - 1.08 * louverPitch / louverHeight;
            pressureDropWetFactor = Math.Pow(3.754 * Math.Pow(collarReynolds, localTmp01) * Math.Pow(finPitch / collarDiameter, localTmp02) * Math.Pow(transversePitch / longitudinalPitch, localTmp03) * Math.Pow(louverPitch / finPitch, -0.04), -2.0 * (relativeHumidity * relativeHumidity) + 3.0 * relativeHumidity);
            double localTmp04 = -0.0746 + 0.00115 * Math.Sqrt(collarReynolds) + 0.00028 / Math.Pow(finPitch / collarDiameter, 2.0);
            double localTmp05 = 0.303 - 0.726 * louverHeight / louverPitch + 0.041 * louverPitch / finPitch;
            heatTransferWetFactor = 0.263 * Math.Pow(collarReynolds, localTmp04) * Math.Pow(louverHeight / louverPitch, localTmp05) * Math.Pow(finPitch / collarDiameter, -0.72) * Math.Pow(transversePitch / longitudinalPitch, 1.11) * Math.Pow(louverPitch / finPitch, -0.742);
        }

        /// <summary>
        /// Slit wet factors. The pressure-drop fit uses slit count, slit width/height and pitch
        /// ratios, raised to the shared humidity exponent. The heat-transfer fit depends on
        /// Reynolds, slit shape and rows.
        /// </summary>
        private void CalcSlitWet()
        {
            double localTmp01 = -1.75 - 0.0351 * Math.Pow(Math.Log(collarReynolds), 2.0) + 0.509 * Math.Log(collarReynolds);
            double localTmp02 = -0.691 + 0.00012 * collarReynolds + 0.0488 * slitsPerRow;
            double localTmp03 = 0.633 - 0.708 * longitudinalPitch / transversePitch - 0.0804 * relativeHumidity;
            double localTmp04 = 2.68 - 2.0 * longitudinalPitch / transversePitch - 0.693 * Math.Log(slitWidth / slitHeight);
            pressureDropWetFactor = Math.Pow(2.29 * Math.Pow(collarReynolds, localTmp01) * Math.Pow(slitWidth / slitHeight, localTmp02) * Math.Pow(finPitch / collarDiameter, localTmp03) * Math.Pow(transversePitch / longitudinalPitch, localTmp04) * Math.Pow(slitsPerRow, -0.4081), -2.0 * (relativeHumidity * relativeHumidity) + 3.0 * relativeHumidity);
            double localTmp05 = -0.143 + 0.013 * Math.Log(collarReynolds) + 0.166 * finPitch / collarDiameter;
            heatTransferWetFactor = 0.937 * Math.Pow(collarReynolds, localTmp05) * Math.Pow(slitWidth / slitHeight, 0.1344) * Math.Pow(rows, 0.0657);
        }
        /// <summary>
        /// Validates one value after the base rule passes. Geometry and template entries must be
        /// greater than zero. The tube OD must be below both tube pitches, rechecked when either
        /// side changes. UserCalculation must not be empty. Each stage returns as soon as one
        /// fails, so pol holds the first failure's message.
        /// </summary>
        public override bool CheckRule(VI task, out string pol)
        {
            Boolean bv = base.CheckRule(task, out pol);
            if (!bv) return bv;
            switch (task)
            {
                case VI.LongitudinalTubePitch:
                case VI.LouverHeight:
                case VI.LouverPitch:
                case VI.NumberOfSlitsPerRow:
                case VI.ProjectedFinPatternLength:
                case VI.SelectionFinSpacingsTemplate:
                case VI.SelectionRowsTemplate:
                case VI.SlitHeight:
                case VI.SlitWidth:
                case VI.TransverseTubePitch:
                case VI.TubeOutsideDiameter:
                case VI.WaffleHeight:
                    bv = InstantiateWrapper()[task].CountTest(CompareOp.Gt, 0, out pol);
                    break;
            }

            if (!bv)
                return bv;
            if (task == VI.TubeOutsideDiameter || task == VI.TransverseTubePitch)
            {
                // Editing either the OD or the transverse pitch re-runs this comparison. Changing
                // one side can therefore invalidate the other.
                bv = InstantiateWrapper()[VI.TubeOutsideDiameter].CloneTest(CompareOp.Lt, VI.TransverseTubePitch, out pol);
            }

            if (!bv)
                return bv;
            if (task == VI.TubeOutsideDiameter || task == VI.LongitudinalTubePitch)
            {
                bv = InstantiateWrapper()[VI.TubeOutsideDiameter].CloneTest(CompareOp.Lt, VI.LongitudinalTubePitch, out pol);
            }

            if (!bv)
                return bv;
            if (task == VI.UserCalculation && (InstantiateWrapper()[task] as PrinterInvocation).AsString == "")
            {
                bv = false;
                pol = ImporterMessageConfig.InvokeGlobal(42766);
            }

            return bv;
        }
        /// <summary>
        /// Asks the caller to fill the observer from config with the shared design ids in
        /// ComputeInvocation.
        /// </summary>
        public void TestInvocation(ConsumerInvocation config, ConsumerInvocation caller)
        {
            caller.FillObserver(config, ComputeInvocation());
        }

        /// <summary>
        /// Fills from res with the Reynolds ids, adding the wet-factor ids when explicitconsumer is
        /// true, as chosen by VisitInvocation.
        /// </summary>
        public void SortInvocation(ConsumerInvocation res, ConsumerInvocation col, Boolean explicitconsumer)
        {
            col.FillObserver(res, VisitInvocation(explicitconsumer));
        }
        /// <summary>
        /// The design ids shared with other fin-and-tube users. GetInputIdsByGroupId and
        /// TestInvocation both use this list, so adding an id here exposes it in both places.
        /// </summary>
        public VI[] ComputeInvocation()
        {
            return new VI[] {
                 VI.TubeOutsideDiameter,
                 VI.TransverseTubePitch,
                 VI.LongitudinalTubePitch,
                 VI.Correlation,
                 VI.UserCalculation,
                 VI.FinProfile,
                 VI.LouverHeight,
                 VI.LouverPitch,
                 VI.SlitHeight,
                 VI.SlitWidth,
                 VI.NumberOfSlitsPerRow,
                 VI.WaffleHeight,
                 VI.ProjectedFinPatternLength,
                 VI.SelectionRows,
                 VI.SelectionFinSpacings,
                 VI.TubeInterior,
                 VI.AirsideHeatTransferFactor,
                 VI.AirsidePressureDropFactor,
                 VI.InTubeHeatTransferFactor,
                 VI.InTubePressureDropFactor
            };
        }
        private readonly static VI[] reynoldsOutputIds;
        private readonly static VI[] reynoldsAndWetFactorOutputIds;
        /// <summary>
        /// Builds the two cached id arrays once per type. VisitInvocation hands out these same
        /// instances, so a caller that writes into one changes it for every object.
        /// </summary>
        static DecoratorValue()
        {
            MockSerializerStatus.LoginTests();
            reynoldsOutputIds = new VI[] {
                VI.WaffleHeightReynoldsNumber, VI.TwoTimesFinSpacingReynoldsNumber, VI.CollarOdReynoldsNumber
            };
            reynoldsAndWetFactorOutputIds = new VI[] {
                VI.WaffleHeightReynoldsNumber, VI.TwoTimesFinSpacingReynoldsNumber, VI.CollarOdReynoldsNumber,
                VI.AirsideHeatTransferWetFactor, VI.AirsidePressureDropWetFactor
            };
        }
        /// <summary>
        /// Returns the three Reynolds ids, or those plus both wet factors when appendkey is true.
        /// </summary>
        public VI[] VisitInvocation(Boolean appendkey)
        {
            if (!appendkey)
            {
                return reynoldsOutputIds;
            }
            return reynoldsAndWetFactorOutputIds;
        }

		/// <summary>
		/// Replaces the base tip for the listed ids. The four air-property ids share one formatted
		/// tip built from their lowercased description. Ids not listed keep the base text.
		/// </summary>
		public override String GetTipForValue(VI task)
		{
            String tip = base.GetTipForValue(task);
			switch (task)
			{
                case VI.RelativeHumidity:
                case VI.AirDynamicViscosity:
                case VI.AirSpecificHeat:
                case VI.AirThermalCond:
                    tip = String.Format(ImporterMessageConfig.InvokeGlobal(47484), ValueId.GetDescription(task).ToLower());
                    break;
                case VI.AirsideHeatTransferFactor:
                    tip = ImporterMessageConfig.InvokeGlobal(44626);
                    break;
                case VI.AirsideHeatTransferWetFactor:
                    tip = ImporterMessageConfig.InvokeGlobal(46886);
                    break;
                case VI.AirsidePressureDropFactor:
                    tip = ImporterMessageConfig.InvokeGlobal(44818);
                    break;
                case VI.AirsidePressureDropWetFactor:
                    tip = ImporterMessageConfig.InvokeGlobal(47276);
                    break;
                case VI.ColburnJFactor:
                    tip = ImporterMessageConfig.InvokeGlobal(46742);
                    break;
                case VI.CollarOdReynoldsNumber:
                    tip = ImporterMessageConfig.InvokeGlobal(47998);
                    break;
                case VI.Correlation:
                    tip = ImporterMessageConfig.InvokeGlobal(45298);
                    break;
                case VI.Dehumidifying:
                    tip = ImporterMessageConfig.InvokeGlobal(48660);
                    break;
                case VI.EnteringAirDensity:
                    tip = ImporterMessageConfig.InvokeGlobal(47522);
                    break;
                case VI.FaceVelocity:
                    tip = ImporterMessageConfig.InvokeGlobal(48148);
                    break;
                case VI.FinPitch:
                    tip = ImporterMessageConfig.InvokeGlobal(48412);
                    break;
                case VI.FinProfile:
                    tip = ImporterMessageConfig.InvokeGlobal(43884);
                    break;
                case VI.FinThickness:
                    tip = ImporterMessageConfig.InvokeGlobal(48372);
                    break;
                case VI.FrictionFactor:
                    tip = ImporterMessageConfig.InvokeGlobal(47134);
                    break;
                case VI.InTubeHeatTransferFactor:
                    tip = ImporterMessageConfig.InvokeGlobal(44970);
                    break;
                case VI.InTubePressureDropFactor:
                    tip = ImporterMessageConfig.InvokeGlobal(45146);
                    break;
                case VI.LeavingAirDensity:
                    tip = ImporterMessageConfig.InvokeGlobal(47576);
                    break;
                case VI.LongitudinalTubePitch:
                    tip = ImporterMessageConfig.InvokeGlobal(43426);
                    break;
                case VI.LouverHeight:
                    tip = ImporterMessageConfig.InvokeGlobal(43936);
                    break;
                case VI.LouverPitch:
                    tip = ImporterMessageConfig.InvokeGlobal(44028);
                    break;
                case VI.MaxAirVelocity:
                    tip = ImporterMessageConfig.InvokeGlobal(48834);
                    break;
                case VI.MeanAirDensity:
                    tip = ImporterMessageConfig.InvokeGlobal(47628);
                    break;
                case VI.Name:
                    tip = ImporterMessageConfig.InvokeGlobal(42980);
                    break;
                case VI.NumberOfSlitsPerRow:
                    tip = ImporterMessageConfig.InvokeGlobal(44318);
                    break;
                case VI.ProjectedFinPatternLength:
                    tip = ImporterMessageConfig.InvokeGlobal(44500);
                    break;
                case VI.Rows:
                    tip = ImporterMessageConfig.InvokeGlobal(48530);
                    break;
                case VI.SelectionFinSpacings:
                    tip = ImporterMessageConfig.InvokeGlobal(45874);
                    break;
                case VI.SelectionRows:
                    tip = ImporterMessageConfig.InvokeGlobal(45618);
                    break;
                case VI.SlitHeight:
                    tip = ImporterMessageConfig.InvokeGlobal(44132);
                    break;
                case VI.SlitWidth:
                    tip = ImporterMessageConfig.InvokeGlobal(44220);
                    break;
                case VI.TransverseTubePitch:
                    tip = ImporterMessageConfig.InvokeGlobal(43634);
                    break;
                case VI.TubeInterior:
                    tip = ImporterMessageConfig.InvokeGlobal(46540);
                    break;
                case VI.TubeOutsideDiameter:
                    tip = ImporterMessageConfig.InvokeGlobal(43220);
                    break;
                case VI.TwoTimesFinSpacingReynoldsNumber:
                    tip = ImporterMessageConfig.InvokeGlobal(47838);
                    break;
                case VI.UserCalculation:
                    tip = ImporterMessageConfig.InvokeGlobal(46144);
                    break;
                case VI.WaffleHeight:
                    tip = ImporterMessageConfig.InvokeGlobal(44388);
                    break;
                case VI.WaffleHeightReynoldsNumber:
                    tip = ImporterMessageConfig.InvokeGlobal(47718);
                    break;
            }
            return tip;
        }
        /// <summary>
        /// Formats a value for a range message. Length, fin-density and velocity units are shown in
        /// the pair member matching the current unit system from InsertWrapper(), and UM.None goes
        /// through RegisterToken. Any other unit throws, so CheckRange callers must use one of
        /// these.
        /// </summary>
        private String FormatValue(double value, UM unit)
        {
            String text = null;
            switch (unit)
            {
                case UM.Inches:
                case UM.MilliMeters:
                    text = (Measure.Format(value, unit, Measure.GetUnitsForSystem(UM.Inches, UM.MilliMeters, InsertWrapper()), true, 2));
                    break;
                case UM.FinsPerInch:
                case UM.FinsPerCentimeter:
                    text = (Measure.Format(value, unit, Measure.GetUnitsForSystem(UM.FinsPerInch, UM.FinsPerCentimeter, InsertWrapper()), true, 2));
                    break;
                case UM.FeetPerMinute:
                case UM.MetersPerSecond:
                    text = (Measure.Format(value, unit, Measure.GetUnitsForSystem(UM.FeetPerMinute, UM.MetersPerSecond, InsertWrapper()), true, 0));
                    break;
                case UM.None:
                    text = BroadcasterOrderException.RegisterToken(value, 4, true, false);
                    break;
                default:
                    throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(49018) , Measure.GetDescription(unit)));
            }
            return text;
        }
        /// <summary>
        /// Adds a message and returns false when value is outside [min, max]. The message includes
        /// the label, formatted value, limits and note.
        /// </summary>
        private Boolean CheckRangeWithNote(double value, double min, double max, UM unit, String label, String note, List<String> messages)
        {
            // A relative tolerance of 1e-5 absorbs rounding from unit conversion. For example, a
            // maximum of 4000 accepts up to 4000.04. For negative limits the multipliers would
            // narrow the band rather than widen it.
            Boolean vb = (value >= (min * 0.99999) && value <= (max * 1.00001));
            if (!vb)
            {
                messages.Add(String.Format(ImporterMessageConfig.InvokeGlobal(49082), label, FormatValue(value, unit), FormatValue(min, unit), FormatValue(max, unit), note));
            }
            return vb;
        }
        private Boolean CheckRange(double value, double min, double max, UM unit, String label, List<String> messages)
        {
            return CheckRangeWithNote(value, min, max, unit, label, "", messages);
        }
        /// <summary>
        /// Reports rated values lying outside the valid range of the effective correlation and fin
        /// profile, with separate limits for wet and dry. It reads fields left by the last DoRate,
        /// so it must follow a rating. Messages are numbered with a header when present, and Custom
        /// adds none.
        /// </summary>
        public String RevertInvocation()
        {
            VI correlation = GetEffectiveCorrelation();
            List<String> help = new List<String>();
            switch (correlation)
            {
                case VI.MirthAndRamadhyani:
                case VI.CCWang:
                    switch (InstantiateWrapper()[VI.FinProfile].AsId)
                    {
                        case VI.Flat:
                            if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                            {
                                CheckRange(transversePitch / longitudinalPitch, 1.15, 1.66, UM.None, ImporterMessageConfig.InvokeGlobal(49178), help);
                                CheckRange(collarReynolds, 300.0, 4000.0, UM.None, ImporterMessageConfig.InvokeGlobal(49296), help);
                                CheckRange(collarDiameter, 6.93, 10.34, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49414), help);
                                CheckRange(transversePitch, 17.7, 25.4, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                                CheckRange(longitudinalPitch, 12.7, 22.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49548), help);
                                CheckRange(finPitch, 1.19, 3.16, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49598), help);
                                CheckRange(rows, 1.0, 4.0, UM.None, ImporterMessageConfig.InvokeGlobal(49620), help);
                            }
                            else
                            {
                                CheckRange(rows, 1.0, 6.0, UM.None, ImporterMessageConfig.InvokeGlobal(49620), help);
                                CheckRange(tubeOutsideDiameter, 6.35, 12.7, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49632), help);
                                CheckRange(finPitch, 1.19, 8.7, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49598), help);
                                CheckRange(transversePitch, 17.7, 31.75, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                                CheckRange(longitudinalPitch, 12.4, 27.5, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49548), help);
                                CheckRange(collarReynolds, 300.0, 10000.0, UM.None, ImporterMessageConfig.InvokeGlobal(49296), help);
                            }
                            break;
                        case VI.Herringbone:
                            if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                            {
                                CheckRange(collarReynolds, 300.0, 4000.0, UM.None, ImporterMessageConfig.InvokeGlobal(49296), help);
                                CheckRange(collarDiameter, 8.62, 16.77, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49414), help);
                                CheckRange(transversePitch, 25.4, 36.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                                CheckRange(longitudinalPitch, 19.05, 32.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49548), help);
                                CheckRange(finPitch, 1.6, 3.6, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49598), help);
                                CheckRange(rows, 1.0, 6.0, UM.None, ImporterMessageConfig.InvokeGlobal(49620), help);
                                CheckRange(patternLength, 4.76, 8.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49736), help);
                                CheckRange(waffleHeight, 1.18, 1.7, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49796), help);
                            }
                            else
                            {
                                CheckRange(rows, 1.0, 6.0, UM.None, ImporterMessageConfig.InvokeGlobal(49620), help);
                                CheckRange(longitudinalPitch, 12.0, 33.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49548), help);
                                CheckRange(transversePitch, 21.0, 38.1, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                                CheckRange(collarDiameter, 7.66, 16.85, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49414), help);
                                CheckRange(waffleHeight, 0.3, 1.8, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49796), help);
                                CheckRange(finPitch, 1.21, 6.43, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49598), help);
                                CheckRange(collarReynolds, 300.0, 10000.0, UM.None, ImporterMessageConfig.InvokeGlobal(49296), help);
                                CheckRange(patternLength, 3.175, 8.25, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49736), help);
                            }
                            break;
                        case VI.Louver:
                            if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                            {
                                CheckRange(collarReynolds, 300.0, 4000.0, UM.None, ImporterMessageConfig.InvokeGlobal(49296), help);
                                CheckRange(collarDiameter, 6.93, 10.33, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49414), help);
                                CheckRange(transversePitch, 17.5, 25.4, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                                CheckRange(longitudinalPitch, 13.6, 22.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49548), help);
                                CheckRange(finPitch, 1.2, 2.56, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49598), help);
                                CheckRange(rows, 1.0, 2.0, UM.None, ImporterMessageConfig.InvokeGlobal(49620), help);
                                CheckRange(louverPitch, 1.7, 3.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49678), help);
                                CheckRange(louverHeight, 0.8, 1.4, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49706), help);
                            }
                            else
                            {
                                CheckRange(collarReynolds, 300.0, 8000.0, UM.None, ImporterMessageConfig.InvokeGlobal(49296), help);
                                CheckRange(collarDiameter, 6.93, 10.42, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49414), help);
                                CheckRange(transversePitch, 17.7, 25.4, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                                CheckRange(longitudinalPitch, 12.7, 22.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49548), help);
                                CheckRange(finPitch, 1.2, 2.49, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49598), help);
                                CheckRange(rows, 1.0, 6.0, UM.None, ImporterMessageConfig.InvokeGlobal(49620), help);
                                CheckRange(louverPitch, 1.7, 3.75, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49678), help);
                                CheckRange(louverHeight, 0.79, 1.4, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49706), help);
                            }
                            break;
                        case VI.Slit:
                            if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                            {
                                CheckRange(collarReynolds, 300.0, 4000.0, UM.None, ImporterMessageConfig.InvokeGlobal(49296), help);
                                CheckRange(collarDiameter, 7.52, 10.34, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49414), help);
                                CheckRange(transversePitch, 20.0, 25.4, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                                CheckRange(longitudinalPitch, 12.7, 22.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49548), help);
                                CheckRange(finPitch, 1.27, 2.5, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49598), help);
                                CheckRange(rows, 1.0, 4.0, UM.None, ImporterMessageConfig.InvokeGlobal(49620), help);
                                CheckRange(slitWidth, 1.0, 2.2, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49826), help);
                                CheckRange(slitHeight, 0.99, 2.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49850), help);
                            }
                            else
                            {
                                CheckRange(collarReynolds, 300.0, 13000.0, UM.None, ImporterMessageConfig.InvokeGlobal(49296), help);
                                CheckRange(collarDiameter, 7.52, 16.3, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49414), help);
                                CheckRange(transversePitch, 17.32, 38.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                                CheckRange(longitudinalPitch, 15.0, 33.0, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49548), help);
                                CheckRange(finPitch, 1.2, 2.5, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49598), help);
                                CheckRange(rows, 1.0, 6.0, UM.None, ImporterMessageConfig.InvokeGlobal(49620), help);
                                CheckRange(slitWidth, 1.0, 2.2, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49826), help);
                                CheckRange(slitHeight, 0.99, 1.6, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49850), help);
                            }
                            break;
                        case VI.SmoothWavyA:
                        case VI.SmoothWavyB:
                            // Smooth-wavy fits have no wet data, so dehumidifying adds a note
                            // before the dry range checks.
                            if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                                help.Add(ImporterMessageConfig.InvokeGlobal(49876));
                            CheckRange(finSpacing, 1.47, 3.05, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(50238), help);
                            CheckRange(tubeOutsideDiameter, 3.2, 16.4, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49632), help);
                            CheckRange(transversePitch, 31.8, 38.1, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49502), help);
                            CheckRange(waffleHeight, 2.38, 3.25, UM.MilliMeters, ImporterMessageConfig.InvokeGlobal(49796), help);
                            CheckRange(finSpacingReynolds, 441.0, 1680.0, UM.None, ImporterMessageConfig.InvokeGlobal(50288), help);
                            // The smooth-wavy fit accepts only 4 or 8 rows. Any other count adds a
                            // note instead of a range message.
                            if (rows != 4 && rows != 8)
                                help.Add(ImporterMessageConfig.InvokeGlobal(50426));
                            break;
                    }
                    break;
                // Rich fits one fixed tube layout. If the rows are not 4, or any tube dimension
                // differs from its constant by more than 0.01, a note listing the expected
                // dimensions is added.
                case VI.Rich:
                    if (rows != 4 || Math.Abs(InstantiateWrapper()[VI.TubeOutsideDiameter].AsDouble - 0.525) > 0.01 || Math.Abs(InstantiateWrapper()[VI.TransverseTubePitch].AsDouble - 1.25) > 0.01 || Math.Abs(InstantiateWrapper()[VI.LongitudinalTubePitch].AsDouble - 1.083) > 0.01)
                        help.Add(String.Format(ImporterMessageConfig.InvokeGlobal(50726),
                            FormatValue(0.525, UM.Inches), FormatValue(1.25, UM.Inches), FormatValue(1.083, UM.Inches)));
                    // Fins per inch is 25.4/finPitch, so a 2.54 mm pitch gives 10. The narrower
                    // 3–14 check with its note runs only when the 3–20 check passes, which avoids
                    // two messages for one value.
                    if (CheckRange(25.4 / finPitch, 3.0, 20.0, UM.FinsPerInch, ImporterMessageConfig.InvokeGlobal(51146), help))
                    {
                        CheckRangeWithNote(25.4 / finPitch, 3.0, 14.0, UM.FinsPerInch , ImporterMessageConfig.InvokeGlobal(51146), ImporterMessageConfig.InvokeGlobal(51172), help);
                    }
                    // faceVelocity is stored in m/s, so it is converted to ft/min before being
                    // compared with the 200–1800 limits.
                    CheckRange(Measure.Convert(UM.MetersPerSecond, UM.FeetPerMinute, faceVelocity), 200.0, 1800.0, UM.FeetPerMinute, ImporterMessageConfig.InvokeGlobal(51362), help);
                    // The note's 1.5 matches the constant pressure-drop wet factor CalcFlatWet
                    // uses for Rich.
                    if (InstantiateWrapper()[VI.Dehumidifying].AsId == VI.Yes)
                        help.Add(String.Format(ImporterMessageConfig.InvokeGlobal(51392), 1.5));
                    break;
                case VI.Custom:
                    break;
                default:
                    throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(42446), ValueId.GetDescription(correlation)));
            }
            if (help.Count > 0)
            {
                StrLib.Numerate(help);
                help.Insert(0, ImporterMessageConfig.InvokeGlobal(51662));
            }
            return StrLib.Join(help, null).Trim();
        }
        /// <summary>
        /// Returns the ratio of waffle slope length to projected length, √(h²+l²)/l, for
        /// herringbone and wavy profiles, chosen through SerializerWrapperMap.DeleteException. For
        /// example, 1.4 and 4.5 give √22.21/4.5 ≈ 1.047. Other profiles, or a zero
        /// height-plus-length, return 1.0.
        /// </summary>
        public Double CancelRepository()
        {
            double height = InstantiateWrapper()[VI.WaffleHeight].AsMetric;
            double length = InstantiateWrapper()[VI.ProjectedFinPatternLength].AsMetric;
            if (SerializerWrapperMap.DeleteException(InstantiateWrapper()[VI.FinProfile].AsId, VI.Herringbone, VI.SmoothWavyA, VI.SmoothWavyB) && height + length != 0)
                return Math.Sqrt(height * height + length * length) / length;
            return 1.0;
        }
        /// <summary>
        /// Removes a fixed text from the descriptions of the two template ids. All other ids use
        /// the base description.
        /// </summary>
        public override void GetCustomDescription(RulesTaskMock param, ref String result)
        {
            switch (param.Id)
            {
                case VI.SelectionFinSpacingsTemplate:
                case VI.SelectionRowsTemplate:
                    result = result.Replace(ImporterMessageConfig.InvokeGlobal(51876), "");
                    break;
                default:
                    base.GetCustomDescription(param, ref result);
                    break;
            }
        }
        /// <summary>
        /// Built-in profile geometry in millimetres. ReadInputs uses it directly under Generic, and
        /// CreateSharedValues divides it by 25.4 for the inch defaults.
        /// </summary>
        private static void GetDefaultHerringboneGeometry(out double height, out double length)
        {
            height = 1.4;
            length = 4.5;
        }

        private static void GetDefaultLouverGeometry(out double height, out double pitch)
        {
            height = 1.07;
            pitch = 2.0;
        }

        private static void GetDefaultSlitGeometry(out double height, out double width, out int count)
        {
            height = 1.46;
            width = 1.95;
            count = 2;
        }

        /// <summary>
        /// The wavy defaults are the same as the herringbone ones, so Generic wavy and herringbone
        /// ratings share a waffle geometry.
        /// </summary>
        private static void GetDefaultSmoothWavyAGeometry(out double height, out double length)
        {
            height = 1.4;
            length = 4.5;
        }

        private static void GetDefaultSmoothWavyBGeometry(out double height, out double length)
        {
            height = 1.4;
            length = 4.5;
        }
        /// <summary>
        /// Limits which fin profiles can be chosen for the current correlation. Generic allows any
        /// profile. Flat is tested against CCWang and Rich through DeleteException, the wavy
        /// profiles need MirthAndRamadhyani, and the remaining profiles need CCWang. Other ids
        /// defer to the base rule.
        /// </summary>
        public override bool CheckChoiceRule(VI ident, VI selection)
        {
            Boolean b;
            VI correlation = InstantiateWrapper()[VI.Correlation].AsId;
            switch (ident)
            {
                case VI.FinProfile:
                    if (correlation == VI.Generic)
                        return true;
                    switch (selection)
                    {
                        case VI.Flat:
                            b = SerializerWrapperMap.DeleteException(correlation, VI.CCWang, VI.Rich);
                            break;
                        case VI.SmoothWavyA:
                        case VI.SmoothWavyB:
                            b = (correlation == VI.MirthAndRamadhyani);
                            break;
                        default:
                            b = (correlation == VI.CCWang);
                            break;
                    }
                    break;
                default:
                    b = base.CheckChoiceRule(ident, selection);
                    break;
            }
            return b;
        }
        /// <summary>
        /// Scratch state shared between ReadInputs, CalcGeometry, the Calc methods and
        /// WriteOutputs. Lengths and areas are in millimetres, Reynolds and Prandtl numbers are
        /// dimensionless, and the values persist between ratings until overwritten.
        /// </summary>
        protected double totalArea, minFlowArea, tubeArea, wetAreaRatio, airSpecificHeat, tubeOutsideDiameter, collarDiameter, finThickness, airPressureDrop, pressureDropWetFactor, hydraulicDiameter, frictionFactor;
        protected double finPitch, finSpacing, rowLossCoefficient, massFlux, heatTransferCoef, heatTransferWetFactor, colburnJ, airThermalCond, coilDepth, louverHeight, louverPitch, airViscosity;
        protected double waffleHeight, longitudinalPitch, prandtl, transversePitch, waffleReynolds, finSpacingReynolds, collarReynolds, relativeHumidity, enteringAirDensity, leavingAirDensity, meanAirDensity;
        protected double slitHeight, contractionRatio, slitWidth, faceVelocity, maxAirVelocity, patternLength, heatTransferFactor, pressureDropFactor;
        /// <summary>
        /// rows comes from the Rows entry. slitsPerRow comes from the slit count entry or the
        /// default geometry.
        /// </summary>
        protected int rows, slitsPerRow;
        /// <summary>
        /// An application id that only Assign and the Application property touch. The rating
        /// ignores it.
        /// </summary>
        private VI application;

        public VI Application
        {
            get { return application; }
            set { application = value; }
        }

        /// <summary>
        /// Reused output of ParseUserCalculation, cleared on every call. CalcCustom reads it right
        /// away, before any later parse overwrites it.
        /// </summary>
        private  Dictionary<VI, double> userValues;
        public double stateAttr;
        /// <summary>
        /// Public flag read by DoRate. When it is true, a dry rating leaves the heat transfer
        /// coefficient unscaled by heatTransferFactor.
        /// </summary>
        public bool m_DescriptorAttr;
    }
}
