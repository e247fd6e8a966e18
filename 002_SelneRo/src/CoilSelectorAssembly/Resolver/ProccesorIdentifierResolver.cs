/*
 * Supplies one fixed set of inputs to the WrapperValueFilter base and derives further values from
 * them; all values sit in cells addressed by three integers. The constructor calls PatchWatcher(1)
 * and AwakeWatcher(0, 4, 28) on the base. RunFormulas reads cells that LoadValues writes, so
 * LoadValues has to run first for those inputs to be present.
 */
using System;
using SelneRo.States;
using SelneRo.Filters;
using SelneRo.Identifiers;
using CoilSelectorAssembly.Configurations;

namespace CoilSelectorAssembly.Resolver
{
	internal class ProccesorIdentifierResolver : WrapperValueFilter
	{
		public ProccesorIdentifierResolver()
		{
			MockSerializerStatus.LoginTests();
			PatchWatcher(1);
			AwakeWatcher(0, 4, 28);
		}

		/// <summary>
		/// Left empty, so this class applies no checks when a cell is set.
		/// </summary>
		protected override void EnforceConstraints(int first, int second, int third, SelneRo.Identifiers.PrototypeID value)
		{
		}

		protected override PrototypeID GetValueByName(string name)
		{
			// Every name fails here: the message from ImporterMessageConfig.InvokeGlobal(482) is
			// formatted with the requested name and thrown.
			throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(482), name));
		}

		public override void LoadValues()
		{
			this[0, 2, 10] = new PrototypeID(0.625); // Straighten point [inches]
			this[0, 2, 13] = new PrototypeID(72); // Length: Coil Outside the Chamber [inches]
			this[0, 2, 12] = new PrototypeID(48); // Length: Coil inside the chamber [inches]
			this[0, 2, 24] = new PrototypeID(0.3125);
			this[0, 2, 25] = new PrototypeID(0.375);
			this[0, 2, 26] = new PrototypeID(0.5);
			this[0, 2, 27] = new PrototypeID(0.625);
			this[0, 2, 28] = new PrototypeID(1);
			this[0, 3, 25] = new PrototypeID(0.0002);
			this[0, 3, 26] = new PrototypeID(0.00038);
			this[0, 3, 27] = new PrototypeID(0.00059);
			this[0, 4, 24] = new PrototypeID(1);
			this[0, 4, 25] = new PrototypeID(1);
			this[0, 4, 26] = new PrototypeID(1.25);
			this[0, 4, 27] = new PrototypeID(1.5);
			this[0, 4, 28] = new PrototypeID(3);
			this[0, 2, 11] = new PrototypeID(4);
			this[0, 2, 14] = new PrototypeID(2.625);
			this[0, 2, 15] = new PrototypeID(2);
		}

		/// <summary>
		/// Runs the formulas.
		/// </summary>
		public override void RunFormulas()
		{
			// With cell (0,2,24) at 0.3125, the inner expression is (0.3125 − 0.032) / 2 / 12 =
			// 0.0116875 before RegisterWatcher is applied with 2.
			this[0, 3, 24] = RegisterWatcher(
				(this[0, 2, 24] - new PrototypeID(2) * new PrototypeID(0.016)) / new PrototypeID(2) / new PrototypeID(12),
				new PrototypeID(2));
			this[0, 3, 28] = RegisterWatcher(
				(this[0, 2, 28] - new PrototypeID(2) * new PrototypeID(0.035)) / new PrototypeID(2) / new PrototypeID(12),
				new PrototypeID(2));
			this[0, 2, 16] = this[0, 2, 12] / CollectWatcher(this[0, 2, 10], ManageWatcher(0, 2, 24, 4, 28), new PrototypeID(3));
			// Cell (0,2,11) is loaded as 4, so this quadruples the result of the previous step.
			this[0, 2, 17] = this[0, 2, 16] * this[0, 2, 11];
			this[0, 2, 18] = CalcWatcher(
				new PrototypeID(0)
				+ RemoveWatcher() * (CollectWatcher(this[0, 2, 10], ManageWatcher(0, 2, 24, 4, 28), new PrototypeID(2))
					* ((this[0, 2, 13] + new PrototypeID(1.5)) / new PrototypeID(12))
					* this[0, 2, 17] * new PrototypeID(1.05))
				+ RemoveWatcher()
					* RegisterWatcher((this[0, 2, 14] - new PrototypeID(2) * new PrototypeID(0.049)) / (new PrototypeID(2) * new PrototypeID(12)), new PrototypeID(2))
					* (this[0, 2, 13] / new PrototypeID(12))
					* this[0, 2, 15],
				new PrototypeID(3));
			// Scales the total from the previous step by 7.48 before it passes through CalcWatcher
			// with 3, so cell (0,2,18) must already be computed.
			this[0, 2, 19] = CalcWatcher(new PrototypeID(0) + this[0, 2, 18] * new PrototypeID(7.48), new PrototypeID(3));
		}
	}
}
