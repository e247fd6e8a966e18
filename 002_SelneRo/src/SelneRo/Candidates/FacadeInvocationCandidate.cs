/*
 * Selects the refrigerant distributor parts for a coil and writes the results back to the
 * observer's wrapper. It first picks a body sized to the per-circuit capacity, then picks a nozzle
 * and a distributor row from a cloned table for each split section. PublishInvocation is the entry
 * point. It creates an instance on first use through ChangeInvocation, whose constructor clones
 * the table and loads body capacity ranges. It then runs ReadInputs, SelectDistributors and
 * WriteResults in that order, because each step reads fields the one before it set. Capacities
 * come from EventTestStatus.CallInfo lookups scaled by static factor tables, and a missing table,
 * body, nozzle or distributor throws.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Consumers;
using CoilSelectorAssembly.Rules;
using SelneRo.Maps;
using SelneRo.Serialization;
using SelneRo.States;
using SelneRo.Roles;
using SelneRo.Select.General;
using PelmeBex.Select.General;

namespace SelneRo.Candidates
{
    partial class FacadeInvocationCandidate
    {        
        /// <summary>
        /// Liquid-temperature factor table, shared by every instance and built once in the static
        /// constructor.
        /// </summary>
        private static SingletonValue liquidTempFactors;

        /// <summary>
        /// Tube-length factor table, shared by every instance; it is applied only when selecting a
        /// body, not a nozzle.
        /// </summary>
        private static BroadcasterMappingSerializer tubeLengthFactors;

        /// <summary>
        /// Pairs two arrays of equal length: the lookup keys (m_MockValue) and the factors at those
        /// keys (m_InstanceValue), both passed together to EventTestStatus.CallInfo.
        /// </summary>
        public struct SingletonValue
        {
            public double[] m_MockValue;
            public double[] m_InstanceValue;

            public SingletonValue(double[] first, double[] result)
            {
                MockSerializerStatus.LoginTests();
                m_MockValue = first;
                m_InstanceValue = result;
            }
        }

        /// <summary>
        /// Same key/factor pairing as SingletonValue, used for the tube-length table (_AccountValue
        /// keys, itemValue factors).
        /// </summary>
        public struct BroadcasterMappingSerializer
        {
            public double[] _AccountValue;
            public double[] itemValue;

            public BroadcasterMappingSerializer(double[] var1, double[] visitor)
            {
                MockSerializerStatus.LoginTests();
                _AccountValue = var1;
                itemValue = visitor;
            }
        }

        /// <summary>
        /// Separators that ReadInputs uses to cut the split-ratio text into circuit counts.
        /// </summary>
        private static string[] splitSeparators;

        /// <summary>
        /// Builds the static factor tables. The liquid factor is 1.0 at a key of 100 and falls from
        /// 2.1 at 50 to 0.72 at 120. The tube factor is 1.0 at a key of 30 and falls from 1.36 at
        /// 12 to 0.73 at 72.
        /// </summary>
        static FacadeInvocationCandidate()
        {
            MockSerializerStatus.LoginTests();
            liquidTempFactors = new SingletonValue(
                new double[] { 50D, 60D, 70D, 80D, 90D, 100D, 110D, 120D },
                new double[] { 2.1, 1.83, 1.59, 1.37, 1.17, 1.0, 0.85, 0.72 }
            );
            tubeLengthFactors = new BroadcasterMappingSerializer(
                new double[] { 12D, 18D, 24D, 30D, 36D, 42D, 48D, 54D, 60D, 66D, 72D },
                new double[] { 1.36, 1.16, 1.07, 1.0, 0.95, 0.9, 0.86, 0.82, 0.79, 0.76, 0.73 }
            );
            splitSeparators = new string[] { 
                ImporterMessageConfig.InvokeGlobal(26158), 
                ImporterMessageConfig.InvokeGlobal(26164) 
            };
        }

        /// <summary>
        /// Nozzle size span for one body type, taken from the table rows flagged by column 40702
        /// that give that body a positive minimum circuit count.
        /// </summary>
        private struct CapacityRange
        {
            public string Name;
            public double Low;
            public double High;
        }

        /// <summary>
        /// Stays null until LoadCapacityRanges finds a minimum-circuits column, then grows by one
        /// entry per such column.
        /// </summary>
        private CapacityRange[] capacityRanges;

        private int SplitCount()
        {
            return GetSplitCount();
        }

        /// <summary>
        /// Converted total capacity divided by circuits out and by coils per bank; SelectBody
        /// compares against it directly, while SelectNozzle multiplies it by the circuits in a
        /// section.
        /// </summary>
        private double capacityPerCircuit;
        private double suctionTemp;
        private double finHeight;
        /// <summary>
        /// True only for the four InterruptMapping cases listed in ReadInputs; when false,
        /// CalcTubeLength treats the whole coil as one circuit group.
        /// </summary>
        private bool useSplitCircuits;
        private double liquidTemp;
        private string refrigerant;
        private int circuitsOut;
        /// <summary>
        /// One entry per split section, or a single entry equal to circuitsOut when there is no
        /// split; its Count drives the distributor loop.
        /// </summary>
        private List<int> splitCircuits;
        private double maxConnectionSize;
        /// <summary>
        /// Becomes true once a later section's connection size differs from an earlier non-zero
        /// maximum; WriteResults then writes -7777 instead of a size.
        /// </summary>
        private bool mixedConnectionSizes;
        private string bodySize;
        private double tubeLength;
        private string distributorText;
        private List<string> warnings;
        /// <summary>
        /// Counts only Invalid warnings; a non-zero count makes WriteResults replace the
        /// distributor text.
        /// </summary>
        private int errorCount;
        private TagInvocationCandidate distributorTable;

        /// <summary>
        /// Every warning is kept for the rating notes, but only PropertyValue.Invalid marks the run
        /// as failed; Entity warnings from body and nozzle sizing do not.
        /// </summary>
        private void AddWarning(PropertyValue severity, string message)
        {
            if (severity == PropertyValue.Invalid)
                errorCount++;
            warnings.Add(message);
        }

        /// <summary>
        /// Multiplies capacity by the factor CallInfo returns for liquidTemp from the liquid table;
        /// a liquid temperature key of 100 maps to 1.0 and leaves capacity unchanged.
        /// </summary>
        private void ApplyLiquidTempFactor(ref double capacity)
        {
            double unused;
            capacity = capacity * EventTestStatus.CallInfo(liquidTemp, 0.0, liquidTempFactors.m_MockValue, liquidTempFactors.m_InstanceValue, out unused);
        }

        /// <summary>
        /// Applies the liquid factor and then the tube-length factor. Because tubeLength is read
        /// here, CalcTubeLength must run before SelectBody.
        /// </summary>
        private void ApplyCorrectionFactors(ref double capacity)
        {
            ApplyLiquidTempFactor(ref capacity);
            double unused;
            capacity = capacity * EventTestStatus.CallInfo(tubeLength, 0.0, tubeLengthFactors._AccountValue, tubeLengthFactors.itemValue, out unused);
        }

        /// <summary>
        /// Resets the per-run warning state so an instance reused across PublishInvocation calls
        /// does not carry old errors forward.
        /// </summary>
        private void SelectDistributors()
        {
            warnings.Clear();
            errorCount = 0;

            // tubeLength must be set here, before SelectBody, because body capacities are
            // corrected for tube length.
            CalcTubeLength();

            // Chooses one body for every section; each section's nozzle must then fall within that
            // body's capacity range.
            bodySize = SelectBody();
            distributorText = "";
            maxConnectionSize = 0.0;
            mixedConnectionSizes = false;            
            // One nozzle and one distributor per split section. Each section adds a text segment
            // of the form distributor, circuits, optional out-of-range marker, body and numeric
            // nozzle size, and segments after the first are preceded by a separator.
            for (int i = 0; i < SplitCount(); i++)
            {
                if (i > 0)
                    distributorText += ImporterMessageConfig.InvokeGlobal(19738);
                string nozzle = SelectNozzle(splitCircuits[i]);
                double connectionSize;
                bool circuitsOutOfRange;
                string distributor;
                FindDistributor(nozzle, splitCircuits[i], out connectionSize, out distributor, out circuitsOutOfRange);
                connectionSize -= 0.125;  //  1/8" push-on
                // A circuit count outside the chosen row's min/max counts as an error, so
                // WriteResults replaces the distributor text with the alternative message.
                if (circuitsOutOfRange)
                    AddWarning(PropertyValue.Invalid, ImporterMessageConfig.InvokeGlobal(39820));
                distributorText = distributorText
                    + distributor
                    + ImporterMessageConfig.InvokeGlobal(2878)
                    + splitCircuits[i].ToString()
                    + (circuitsOutOfRange ? ImporterMessageConfig.InvokeGlobal(40108) : "")
                    + ImporterMessageConfig.InvokeGlobal(2878)
                    + bodySize
                    + ImporterMessageConfig.InvokeGlobal(2878)
                    + ParseSize(nozzle).ToString();
                // Compared after the 1/8 reduction. For example, sizes 0.875, 0.875 and 1.125 give
                // mixed false on the first (the maximum is still 0), no change on the second, and
                // mixed true with a maximum of 1.125 on the third.
                if (connectionSize != maxConnectionSize)
                {
                    mixedConnectionSizes = (maxConnectionSize != 0.0);
                }
                if (connectionSize > maxConnectionSize)
                {
                    maxConnectionSize = connectionSize;
                }
            }
        }
        
        /// <summary>
        /// The tube length is half the fin height times the larger circuit group's share of
        /// circuitsOut, plus 6. For example, with finHeight 48 and splits [4,4,6] of 14 circuits,
        /// 48 × (6/14) / 2 + 6 ≈ 16.29. When useSplitCircuits is false, the share is 1, giving 30.
        /// </summary>
        private void CalcTubeLength()
        {
            double fraction;
            // A three-way split uses its largest single section; every other case compares primary
            // with secondary.
            if (useSplitCircuits == true && SplitCount() == 3)
            {
                fraction = (double)Math.Max(Math.Max(splitCircuits[0], splitCircuits[1]), splitCircuits[2])
                    / (double)circuitsOut;
            }
            else
            {
                // When splits are not used, secondary equals circuitsOut and primary is 0, so the
                // fraction is 1.
                int secondary = GetSecondaryCircuits();
                int primary = this.circuitsOut - secondary;
                fraction = (double)Math.Max(primary, secondary) / (double)this.circuitsOut;
            }
            tubeLength = finHeight * fraction / 2.0 + 6.0; //  larger circuit fraction of half the fin height + 6"
        }

        /// <summary>
        /// Replaces the caller's reference with a fresh instance. A null table falls back to
        /// PrinterIssuerRule.DistributorBodies, and the constructor clones whichever table is used.
        /// </summary>
        public static void ChangeInvocation(TagInvocationCandidate var1, ref FacadeInvocationCandidate visitor)
        {
            if (var1 == null)
            {
                var1 = PrinterIssuerRule.DistributorBodies;
            }
            visitor = new FacadeInvocationCandidate(var1);
        }

        /// <summary>
        /// Entry point. When SetupMapping fails or RequirePerformanceData is No, it writes fixed
        /// text and zero tube length and lead diameter. Otherwise it writes another fixed text,
        /// which WriteResults overwrites on success and which stays in place if selection throws.
        /// </summary>
        public static void PublishInvocation(Observer init, ref FacadeInvocationCandidate second)
        {
            if (!((InterpreterIssuerConsumer)(object)init).SetupMapping() || init.InstantiateWrapper()[Select.Values.VI.RequirePerformanceData].AsId
                    == Select.Values.VI.No)
            {
                init.InstantiateWrapper()[Select.Values.VI.Distributor].AsString = ImporterMessageConfig.InvokeGlobal(40114);
                init.InstantiateWrapper()[Select.Values.VI.DistTubeLength].AsDouble = 0.0;
                init.InstantiateWrapper()[Select.Values.VI.DistLeadDiameter].AsDouble = 0.0;
            }
            else
            {
                init.InstantiateWrapper()[Select.Values.VI.Distributor].AsString = ImporterMessageConfig.InvokeGlobal(40126);
                // The instance is created on first use and kept through the ref parameter, so its
                // table and capacity ranges are loaded only once.
                if (second == null)
                {
                    ChangeInvocation(null, ref second);
                }
                // The order matters: ReadInputs fills the fields that SelectDistributors reads,
                // and WriteResults reads the fields that SelectDistributors sets.
                second.ReadInputs(init);
                second.SelectDistributors();
                second.WriteResults(init);
            }
        }

        /// <summary>
        /// Reads a size that may be written as a fraction. With a slash and a dash, the first
        /// parsed value is the whole part, the span between dash and slash is the numerator, and
        /// the span after the slash is the denominator. Without a dash the whole part is 0. For
        /// "1-3/8", if each span reads as its number, the result is 1 + 3/8 = 1.375.
        /// </summary>
        private double ParseSize(string text)
        {
            double result = ImporterIssuerConsumer.VerifyPage(text, -1, -1);
            int slash = text.IndexOf('/');
            if (slash >= 0)
            {
                int dash = text.IndexOf('-');
                double whole;
                if (dash >= 0)
                {
                    whole = result;
                    result = ImporterIssuerConsumer.VerifyPage(text, dash + 1, slash - 1);
                }
                else
                {
                    whole = 0.0;
                }
                result = whole + result / ImporterIssuerConsumer.VerifyPage(text, slash + 1, -1);
            }
            return result;
        }

        /// <summary>
        /// The constructor clones the table so this instance's row reads do not share position with
        /// the source. It then opens the clone and builds capacityRanges, which can throw if the
        /// table cannot be opened.
        /// </summary>
        public FacadeInvocationCandidate(TagInvocationCandidate instance)
        {
            MockSerializerStatus.LoginTests();

            distributorTable = (TagInvocationCandidate)instance.Clone();
            this.splitCircuits = new List<int>();
            this.warnings = new List<string>();
            errorCount = 0;

            LoadCapacityRanges();
        }

        /// <summary>
        /// Reads a flag column in the current row. A trimmed value starting with T, Y, t or y is
        /// true, so "Yes" and "true" pass, while empty text is false.
        /// </summary>
        private bool IsYes(string column)
        {
            string text = distributorTable.ViewIssuer<string>(column).Trim();
            if (text.Length == 0)
                return false;
            switch (text[0])
            {
                case 'T':
                case 'Y':
                case 't':
                case 'y':
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Tests whether the nozzle size lies in the current row's inclusive low-to-high span.
        /// </summary>
        private bool IsInRange(string nozzle)
        {
            string low = distributorTable.ViewIssuer<string>(ImporterMessageConfig.InvokeGlobal(40140)); //  low end of range
            string high = distributorTable.ViewIssuer<string>(ImporterMessageConfig.InvokeGlobal(40162)); //  high end of range
            double size = ParseSize(nozzle);
            return (size >= ParseSize(low)) && (size <= ParseSize(high));
        }
        /// <summary>
        /// Returns how many circuits the count lies outside the current row's min/max for bodySize,
        /// or 0 if it is inside. For example, with min 4 and max 12, 14 circuits gives max(0, −10,
        /// 2) = 2, and 8 circuits gives 0.
        /// </summary>
        private int CircuitMismatch(int circuits)
        {
            int belowMin = (EventTestStatus.DefineInfo(distributorTable.ViewIssuer<double>(bodySize + ImporterMessageConfig.InvokeGlobal(40184)), RoundMethod.AwayFromZero)    //  number of circuits min
                        - circuits);
            int aboveMax = (circuits - EventTestStatus.DefineInfo(distributorTable.ViewIssuer<double>(bodySize + ImporterMessageConfig.InvokeGlobal(40204)), RoundMethod.AwayFromZero));   //  number of circuits max

            return (Math.Max(Math.Max(0, belowMin), aboveMax));
        }

        /// <summary>
        /// Sums the second half of the split sections, starting at SplitCount()/2. For example,
        /// [4,4,6] starts at index 1 and gives 10, and [6,8] gives 8. With splits off, it returns
        /// all circuits.
        /// </summary>
        private int GetSecondaryCircuits()
        {
            if (this.useSplitCircuits == true)
            {
                int sum = 0;
                for (int i = SplitCount() / 2; i < SplitCount(); i++)
                    sum += this.splitCircuits[i];
                return sum;
            }
            return this.circuitsOut;
        }

        private int GetSplitCount()
        {
            return this.splitCircuits.Count;
        }

        /// <summary>
        /// Inclusive range test against the named body's span, matched case-insensitively without
        /// trimming. A body never flagged in the table keeps Low 99999 and High −99999, so it
        /// rejects every nozzle. An unknown name throws.
        /// </summary>
        private bool IsInBodyRange(string body, string nozzle)
        {
            double size = ParseSize(nozzle);
            for (int i = 0; i < capacityRanges.Length; i++)
            {
                if (body.Equals(capacityRanges[i].Name, StringComparison.OrdinalIgnoreCase))
                    return ((size >= capacityRanges[i].Low)
                        && (size <= capacityRanges[i].High));
            }
            throw new Exception(ImporterMessageConfig.InvokeGlobal(40224)
                + body);
        }

        /// <summary>
        /// Matches a body name case-insensitively after trimming; SelectBody uses this to skip
        /// bodies that have no minimum-circuits column.
        /// </summary>
        private bool IsKnownBody(string body)
        {
            for (int i = 0; i < capacityRanges.Length; i++)
            {
                if (body.Trim().Equals(capacityRanges[i].Name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the run's inputs from the observer wrapper. It must run before SelectDistributors,
        /// and it clears splitCircuits first so that a reused instance starts fresh.
        /// </summary>
        private void ReadInputs(Observer item) // circuiting, liq temp, suct temp, refrigerant, circuits out
        {
            this.circuitsOut = item.InstantiateWrapper()[Select.Values.VI.NumberOfCircuitsOut].AsInt; //  Circuits out of coil
            this.splitCircuits.Clear();
            if (item.InstantiateWrapper()[Select.Values.VI.Split].AsId == Select.Values.VI.None)    //  no split
                this.splitCircuits.Add(this.circuitsOut); //  one single circuit
            else
            {
                //  split ratio
                string text = item.InstantiateWrapper()[Select.Values.VI.SplitRatio].AsString;
                int pos = -1; //  index of separator
                // Adds the number that follows each separator position, starting at 0, until
                // PosAfter finds no further separator, so the list holds one entry per separated
                // value.
                do
                {
                    this.splitCircuits.Add(ImporterIssuerConsumer.SortPage(text, pos + 1, -1));
                    pos = StrLib.PosAfter(splitSeparators, text, pos + 1); // split
                } while (pos > -1);
            }
            // Cleared before the switch so a previous run's setting does not leak into this one.
            this.useSplitCircuits = false;
            switch (((InterpreterIssuerConsumer)(object)item).InterruptMapping())
            {
                case InterpreterIssuerConsumer.TagMapping.Refrigerant:
                case InterpreterIssuerConsumer.TagMapping.Glycol:
                case InterpreterIssuerConsumer.TagMapping.SuctionTemp:
                case InterpreterIssuerConsumer.TagMapping.ReheatTemp:
                    this.useSplitCircuits = true;
                    break;

                default:
                    break;
            }
            // Total capacity is converted from its unit to UM.TonsCooling, then divided by
            // circuitsOut and by CoilsPerBank.
            this.capacityPerCircuit = Measure.Convert(((ParserAttrRole)(object)item.InstantiateWrapper()[Select.Values.VI.TotalCapacity]).QueryPage(),
                                                UM.TonsCooling, item.InstantiateWrapper()[Select.Values.VI.TotalCapacity].AsDouble) 
                                    / circuitsOut / item.InstantiateWrapper()[Select.Values.VI.CoilsPerBank].AsInt;   //  capacity per circuit
            this.liquidTemp = item.InstantiateWrapper()[Select.Values.VI.LiquidTemp].AsDouble; //  liquid temp
            this.suctionTemp = item.InstantiateWrapper()[Select.Values.VI.SuctionTemp].AsDouble; //  suction temp
            this.refrigerant = item.InstantiateWrapper()[Select.Values.VI.Refrigerant].AsString; //  refrigerant
            this.finHeight = item.InstantiateWrapper()[Select.Values.VI.FinHeight].AsDouble; //  fin height
        }

        /// <summary>
        /// Throws one of two messages, chosen by whether CalculateIssuer returns non-empty text,
        /// when CreateIssuer fails to open the table.
        /// </summary>
        private void OpenDistributorTable()
        {
            if (!distributorTable.CreateIssuer(default(ModelPolicyMessage)))
            {
                if (distributorTable.CalculateIssuer().Length > 0)
                {
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(40374));
                }
                throw new Exception(ImporterMessageConfig.InvokeGlobal(40498));
            }
        }

        /// <summary>
        /// Builds body capacity ranges in two passes. The first pass adds one entry per column name
        /// containing the minimum-circuits marker, named by the text before it. The second pass
        /// widens each entry with the low/high sizes of every flagged row that gives that body a
        /// positive minimum.
        /// </summary>
        private void LoadCapacityRanges()
        {
            OpenDistributorTable();

            //  Build List of all Capacity types
            string[] columns = distributorTable.StopIssuer();
            for (int i = 0; i < columns.Length; i++)
            {
                int ofs = columns[i].IndexOf(ImporterMessageConfig.InvokeGlobal(40184));  //  minimum circuits column
                if (ofs >= 0)
                {
                    int pos = 0;
                    if (this.capacityRanges == null)
                    {
                        this.capacityRanges = new CapacityRange[1];
                    }
                    else
                    {
                        pos = this.capacityRanges.Length;
                        SerializerWrapperMap.MoveException<CapacityRange>(ref this.capacityRanges, pos + 1);
                    }

                    this.capacityRanges[pos].Name = StrLib.StrBefore(columns[i], ofs);
                    // Starts the range inverted so the first qualifying row sets both Low and
                    // High.
                    this.capacityRanges[pos].Low = 99999;
                    this.capacityRanges[pos].High = -99999;
                }
            }

            //  Find the min and max range for each type
            for (int i = 0; i < distributorTable.GetIssuer(); i++)
            {
                double min = ParseSize(distributorTable.ViewIssuer<string>(ImporterMessageConfig.InvokeGlobal(40140))); //  low end of range
                double max = ParseSize(distributorTable.ViewIssuer<string>(ImporterMessageConfig.InvokeGlobal(40162))); //  high end of range

                for (int j = 0; j < capacityRanges.Length; j++)
                {
                    if (IsYes(ImporterMessageConfig.InvokeGlobal(40702)) &&
                        (EventTestStatus.DefineInfo(distributorTable.ViewIssuer<double>(
                            capacityRanges[j].Name + ImporterMessageConfig.InvokeGlobal(40184)), //  minimum circuits
                            RoundMethod.AwayFromZero) > 0))
                    {
                        if (min < capacityRanges[j].Low)
                        {
                            capacityRanges[j].Low = min;
                        }
                        if (max > capacityRanges[j].High)
                        {
                            capacityRanges[j].High = max;
                        }
                    }
                }
                // Called at the end of each row pass, after that row's values are read.
                distributorTable.FillIssuer();
            }
        }

        /// <summary>
        /// Copies the results to the wrapper. The lead diameter is the numeric value of the body
        /// name, and the distributor text is used only when no Invalid warning was recorded;
        /// otherwise an alternative message naming the body is written.
        /// </summary>
        private void WriteResults(Observer observer)
        {
            observer.InstantiateWrapper()[Select.Values.VI.DistTubeLength].AsDouble = this.tubeLength;
            observer.InstantiateWrapper()[Select.Values.VI.DistLeadDiameter].AsDouble = ParseSize(this.bodySize);
            
            if (this.errorCount == 0)
            {
                observer.InstantiateWrapper()[Select.Values.VI.Distributor].AsString = this.distributorText;
            }
            else
            {
                observer.InstantiateWrapper()[Select.Values.VI.Distributor].AsString = ImporterMessageConfig.InvokeGlobal(40720)
                                         + this.bodySize + ImporterMessageConfig.InvokeGlobal(28822);
            }

            if (this.warnings.Count > 0)
            {
                for (int i = 0; i < this.warnings.Count; i++)
                {
                    // Each warning is passed to CompareObserver for RatingNotes, one call per
                    // warning in the order added.
                    observer.InstantiateWrapper().CompareObserver(Select.Values.VI.RatingNotes, this.warnings[i]);
                }
            }
            if (this.mixedConnectionSizes != false)
            {
                // When connection sizes differ across sections, -7777.0 is written in place of a
                // single size.
                observer.InstantiateWrapper()[Select.Values.VI.SupplyConnSizeOut].AsDouble = -7777.0;
            }
            else
            {
                observer.InstantiateWrapper()[Select.Values.VI.SupplyConnSizeOut].AsDouble = this.maxConnectionSize;
            }
        }

        /// <summary>
        /// Scans rows flagged by column 40702 whose nozzle range covers the nozzle. It keeps the
        /// fewest circuits out of range, breaking ties by smaller size, and on an exact tie keeps
        /// the earlier row.
        /// </summary>
        private void FindDistributor(string nozzle, int circuits, out double connectionSize, out string distributor, out bool circuitsOutOfRange)
        {
            double bestSize = 9999.0;
            int bestMismatch = 9999;
            string bestName = "";
            // Called once before the row loop; FillIssuer is called at the end of every pass.
            distributorTable.PopIssuer();
            for (int i = 0; i < distributorTable.GetIssuer(); i++)
            {
                if (IsYes(ImporterMessageConfig.InvokeGlobal(40702))
                    && IsInRange(nozzle))
                {
                    double size = distributorTable.ViewIssuer<double>(ImporterMessageConfig.InvokeGlobal(40764));
                    int mismatch = CircuitMismatch(circuits);
                    if ((mismatch < bestMismatch) || ((mismatch == bestMismatch) && (size < bestSize)))
                    {
                        bestSize = size;
                        bestName = distributorTable.ViewIssuer<string>(ImporterMessageConfig.InvokeGlobal(40788));
                        bestMismatch = mismatch;
                    }
                }
                distributorTable.FillIssuer();
            }
            connectionSize = bestSize;
            distributor = bestName;
            // True when even the best row cannot fit the circuit count; SelectDistributors then
            // records an Invalid warning.
            circuitsOutOfRange = (bestMismatch > 0);
            // A blank name means no row qualified, so this throws instead of returning the 9999
            // starting size.
            if (StrLib.IsBlank(distributor))
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(40820)
                    + nozzle);
            }
        }

        /// <summary>
        /// Picks, for the refrigerant, the nozzle whose liquid-corrected capacity is closest to
        /// circuits times capacityPerCircuit. Only nozzles inside bodySize's range are considered,
        /// and the first entry wins a tie.
        /// </summary>
        private string SelectNozzle(int circuits)
        {
            double required = (double)circuits * this.capacityPerCircuit;
            double bestDiff = 99999.0;
            double bestCapacity = 0.0;
            string result = "";
            for (int i = 0; i < ProcIssuerRule.RunObserver().Length; i++)
            {
                if (ProcIssuerRule.RunObserver()[i].m_FieldInvocation.Equals(this.refrigerant, StringComparison.OrdinalIgnoreCase) 
                    && this.IsInBodyRange(this.bodySize, ProcIssuerRule.RunObserver()[i]._ObjectInvocation))
                {
                    double unused;
                    // For every candidate, entry 0's capacity array is passed as the first array
                    // argument together with candidate i's array; tube-length correction is not
                    // applied here.
                    double capacity = EventTestStatus.CallInfo(this.suctionTemp, 0.0, ProcIssuerRule.RunObserver()[0].m_ContainerInvocation, ProcIssuerRule.RunObserver()[i].m_ContainerInvocation, out unused);
                    this.ApplyLiquidTempFactor(ref capacity);
                    double diff = Math.Abs(capacity - required);
                    if (diff < bestDiff)
                    {
                        bestDiff = diff;
                        bestCapacity = capacity;
                        result = ProcIssuerRule.RunObserver()[i]._ObjectInvocation;
                    }
                }
            }
            if (result == "")
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(40956)
                    + this.refrigerant);
            }
            // Adds a non-error warning when the need exceeds twice the best capacity. For example,
            // a requirement of 3.0 against a best capacity of 1.2 gives 2.5, which warns.
            if (required / bestCapacity > 2.0)
            {
                this.AddWarning(PropertyValue.Entity, ImporterMessageConfig.InvokeGlobal(41092));
            }
            return result;
        }

        /// <summary>
        /// Picks, for the refrigerant, the known body whose capacity after both corrections is
        /// closest to capacityPerCircuit; the first entry wins a tie.
        /// </summary>
        private string SelectBody()
        {
            double bestDiff = 99999.0;
            double bestCapacity = 0.0;
            string result = "";
            for (int i = 0; i < ReponseAttrRole.CloneException().Length; i++)
            {
                if (ReponseAttrRole.CloneException()[i]._TemplateValue.Equals(this.refrigerant, StringComparison.OrdinalIgnoreCase) 
                    && this.IsKnownBody(ReponseAttrRole.CloneException()[i].exporterValue))
                {
                    double unused;
                    double capacity = EventTestStatus.CallInfo(this.suctionTemp, 0.0, ReponseAttrRole.CloneException()[0].customerValue, ReponseAttrRole.CloneException()[i].customerValue, out unused);
                    this.ApplyCorrectionFactors(ref capacity);
                    double diff = Math.Abs(capacity - this.capacityPerCircuit);
                    if (diff < bestDiff)
                    {
                        bestDiff = diff;
                        bestCapacity = capacity;
                        result = ReponseAttrRole.CloneException()[i].exporterValue;
                    }
                }
            }
            if (result == "")
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(41252)
                    + this.refrigerant);
            }
            // Adds a non-error warning when capacity per circuit exceeds twice the chosen body's
            // corrected capacity.
            if (this.capacityPerCircuit / bestCapacity > 2.0)
            {
                this.AddWarning(PropertyValue.Entity, ImporterMessageConfig.InvokeGlobal(41386));
            }
            // Returns the name trimmed, so later lookups that build column names from bodySize and
            // the untrimmed IsInBodyRange match the table's names.
            return result.Trim();
        }
    }
}
