/*
 * Fills a filter's slots at index (0, 2, n) with fixed input values in LoadValues, then
 * RunFormulas derives further slots from them as sums of inputs and constants. Lookup of a value
 * by name is refused, so values are read only by index.
 */
using System;
using SelneRo.Filters;
using SelneRo.Identifiers;
using SelneRo.Structs;
using SelneRo.States;
using CoilSelectorAssembly.Configurations;

namespace SelneRo.Structs
{
    class ComposerExceptionStruct : WrapperValueFilter
    {
        public ComposerExceptionStruct()
        {
            MockSerializerStatus.LoginTests();
            this.PatchWatcher(1);
            this.AwakeWatcher(0, 2, 28);
        }

        protected override PrototypeID GetValueByName(string info)
        {
            // No backing field -- this value is always calculated
            throw new Exception(String.Format(ImporterMessageConfig.InvokeGlobal(482), info));
        }

        protected override void EnforceConstraints(int tag, int identifier, int set, PrototypeID creator)
        {
            // No run-time checks
        }

        public override void LoadValues()
        {
            // With these defaults, Ax in slot 28 comes to 0.75 + 0.75 + 18 + 4.1086 = 23.6086, and
            // Bx to 16 + 2 × 1.5 + 2.3852 = 21.3852.
            this[0, 2, 7] = new PrototypeID(0.75); // A
            this[0, 2, 8] = new PrototypeID(0.75); // B
            this[0, 2, 3] = new PrototypeID(18); // ax
            this[0, 2, 9] = new PrototypeID(16); // bx
            this[0, 2, 10] = new PrototypeID(1.5); // kx
            this[0, 2, 4] = new PrototypeID(48); // ay
            this[0, 2, 5] = new PrototypeID(4.5); // by
            this[0, 2, 6] = new PrototypeID(2.25); // ky
            this[0, 2, 11] = new PrototypeID(5); // g
        }

        public override void RunFormulas()
        {
            this[0, 2, 28] = this[0, 2, 7] + this[0, 2, 8] + this[0, 2, 3] + new PrototypeID(4.1086); // Ax
            this[0, 2, 27] = this[0, 2, 9] + new PrototypeID(2) * this[0, 2, 10] + new PrototypeID(2.3852); // Bx
            // Slot 19 must be set before slots 26 and 24 read it; with the default ky of 2.25, the
            // first argument passed to CalcWatcher is (2.25 + 0.4375) / 0.125 = 21.5.
            this[0, 2, 19] = CalcWatcher((this[0, 2, 6] + new PrototypeID(0.4375)) / new PrototypeID(0.125), new PrototypeID(0)) * new PrototypeID(0.125) + new PrototypeID(0.5); // Ky
            this[0, 2, 26] = this[0, 2, 4] + this[0, 2, 5] + this[0, 2, 19] + this[0, 2, 11] + new PrototypeID(1.1086); // Ay
            this[0, 2, 25] = this[0, 2, 9] + new PrototypeID(2.3852); // By
            this[0, 2, 15] = CalcWatcher((this[0, 2, 5] + new PrototypeID(0.4375)) / new PrototypeID(0.125), new PrototypeID(0)) * new PrototypeID(0.125) + new PrototypeID(0.5); // Kx
            // Reads slots 15 and 19, so it has to stay after both are computed.
            this[0, 2, 24] = this[0, 2, 4] + this[0, 2, 15] + this[0, 2, 19] + new PrototypeID(2.1032); // Dim
        }
    }
}
