/*
 * Computes a coil's dimension outputs and enumerates subcooler circuiting options, reading and
 * writing named values in the keyed store returned by InstantiateWrapper(). ExcludeAttr fills the
 * out parameter first, then derives the header, connection, casing and drain-pan dimensions from
 * it in a fixed order, because later values read earlier ones back from the store. After each
 * default is written, FindAttr is called with the input-visibility set fetched once at the start.
 * MapAttr drives the option search: it builds tube/pass seeds with SelectAttr or from the coil
 * height, and RateAttr expands each seed through StopAttr. Both the seed builders and StopAttr
 * overwrite the subcooler entries in the store while they search, so the store is left holding the
 * last combination tried.
 */
using System;
using System.Linq;
using SelneRo.Identifiers;
using SelneRo.Maps;
using SelneRo.Select;
using SelneRo.Select.ProductItems;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using SelneRo.States;
using CoilSelectorAssembly.Mocks;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Dynamic;
using SelneRo.Dispatcher;
using System.Xml.Serialization;
using System.Web.UI.WebControls;
using System.Net.NetworkInformation;
using CoilSelectorAssembly.Configurations;

namespace CoilSelectorAssembly.Consumers
{
	/// <summary>
	/// This class is for updating calculated properties
	/// </summary>
	public partial class InterpreterIssuerConsumer: PrinterID, IProductItem
	{
		/// <summary>
		/// Method for updating calculated properties based on input properties.
		/// </summary>
		/// <param name="value">New value</param>
		public void ExcludeAttr(out double value)
		{
			// Stays Standard only when ViewMapping() is true; otherwise it takes the Casing value.
			// It is used once, at the end, to compute Oal through CompareAttr.
			VI application = VI.Standard;

			// Setup
			if (!ViewMapping())
			{
				application = InstantiateWrapper()[VI.Casing].AsId;
			}

			// rec is kept as a local and also written to HeaderDiameter. It later limits the F2
			// choice (rec <= 1.5), sets F1 for multi-pass layouts and offsets C1/C2.
			double rec = PrepareAttr(0);

			InstantiateWrapper()[VI.HeaderDiameter].AsDouble = rec;

			HelperTokenConfig visibleInput = GetVisibleIds(VisibilityContext.Input);

			// Every length below depends on value, so it must be filled before any of them is
			// computed.
			PopAttr(out value);

			// set MaxOut to sensible default
			if (InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing)
			{
				InstantiateWrapper()[VI.MaxOut].AsDouble = 1.5;
			}
			else if (InstantiateWrapper()[VI.Application].AsId == VI.Desaturation)
			{
				InstantiateWrapper()[VI.MaxOut].AsDouble = 4.5;
			}
			else if (PublishAttr())
			{
				InstantiateWrapper()[VI.MaxOut].AsDouble = 3.25;
			}
			else
			{
				InstantiateWrapper()[VI.MaxOut].AsDouble = 2.25;
			}

			// FindAttr is called only after the default has been written, so it pairs the input
			// key with an output that already holds a value.
			FindAttr(VI.Max, VI.MaxOut, visibleInput);

			double adjacentPipeSpace = PostAttr();
			InstantiateWrapper()[VI.LOut].AsDouble = ConnectAttr(InstantiateWrapper()[VI.ConnectionType].AsId, adjacentPipeSpace);
			FindAttr(VI.L, VI.LOut, visibleInput);

			double connectionDepth = CollectAttr();// ConnectionDepth
			double shankLength = SetAttr();

			double eOver = CustomizeAttr(true);
			double fOver = InstantiateAttr() ? (CustomizeAttr(false)) : eOver;

			// && binds tighter than ||, so this reads SteamDistributing || (RevertWrapper &&
			// AwakeAttr) || ConcatAttr.
			if (InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing || (RevertWrapper() && AwakeAttr() || ConcatAttr()))
			{
				shankLength = 0.0;
			}

			// Worked numbers: value 40, shankLength 4, connectionDepth 0.5, eOver 1 and fOver 1
			// give E = 36/2 - 1 + 0.5 = 17.5, then F = 40 - 17.5 - 4 + 1 - 1 - 1 = 17.5.
			double E = (value - shankLength) / 2 - eOver + connectionDepth;
			double F = value - E - shankLength + 2 * connectionDepth - eOver - fOver;

			int numpasses = 1;
			// Fpcb8 uses three passes, Fpcb6 uses two, and every other layout keeps one.
			switch (InterruptMapping())
			{

				case TagMapping.Fpcb8:
					numpasses = 3;
					break;
				case TagMapping.Fpcb6:
					numpasses = 2;
					break;
			}
			double F1;
			double F2;
			if (ChangeMapping())
			{
				F1 = F;
				F2 = CustomizeAttr(false, 1) + fOver;
			}
			else if (Math.Abs(fOver) < 0.001 && (value - E - shankLength + 2 * connectionDepth - eOver - 0.75) >= 0.0
				&& rec <= 3.0 / 2
				&& numpasses == 1
				)
			{
				F1 = value - E - shankLength + 2 * connectionDepth - eOver - 0.75;
				F2 = 3 / 2.0;
			}
			else
			{
				F1 = F;
				if (InstantiateWrapper()[VI.CoilType].AsId == VI.OneInch)
				{
					F2 = 0.0;
				}
				else
				{
					F2 = SerializerWrapperMap.PopException(rec, CompareOp.Le, CreateAttr(), RulesTaskMock.ConnectTest());
				}

				// if passes greater than 1, multiply F2 by passes and solve F1 so coil length remains the same.
				if (numpasses > 1)
				{
					F2 *= numpasses;
					F1 = (rec / 2);
					fOver = (value - shankLength) / 2 - F1;
					double FSum = F2 - fOver;
					// it is impossible to have a zero length fpcb. so constrain to some realistic number.
					if (fOver > 3.0 || FSum > 3.0)
					{
						F1 = (value - shankLength - F2) / 2;
					}
				}
			}

			// Reset before the output block. Each FindAttr result is ORed in with FindAttr on the
			// left, so every call still runs after the flag is already true.
			_ContextMapping = false;

			if (PushAttr(true) > 0)
			{
				InstantiateWrapper()[VI.EAlt].AsDouble = E;
				_ContextMapping = FindAttr(VI.E, VI.EAlt, visibleInput) || _ContextMapping;
			}
			else
			{
				InstantiateWrapper()[VI.EAlt].AsDouble = 0;
			}

			// The split layouts (Fpcb2/3/6/8) publish F1/F2 and zero FAlt. All other layouts
			// publish the single F and zero F1Out/F2Out, so the unused set never keeps stale
			// values.
			switch (InterruptMapping())
			{
				case TagMapping.Fpcb2:
				case TagMapping.Fpcb3:
				case TagMapping.Fpcb6:
				case TagMapping.Fpcb8:
					{
						InstantiateWrapper()[VI.F1Out].AsDouble = F1;
						InstantiateWrapper()[VI.F2Out].AsDouble = F2;
						_ContextMapping = FindAttr(VI.F1, VI.F1Out, visibleInput) || _ContextMapping;
						_ContextMapping = FindAttr(VI.F2, VI.F2Out, visibleInput) || _ContextMapping;
						InstantiateWrapper()[VI.FAlt].AsDouble = 0;
					}
					break;

				default:
					{
						InstantiateWrapper()[VI.FAlt].AsDouble = F;
						_ContextMapping = FindAttr(VI.F, VI.FAlt, visibleInput) || _ContextMapping;
					}
					InstantiateWrapper()[VI.F1Out].AsDouble = 0.0;
					InstantiateWrapper()[VI.F2Out].AsDouble = 0.0;
					break;
			}
			 
			// Connections
			double hsConnDistance = adjacentPipeSpace / 2 + (CancelFilter() || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation ? 1.5 : 0.5);

			double S2 = 0.0;
			double S3 = 0.0;
			double S4 = 0.0;
			double R2 = 0.0;
			double R3 = 0.0;
			double R4 = 0.0;
			// The extra supply and return offsets are computed only when PushAttr(false) exceeds
			// 1; otherwise S2–S4 and R2–R4 stay 0.
			if (PushAttr(false) > 1)
			{
				PredicateRepository.CheckAdvisor(InstantiateWrapper()[VI.CoilType].AsId, CancelFilter() || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation,
					InterruptMapping(), InstantiateWrapper()[VI.SplitRatio].AsString, InstantiateWrapper()[VI.FinHeight].AsDouble,
					InstantiateWrapper()[VI.Rows].AsInt, GetMapping(true), InstantiateWrapper()[VI.NumberOfPasses].AsInt,
					InstantiateWrapper()[VI.SubcoolerCircuits].AsInt, LogoutFilter(), InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut].AsInt, null,
					out S2, out R2, out S3, out R3, out S4, out R4);

				// Sweat connections add 0.125 before halving: a 1.125 supply gives 0.625.
				// GetAttr(VI.SOut) and GetAttr(VI.ROut) are called here, before SOut and ROut are
				// reassigned further down.
				double connectionSize = InstantiateWrapper()[VI.SupplyConnSizeOut].AsDouble;
				if (InstantiateWrapper()[VI.ConnectionType].AsId == VI.Sweat)
				{
					// Delta upstream of connection size lookup in excel lookup
					connectionSize += 0.125;
				}
				connectionSize /= 2;
				S2 += GetAttr(VI.SOut) + connectionSize;
				S3 += GetAttr(VI.SOut) + connectionSize;
				S4 += GetAttr(VI.SOut) + connectionSize;

				connectionSize = InstantiateWrapper()[VI.ReturnConnSizeOut].AsDouble;
				if (InstantiateWrapper()[VI.ConnectionType].AsId == VI.Sweat)
				{
					// Delta upstream of connection size lookup in excel lookup
					connectionSize += 0.125;
				}
				connectionSize /= 2;
				R2 += GetAttr(VI.ROut) + connectionSize;
				R3 += GetAttr(VI.ROut) + connectionSize;
				R4 += GetAttr(VI.ROut) + connectionSize;
				// For Fpcb3, the computed R2 moves to R3. R2 is then placed beside the header, and
				// R4 sits one pipe space plus 0.5 beyond R3.
				if (InterruptMapping() == TagMapping.Fpcb3)
				{
					R3 = R2;
					R2 = hsConnDistance + adjacentPipeSpace + 0.5;
					R4 = R3 + adjacentPipeSpace + 0.5;
				}
				else if (InterruptMapping() == TagMapping.Fpcb2 || InterruptMapping() == TagMapping.Fpcb6 || InterruptMapping() == TagMapping.Fpcb8)
				{
					R2 = hsConnDistance + adjacentPipeSpace + 0.5;
				}
			}

			// Runs after the offset block, so for universal hand with ConnectMapping() it replaces
			// S2 and R2 with the header distance whatever was computed above.
			if (InstantiateWrapper()[VI.ConnectionHand].AsId == VI.Universal && ConnectMapping())
			{
				S2 = hsConnDistance;
				R2 = hsConnDistance;
			}

			// Ch is read here, before the drain-pan branch below may write a new Ch.
			if (EnableAttr())
			{
				InstantiateWrapper()[VI.SOut].AsDouble = InstantiateWrapper()[VI.Ch].AsDouble / 2;
			}
			else if (!ConnectMapping())
			{
				InstantiateWrapper()[VI.SOut].AsDouble = FillAttr(VI.SOut);
			}
			else
			{
				InstantiateWrapper()[VI.SOut].AsDouble = hsConnDistance;
			}

			InstantiateWrapper()[VI.S1Out].AsDouble = InstantiateWrapper()[VI.SOut].AsDouble;
			InstantiateWrapper()[VI.S2Out].AsDouble = S2;
			InstantiateWrapper()[VI.S3Out].AsDouble = S3;
			InstantiateWrapper()[VI.S4Out].AsDouble = S4;

			if (!ConnectMapping())
			{
				InstantiateWrapper()[VI.ROut].AsDouble = FillAttr(VI.ROut);
			}
			else
			{
				InstantiateWrapper()[VI.ROut].AsDouble = hsConnDistance;
			}
			// R1Out uses the header distance when VisitWrapper() is true; otherwise it follows
			// ROut. S1Out, by contrast, always mirrors SOut.
			if (VisitWrapper())
			{
				InstantiateWrapper()[VI.R1Out].AsDouble = hsConnDistance;
			}
			else
			{
				InstantiateWrapper()[VI.R1Out].AsDouble = InstantiateWrapper()[VI.ROut].AsDouble;
			}
			InstantiateWrapper()[VI.R2Out].AsDouble = R2;
			InstantiateWrapper()[VI.R3Out].AsDouble = R3;
			InstantiateWrapper()[VI.R4Out].AsDouble = R4;

			FindAttr(VI.S, VI.SOut, visibleInput);
			FindAttr(VI.S1, VI.S1Out, visibleInput);
			FindAttr(VI.S2, VI.S2Out, visibleInput);
			FindAttr(VI.S3, VI.S3Out, visibleInput);
			FindAttr(VI.S4, VI.S4Out, visibleInput);
			FindAttr(VI.R, VI.ROut, visibleInput);
			FindAttr(VI.R1, VI.R1Out, visibleInput);
			FindAttr(VI.R2, VI.R2Out, visibleInput);
			FindAttr(VI.R3, VI.R3Out, visibleInput);
			FindAttr(VI.R4, VI.R4Out, visibleInput);

			InstantiateWrapper()[VI.AdapterLengthOut].AsDouble = LoginAttr();
			// The adapter input is applied only when the stored AdapterLength exceeds 0.001.
			if (InstantiateWrapper()[VI.AdapterLength].AsDouble > 0.001)
			{
				FindAttr(VI.AdapterLength, VI.AdapterLengthOut, visibleInput);
			}

			if (ConnectMapping())
			{
				// Example: adapter 2 and rec 1.5 give C1 = 3.5 and C2 = 3.5 + 0.5 + 1.5 = 5.5. C
				// itself is then 0.
				if (QueryAttr())
				{
					InstantiateWrapper()[VI.COut].AsDouble = 0;
					InstantiateWrapper()[VI.C1Out].AsDouble = InstantiateWrapper()[VI.AdapterLengthOut].AsDouble + rec;
					InstantiateWrapper()[VI.C2Out].AsDouble = InstantiateWrapper()[VI.C1Out].AsDouble + 0.5 + rec;
					_ContextMapping = FindAttr(VI.C1, VI.C1Out, visibleInput) || _ContextMapping;
					_ContextMapping = FindAttr(VI.C2, VI.C2Out, visibleInput) || _ContextMapping;
				}
				else
				{
					InstantiateWrapper()[VI.COut].AsDouble = InstantiateWrapper()[VI.AdapterLengthOut].AsDouble + rec;
					InstantiateWrapper()[VI.C1Out].AsDouble = 0;
					InstantiateWrapper()[VI.C2Out].AsDouble = 0;
				}
			}
			else
			{
				// Without ConnectMapping(), C is fixed at 4 and the split C1/C2 are zeroed.
				InstantiateWrapper()[VI.COut].AsDouble = 4;
				InstantiateWrapper()[VI.C1Out].AsDouble = 0;
				InstantiateWrapper()[VI.C2Out].AsDouble = 0;
			}
			_ContextMapping = FindAttr(VI.C, VI.COut, visibleInput) || _ContextMapping;

			InstantiateWrapper()[VI.Oal].AsDouble = CompareAttr(application);
			InstantiateWrapper()[VI.IntermediateDrainPanOverhangOut].AsDouble = InstantiateWrapper()[VI.IntermediateDrainPan].AsId != VI.None ? 4.5 : 0.0;
			FindAttr(VI.IntermediateDrainPanOverhang, VI.IntermediateDrainPanOverhangOut, visibleInput);

			// Without ViewMapping(), Cd and OAD both equal the coil value. With it, PublishReg
			// supplies Cl, Cd, OAL, OAD and Ch, and its OAL replaces the Oal written from
			// CompareAttr above.
			if (!ViewMapping())
			{
				InstantiateWrapper()[VI.CdOut].AsDouble = value;
				SearchAttr(VI.CdOut);

				InstantiateWrapper()[VI.OAD].AsDouble = value;
				SearchAttr(VI.OAD);
			}
			else
			{
				// OAL/Cd calc for Drainpans assigning specific output properties
				InstantiateWrapper()[VI.DuctFlangeLengthOut].AsDouble = 1.5;  // set default value then,  
				FindAttr(VI.DuctFlangeLength, VI.DuctFlangeLengthOut, visibleInput); // Use the User input Value when the user changes the value
				//**************New one for DrainpanExtension(new interemediate runout value)***************

				InstantiateWrapper()[VI.DrainPanExtensionOut].AsDouble = InsertAttr();
				FindAttr(VI.DrainPanExtension, VI.DrainPanExtensionOut, visibleInput);
				// New for IntermediateDrainPanOverhang
				InstantiateWrapper()[VI.IntermediateDrainPanOverhangOut].AsDouble = InstantiateWrapper()[VI.DrainPanExtensionOut].AsDouble;

				double Cl;
				double Cd;
				double OAL;
				double OAD;
				double Ch;
				// Multiplex drainpan values are calculated, this[Cl] value is collected
				DefineAttr().PublishReg(this, value, out Cl, out Cd, out OAL, out OAD, out Ch);
				InstantiateWrapper()[VI.Cl].AsDouble = Cl;
				SearchAttr(VI.Cl);

				InstantiateWrapper()[VI.CdOut].AsDouble = Cd;
				SearchAttr(VI.CdOut);

				var cesz = InstantiateWrapper()[VI.DrainPanExtension].Null;

				InstantiateWrapper()[VI.Oal].AsDouble = OAL;
				SearchAttr(VI.Oal);

				InstantiateWrapper()[VI.OAD].AsDouble = OAD;
				SearchAttr(VI.OAD);

				InstantiateWrapper()[VI.Ch].AsDouble = Ch;
				SearchAttr(VI.Ch);
			}

			// Drainpan
			double DPL = InstantiateWrapper()[VI.Oal].AsDouble + 1;
			InstantiateWrapper()[VI.DPLOut].AsDouble = DPL;
			InstantiateWrapper()[VI.DPDOut].AsDouble = value + 10;
			InstantiateWrapper()[VI.DPHOut].AsDouble = 0.75;
			if (InstantiateWrapper()[VI.ShipLooseDrainPanDrainLocation].AsId == VI.End)
			{
				InstantiateWrapper()[VI.DPFOut].AsDouble = 1;
				FindAttr(VI.DPF, VI.DPFOut, visibleInput);
				double DPF = InstantiateWrapper()[VI.DPFOut].AsDouble;
				InstantiateWrapper()[VI.DEOut].AsDouble = 1.25;
				// With an end drain location, DE is limited to DPF - 0.5. Example: a DPF of 1.5
				// gives 1.25 + 0.5 = 1.75 > 1.5, so DE becomes 1.0.
				if (InstantiateWrapper()[VI.DEOut].AsDouble + 0.5 > DPF)
				{
					InstantiateWrapper()[VI.DEOut].AsDouble = DPF - 0.5;
				}
			}
			else
			{
				InstantiateWrapper()[VI.DPFOut].AsDouble = 0.75;
				FindAttr(VI.DPF, VI.DPFOut, visibleInput);
				InstantiateWrapper()[VI.DEOut].AsDouble = 1.25;
			}

			// DS is taken from the local DPL before FindAttr for DPL runs, so it halves the
			// computed default.
			InstantiateWrapper()[VI.DSOut].AsDouble = DPL / 2;
			InstantiateWrapper()[VI.DDOut].AsDouble = 1;

			FindAttr(VI.DPL, VI.DPLOut, visibleInput);
			FindAttr(VI.DPD, VI.DPDOut, visibleInput);
			FindAttr(VI.DPH, VI.DPHOut, visibleInput);
			FindAttr(VI.DE, VI.DEOut, visibleInput);
			FindAttr(VI.DS, VI.DSOut, visibleInput);
			FindAttr(VI.DD, VI.DDOut, visibleInput);
		}

		/// <summary>
		/// Builds a string from v, text from ImporterMessageConfig.InvokeGlobal and the formatted
		/// PostToken result of attr's UTF-8 bytes, then returns it as transformed by
		/// SystemTokenConfig.PatchTask.
		/// </summary>
		private static string CalculateAttr(string v, string attr)
		{
			var str = new MemoryStream(Encoding.UTF8.GetBytes(attr));
			str.Position = 0;
			var s = v + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(35664) + PoolIssuerConsumer.PostToken(str).ToString(ImporterMessageConfig.InvokeGlobal(35670)) + ImporterMessageConfig.InvokeGlobal(35678);
			return SystemTokenConfig.PatchTask(s);
		}

		/// <summary>
		/// The first entry is always a (0, 0, 0) placeholder. For each tubes-in-face count below
		/// SelectMapping(), every pass count up to tubes × rows is written to the store and
		/// recomputed, and a pass count is kept only if ReflectFilter returns it unchanged.
		/// </summary>
		public List<CreatorMapping> SelectAttr()
		{

			var options = new List<CreatorMapping>();
			options.Add(new CreatorMapping(0, 0, 0));
			int numrows = InstantiateWrapper()[VI.Rows].AsInt;
			int rowmax = SelectMapping();
			for (int tubesInFace = 1; tubesInFace < rowmax; tubesInFace++)
			{
				InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt = tubesInFace;
				int maxpasses = tubesInFace * numrows;
				int prevCircuits = -1;
				for (int passes = 1; passes <= maxpasses; passes++)
				{
					InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = passes;
					ReflectFilter(InstantiateWrapper(), numrows, tubesInFace, true);
					if (InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut].AsInt != passes)
					{
						continue;
					}

					int calcCircuits = InstantiateWrapper()[VI.SubcoolerCircuits].AsInt;
					// If a kept pass count gives the same circuit count as the previous one kept
					// for this face count, the earlier entry is replaced. Example: passes 1 and 2
					// both giving 4 circuits leave only (tubes, 2, 4). prevCircuits restarts at -1
					// for each face count.
					if (calcCircuits == prevCircuits)
					{
						options.RemoveAt(options.Count - 1);
					}
					options.Add(new CreatorMapping(tubesInFace, passes, calcCircuits));
					prevCircuits = calcCircuits;
				}
			}
			return options;
		}

		/// <summary>
		/// isc = true allows only zero changes. Otherwise, rawSpeed 4 and 6 rows allow (24 - 4) / 2
		/// = 10, so changes run from 0 to 10. Each change count is tried with 1 to 2 × rawSpeed
		/// channels, and an option is kept when ValidateFilter accepts it.
		/// </summary>
		public List<CreatorMapping> StopAttr(int tubesInFace, int passes, bool isc)
		{
			InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt = tubesInFace;
			InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = passes;
			var options = new List<CreatorMapping>();
			int numrows = InstantiateWrapper()[VI.Rows].AsInt;
			int tubesHigh = ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble);
			int rawSpeed = CalculateMapping();
			int numpasstobuild = rawSpeed * 2;

			int maxNumChanges = isc ? 0 : (rawSpeed * numrows - 4) / 2; //(Speed * Number Rows - 4) / 2.
			for (int numChanges = 0; numChanges <= maxNumChanges; numChanges++)
			{
				for (int numchanInFile = 1; numchanInFile <= numpasstobuild; numchanInFile++)
				{
					ReflectFilter(InstantiateWrapper(), numrows, tubesInFace, true);
					int circuits = InstantiateWrapper()[VI.SubcoolerCircuits].AsInt;
					ListenerTaskMock optimizeMock;
					bool oppositeEnd = InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd;
					// The tube total passed here is circuits × passes, read after the
					// ReflectFilter call above.
					if (ValidateFilter(InstantiateWrapper()[VI.Application].AsId, tubesHigh, numrows, InstantiateWrapper()[VI.SubcoolerCircuits].AsInt * passes, numchanInFile, numChanges, ListMapping(), oppositeEnd, out optimizeMock))
						options.Add(new CreatorMapping(tubesInFace, passes, circuits, numChanges, numchanInFile));
				}
			}

			return options;
		}

		/// <summary>
		/// Concatenates, in seed order, the StopAttr results for each seed's tubes-in-face
		/// (m_GlobalMapping) and passes (_SerializerMapping). This includes SelectAttr's (0, 0, 0)
		/// placeholder when it is present.
		/// </summary>
		public List<CreatorMapping> RateAttr(List<CreatorMapping> ident, bool createattr)
		{
			var options = new List<CreatorMapping>();
			for (int i = 0; i < ident.Count; i++)
			{
				int tubesInFace = ident[i].m_GlobalMapping;
				int passes = ident[i]._SerializerMapping;
				var subConfigs = StopAttr(tubesInFace, passes, createattr);
				for (int j = 0; j < subConfigs.Count; j++)
				{
					options.Add(subConfigs[j]);
				}
			}
			return options;
		}

		/// <summary>
		/// configinstall chooses the full SelectAttr search. Otherwise there is a single seed taken
		/// from the coil's tubes-high count. iscfg is inverted into StopAttr's isc, so only iscfg =
		/// true enables nonzero change counts.
		/// </summary>
		public List<CreatorMapping> MapAttr(bool configinstall, bool iscfg)
		{
			List<CreatorMapping> idents;
			if (configinstall)
			{
				idents = SelectAttr();
			}
			else
			{
				int rawrows = InstantiateWrapper()[VI.Rows].AsInt;
				int tubesHigh = ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble);
				ReflectFilter(InstantiateWrapper(), rawrows, tubesHigh, true);
				idents = new List<CreatorMapping>();
				idents.Add(new CreatorMapping(tubesHigh, InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut].AsInt, InstantiateWrapper()[VI.SubcoolerCircuits].AsInt));
			}
			return RateAttr(idents, !iscfg);
		}

		public bool InvokeAttr()
		{
			// True only when PopMapping() or ViewMapping() holds, together with both
			// CancelFilter() and ConnectMapping().
			if ((PopMapping() || ViewMapping()) && CancelFilter() && ConnectMapping())
			{
				return true;
			}
			return false;
		}

	}
}
