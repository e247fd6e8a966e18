/*
 * Rates an assembly of exactly two coils: the coil list holds the supply coil at index 0 and the
 * exhaust coil at index 1. SetSpecification pushes the assembly's inputs down to both coils. It
 * runs after construction, after default loading and after rule enforcement. Rating finds a shared
 * entering fluid temperature by bisection. ChangeSpecification rates the coils in list order and
 * can hand each coil's leaving fluid temperature to the next, until FlushSpecification sees the
 * guess and the result agree. Coils with a circuit count of zero first go through a retrying
 * circuit search, and DoRate then copies the coil results into the assembly's heating and cooling
 * values.
 */
namespace SelneRo.Filters
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using SelneRo.Select;
	using SelneRo.Select.General;
	using SelneRo.Select.ProductItems;
	using SelneRo.Select.Values;
	using SelneRo.Roles;
	using SelneRo.Identifiers;
	using SelneRo.Listeners;
	using SelneRo.States;
	using SelneRo.Serialization;
	using SelneRo.Maps;
	using CoilSelectorAssembly.Mocks;
	using CoilSelectorAssembly.Resolver;
	using CoilSelectorAssembly.Consumers;
	using CoilSelectorAssembly.Configurations;
	using CoilSelectorAssembly.Exceptions;
	using CoilSelectorAssembly.Rules;
	using PelmeBex.Select.General;

	/// <summary>
	/// Observer whose own values describe the whole assembly, while the two coils in VI.Coils do
	/// the actual rating.
	/// </summary>
	[InterceptorTest("Run around coils")]
	[VisitorInvocation("PEFTN_RUNAROUNDCOILPAIR")]
	internal class AdapterAttr : Observer
	{
		/// <summary>
		/// Bisection state for the fluid temperature search. serializerAttr is the lower bound and
		/// annotationAttr the upper bound. _FieldAttr is the current guess, and _ObjectAttr is the
		/// temperature that comes back after the guess is run through the coils.
		/// </summary>
		public struct ServiceOrderException
		{
			public double serializerAttr;
			public double annotationAttr;
			public double _FieldAttr;
			public double _ObjectAttr;
		}

		/// <summary>
		/// Shared by DestroySpecification, ChangeSpecification and FlushSpecification across one
		/// CollectSpecification call, and copied by Assign.
		/// </summary>
		private AdapterAttr.ServiceOrderException modelAttr;
		/// <summary>
		/// Returned by ConcatSpecification and copied by Assign; GetVisibleIds uses it to decide
		/// whether model, quantity, tag, comment and multiplier are shown.
		/// </summary>
		private bool _CreatorAttr;
		/// <summary>
		/// Value ids copied unchanged from the assembly to both coils at the end of
		/// SetSpecification; filled by the static constructor.
		/// </summary>
		private static VI[] globalAttr;

		/// <summary>
		/// Calls FindWrapper with a fixed launch type on each observer in the list stored under
		/// pred.
		/// </summary>
		private void ResolveSpecification(MapperIssuerRule reference, VI pred)
		{
			foreach (Observer observer in InstantiateWrapper()[pred].AsList)
			{
				observer.FindWrapper((SQMLaunchType)8, reference);
			}
		}

		protected override void RequestHashBCoef()
		{
			ReflectWatcher(0u);
		}

		/// <summary>
		/// The casts throw InvalidCastException unless reference is an AdapterAttr; the bisection
		/// state struct is copied by value.
		/// </summary>
		public override void Assign(ContextTaskMock reference)
		{
			base.Assign(reference);
			_CreatorAttr = ((AdapterAttr)(object)reference)._CreatorAttr;
			modelAttr = ((AdapterAttr)(object)reference).modelAttr;
		}

		/// <summary>
		/// Returns true once the guess and the resulting temperature are within 0.05 of each other.
		/// If they are not, and the bracket has shrunk below 0.01, the search cannot close, and it
		/// throws with the remaining difference. Otherwise it returns false so the do/while in
		/// CollectSpecification runs another step.
		/// </summary>
		public bool FlushSpecification()
		{
			bool result = false;
			if (Math.Abs(modelAttr._FieldAttr - modelAttr._ObjectAttr) < 0.05)
			{
				result = true;
			}
			else if (Math.Abs(modelAttr.annotationAttr - modelAttr.serializerAttr) < 0.01)
			{
				throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(54818), modelAttr._FieldAttr - modelAttr._ObjectAttr));
			}
			return result;
		}

		/// <summary>
		/// Base rules run first, and a base failure is returned as is. Ids not listed in the switch
		/// keep the base result.
		/// </summary>
		public override bool CheckRule(VI valueId, out string visitor)
		{
			bool result = base.CheckRule(valueId, out visitor);
			if (!result)
			{
				return result;
			}
			int validateMapping;
			switch (valueId)
			{
				case VI.Altitude:
					result = InstantiateWrapper()[valueId].InsertTest(-1000.0, 10000.0, out visitor);
					break;
				case VI.Height:
				case VI.Width:
				case VI.FluidFlowRate:
					result = InstantiateWrapper()[valueId].CountTest(CompareOp.Gt, 0, out visitor);
					break;
				// Concentration rule depends on the selected fluid: glycols must lie from 10 to
				// 60, and water must be exactly 100. Any other fluid type keeps the base result.
				case VI.FluidConc:
				{
					VI idType = InstantiateWrapper()[VI.FluidType].AsId;
					switch (idType)
					{
						case VI.EthyleneGlycol:
						case VI.PropyleneGlycol:
							result = InstantiateWrapper()[valueId].InsertTest(10.0, 60.0, out visitor);
							break;
					}
					if (idType == VI.Water)
					{
						result = InstantiateWrapper()[valueId].CountTest(CompareOp.Eq, 100, out visitor);
					}
					break;
				}
				// Quantity must be a positive multiple of the combined coils per bank of both
				// coils. For example, with 1 supply and 1 exhaust coil per bank the step is 2, so
				// 4 passes and 3 fails with the step appended to the message.
				case VI.Quantity:
					validateMapping = SearchSpecification();
					result = InstantiateWrapper()[valueId].AsInt % validateMapping == 0 && InstantiateWrapper()[valueId].AsInt > 0;
					if (!result)
					{
						visitor = ImporterMessageConfig.InvokeGlobal(54944) + validateMapping.ToString();
					}
					break;
			}
			return result;
		}

		/// <summary>
		/// True if at least one coil's value under instance equals b; false for an empty coil list.
		/// </summary>
		public bool RunSpecification(VI instance, VI b)
		{
			bool result = false;
			foreach (Observer observer in InstantiateWrapper()[VI.Coils].AsList)
			{
				if (observer.InstantiateWrapper()[instance].AsId == b)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// True only if every coil's value under v equals pol; an empty coil list gives true.
		/// </summary>
		public bool AssetSpecification(VI v, VI pol)
		{
			bool result = true;
			foreach (Observer observer in InstantiateWrapper()[VI.Coils].AsList)
			{
				if (observer.InstantiateWrapper()[v].AsId != pol)
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Pushes the assembly's settings into both coils and throws if the list does not hold
		/// exactly two. The coil role, size mode and fluid delta temperature are reset on every
		/// call, so coil edits to them do not survive rule enforcement.
		/// </summary>
		public void SetSpecification()
		{
			ICustomPersistentList asList = InstantiateWrapper()[VI.Coils].AsList;
			if (asList.Count != 2)
			{
				throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(55052), asList.Count));
			}
			AdapterAttr adapterAttr = this;
			Observer supplyCoil = (Observer)(object)asList.ItemAt(0);
			Observer exhaustCoil = (Observer)(object)asList.ItemAt(1);
			supplyCoil.InstantiateWrapper()[VI.Coil].AsId = VI.SupplyCoil;
			exhaustCoil.InstantiateWrapper()[VI.Coil].AsId = VI.ExhaustCoil;
			supplyCoil.InstantiateWrapper()[VI.Size].AsId = VI.Specify;
			exhaustCoil.InstantiateWrapper()[VI.Size].AsId = VI.Specify;
			supplyCoil.InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble = RulesTaskMock.ConnectTest();
			exhaustCoil.InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble = RulesTaskMock.ConnectTest();
			// Integer division gives the number of banks. For example, Quantity 6 with 1 supply
			// and 2 exhaust coils per bank gives 6 / 3 = 2 banks, so the supply coil gets quantity
			// 2 and the exhaust coil 4.
			int bankCount = adapterAttr.InstantiateWrapper()[VI.Quantity].AsInt / SearchSpecification();
			int supplyPerBank = SearchSpecification(removevisitor: false);
			int exhaustPerBank = SearchSpecification(outputconfig: false);
			supplyCoil.InstantiateWrapper()[VI.Quantity].AsInt = bankCount * supplyPerBank;
			exhaustCoil.InstantiateWrapper()[VI.Quantity].AsInt = bankCount * exhaustPerBank;
			// Winter makes the supply coil the hot water coil and the exhaust coil the chilled
			// water coil; any other condition swaps them. DoRate relies on this when it routes
			// results to the heating or cooling values.
			if (adapterAttr.InstantiateWrapper()[VI.OperatingConditions].AsId == VI.Winter)
			{
				supplyCoil.InstantiateWrapper()[VI.Application].AsId = VI.HotWater;
				exhaustCoil.InstantiateWrapper()[VI.Application].AsId = VI.ChilledWater;
			}
			else
			{
				supplyCoil.InstantiateWrapper()[VI.Application].AsId = VI.ChilledWater;
				exhaustCoil.InstantiateWrapper()[VI.Application].AsId = VI.HotWater;
			}
			for (int i = 0; i < AdapterAttr.globalAttr.Length; i++)
			{
				supplyCoil.InstantiateWrapper()[AdapterAttr.globalAttr[i]].AssignValue(adapterAttr.InstantiateWrapper()[AdapterAttr.globalAttr[i]]);
				exhaustCoil.InstantiateWrapper()[AdapterAttr.globalAttr[i]].AssignValue(adapterAttr.InstantiateWrapper()[AdapterAttr.globalAttr[i]]);
			}
		}

		/// <summary>
		/// Order matters here. AwakeSpecification must create the two coils before
		/// PublishSpecification loads their defaults. SetSpecification throws without two coils and
		/// divides by their coils per bank.
		/// </summary>
		public AdapterAttr()
		{
			States.MockSerializerStatus.LoginTests();
			// Base values are created only when missing, which is tested through VI.Notes.
			if (!InstantiateWrapper().Contains(VI.Notes))
			{
				InstantiateWrapper()[VI.Quantity] = new DescriptorMappingSerializer(1);
				InstantiateWrapper()[VI.Notes] = new PrinterInvocation();
				InstantiateWrapper()[VI.RatingNotes] = new PrinterInvocation();
				InstantiateWrapper()[VI.Tag] = new PrinterInvocation();
				InstantiateWrapper()[VI.Model] = new PrinterInvocation();
				InstantiateWrapper()[VI.Comment] = new PrinterInvocation();
				InstantiateWrapper()[VI.Multiplier] = new Dispatcher.MockValueDispatcher(1.0);
			}
			// Quantity is set to 2 whether or not it was just created.
			InstantiateWrapper()[VI.Quantity].AsInt = 2;
			InstantiateWrapper()[VI.Weight] = new ParserAttrRole(UM.Pounds, UM.KiloGrams);
			InstantiateWrapper()[VI.ApproxOperatingWeight] = new ParserAttrRole(UM.Pounds, UM.KiloGrams);
			InstantiateWrapper()[VI.Coils] = new IdentifierValue(new AlgoTest(this));
			InstantiateWrapper()[VI.OperatingConditions] = new ConfigOrderException(VI.Winter, VI.Summer);
			InstantiateWrapper()[VI.InputStage] = new DescriptorMappingSerializer(110);
			InstantiateWrapper()[VI.RequirePerformanceData] = new ConfigOrderException(VI.Yes, VI.No);
			InstantiateWrapper()[VI.MeasuredAt] = new ConfigOrderException(VI.Standard, VI.Actual);
			InstantiateWrapper()[VI.Altitude] = new ParserAttrRole(UM.Feet, UM.Meters);
			InstantiateWrapper()[VI.FluidType] = new ConfigOrderException(VI.Water, VI.EthyleneGlycol, VI.PropyleneGlycol);
			InstantiateWrapper()[VI.FluidConc] = new Dispatcher.MockValueDispatcher(100.0);
			InstantiateWrapper()[VI.FluidFlowRate] = new ParserAttrRole(UM.GallonsPerMinute, UM.LitersPerMinute);
			InstantiateWrapper()[VI.FluidFoulingFactor] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
			InstantiateWrapper()[VI.CustomizeDimensions] = new ConfigOrderException(VI.Yes, VI.No);
			AwakeSpecification();
			PublishSpecification();
			SetSpecification();
		}

		/// <summary>
		/// Advances state's circuit count to the next larger value, up to the table maximum, that
		/// the coil's ValidateFilter accepts for its application, rows and connection ends. It
		/// returns true if one was found and false if none remains, or at once when writeconfig is
		/// true. Calling it repeatedly walks upward through the valid counts.
		/// </summary>
		private bool ForgotSpecification(bool writeconfig, InterpreterIssuerConsumer vis, IValueList state)
		{
			if (writeconfig)
			{
				return false;
			}
			VI coilType = state[VI.CoilType].AsId;
			double finHeight = state[VI.FinHeight].AsDouble;
			int rows = state[VI.Rows].AsInt;
			bool sameEnd = state[VI.Connections].AsId == VI.SameEndOnly;
			int mappingIndex = InterpreterIssuerConsumer.ReflectMapping(coilType, finHeight);
			int maxCircuits = InterpreterIssuerConsumer.UpdateMapping(mappingIndex, 0);
			for (int i = state[VI.NumberOfCircuits].AsInt + 1; i <= maxCircuits; i++)
			{
				if (vis.ValidateFilter(state[VI.Application].AsId, mappingIndex, rows, 0, i, 0, sameEnd, state[VI.Connections].AsId == VI.OppositeEnd, out Identifiers.PrinterID.ListenerTaskMock _))
				{
					state[VI.NumberOfCircuits].AsInt = i;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Rates with a circuit search for coils whose circuit count is zero. The circuit counts,
		/// headers, connection sizes and right angle settings of both coils are saved first,
		/// because the search changes them.
		/// </summary>
		private void DisableSpecification()
		{
			ICustomPersistentList asList = InstantiateWrapper()[VI.Coils].AsList;
			IValueList[] values = new IValueList[2];
			int[] circuitCounts = new int[2];
			VI[] headers = new VI[2];
			double[] supplySizes = new double[2];
			double[] returnSizes = new double[2];
			VI[] rightAngles = new VI[2];
			for (int i = 0; i < asList.Count; i++)
			{
				values[i] = ((IProductItem)(object)asList.ItemAt(i)).GetValues();
				circuitCounts[i] = values[i][VI.NumberOfCircuits].AsInt;
				headers[i] = values[i][VI.Header].AsId;
				supplySizes[i] = values[i][VI.SupplyConnSize].AsDouble;
				returnSizes[i] = values[i][VI.ReturnConnSize].AsDouble;
				rightAngles[i] = values[i][VI.RightAngleConnections].AsId;
				// Marks both coils as not rated before any attempt, so a throw below leaves them
				// unrated.
				values[i][VI.RatingSuccess].AsBool = false;
			}
			if (InstantiateWrapper().Contains(VI.CorrectionCount))
			{
				InstantiateWrapper()[VI.CorrectionCount].AsInt = 0;
			}
			bool succeeded = false;
			try
			{
				for (int j = 0; j < asList.Count; j++)
				{
					((InterpreterIssuerConsumer)(object)asList.ItemAt(j)).SearchMapping(vreguired: true);
					// An empty loop body repeats the step until none is left, so this coil ends at
					// the largest valid circuit count, or stays unchanged if none is valid.
					if (circuitCounts[j] == 0)
					{
						do
						{
						}
						while (ForgotSpecification(writeconfig: false, (InterpreterIssuerConsumer)(object)asList.ItemAt(j), values[j]));
					}
				}
				// The first assembly rating runs with these circuit counts; a failure here is
				// rethrown with extra message text around it.
				try
				{
					CollectSpecification();
				}
				catch (Exception ex)
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(55224) + ex.Message + ImporterMessageConfig.InvokeGlobal(55306));
				}
				// Coils that started at zero are put back to zero circuits. Their header and
				// connection settings are restored if rating changed them, and each is then rated
				// alone; the first failure is thrown.
				for (int k = 0; k < asList.Count; k++)
				{
					if (circuitCounts[k] == 0)
					{
						values[k][VI.NumberOfCircuits].AsInt = 0;
						if (values[k][VI.Header].AsId != headers[k])
						{
							values[k][VI.Header].AsId = headers[k];
							values[k][VI.SupplyConnSize].AsDouble = supplySizes[k];
							values[k][VI.ReturnConnSize].AsDouble = returnSizes[k];
							values[k][VI.RightAngleConnections].AsId = rightAngles[k];
						}
						string text = CalcSpecification((InterpreterIssuerConsumer)(object)asList.ItemAt(k));
						if (text != "")
						{
							throw new Exception(text + ImporterMessageConfig.InvokeGlobal(55318));
						}
					}
				}
				// Retries the assembly rating until it succeeds. After each failure the coil named
				// before the separator in the error message gets one circuit step up. The loop
				// throws when that coil has no larger valid count or the message names neither
				// coil, and every retry adds one to CorrectionCount when the assembly has that
				// value.
				while (true)
				{
					try
					{
						for (int l = 0; l < asList.Count; l++)
						{
							// Header and connection settings are reset to their saved values
							// before each attempt, so a failed attempt's changes do not carry
							// over.
							if (values[l][VI.Header].AsId != headers[l])
							{
								values[l][VI.Header].AsId = headers[l];
								values[l][VI.SupplyConnSize].AsDouble = supplySizes[l];
								values[l][VI.ReturnConnSize].AsDouble = returnSizes[l];
								values[l][VI.RightAngleConnections].AsId = rightAngles[l];
							}
							((InterpreterIssuerConsumer)(object)asList.ItemAt(l)).SearchMapping(vreguired: false);
						}
						CollectSpecification();
						break;
					}
					catch (Exception ex2)
					{
						((InterpreterIssuerConsumer)(object)asList.ItemAt(0)).SearchMapping(vreguired: false);
						((InterpreterIssuerConsumer)(object)asList.ItemAt(1)).SearchMapping(vreguired: false);
						string failedCoil = StrLib.StrBefore(ImporterMessageConfig.InvokeGlobal(2950), ex2.Message, 0);
						if (failedCoil.IndexOf(ImporterMessageConfig.InvokeGlobal(55330), StringComparison.OrdinalIgnoreCase) >= 0)
						{
							if (!ForgotSpecification(writeconfig: false, (InterpreterIssuerConsumer)(object)asList.ItemAt(0), values[0]))
							{
								throw new Exception(ex2.Message + ImporterMessageConfig.InvokeGlobal(55346));
							}
						}
						else if (failedCoil.IndexOf(ImporterMessageConfig.InvokeGlobal(55358), StringComparison.OrdinalIgnoreCase) >= 0)
						{
							if (!ForgotSpecification(writeconfig: false, (InterpreterIssuerConsumer)(object)asList.ItemAt(1), values[1]))
							{
								throw new Exception(ex2.Message + ImporterMessageConfig.InvokeGlobal(55346));
							}
						}
						else
						{
							throw new Exception(ImporterMessageConfig.InvokeGlobal(55376) + ex2.Message);
						}
						if (InstantiateWrapper().Contains(VI.CorrectionCount))
						{
							InstantiateWrapper()[VI.CorrectionCount].AsInt = InstantiateWrapper()[VI.CorrectionCount].AsInt + 1;
						}
					}
				}
				// Set only after a successful rating, so the finally block can tell success from a
				// throw.
				succeeded = true;
			}
			finally
			{
				// Circuit counts always go back to the caller's values (zero stays zero). Header
				// and connection settings are restored only on failure, so a successful rating
				// keeps the ones it produced.
				for (int m = 0; m < asList.Count; m++)
				{
					values[m][VI.NumberOfCircuits].AsInt = circuitCounts[m];
					if (!succeeded && values[m][VI.Header].AsId != headers[m])
					{
						values[m][VI.Header].AsId = headers[m];
						values[m][VI.SupplyConnSize].AsDouble = supplySizes[m];
						values[m][VI.ReturnConnSize].AsDouble = returnSizes[m];
						values[m][VI.RightAngleConnections].AsId = rightAngles[m];
					}
				}
			}
		}

		/// <summary>
		/// Runs the fluid temperature bisection over both coils. Each coil's WriteMapping result is
		/// saved and passed back to SearchMapping in the finally block, so the setting forced to
		/// true here is restored even when rating throws.
		/// </summary>
		private void CollectSpecification()
		{
			bool[] mappingFlags = new bool[InstantiateWrapper()[VI.Coils].AsList.Count];
			int index = 0;
			foreach (Observer observer in InstantiateWrapper()[VI.Coils].AsList)
			{
				mappingFlags[index++] = ((InterpreterIssuerConsumer)(object)observer).WriteMapping();
				((InterpreterIssuerConsumer)(object)observer).SearchMapping(vreguired: true);
			}
			try
			{
				// Bounds must be set before the first ChangeSpecification, which bisects between
				// them.
				DestroySpecification();
				do
				{
					ChangeSpecification();
				}
				while (!FlushSpecification());
				// AssetFilter runs on each coil only after the search converged.
				foreach (Observer ratedCoil in InstantiateWrapper()[VI.Coils].AsList)
				{
					((InterpreterIssuerConsumer)(object)ratedCoil).AssetFilter();
				}
			}
			finally
			{
				index = 0;
				foreach (Observer restoredCoil in InstantiateWrapper()[VI.Coils].AsList)
				{
					((InterpreterIssuerConsumer)(object)restoredCoil).SearchMapping(mappingFlags[index++]);
				}
			}
		}

		/// <summary>
		/// A circuit search is needed when any coil's circuit count is zero; otherwise the coils
		/// are rated with their given counts.
		/// </summary>
		protected override void DoRate()
		{
			bool needsCircuitSearch = false;
			foreach (Observer observer in InstantiateWrapper()[VI.Coils].AsList)
			{
				if (observer.InstantiateWrapper()[VI.NumberOfCircuits].AsInt == 0)
				{
					needsCircuitSearch = true;
				}
			}
			if (needsCircuitSearch)
			{
				DisableSpecification();
			}
			else
			{
				CollectSpecification();
			}
			// Result copying is skipped when the assembly has no TotalHeatingCapacity value.
			if (!InstantiateWrapper().Contains(VI.TotalHeatingCapacity))
			{
				return;
			}
			string headers = "";
			string connections = "";
			string rightAngles = "";
			foreach (Observer coil in InstantiateWrapper()[VI.Coils].AsList)
			{
				// The hot water coil feeds the heating results and the chilled water coil the
				// cooling results, including entering and leaving fluid temperatures. A coil with
				// another application adds only to the text lists below.
				if (coil.InstantiateWrapper()[VI.Application].AsId == VI.HotWater)
				{
					InstantiateWrapper()[VI.TotalHeatingCapacity].Assign(coil.InstantiateWrapper()[VI.TotalCapacity]);
					InstantiateWrapper()[VI.HeatingFluidPressureDrop].Assign(coil.InstantiateWrapper()[VI.FluidPressureDrop]);
					InstantiateWrapper()[VI.HeatingAirSidePressureDrop].Assign(coil.InstantiateWrapper()[VI.AirPressureDrop]);
					InstantiateWrapper()[VI.HeatingNumberOfCircuits].Assign(coil.InstantiateWrapper()[VI.NumberOfCircuitsOut]);
				}
				else if (coil.InstantiateWrapper()[VI.Application].AsId == VI.ChilledWater)
				{
					InstantiateWrapper()[VI.TotalCoolingCapacity].Assign(coil.InstantiateWrapper()[VI.TotalCapacity]);
					InstantiateWrapper()[VI.CoolingFluidPressureDrop].Assign(coil.InstantiateWrapper()[VI.FluidPressureDrop]);
					InstantiateWrapper()[VI.CoolingAirSidePressureDrop].Assign(coil.InstantiateWrapper()[VI.AirPressureDrop]);
					InstantiateWrapper()[VI.EnteringFluidTemp].Assign(coil.InstantiateWrapper()[VI.EnteringFluidTemp]);
					InstantiateWrapper()[VI.LeavingFluidTemp].Assign(coil.InstantiateWrapper()[VI.LeavingFluidTemp]);
					InstantiateWrapper()[VI.CoolingNumberOfCircuits].Assign(coil.InstantiateWrapper()[VI.NumberOfCircuitsOut]);
				}
				// Each coil's entry is prefixed with the same separator text, and Trim later
				// strips surrounding whitespace. Connections gets two entries per coil, supply
				// size then return size.
				headers = headers + ImporterMessageConfig.InvokeGlobal(3792) + coil.InstantiateWrapper()[VI.Header].AsString;
				connections = connections + ImporterMessageConfig.InvokeGlobal(3792) + coil.InstantiateWrapper()[VI.SupplyConnSizeOut].AsString;
				connections = connections + ImporterMessageConfig.InvokeGlobal(3792) + coil.InstantiateWrapper()[VI.ReturnConnSizeOut].AsString;
				rightAngles = rightAngles + ImporterMessageConfig.InvokeGlobal(3792) + coil.InstantiateWrapper()[VI.RightAngleConnections].AsString;
			}
			InstantiateWrapper()[VI.Header].AsString = headers.Trim();
			InstantiateWrapper()[VI.Connections].AsString = connections.Trim();
			InstantiateWrapper()[VI.RightAngleConnections].AsString = rightAngles.Trim();
		}

		/// <summary>
		/// After the base rules, the assembly settings are pushed into the coils before each coil
		/// enforces its own rules. Only the base result is returned.
		/// </summary>
		public override bool EnforceAllChoiceRules(bool appendspec = true, Dictionary<string, string> cfg = null)
		{
			bool result = base.EnforceAllChoiceRules(appendspec, cfg);
			SetSpecification();
			foreach (Observer observer in InstantiateWrapper()[VI.Coils].AsList)
			{
				observer.EnforceAllChoiceRules(appendspec, cfg);
			}
			return result;
		}

		public override void FillChoiceList(VI task, Measure.System b, List<string> util, ref bool pred2)
		{
			base.FillChoiceList(task, b, util, ref pred2);
		}

		/// <summary>
		/// MeasuredAt gets a fixed description in place of the base one.
		/// </summary>
		public override void GetCustomDescription(RulesTaskMock asset, ref string col)
		{
			base.GetCustomDescription(asset, ref col);
			if (asset.Id == VI.MeasuredAt)
			{
				col = ImporterMessageConfig.InvokeGlobal(55482);
			}
		}

		/// <summary>
		/// The struct is returned by value, so changes made by the caller do not reach the search
		/// state.
		/// </summary>
		public AdapterAttr.ServiceOrderException WriteSpecification()
		{
			return modelAttr;
		}

		/// <summary>
		/// Sums CoilsPerBank of the selected coils: outputconfig adds the supply coil (index 0) and
		/// removevisitor adds the exhaust coil (index 1). Passing removevisitor: false gives the
		/// supply count alone, outputconfig: false the exhaust count, and both false gives 0.
		/// </summary>
		public int SearchSpecification(bool outputconfig = true, bool removevisitor = true)
		{
			int total = 0;
			ICustomPersistentList asList = InstantiateWrapper()[VI.Coils].AsList;
			if (outputconfig)
			{
				Observer supplyCoil = (Observer)(object)asList.ItemAt(0);
				total += supplyCoil.InstantiateWrapper()[VI.CoilsPerBank].AsInt;
			}
			if (removevisitor)
			{
				Observer exhaustCoil = (Observer)(object)asList.ItemAt(1);
				total += exhaustCoil.InstantiateWrapper()[VI.CoilsPerBank].AsInt;
			}
			return total;
		}

		/// <summary>
		/// Returns an empty string when paraminstall is set and each coil counts one per bank.
		/// Otherwise it builds text from both counts, adds an extra piece after each count greater
		/// than one, and wraps the text when comparecust is set.
		/// </summary>
		public string FindSpecification(bool paraminstall = false, bool comparecust = false)
		{
			string result;
			int supplyCount = SearchSpecification(removevisitor: false);
			int exhaustCount = SearchSpecification(outputconfig: false);
			if (paraminstall && supplyCount == 1 && exhaustCount == 1)
			{
				result = "";
			}
			else
			{
				result = ImporterMessageConfig.InvokeGlobal(55526) + supplyCount + ImporterMessageConfig.InvokeGlobal(55544) + ((supplyCount > 1) ? ImporterMessageConfig.InvokeGlobal(55572) : "") + ImporterMessageConfig.InvokeGlobal(55578) + exhaustCount + ImporterMessageConfig.InvokeGlobal(55592) + ((exhaustCount > 1) ? ImporterMessageConfig.InvokeGlobal(55572) : "");
				if (comparecust)
				{
					result = ImporterMessageConfig.InvokeGlobal(30428) + result + ImporterMessageConfig.InvokeGlobal(28822);
				}
			}
			return result;
		}

		/// <summary>
		/// Starts from the supply coil's tip and replaces it for Quantity and OperatingConditions.
		/// </summary>
		public override string GetTipForValue(VI valueId)
		{
			ICustomPersistentList asList = InstantiateWrapper()[VI.Coils].AsList;
			Observer observer = (Observer)(object)asList.ItemAt(0);
			string text = observer.GetTipForValue(valueId);
			if (valueId != VI.Quantity)
			{
				if (valueId == VI.OperatingConditions)
				{
					text = ImporterMessageConfig.InvokeGlobal(55622);
				}
			}
			else
			{
				text = ImporterMessageConfig.InvokeGlobal(55892);
			}
			return text;
		}

		/// <summary>
		/// UnitPrice gets one suffix when both coils count one per bank and another otherwise;
		/// every other id keeps the base suffix.
		/// </summary>
		public override string GetValueSuffix(VI valueId, double ord)
		{
			string result = base.GetValueSuffix(valueId, ord);
			int supplyCount;
			int exhaustCount;
			if (valueId == VI.UnitPrice)
			{
				supplyCount = SearchSpecification(removevisitor: false);
				exhaustCount = SearchSpecification(outputconfig: false);
				if (supplyCount == 1 && exhaustCount == 1)
				{
					result = ImporterMessageConfig.InvokeGlobal(56414);
				}
				else
				{
					result = ImporterMessageConfig.InvokeGlobal(56428);
				}
			}
			return result;
		}

		/// <summary>
		/// NonInputXml adds the Output set through recursion; the recursion stops there, because
		/// the Output call does not recurse again.
		/// </summary>
		public override HelperTokenConfig GetVisibleIds(VisibilityContext item)
		{
			HelperTokenConfig helperTokenConfig = new HelperTokenConfig(VI.Items);
			if (ConcatSpecification())
			{
				helperTokenConfig.AddRange(VI.Model, VI.Quantity, VI.Tag, VI.Comment, VI.Multiplier);
				if (item == VisibilityContext.Output)
				{
					helperTokenConfig.AddRange(VI.Notes, VI.RatingNotes);
				}
			}
			helperTokenConfig.AddRange(VI.RequirePerformanceData, VI.Coils);
			if (InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.Yes)
			{
				helperTokenConfig.AddRange(VI.MeasuredAt, VI.OperatingConditions, VI.FluidType, VI.FluidConc, VI.FluidFlowRate, VI.FluidFoulingFactor, VI.Altitude);
			}
			if (OrderSpecification())
			{
				helperTokenConfig.Add(VI.CustomizeDimensions);
			}
			if (item == VisibilityContext.Output)
			{
				helperTokenConfig.AddRange(VI.Weight, VI.ApproxOperatingWeight);
			}
			if (item == VisibilityContext.NonInputXml)
			{
				helperTokenConfig.Union(GetVisibleIds(VisibilityContext.Output));
			}
			return helperTokenConfig;
		}

		/// <summary>
		/// True when either coil's style is Custom; it decides whether CustomizeDimensions is
		/// shown.
		/// </summary>
		public bool OrderSpecification()
		{
			ICustomPersistentList asList = InstantiateWrapper()[VI.Coils].AsList;
			Observer supplyCoil = (Observer)(object)asList.ItemAt(0);
			Observer exhaustCoil = (Observer)(object)asList.ItemAt(1);
			return supplyCoil.InstantiateWrapper()[VI.Style].AsId == VI.Custom || exhaustCoil.InstantiateWrapper()[VI.Style].AsId == VI.Custom;
		}

		public bool PushSpecification()
		{
			return InstantiateWrapper()[VI.OperatingConditions].AsId == VI.Winter;
		}

		/// <summary>
		/// Rates one coil and returns an empty string on success. On failure it returns the coil
		/// name, a separator and the exception message, which callers turn back into an exception.
		/// </summary>
		private string CalcSpecification(Observer reference)
		{
			string result = "";
			try
			{
				reference.Rate();
				return result;
			}
			catch (Exception ex)
			{
				result = reference.InstantiateWrapper()[VI.Coil].AsString + ImporterMessageConfig.InvokeGlobal(2804) + ex.Message;
				return result;
			}
		}

		/// <summary>
		/// One bisection step. Unless RulesTaskMock.ChangeTest accepts the current guess, a result
		/// at or below the guess makes the guess the new upper bound, and a result above it makes
		/// the guess the new lower bound. The new guess is the midpoint; for example, bounds 40 and
		/// 80 give 60, and a result of 58 moves the upper bound to 60, so the next guess is 50.
		/// </summary>
		public void ChangeSpecification()
		{
			if (!RulesTaskMock.ChangeTest(modelAttr._FieldAttr))
			{
				if (modelAttr._ObjectAttr <= modelAttr._FieldAttr)
				{
					modelAttr.annotationAttr = modelAttr._FieldAttr;
				}
				else
				{
					modelAttr.serializerAttr = modelAttr._FieldAttr;
				}
			}
			modelAttr._FieldAttr = (modelAttr.annotationAttr + modelAttr.serializerAttr) / 2.0;
			double fluidTemp = modelAttr._FieldAttr;
			// Coils are rated in list order. With performance data required, each coil's leaving
			// fluid temperature becomes the next coil's entering temperature. Without it, every
			// coil gets the guess, the result equals the guess, and FlushSpecification converges
			// on the first step.
			foreach (Observer observer in InstantiateWrapper()[VI.Coils].AsList)
			{
				observer.InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble = fluidTemp;
				string text = CalcSpecification(observer);
				if (text != "")
				{
					throw new Exception(text);
				}
				if (InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.Yes)
				{
					fluidTemp = observer.InstantiateWrapper()[VI.LeavingFluidTemp].AsDouble;
				}
			}
			modelAttr._ObjectAttr = fluidTemp;
		}

		/// <summary>
		/// Coil defaults are loaded before rule enforcement so that SetSpecification reads their
		/// coils per bank values.
		/// </summary>
		public override void LoadDefaultInputs()
		{
			base.LoadDefaultInputs();
			PublishSpecification();
			EnforceAllChoiceRules();
		}

		public void PublishSpecification()
		{
			foreach (Observer coil in InstantiateWrapper()[VI.Coils].AsList)
			{
				((InterpreterIssuerConsumer)(object)coil).LoadDefaultInputs();
			}
		}

		/// <summary>
		/// Reporting is handed on to every coil in the list; the launch type received here is not
		/// passed on.
		/// </summary>
		public override void MakeReport(SQMLaunchType reference, MapperIssuerRule cust, int rule_Ptr, int vis2_min)
		{
			ResolveSpecification(cust, VI.Coils);
		}

		public override void RefreshCalculatedValues()
		{
			base.RefreshCalculatedValues();
		}

		/// <summary>
		/// Without performance data the bracket is fixed at 40 to 120. With it, the bracket spans
		/// the lowest to the highest entering dry bulb of the coils: for 70 and 95 the bounds are
		/// 70 and 95. The -400 and 1000 start values are replaced by the first coil's reading.
		/// </summary>
		public void DestroySpecification()
		{
			double upperTemp;
			double lowerTemp;
			if (InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.No)
			{
				upperTemp = 120.0;
				lowerTemp = 40.0;
			}
			else
			{
				upperTemp = -400.0;
				lowerTemp = 1000.0;
				foreach (Observer observer in InstantiateWrapper()[VI.Coils].AsList)
				{
					if (observer.InstantiateWrapper()[VI.EnteringDryBulb].AsDouble > upperTemp)
					{
						upperTemp = observer.InstantiateWrapper()[VI.EnteringDryBulb].AsDouble;
					}
					if (observer.InstantiateWrapper()[VI.EnteringDryBulb].AsDouble < lowerTemp)
					{
						lowerTemp = observer.InstantiateWrapper()[VI.EnteringDryBulb].AsDouble;
					}
				}
			}
			modelAttr.serializerAttr = lowerTemp;
			modelAttr.annotationAttr = upperTemp;
			modelAttr._FieldAttr = RulesTaskMock.ConnectTest();
			modelAttr._ObjectAttr = RulesTaskMock.ConnectTest();
		}

		/// <summary>
		/// Adds new coils with loaded defaults until there are two, and removes the last coil while
		/// there are more than two.
		/// </summary>
		public void AwakeSpecification()
		{
			SchemaAttr schemaAttr = (SchemaAttr)(object)InstantiateWrapper()[VI.Coils].AsList;
			while (schemaAttr.Count < 2)
			{
				InterpreterIssuerConsumer coil = new InterpreterIssuerConsumer();
				schemaAttr.ViewRepository(coil);
				coil.LoadDefaultInputs();
			}
			while (schemaAttr.Count > 2)
			{
				schemaAttr.FillRepository(schemaAttr.Count - 1);
			}
		}

		/// <summary>
		/// External id mapping is taken from the supply coil.
		/// </summary>
		protected override VI[] GetIdsByExternalId()
		{
			ICustomPersistentList asList = InstantiateWrapper()[VI.Coils].AsList;
			Observer observer = (Observer)(object)asList.ItemAt(0);
			return ((InterpreterIssuerConsumer)(object)observer).RestartValue();
		}

		/// <summary>
		/// One key is handled here by setting InputStage on proc and returning a fixed reply. Any
		/// other request goes to the coils in order and stops at the first reply that differs from
		/// that fixed reply; with no coils a different fixed text is returned.
		/// </summary>
		public override string ZDllBackdoor(string def, string visitor, IProductItem proc, object config2)
		{
			if (def.Equals(ImporterMessageConfig.InvokeGlobal(35796), StringComparison.OrdinalIgnoreCase))
			{
				proc.GetValues()[VI.InputStage].AsInt = ImporterIssuerConsumer.SortPage(visitor, -1, -1);
				return ImporterMessageConfig.InvokeGlobal(35788);
			}
			string text = ImporterMessageConfig.InvokeGlobal(56440);
			foreach (Observer observer in InstantiateWrapper()[VI.Coils].AsList)
			{
				text = observer.ZDllBackdoor(def, visitor, proc, config2);
				if (!text.Equals(ImporterMessageConfig.InvokeGlobal(35788), StringComparison.OrdinalIgnoreCase))
				{
					break;
				}
			}
			return text;
		}

		[SpecialName]
		public bool ConcatSpecification()
		{
			return _CreatorAttr;
		}

		/// <summary>
		/// Fills the list of shared ids that SetSpecification copies to both coils.
		/// </summary>
		static AdapterAttr()
		{
			States.MockSerializerStatus.LoginTests();
			globalAttr = new VI[9]
			{
				VI.InputStage,
				VI.RequirePerformanceData,
				VI.MeasuredAt,
				VI.Altitude,
				VI.FluidType,
				VI.FluidConc,
				VI.FluidFlowRate,
				VI.FluidFoulingFactor,
				VI.CustomizeDimensions
			};
		}
	}
}
