/*
 * Supplies circuiting and sizing rules for a coil candidate, working mostly through the shared
 * value wrapper returned by InstantiateWrapper. It sets display precision per value and lists
 * tube-height choices. It also counts passes and dropped tubes for a circuit count and checks
 * layout rules. CompareFilter runs a search over circuit counts: ValidateFilter checks the layout,
 * PostFilter checks velocity, AddFilter runs the calculation, CustomizeFilter checks design
 * limits, and the highest-capacity count is kept. StartFilter seeds a backsolve that ListFilter
 * then steps one call at a time. The rest pick connection sizes, header diameters, coil mass and
 * internal volume.
 */
using System;
using System.Collections.Generic;
using SelneRo.Maps;
using SelneRo.Select.General;
using SelneRo.Serialization;
using SelneRo.Select.Values;

namespace SelneRo.Identifiers
{
  public partial class PrinterID : SelneRo.Candidates.QueueInvocationCandidate
  {
    /// <summary>
    /// Sets res to a decimal-place count for the value id. For tube wall and fin thickness, the
    /// English/IP system gets one more place (3 vs 2, 4 vs 3). Ids not listed fall through to the
    /// base class, which is the only path that can change reference2.
    /// </summary>
    public override void FormatFloatingPoint(SelneRo.Select.Values.VI setup, SelneRo.Select.General.Measure.System reg, ref int res, ref double reference2)
    {
      bool isEnglish = reg == SelneRo.Select.General.Measure.System.EnglishIp;
      switch (setup)
      {
        case SelneRo.Select.Values.VI.FluidConc:
        case SelneRo.Select.Values.VI.FluidReynoldsNumber:
          res = 0;
          return;
        case SelneRo.Select.Values.VI.FinSpacing:
        case SelneRo.Select.Values.VI.RefMassFlux:
          res = 1;
          return;
        case SelneRo.Select.Values.VI.BarometricPressure:
        case SelneRo.Select.Values.VI.FluidPrandtlNumber:
        case SelneRo.Select.Values.VI.CoilInternalVolume:
          res = 2;
          return;
        case SelneRo.Select.Values.VI.TubeWallThickness:
          res = (isEnglish ? 3 : 2);
          return;
        case SelneRo.Select.Values.VI.FinThickness:
          res = (isEnglish ? 4 : 3);
          return;
        case SelneRo.Select.Values.VI.WetToTotalAreaRatio:
          res = 3;
          return;
        case SelneRo.Select.Values.VI.ColburnJFactor:
        case SelneRo.Select.Values.VI.FrictionFactor:
        case SelneRo.Select.Values.VI.CondensingFrictionPdRate:
        case SelneRo.Select.Values.VI.SuperheatingFrictionPdRate:
        case SelneRo.Select.Values.VI.EvaporatingFrictionPdRate:
        case SelneRo.Select.Values.VI.DesuperheatingFrictionPdRate:
        case SelneRo.Select.Values.VI.SubcoolingFrictionPdRate:
          res = 4;
          return;
        default:
          base.FormatFloatingPoint(setup, reg, ref res, ref reference2);
          return;
      }
    }

    /// <summary>
    /// Builds 500 heights as whole multiples of the transverse tube pitch, so a pitch of 1.5 gives
    /// 1.5, 3.0, … 750.0. It adds them to counter as choices. Under metric, each value is converted
    /// from inches to millimetres and formatted through a message-table template; otherwise the
    /// fin-height attribute's role formats the whole array.
    /// </summary>
    private void RemoveFilter(SelneRo.Select.General.Measure.System reference, List<string> counter)
    {
      List<double> heights = new List<double>();
      double pitch = (double)this.InstantiateWrapper()[SelneRo.Select.Values.VI.TransverseTubePitch].AsDouble;
      int index = 0;
      double height;
      while (index < 500)
      {
        height = (double)(index + 1) * pitch;
        heights.Add(height);
        index++;
      }
      double[] values = heights.ToArray();
      if (reference == SelneRo.Select.General.Measure.System.MetricSi)
      {
        int i = 0;
        while (i < values.Length)
        {
          counter.Add(string.Format(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19702), SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.Inches, SelneRo.Select.General.UM.MilliMeters, values[i])));
          i++;
        }
      }
      else
      {
        (this.InstantiateWrapper()[SelneRo.Select.Values.VI.FinHeight] as SelneRo.Roles.ParserAttrRole).FormatChoices(counter, reference, new object[]
        {
          values
        });
      }
    }

    /// <summary>
    /// Calls ReflectFilter with stateend before reading CheckFilter and CalculateFilter, the same
    /// order GetValueSuffix uses with the row count.
    /// </summary>
    protected bool RegisterFilter(int insertSPECAt, SelneRo.Select.Values.VI attr, int stateend, bool createinit2, bool evaluateivk3, double ident4)
    {
      this.ReflectFilter(this.InstantiateWrapper(), stateend, this.LogoutFilter(), true);
      // The product is tubes high times a circuiting factor; it must be within 1e-5 of a whole
      // number. For example, 12 × 0.5 = 6 goes on, while 12 × 0.33 = 3.96 returns false without
      // calling ValidateFilter, because && short-circuits.
      double product = (double)insertSPECAt * ident4;
      // The 0.01 added before truncation keeps a product such as 5.9999999 at 6 circuits. The
      // layout output is discarded; only the verdict is returned.
      return Math.Abs(product - Math.Round(product)) < 1E-05 && this.ValidateFilter(attr, insertSPECAt, stateend, this.CheckFilter(), (int)Math.Truncate(product + 0.01), this.CalculateFilter(), createinit2, evaluateivk3, out PrinterID.ListenerTaskMock layout);
    }

    /// <summary>
    /// Passes per circuit come from integer division: (total tubes − column_cust2 − insert_ITEM4At
    /// for every pair of circuits) / circuits. For example, 24 high × 4 rows = 96 tubes, minus 2,
    /// with 8 circuits and 1 per pair, gives (96 − 2 − 4) / 8 = 90 / 8 = 11. With zero circuits the
    /// result stays 0 before the parity step.
    /// </summary>
    public virtual int GetNumberOfPassesBeforeTripod(SelneRo.Select.Values.VI instance, int resultcounter, int dir, int column_cust2, int indexOf_result3, int insert_ITEM4At, bool createcust5, bool ismap6)
    {
      if (instance == SelneRo.Select.Values.VI.SteamDistributing)
      {
        // Steam distributing overrides the caller's flags so that an even pass count is lowered to
        // odd.
        createcust5 = false;
        ismap6 = true;
      }
      int result = 0;
      int totalTubes = resultcounter * dir;
      if (indexOf_result3 != 0)
      {
        result = (totalTubes - column_cust2 - indexOf_result3 / 2 * insert_ITEM4At) / indexOf_result3;
      }
      // createcust5 lowers an odd count to even (11 becomes 10), and ismap6 lowers an even count
      // to odd. At most one decrement happens, so a 0 with ismap6 becomes −1.
      if ((createcust5 && (result & 1) == 1) || (ismap6 && (result & 1) == 0))
      {
        result--;
      }
      return result;
    }

    public int InsertFilter()
    {
      // Convert.ToInt32 rounds halves to even, so a product of 2.5 gives 2 and 3.5 gives 4.
      return Convert.ToInt32(this.m_ConnectionFilter * this.parameterFilter);
    }

    /// <summary>
    /// Uses the entered tubes-high value when it is nonzero. Otherwise it derives the value as fin
    /// height / transverse pitch, rounded, so 609.6 / 25.4 gives 24. If the pitch is also 0, the
    /// result stays 0.
    /// </summary>
    protected virtual int GetTubesHighInput()
    {
      int tubesHigh = (int)this.InstantiateWrapper()[SelneRo.Select.Values.VI.TubesHigh].AsInt;
      if (tubesHigh == 0)
      {
        // CloneFilter runs before the metric pitch and fin height are read in the fallback.
        this.CloneFilter();
        double pitch = (double)this.InstantiateWrapper()[SelneRo.Select.Values.VI.TransverseTubePitch].AsMetric;
        if (pitch != 0.0)
        {
          tubesHigh = (int)Math.Round((double)this.InstantiateWrapper()[SelneRo.Select.Values.VI.FinHeight].AsMetric / pitch);
        }
      }
      return tubesHigh;
    }

    /// <summary>
    /// Dropped tubes are what remain after subtracting indexOf_vis, passes for every circuit, and
    /// item3 per pair of circuits; the percent is taken of value_end. For 96 tubes, 2 subtracted, 8
    /// circuits of 11 passes and 4 pairs × 1: 96 − 2 − 88 − 4 = 2 dropped, about 2.08%. If the
    /// passes were lowered to 10 for parity, 10 are dropped. No remaining tubes or no circuits
    /// yields zeros.
    /// </summary>
    public static void IncludeFilter(int value_end, int indexOf_vis, int serv_count, int versionpol2, int item3, out int ord4, out double res5)
    {
      int tubes = value_end - indexOf_vis;
      if (tubes == 0 || serv_count == 0)
      {
        ord4 = 0;
        res5 = 0.0;
        return;
      }
      ord4 = tubes - serv_count * versionpol2 - serv_count / 2 * item3;
      res5 = (double)ord4 / (double)value_end * 100.0;
    }

    public bool ValidateFilter(SelneRo.Select.Values.VI info, int flags_ord, int utilmax, int x2, int indexOfspec3, int ord4_ID, bool ismap5, bool getx6, out PrinterID.ListenerTaskMock first7)
    {
      // The limit is read as an integer percent and then compared as a double.
      double maxDropped = this.InstantiateWrapper()[SelneRo.Select.Values.VI.MaxDroppedTubesPercent].AsInt;
      // Fills the layout in dependency order: passes first, then total tubes, then dropped tubes
      // and percent, which need both.
      first7.m_FieldFilter = this.GetNumberOfPassesBeforeTripod(info, flags_ord, utilmax, x2, indexOfspec3, ord4_ID, ismap5, getx6);
      first7.m_ContainerFilter = flags_ord * utilmax;
      PrinterID.IncludeFilter(first7.m_ContainerFilter, x2, indexOfspec3, first7.m_FieldFilter, ord4_ID, out first7._ObjectFilter, out first7.m_BaseFilter);
      // Two rules must both hold. First, the drop is within the percent limit or at most one tube.
      // Second, fewer tubes are dropped than there are passes, unless the limit is at least 50.
      // For example, 10 dropped with 10 passes fails the second rule under a 5% limit.
      bool valid = (first7.m_BaseFilter <= maxDropped || first7._ObjectFilter <= 1) && (first7._ObjectFilter < first7.m_FieldFilter || maxDropped >= 50.0);
      if (valid)
      {
        // A same-end layout requires an even pass count.
        if (ismap5)
        {
          valid = (first7.m_FieldFilter % 2 == 0);
        }
      }
      // When a count per pair is given, it must be below the pass count, and the circuits, passes
      // and that count must all be even.
      if (valid && ord4_ID > 0)
      {
        valid = (ord4_ID < first7.m_FieldFilter && indexOfspec3 % 2 == 0 && first7.m_FieldFilter % 2 == 0 && ord4_ID % 2 == 0);
      }
      return valid;
    }

    /// <summary>
    /// Builds a suffix only for circuit-count values; a zero count gets a fixed message. Otherwise
    /// the suffix is the name of the matching circuit type from the factor table. If the layout
    /// drops tubes, a separator is added (only when a type name is already present) followed by the
    /// formatted dropped count. The pass and drop figures repeat the calculation ValidateFilter
    /// uses, with the same connection-type parity flags.
    /// </summary>
    public override string GetValueSuffix(SelneRo.Select.Values.VI asset, double second)
    {
      string suffix = "";
      if (asset != SelneRo.Select.Values.VI.NumberOfCircuits && asset != SelneRo.Select.Values.VI.NumberOfCircuitsOut)
      {
        return suffix;
      }
      if (second == 0.0)
      {
        suffix = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19718);
        return suffix;
      }
      // The double count is rounded to the nearest integer before matching, so 11.6 is treated as
      // 12 circuits.
      SelneRo.Select.Values.VI circuitType = PrinterID.CreateFilter(this.GetTubesHighInput(), (int)Math.Round(second));
      if (circuitType != SelneRo.Select.Values.VI.Other)
      {
        suffix = SelneRo.Select.Values.ValueId.GetDescription(circuitType);
      }
      this.ReflectFilter(this.InstantiateWrapper(), (int)this.InstantiateWrapper()[SelneRo.Select.Values.VI.Rows].AsInt, this.LogoutFilter(), true);
      int passes = this.GetNumberOfPassesBeforeTripod(this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId, this.GetTubesHighInput(), (int)this.InstantiateWrapper()[SelneRo.Select.Values.VI.Rows].AsInt, this.CheckFilter(), (int)Math.Round(second), this.CalculateFilter(), SelneRo.Select.Values.ValueId.InArray(this.InstantiateWrapper()[SelneRo.Select.Values.VI.Connections].AsId, new SelneRo.Select.Values.VI[]
      {
        SelneRo.Select.Values.VI.SameEndOnly,
        SelneRo.Select.Values.VI.SameEnd
      }), this.InstantiateWrapper()[SelneRo.Select.Values.VI.Connections].AsId == SelneRo.Select.Values.VI.OppositeEnd);
      PrinterID.IncludeFilter(this.GetTubesHighInput() * (int)this.InstantiateWrapper()[SelneRo.Select.Values.VI.Rows].AsInt, this.CheckFilter(), (int)Math.Round(second), passes, this.CalculateFilter(), out int droppedTubes, out double droppedPercent);
      if (droppedTubes > 0)
      {
        if (suffix != "")
        {
          suffix += CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19738);
        }
        suffix += string.Format(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19746), droppedTubes);
      }
      return suffix;
    }

    public static int EnableFilter(SelneRo.Select.Values.VI value, int versionvis)
    {
      // Truncates the tubes count times the table factor, adding 0.01 so that 23.999999 yields 24,
      // not 23. A value missing from the table has factor 0 and gives 0 circuits.
      return (int)Math.Truncate((double)versionvis * PrinterID.InstantiateFilter(value) + 0.01);
    }

    /// <summary>
    /// Returns the type of each table entry, in table order.
    /// </summary>
    public static SelneRo.Select.Values.VI[] PatchFilter()
    {
      SelneRo.Select.Values.VI[] types = new SelneRo.Select.Values.VI[PrinterID._ParserFilter.Length];
      int i = 0;
      while (i < PrinterID._ParserFilter.Length)
      {
        types[i] = PrinterID._ParserFilter[i].Fraction;
        i++;
      }
      return types;
    }

    /// <summary>
    /// Linear search that returns the factor of the first entry with a matching type, or 0.0 when
    /// none matches.
    /// </summary>
    public static double InstantiateFilter(SelneRo.Select.Values.VI task)
    {
      int i = 0;
      while (i < PrinterID._ParserFilter.Length)
      {
        if (PrinterID._ParserFilter[i].Fraction == task)
        {
          return PrinterID._ParserFilter[i].Factor;
        }
        i++;
      }
      return 0.0;
    }

    /// <summary>
    /// Reverses EnableFilter: returns the first table type whose factor yields exactly attr_end
    /// circuits for indexOf_def tubes high.
    /// </summary>
    public static SelneRo.Select.Values.VI CreateFilter(int indexOf_def, int attr_end)
    {
      int i = 0;
      while (i < PrinterID._ParserFilter.Length)
      {
        int circuits = (int)Math.Truncate((double)indexOf_def * PrinterID._ParserFilter[i].Factor + 0.01);
        // The ratio check rejects matches where truncation moved far from the factor. With 3 tubes
        // and factor 0.75, truncation gives 2, and 2/3 ≈ 0.667 is 0.083 off, so it is rejected.
        // With 24 tubes and factor 0.5, 12 matches exactly.
        if (attr_end == circuits && Math.Abs((double)circuits / (double)indexOf_def - PrinterID._ParserFilter[i].Factor) < 0.05)
        {
          return PrinterID._ParserFilter[i].Fraction;
        }
        i++;
      }
      return SelneRo.Select.Values.VI.Other;
    }

    /// <summary>
    /// Checks the run results against design limits. It passes outright when _Publisher is set, and
    /// only checks when CancelFilter is true. Each check runs only while the earlier ones passed,
    /// so instance and result hold the first failure's deviation and message; they start at
    /// double.MinValue and empty.
    /// </summary>
    private bool CustomizeFilter(out double instance, out string result)
    {
      bool valid = true;
      instance = double.MinValue;
      result = "";
      if (this._Publisher)
      {
        return valid;
      }
      if (this.CancelFilter())
      {
        this.DeleteFilter(out double minVelocity, out double maxVelocity);
        // The pressure-drop limit is tested when MapInfo(limit, 0.0) is false, and either
        // ComputeWrapper is false or no circuit count was entered.
        if (!SelneRo.States.EventTestStatus.MapInfo(this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidPressureDropLimit].AsDouble, 0.0) && (!this.ComputeWrapper() || Convert.ToInt32(this.InstantiateWrapper()[SelneRo.Select.Values.VI.NumberOfCircuits].AsInt) == 0))
        {
          valid = (valid && this.DestroyFilter(SelneRo.Select.General.CompareOp.Le, this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidPressureDrop], this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidPressureDropLimit].AsDouble, out instance, out result));
        }
        valid = (valid && this.DestroyFilter(SelneRo.Select.General.CompareOp.Le, this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidVelocity], maxVelocity, out instance, out result));
        valid = (valid && this.DestroyFilter(SelneRo.Select.General.CompareOp.Ge, this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidVelocity], minVelocity, out instance, out result));
      }
      return valid;
    }

    private bool PopFilter(bool isparam, ref string result)
    {
      // A true isparam skips InvokeFilter entirely and leaves result untouched.
      return isparam || this.InvokeFilter(out result);
    }

    /// <summary>
    /// Stores the count in NumberOfCircuitsOut and runs the calculation. Any exception becomes a
    /// false return with its message, so the search loop goes on to the next count. The stored
    /// count stays set even on failure.
    /// </summary>
    private bool AddFilter(int column_config, out string map)
    {
      bool success = true;
      map = "";
      try
      {
        this.InstantiateWrapper()[SelneRo.Select.Values.VI.NumberOfCircuitsOut].AsInt = column_config;
        this.RunFilter();
      }
      catch (Exception ex)
      {
        map = ex.Message;
        success = false;
      }
      return success;
    }

    /// <summary>
    /// Chooses which capacity the circuit search maximises, depending on ForgotMapping.
    /// </summary>
    private double ViewFilter()
    {
      if (!this.ForgotMapping())
      {
        return this.m_ProcessWrapper;
      }
      return this.m_ClassWrapper;
    }

    /// <summary>
    /// Writes rows and fin spacing first; fins per centimetre are converted to fins per inch and
    /// rounded to 2 places away from zero. When RevertWrapper is true, it runs once with 0
    /// circuits. Otherwise it tries every count from 1 to twice the tubes high and keeps the one
    /// with the highest capacity. The failure message comes from the most important reason seen,
    /// ranked VelocityLimit &lt; CalculationError &lt; DesignLimit &lt; NoImprovement.
    /// </summary>
    private bool CompareFilter(bool getkey, int ivkhigh, double helper, out string counter2)
    {
      this.InstantiateWrapper()[SelneRo.Select.Values.VI.Rows].AsInt = ivkhigh;
      this.InstantiateWrapper()[SelneRo.Select.Values.VI.FinSpacing].AsDouble = SelneRo.States.EventTestStatus.Round(SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.FinsPerCentimeter, SelneRo.Select.General.UM.FinsPerInch, helper), 2, SelneRo.Select.General.RoundMethod.AwayFromZero);
      counter2 = "";
      if (this.RevertWrapper())
      {
        bool flag = this.AddFilter(0, out counter2);
        return flag && this.PopFilter(getkey, ref counter2);
      }
      PrinterID.AttributeContext state = PrinterID.AttributeContext.None;
      double bestDeviation = 9999999.0;
      string message = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19762);
      if (ivkhigh == 0)
      {
        message += CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19802);
      }
      double bestCapacity = 0.0;
      int bestCircuits = 0;
      // With 24 tubes high the loop tries 1 to 48 circuits; with 0 tubes high it tries none, and
      // the method reports failure.
      int maxCircuits = 2 * this.GetTubesHighInput();
      int circuits = 1;
      while (circuits <= maxCircuits)
      {
        bool valid = this.ValidateFilter(this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId, this.GetTubesHighInput(), this.InstantiateWrapper()[SelneRo.Select.Values.VI.Rows].AsInt, this.CheckFilter(), circuits, this.CalculateFilter(), SelneRo.Select.Values.ValueId.InArray(this.InstantiateWrapper()[SelneRo.Select.Values.VI.Connections].AsId, new SelneRo.Select.Values.VI[]
        {
          SelneRo.Select.Values.VI.SameEndOnly,
          SelneRo.Select.Values.VI.SameEnd
        }), this.InstantiateWrapper()[SelneRo.Select.Values.VI.Connections].AsId == SelneRo.Select.Values.VI.OppositeEnd, out PrinterID.ListenerTaskMock layout);
        if (valid)
        {
          // The count must be stored before PostFilter, because the velocity is computed from
          // NumberOfCircuitsOut.
          this.InstantiateWrapper()[SelneRo.Select.Values.VI.NumberOfCircuitsOut].AsInt = circuits;
          // Velocity is checked before the run, so counts that fail it never reach AddFilter.
          bool passed = this.PostFilter(out counter2);
          if (!passed)
          {
            if (state == PrinterID.AttributeContext.None)
            {
              state = PrinterID.AttributeContext.VelocityLimit;
              message = counter2;
            }
          }
          else
          {
            passed = this.AddFilter(circuits, out counter2);
            if (!passed)
            {
              if (state == PrinterID.AttributeContext.None || state == PrinterID.AttributeContext.VelocityLimit)
              {
                state = PrinterID.AttributeContext.CalculationError;
                message = counter2;
              }
            }
            else
            {
              passed = this.CustomizeFilter(out double deviation, out counter2);
              if (!passed && state != PrinterID.AttributeContext.NoImprovement)
              {
                // Among design-limit failures, keeps the message with the smallest deviation.
                if (state != PrinterID.AttributeContext.DesignLimit || deviation < bestDeviation)
                {
                  message = counter2;
                  bestDeviation = deviation;
                }
                state = PrinterID.AttributeContext.DesignLimit;
              }
            }
          }
          if (passed)
          {
            // The strict greater-than means a later count with equal capacity does not replace an
            // earlier one.
            if (this.ViewFilter() > bestCapacity)
            {
              bestCircuits = circuits;
              bestCapacity = this.ViewFilter();
            }
            else if (state != PrinterID.AttributeContext.NoImprovement)
            {
              state = PrinterID.AttributeContext.NoImprovement;
              message = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19830);
            }
            if (this.CancelFilter())
            {
              if (getkey)
              {
                // With getkey set, the search stops at the first count that passes under
                // CancelFilter.
                break;
              }
              if (!this.InvokeFilter(out counter2) && state != PrinterID.AttributeContext.NoImprovement)
              {
                state = PrinterID.AttributeContext.NoImprovement;
                message = counter2 + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19866);
              }
            }
          }
        }
        circuits++;
      }
      bool found = bestCircuits != 0;
      if (!found)
      {
        counter2 = message;
        // For a design-limit failure without getkey, a failing InvokeFilter supplies the final
        // message instead.
        if (state == PrinterID.AttributeContext.DesignLimit && !getkey && !this.InvokeFilter(out message))
        {
          counter2 = message;
        }
      }
      else
      {
        // The loop leaves the wrapper holding the last count tried, so the best count is run again
        // to bring the wrapper's results back in line with it.
        if (Convert.ToInt32(this.InstantiateWrapper()[SelneRo.Select.Values.VI.NumberOfCircuitsOut].AsInt) != bestCircuits)
        {
          this.AddFilter(bestCircuits, out counter2);
        }
        found = this.PopFilter(getkey, ref counter2);
      }
      if (counter2 != "")
      {
        counter2 = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19878) + counter2;
      }
      return found;
    }

    /// <summary>
    /// Backsolve setup switches the correlation to Custom and sets a message-table user calculation
    /// on the AssetMapping wrapper.
    /// </summary>
    protected virtual void SetUpFinDesignForBacksolve()
    {
      this.AssetMapping().InstantiateWrapper()[SelneRo.Select.Values.VI.Correlation].AsId = SelneRo.Select.Values.VI.Custom;
      this.AssetMapping().InstantiateWrapper()[SelneRo.Select.Values.VI.UserCalculation].AsString = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19954);
    }

    /// <summary>
    /// Hands the metric air pressure drop to CollectFilter under a message-table key for the
    /// backsolve.
    /// </summary>
    protected virtual void LoadDeltaPForBacksolve()
    {
      this.CollectFilter(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(20236), this.InstantiateWrapper()[SelneRo.Select.Values.VI.AirPressureDrop].AsMetric);
    }

    /// <summary>
    /// Starting j guess for the backsolve bisection; subclasses may override it.
    /// </summary>
    protected virtual double GetFirstJGuessForBacksolve()
    {
      return 0.01;
    }

    /// <summary>
    /// Hands the current j guess to CollectFilter; StartFilter and ListFilter call it after every
    /// guess change.
    /// </summary>
    protected virtual void LoadJGuessForBacksolveIteration(double info)
    {
      this.CollectFilter(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(20270), info);
    }

    /// <summary>
    /// Performs one backsolve step, comparing the last capacity (NaN counts as 0) with the target
    /// m_UtilsWrapper. With an Unknown correlation it bisects the j guess. Otherwise it moves the
    /// target itself, first by bracketing and then by an adaptive step.
    /// </summary>
    private void ListFilter()
    {
      double capacity = 0.0;
      if (!double.IsNaN(this.m_ClassWrapper))
      {
        capacity = this.m_ClassWrapper;
      }
      if (this.InstantiateWrapper()[SelneRo.Select.Values.VI.Correlation].AsId == SelneRo.Select.Values.VI.Unknown)
      {
        // The current guess becomes the lower bound if capacity fell short, else the upper bound.
        if (capacity < this.m_UtilsWrapper)
        {
          this._ProxyWrapper = this.m_InterpreterWrapper;
        }
        else
        {
          this.m_InitializerWrapper = this.m_InterpreterWrapper;
        }
        // Until both bounds exist, the guess doubles or halves; then it takes the midpoint. For
        // example, 0.01 falls short, giving 0.02; 0.02 overshoots, giving (0.01 + 0.02) / 2 =
        // 0.015.
        if (this._ProxyWrapper == 0.0 || this.m_InitializerWrapper == 0.0)
        {
          if (capacity < this.m_UtilsWrapper)
          {
            this.m_InterpreterWrapper *= 2.0;
          }
          else
          {
            this.m_InterpreterWrapper /= 2.0;
          }
        }
        else
        {
          this.m_InterpreterWrapper = (this._ProxyWrapper + this.m_InitializerWrapper) / 2.0;
        }
        this.LoadJGuessForBacksolveIteration(this.m_InterpreterWrapper);
        return;
      }
      if (this._RegistryFilter < 7)
      {
        // The first call only seeds the upper bound from readerWrapper and returns without moving
        // the target.
        if (this._CodeWrapper == 0.0)
        {
          this._CodeWrapper = this.readerWrapper;
          return;
        }
        if (capacity < this.m_UtilsWrapper)
        {
          this._CodeWrapper = this.m_UtilsWrapper;
        }
        else
        {
          this._PublisherWrapper = this.m_UtilsWrapper;
        }
        // Bracketing on the target: with upper 1000 and lower 500, the target becomes 750 and the
        // step (1000 − 500) / 2.66 ≈ 188. _RegistryFilter is not changed here.
        this.m_UtilsWrapper = (this._CodeWrapper + this._PublisherWrapper) / 2.0;
        this.statusWrapper = (this._CodeWrapper - this._PublisherWrapper) / 2.66;
        return;
      }
      else
      {
        double direction = Math.Sign(capacity - this.m_UtilsWrapper);
        // Counts consecutive moves in the same direction. A reversal divides the step by 2.66, and
        // a run of more than 5 moves multiplies it by 2.66.
        this.m_RoleFilter = ((direction == this.m_IteratorWrapper) ? (this.m_RoleFilter + 1) : 0);
        if (direction != this.m_IteratorWrapper && this.m_IteratorWrapper != 0.0)
        {
          this.statusWrapper /= 2.66;
        }
        if (this.m_RoleFilter > 5)
        {
          this.statusWrapper *= 2.66;
        }
        this.m_IteratorWrapper = direction;
        if (capacity < this.m_UtilsWrapper)
        {
          // A downward move never goes below a twentieth of the current target: with target 100
          // and step 120, the result is max(−20, 5) = 5.
          this.m_UtilsWrapper = Math.Max(this.m_UtilsWrapper - this.statusWrapper, this.m_UtilsWrapper / 20.0);
          return;
        }
        this.m_UtilsWrapper += this.statusWrapper;
        return;
      }
    }

    /// <summary>
    /// Seeds the backsolve target and must precede ListFilter steps. With an Unknown correlation,
    /// the target is total capacity converted to watts and divided by coils per bank, and the
    /// j-guess bounds are reset. Otherwise the target is half of readerWrapper.
    /// </summary>
    private void StartFilter()
    {
      if (this.InstantiateWrapper()[SelneRo.Select.Values.VI.Correlation].AsId == SelneRo.Select.Values.VI.Unknown)
      {
        this.parserWrapper = SelneRo.Select.General.Measure.Convert((this.InstantiateWrapper()[SelneRo.Select.Values.VI.TotalCapacity] as SelneRo.Roles.ParserAttrRole).LoginPage()[SelneRo.Select.General.Measure.System.MetricSi], SelneRo.Select.General.UM.Watts, this.InstantiateWrapper()[SelneRo.Select.Values.VI.TotalCapacity].AsMetric) / this.InstantiateWrapper()[SelneRo.Select.Values.VI.CoilsPerBank].AsInt;
        this._ProxyWrapper = 0.0;
        this.m_InitializerWrapper = 0.0;
        this.m_InterpreterWrapper = this.GetFirstJGuessForBacksolve();
        this.LoadJGuessForBacksolveIteration(this.m_InterpreterWrapper);
      }
      else
      {
        this.parserWrapper = this.readerWrapper / 2.0;
      }
      this.m_UtilsWrapper = this.parserWrapper;
    }

    /// <summary>
    /// Returns minimum and maximum fluid velocity: 0.5 to 8 for water, 0.5 to 6 for either glycol,
    /// and 0 to FindReg() for any other fluid.
    /// </summary>
    private void DeleteFilter(out double reference, out double reg)
    {
      SelneRo.Select.Values.VI fluid = this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidType].AsId;
      if (fluid == SelneRo.Select.Values.VI.Water)
      {
        reference = 0.5;
        reg = 8.0;
        return;
      }
      switch (fluid)
      {
        case SelneRo.Select.Values.VI.EthyleneGlycol:
        case SelneRo.Select.Values.VI.PropyleneGlycol:
          reference = 0.5;
          reg = 6.0;
          return;
        default:
          reference = 0.0;
          reg = SelneRo.States.EventTestStatus.FindReg();
          return;
      }
    }

    private double FillFilter(double ident, int cfg_Low)
    {
      // Scales the squared diameter by a constant and the count. For d = 10 and count 8: 7.85e-7 ×
      // 100 × 8 = 6.28e-4.
      return 7.85E-07 * ident * ident * (double)cfg_Low;
    }

    /// <summary>
    /// Passes outright when _Publisher is set, and skips checking unless CancelFilter is true and
    /// the flow is nonzero. It stores the computed velocity in FluidVelocity before checking it
    /// against the maximum and then the minimum.
    /// </summary>
    private bool PostFilter(out string res)
    {
      bool valid = true;
      res = "";
      if (this._Publisher)
      {
        return valid;
      }
      if (this.CancelFilter() && this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidFlowRate].AsMetric != 0.0)
      {
        // The flow is split per coil in the bank, then divided by 1000 × FillFilter of the inside
        // diameter (OD − 2 × wall, so 12.7 − 1.0 = 11.7) and of the stored circuit count.
        double velocity = this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidFlowRate].AsMetric / (double)Convert.ToInt32(this.InstantiateWrapper()[SelneRo.Select.Values.VI.CoilsPerBank].AsInt) / (1000.0 * this.FillFilter(this.InstantiateWrapper()[SelneRo.Select.Values.VI.TubeOutsideDiameter].AsMetric - this.InstantiateWrapper()[SelneRo.Select.Values.VI.TubeWallThickness].AsMetric * 2.0, (int)this.InstantiateWrapper()[SelneRo.Select.Values.VI.NumberOfCircuitsOut].AsInt));
        this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidVelocity].AsMetric = velocity;
        this.DeleteFilter(out double minVelocity, out double maxVelocity);
        double deviation;
        valid = (valid && this.DestroyFilter(SelneRo.Select.General.CompareOp.Le, this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidVelocity], maxVelocity, out deviation, out res));
        valid = (valid && this.DestroyFilter(SelneRo.Select.General.CompareOp.Ge, this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidVelocity], minVelocity, out deviation, out res));
      }
      return valid;
    }

    /// <summary>
    /// Finds the smaller of temp and instance2 in key with CompareException using Eq and 0.01, and
    /// throws when no index is found. It then returns, in order, up to five following entries that
    /// do not exceed res3. It stops at the first larger entry or the end, leaving the rest at 0.
    /// With an ascending key {15, 22, 28, 35, 42}, size 22 and limit 40, the results are 28, 35, 0,
    /// 0, 0.
    /// </summary>
    protected void ConnectFilter(double[] key, bool cancounter, double temp, double instance2, double res3, out double selection4, out double caller5, out double var16, out double ord7, out double reg8)
    {
      double size = Math.Min(temp, instance2);
      // When cancounter is set, inputs are divided by 25.4 for comparison against the key, and the
      // outputs are multiplied back by 25.4.
      int index = SelneRo.Maps.SerializerWrapperMap.CompareException(cancounter ? (size / 25.4) : size, SelneRo.Select.General.CompareOp.Eq, key, 0.01);
      if (index < 0)
      {
        throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(20302));
      }
      selection4 = 0.0;
      caller5 = 0.0;
      var16 = 0.0;
      ord7 = 0.0;
      reg8 = 0.0;
      index++;
      if (index < key.Length && key[index] <= (cancounter ? (res3 / 25.4) : res3))
      {
        selection4 = (cancounter ? (key[index] * 25.4) : key[index]);
        index++;
        if (index < key.Length && key[index] <= (cancounter ? (res3 / 25.4) : res3))
        {
          caller5 = (cancounter ? (key[index] * 25.4) : key[index]);
          index++;
          if (index < key.Length && key[index] <= (cancounter ? (res3 / 25.4) : res3))
          {
            var16 = (cancounter ? (key[index] * 25.4) : key[index]);
            index++;
            if (index < key.Length && key[index] <= (cancounter ? (res3 / 25.4) : res3))
            {
              ord7 = (cancounter ? (key[index] * 25.4) : key[index]);
              index++;
              if (index < key.Length && key[index] <= (cancounter ? (res3 / 25.4) : res3))
              {
                reg8 = (cancounter ? (key[index] * 25.4) : key[index]);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Every output stays 0 unless CancelFilter is true. It picks the first listed connection size
    /// whose computed velocity is below 2.3, or the last size if none qualifies, and uses that size
    /// for both reg4 and info5. ConnectFilter then fills the next larger sizes up to 99.
    /// </summary>
    protected virtual void CalcBestConnSize(int remove_DEFAt, int indexOf_pol, double res, double t2, double setup3, out double reg4, out double info5, out double map6, out double first7, out double spec8, out double connection9, out double t10)
    {
      reg4 = 0.0;
      info5 = 0.0;
      map6 = 0.0;
      first7 = 0.0;
      spec8 = 0.0;
      connection9 = 0.0;
      t10 = 0.0;
      if (!this.CancelFilter())
      {
        return;
      }
      double[] connSizesSi = this.GetConnSizesSi();
      for (int i = 0; i < connSizesSi.Length; i++)
      {
        // For d = 50: 1000 × π × (50 / 2000)² ≈ 1.9635, so setup3 = 3 gives about 1.53, which is
        // below 2.3, and 50 is chosen.
        double velocity = setup3 / (1000.0 * Math.Pow(connSizesSi[i] / 2000.0, 2.0) * 3.1415926535897931);
        if (velocity < 2.3 || i == connSizesSi.Length - 1)
        {
          reg4 = connSizesSi[i];
          info5 = reg4;
          break;
        }
      }
      this.ConnectFilter(connSizesSi, false, reg4, info5, 99.0, out map6, out first7, out spec8, out connection9, out t10);
    }

    private double SetupFilter(double last, double col)
    {
      // Cylinder volume: π × length × (diameter / 2)².
      return 3.1415926535897931 * col * Math.Pow(last / 2.0, 2.0);
    }

    private double GetFilter(double key, double pol, double dir)
    {
      // Volume between two diameters over the same length, for example an outer and an inner
      // diameter.
      return this.SetupFilter(key, dir) - this.SetupFilter(pol, dir);
    }

    /// <summary>
    /// Computes the mass first from casing, tube and header data, using the end-cap and
    /// insertion-length header diameters. It then gets the internal volume. counter is derived by
    /// RevertException from that mass, the volume and candidateWrapper, so the order of the three
    /// steps matters.
    /// </summary>
    protected virtual void CalcCoilMass(ref double last, ref double counter)
    {
      double internalVolume = 0.0;
      double headerDiameter = this.GetHeaderDiameter(PrinterID.BitsErrorCondition.EndCapNetMassOnly);
      double headerDiameter2 = this.GetHeaderDiameter(PrinterID.BitsErrorCondition.InsertionLengthNetMassOnly);
      last = SelneRo.Serialization.SetterMappingSerializer.CallException(this.AssetMapping().CancelRepository(), this.GetDefaultCasingDepth(), this.m_Getter, this.stub, this.exceptionWrapper, this._SetterWrapper, this.m_BroadcasterWrapper, this.stateWrapper, this.m_ComparatorWrapper, this.exporterWrapper, headerDiameter2, this._PropertyWrapper, headerDiameter, this.descriptorFilter, this.algoFilter, this.m_SystemFilter, this.rulesFilter, this.ExcludeFilter(), SelneRo.Select.Values.VI.CopperC11000, this.reponse, this.utils, this.VisitWrapper(), SelneRo.Serialization.SetterMappingSerializer.VerifyException());
      this.CalcInternalVolume(ref internalVolume);
      counter = SelneRo.Serialization.SetterMappingSerializer.RevertException(last, internalVolume, this.candidateWrapper);
    }

    protected virtual void CalcInternalVolume(ref double item)
    {
      // A fixed 5/16 inch, converted to millimetres, is passed along with 0.6 times
      // exceptionWrapper.
      double allowance = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.Inches, SelneRo.Select.General.UM.MilliMeters, 0.3125);
      double scaled = 0.6 * this.exceptionWrapper;
      double headerDiameter = this.GetHeaderDiameter(PrinterID.BitsErrorCondition.EndCapNetMassOnly);
      double headerDiameter2 = this.GetHeaderDiameter(PrinterID.BitsErrorCondition.InsertionLengthNetMassOnly);
      item = SelneRo.Serialization.SetterMappingSerializer.CancelInvocation(this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId, allowance, scaled, this.stub, this.exceptionWrapper, this.m_ComparatorWrapper, headerDiameter2, this._PropertyWrapper, this._GetterWrapper, headerDiameter, this.algoFilter, this.m_SystemFilter, this.rulesFilter, 0, 1, false, SelneRo.Serialization.SetterMappingSerializer.VerifyException());
    }

    /// <summary>
    /// For NoBitsError and TSStructrure, returns _RecordFilter when VisitWrapper is true, else the
    /// smaller of the two diameters. EndCapNetMassOnly adds 1/8 inch (3.175 mm) to m_ServerFilter,
    /// and any other value adds it to _RecordFilter.
    /// </summary>
    public virtual double GetHeaderDiameter(PrinterID.BitsErrorCondition v)
    {
      if (v == PrinterID.BitsErrorCondition.NoBitsError || v == PrinterID.BitsErrorCondition.TSStructrure)
      {
        if (this.VisitWrapper())
        {
          return this._RecordFilter;
        }
        return Math.Min(this.m_ServerFilter, this._RecordFilter);
      }
      else
      {
        if (v == PrinterID.BitsErrorCondition.EndCapNetMassOnly)
        {
          return this.m_ServerFilter + SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.Inches, SelneRo.Select.General.UM.MilliMeters, 0.125);
        }
        return this._RecordFilter + SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.Inches, SelneRo.Select.General.UM.MilliMeters, 0.125);
      }
    }
  }
}
