/*
 * Runs one fixed, straight-line pass of cell formulas over the cells reached through the inherited
 * three-integer indexer, written here as [0, second, third], turning input cells such as [0,2,577]
 * to [0,2,612] into keys, lookups and quantities. Keys are chosen by chains of EnableWatcher tests
 * on looked-up cells, above all [0,2,635], [0,2,633] and [0,2,634]. Each key is then looked up for
 * second index 5, 7 and 9 through the shared resolver1 range, and those lookups multiply into
 * quantities in [0,4,727] to [0,4,747] and their normalized forms in [0,6,...]. Ranges arrive
 * either as ProductIdentifierResolver objects or as ManageWatcher calls with the same five-integer
 * shape, and helper cells inside a range are filled before the range is read. State is shared only
 * through the cells and through locals read from them, so statement order is dependency order, and
 * the pass ends by handing the [0,6,727] to [0,6,750] range to PublishWatcher.
 */
namespace CoilSelectorAssembly.Rules
{
    using CoilSelectorAssembly.Configurations;

    internal partial class ServiceSpecification : SelneRo.Filters.WrapperValueFilter
    {
        
        /// <summary>
        /// Each statement reads cells that earlier statements wrote, so a statement moved above its
        /// inputs sees whatever the cell held before this call. Cells that are only read here, such
        /// as [0,2,578], [0,2,579], [0,2,582], [0,2,583] and [0,2,602], must be set before the
        /// method is called.
        /// </summary>
        public override void RunFormulas()
        {
            // Fills the block from [0,9,547] to [0,13,548] with InsertWatcher results before the
            // ManageWatcher range [0,3,547] to [0,13,550] is read below, so that block holds this
            // pass's values when [0,8,662] is looked up.
            this[0, 9, 547] = InsertWatcher();
            this[0, 9, 548] = InsertWatcher();
            this[0, 10, 547] = InsertWatcher();
            this[0, 10, 548] = InsertWatcher();
            this[0, 11, 547] = InsertWatcher();
            this[0, 11, 548] = InsertWatcher();
            this[0, 12, 547] = InsertWatcher();
            this[0, 12, 548] = InsertWatcher();
            this[0, 13, 547] = InsertWatcher();
            this[0, 13, 548] = InsertWatcher();
            // [0,8,662] is chosen here but is used only later, when [0,2,635] leads to the branch
            // that copies it into [0,2,667]. The outer test is [0,2,578] against 58, and the
            // nested test is [0,2,602] against InvokeGlobal(112990).
            if (NewWatcher(EnableWatcher(this[0, 2, 578], new SelneRo.Identifiers.PrototypeID(58))))
            {
                if (NewWatcher(EnableWatcher(this[0, 2, 602], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                {
                    // Under ordinary arithmetic the third argument works out to 6 + 1 - 1 + 1 = 7.
                    // The else branch uses 1 + 1 - 1 + 1 = 2, so the two branches differ only in
                    // which index is used when [0,2,584] is looked up in the [0,3,547] to
                    // [0,13,550] range.
                    this[0, 8, 662] = CollectWatcher(this[0, 2, 584], ManageWatcher(0, 3, 547, 13, 550), new SelneRo.Identifiers.PrototypeID(6) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    this[0, 8, 662] = CollectWatcher(this[0, 2, 584], ManageWatcher(0, 3, 547, 13, 550), new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
            }
            else
            {
                // When the [0,2,578] test fails, [0,8,662] gets one of two fixed constants instead
                // of a lookup. The split is at [0,2,584] <= 0.035, so a value of exactly 0.035
                // takes the first constant.
                if (NewWatcher((this[0, 2, 584] <= new SelneRo.Identifiers.PrototypeID(0.035))))
                {
                    this[0, 8, 662] = new SelneRo.Identifiers.PrototypeID(9900012);
                }
                else
                {
                    this[0, 8, 662] = new SelneRo.Identifiers.PrototypeID(9900013);
                }
            }
            // This resolver spans [0,4,508] to [0,5,512]. [0,2,578] is looked up in it with index
            // 2 to give [0,2,635], which then steers most of the branch chains below through the
            // local read from it later.
            Resolver.ProductIdentifierResolver productIdentifierResolver = new Resolver.ProductIdentifierResolver(0, 4, 508, 5, 512);
            this[0, 2, 635] = CollectWatcher(this[0, 2, 578], productIdentifierResolver, new SelneRo.Identifiers.PrototypeID(2));
            // [0,3,662] and [0,3,663] use the same [0,2,578] test against 56, each in its own if
            // block, so a change to the test has to be made in both. They reach [0,2,667] only
            // through the branch that tests [0,2,575].
            if (NewWatcher(EnableWatcher(this[0, 2, 578], new SelneRo.Identifiers.PrototypeID(56))))
            {
                this[0, 3, 662] = new SelneRo.Identifiers.PrototypeID(8000016);
            }
            else
            {
                this[0, 3, 662] = new SelneRo.Identifiers.PrototypeID(8354028);
            }
            if (NewWatcher(EnableWatcher(this[0, 2, 578], new SelneRo.Identifiers.PrototypeID(56))))
            {
                this[0, 3, 663] = new SelneRo.Identifiers.PrototypeID(8000012);
            }
            else
            {
                this[0, 3, 663] = new SelneRo.Identifiers.PrototypeID(8354091);
            }
            // This chain chooses [0,2,667] from [0,2,635]. ForgotWatcher joins two EnableWatcher
            // tests of [0,2,635], here against InvokeGlobal(27712) and InvokeGlobal(109046), and
            // NewWatcher turns the joined result into the if condition. The chain is checked
            // top-down, so a value that passes an earlier test never reaches a later one, and a
            // value that passes none leaves [0,2,667] at 0.
            if (NewWatcher(ForgotWatcher(EnableWatcher(this[0, 2, 635], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27712))), EnableWatcher(this[0, 2, 635], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(109046))))))
            {
                this[0, 2, 667] = new SelneRo.Identifiers.PrototypeID(8354001);
            }
            else
            {
                if (NewWatcher(ForgotWatcher(EnableWatcher(this[0, 2, 635], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41840))), EnableWatcher(this[0, 2, 635], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8480))))))
                {
                    // The choice between the two prepared cells depends on [0,2,575] tested
                    // against InvokeGlobal(112990): [0,3,663] when it passes, [0,3,662] otherwise.
                    // Both cells were written just above, so this block must stay after them.
                    if (NewWatcher(EnableWatcher(this[0, 2, 575], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                    {
                        this[0, 2, 667] = this[0, 3, 663];
                    }
                    else
                    {
                        this[0, 2, 667] = this[0, 3, 662];
                    }
                }
                else
                {
                    if (NewWatcher(ForgotWatcher(EnableWatcher(this[0, 2, 635], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41846))), EnableWatcher(this[0, 2, 635], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35736))))))
                    {
                        // This takes the [0,8,662] value chosen at the top of the method, which is
                        // either a range lookup or one of the two fixed constants.
                        this[0, 2, 667] = this[0, 8, 662];
                    }
                    else
                    {
                        // This zero flows into every lookup keyed by [0,2,667] or by its copy
                        // [0,2,607], including [0,5,667], [0,9,667] and [0,7,667].
                        this[0, 2, 667] = new SelneRo.Identifiers.PrototypeID(0);
                    }
                }
            }
            // C# evaluates / and * left to right, so this is ([0,5,20] / 60) * 45. A [0,5,20] of
            // 120 gives 90, and the next line gives 120 / 60 * 75 = 150.
            this[0, 5, 187] = this[0, 5, 20] / new SelneRo.Identifiers.PrototypeID(60) * new SelneRo.Identifiers.PrototypeID(45);
            this[0, 5, 188] = this[0, 5, 20] / new SelneRo.Identifiers.PrototypeID(60) * new SelneRo.Identifiers.PrototypeID(75);
            // Second index 6 takes the same two scalings of [0,5,20], not of a second-index-6
            // cell, so [0,6,187] and [0,6,188] equal [0,5,187] and [0,5,188].
            this[0, 6, 187] = this[0, 5, 20] / new SelneRo.Identifiers.PrototypeID(60) * new SelneRo.Identifiers.PrototypeID(45);
            this[0, 6, 188] = this[0, 5, 20] / new SelneRo.Identifiers.PrototypeID(60) * new SelneRo.Identifiers.PrototypeID(75);
            // This block prepares second index 15 to 20, third index 129 to 143, for the
            // ManageWatcher range [0,15,128] to [0,20,144] read below. Some cells get
            // InsertWatcher results and others copy third index 130 of the same second index, so
            // each copy must follow any write of that 130 cell, as with [0,20,130] set just before
            // its copies.
            this[0, 15, 130] = InsertWatcher();
            this[0, 15, 131] = this[0, 15, 130];
            this[0, 15, 140] = InsertWatcher();
            this[0, 15, 141] = this[0, 15, 130];
            this[0, 15, 142] = this[0, 15, 130];
            // [0,16,130] is not written in this method, so [0,16,131], [0,16,141] and [0,16,142]
            // copy the value it held on entry. The same holds for third index 130 in second index
            // 17 to 19.
            this[0, 16, 131] = this[0, 16, 130];
            // [0,16,137] is the key for every AssetWatcher call below. It is a fixed
            // InvokeGlobal(137670) value when [0,2,575] passes its InvokeGlobal(112990) test, and
            // otherwise a CompareWatcher result built from [0,2,584].
            if (NewWatcher(EnableWatcher(this[0, 2, 575], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
            {
                this[0, 16, 137] = new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(137670));
            }
            else
            {
                this[0, 16, 137] = CompareWatcher(this[0, 2, 584], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(124)));
            }
            this[0, 16, 140] = InsertWatcher();
            this[0, 16, 141] = this[0, 16, 130];
            this[0, 16, 142] = this[0, 16, 130];
            this[0, 17, 129] = InsertWatcher();
            this[0, 17, 131] = this[0, 17, 130];
            this[0, 17, 140] = InsertWatcher();
            this[0, 17, 141] = this[0, 17, 130];
            this[0, 17, 142] = this[0, 17, 130];
            this[0, 17, 143] = InsertWatcher();
            this[0, 18, 129] = InsertWatcher();
            this[0, 18, 131] = this[0, 18, 130];
            this[0, 18, 140] = InsertWatcher();
            this[0, 18, 141] = this[0, 18, 130];
            this[0, 18, 142] = this[0, 18, 130];
            this[0, 18, 143] = InsertWatcher();
            this[0, 19, 129] = InsertWatcher();
            this[0, 19, 131] = this[0, 19, 130];
            this[0, 19, 140] = InsertWatcher();
            this[0, 19, 141] = this[0, 19, 130];
            this[0, 19, 142] = this[0, 19, 130];
            this[0, 19, 143] = InsertWatcher();
            this[0, 20, 129] = InsertWatcher();
            this[0, 20, 130] = InsertWatcher();
            this[0, 20, 131] = this[0, 20, 130];
            this[0, 20, 140] = InsertWatcher();
            this[0, 20, 141] = this[0, 20, 130];
            this[0, 20, 142] = this[0, 20, 130];
            // A pair of cells is written for each of third index 129, 130, 131, 141, 142 and 143.
            // [0,14,c] comes from FlushWatcher on [0,3,c] with a ViewWatcher result minus 1, and
            // [0,7,c] comes from AssetWatcher over the prepared second-index-15-to-20 range.
            this[0, 14, 129] = FlushWatcher(this[0, 3, 129], ViewWatcher(new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(3792)), this[0, 3, 129]) - new SelneRo.Identifiers.PrototypeID(1));
            // The third argument is c - 128 + 1, so 129 gives 2 and 143 gives 16. It moves through
            // the [0,15,128] to [0,20,144] range in step with the cell being written, and the
            // fourth argument is 0 in every one of these calls.
            this[0, 7, 129] = AssetWatcher(this[0, 16, 137], ManageWatcher(0, 15, 128, 20, 144), new SelneRo.Identifiers.PrototypeID(129) - new SelneRo.Identifiers.PrototypeID(128) + new SelneRo.Identifiers.PrototypeID(1), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 14, 130] = FlushWatcher(this[0, 3, 130], ViewWatcher(new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(3792)), this[0, 3, 130]) - new SelneRo.Identifiers.PrototypeID(1));
            this[0, 7, 130] = AssetWatcher(this[0, 16, 137], ManageWatcher(0, 15, 128, 20, 144), new SelneRo.Identifiers.PrototypeID(130) - new SelneRo.Identifiers.PrototypeID(128) + new SelneRo.Identifiers.PrototypeID(1), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 14, 131] = FlushWatcher(this[0, 3, 131], ViewWatcher(new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(3792)), this[0, 3, 131]) - new SelneRo.Identifiers.PrototypeID(1));
            this[0, 7, 131] = AssetWatcher(this[0, 16, 137], ManageWatcher(0, 15, 128, 20, 144), new SelneRo.Identifiers.PrototypeID(131) - new SelneRo.Identifiers.PrototypeID(128) + new SelneRo.Identifiers.PrototypeID(1), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 14, 141] = FlushWatcher(this[0, 3, 141], ViewWatcher(new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(3792)), this[0, 3, 141]) - new SelneRo.Identifiers.PrototypeID(1));
            // For 141 the offset is 141 - 128 + 1 = 14. Third index 132 to 140 gets no [0,7,c]
            // value in this method.
            this[0, 7, 141] = AssetWatcher(this[0, 16, 137], ManageWatcher(0, 15, 128, 20, 144), new SelneRo.Identifiers.PrototypeID(141) - new SelneRo.Identifiers.PrototypeID(128) + new SelneRo.Identifiers.PrototypeID(1), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 14, 142] = FlushWatcher(this[0, 3, 142], ViewWatcher(new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(3792)), this[0, 3, 142]) - new SelneRo.Identifiers.PrototypeID(1));
            this[0, 7, 142] = AssetWatcher(this[0, 16, 137], ManageWatcher(0, 15, 128, 20, 144), new SelneRo.Identifiers.PrototypeID(142) - new SelneRo.Identifiers.PrototypeID(128) + new SelneRo.Identifiers.PrototypeID(1), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 14, 143] = FlushWatcher(this[0, 3, 143], ViewWatcher(new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(3792)), this[0, 3, 143]) - new SelneRo.Identifiers.PrototypeID(1));
            this[0, 7, 143] = AssetWatcher(this[0, 16, 137], ManageWatcher(0, 15, 128, 20, 144), new SelneRo.Identifiers.PrototypeID(143) - new SelneRo.Identifiers.PrototypeID(128) + new SelneRo.Identifiers.PrototypeID(1), new SelneRo.Identifiers.PrototypeID(0));
            // [0,7,187] and [0,7,188] scale [0,7,20] in the same way that the second-index-5 pair
            // scales [0,5,20]: 120 gives 90 and 150.
            this[0, 7, 187] = this[0, 7, 20] / new SelneRo.Identifiers.PrototypeID(60) * new SelneRo.Identifiers.PrototypeID(45);
            this[0, 7, 188] = this[0, 7, 20] / new SelneRo.Identifiers.PrototypeID(60) * new SelneRo.Identifiers.PrototypeID(75);
            // This evaluates as ([0,7,28] / 10) * 16, so a [0,7,28] of 25 yields 40.
            this[0, 7, 192] = this[0, 7, 28] / new SelneRo.Identifiers.PrototypeID(10) * new SelneRo.Identifiers.PrototypeID(16);
            // resolver1 spans [0,2,7] to [0,9,206]. It is reused for the second-index 5, 7 and 9
            // lookups of the keys in [0,2,667] to [0,2,683] and [0,2,692].
            Resolver.ProductIdentifierResolver productIdentifierResolver1 = new Resolver.ProductIdentifierResolver(0, 2, 7, 9, 206);
            // The third argument is [0,9,5] + 1 - 1 + 1, which is [0,9,5] + 1, so a [0,9,5] of 3
            // makes the lookup use 4. Each of the three lines uses cell 5 of its own second index,
            // so the 9, 5 and 7 results can come from different positions for the same key.
            this[0, 9, 667] = CollectWatcher(this[0, 2, 667], productIdentifierResolver1, this[0, 9, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 5, 667] = CollectWatcher(this[0, 2, 667], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // This line passes ManageWatcher(0, 2, 7, 9, 206), which has the same bounds as
            // resolver1, instead of the resolver object itself.
            this[0, 7, 667] = CollectWatcher(this[0, 2, 667], ManageWatcher(0, 2, 7, 9, 206), this[0, 7, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // [0,2,607] holds the same key as [0,2,667], and [0,2,646] is derived from it.
            this[0, 2, 607] = this[0, 2, 667];
            // [0,5,236] and [0,5,237] are set from [0,5,243] before resolver2 is built over
            // [0,4,236] to [0,5,245], whose bounds enclose both cells.
            this[0, 5, 236] = this[0, 5, 243];
            this[0, 5, 237] = this[0, 5, 243];
            Resolver.ProductIdentifierResolver productIdentifierResolver2 = new Resolver.ProductIdentifierResolver(0, 4, 236, 5, 245);
            // The index used is 2 - 1 + 1 = 2. The result is read into the local on the next line
            // and becomes a factor of [0,4,727].
            this[0, 2, 646] = CollectWatcher(this[0, 2, 607], productIdentifierResolver2, new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID = this[0, 2, 646];
            // Locals in this method are read from their cells once and then used in place of the
            // cell. [0,2,583] is read here and used in [0,4,727] to [0,4,732] and in the
            // [0,2,594], [0,2,648], [0,2,650] and [0,2,652] formulas.
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID1 = this[0, 2, 583];
            // [0,2,587] comes from [0,2,635] in the range [0,4,226] to [0,6,231] at index 2. The
            // same bounds are wrapped again as resolver6 for an index-3 lookup in the [0,4,729]
            // formula.
            this[0, 2, 587] = CollectWatcher(this[0, 2, 635], ManageWatcher(0, 4, 226, 6, 231), new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID2 = this[0, 2, 587];
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID3 = this[0, 2, 579];
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID4 = this[0, 2, 582];
            // [0,2,644] is CalcWatcher of [0,2,582] * [0,2,579] / [0,2,587], with 0 as the second
            // argument. With 48, 3 and 12 the inner value is 48 * 3 / 12 = 12.
            this[0, 2, 644] = CalcWatcher((selneRoIdentifiersPrototypeID4 * selneRoIdentifiersPrototypeID3) / selneRoIdentifiersPrototypeID2, new SelneRo.Identifiers.PrototypeID(0));
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID5 = this[0, 2, 644];
            // [0,4,727] multiplies [0,2,644], ([0,2,583] + 1.5), [0,2,646] and the three 667
            // lookups, then divides by 12. With 644 = 2, 583 = 10.5, 646 = 3 and each lookup 1, it
            // is 2 * 12 * 3 / 12 = 6.
            this[0, 4, 727] = selneRoIdentifiersPrototypeID5 * (selneRoIdentifiersPrototypeID1 + new SelneRo.Identifiers.PrototypeID(1.5)) * selneRoIdentifiersPrototypeID * this[0, 5, 667] * this[0, 9, 667] * this[0, 7, 667] / new SelneRo.Identifiers.PrototypeID(12);
            // This normalizes by the product of the second-index-5 and second-index-9 lookups.
            // With 727 = 6 and those lookups at 2 and 1.5, the result is 6 / 3 = 2. Each [0,6,7xx]
            // value below follows this pattern and fills the range collected at the end.
            this[0, 6, 727] = this[0, 4, 727] / (this[0, 5, 667] * this[0, 9, 667]);
            // The [0,2,668] key is read as it stands, because this method does not write it. Only
            // its second-index 9 and 5 values come from resolver1; [0,7,668] is copied from
            // [0,15,143].
            this[0, 9, 668] = CollectWatcher(this[0, 2, 668], productIdentifierResolver1, this[0, 9, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 5, 668] = CollectWatcher(this[0, 2, 668], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 7, 668] = this[0, 15, 143];
            Resolver.ProductIdentifierResolver productIdentifierResolver3 = new Resolver.ProductIdentifierResolver(0, 4, 499, 5, 505);
            // [0,2,633] is [0,2,577] looked up with index 2 in the range [0,4,499] to [0,5,505].
            // Through its local, it selects many of the branches below.
            this[0, 2, 633] = CollectWatcher(this[0, 2, 577], productIdentifierResolver3, new SelneRo.Identifiers.PrototypeID(2));
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID6 = this[0, 2, 633];
            // [0,4,728] is non-zero only when [0,2,633] passes its test against
            // InvokeGlobal(27932). The formula divides by 12 before it multiplies the 668 lookups,
            // so with 644 = 12 and 583 = 8 the leading part is 12 * 12 / 12 = 12.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932)))))
            {
                this[0, 4, 728] = selneRoIdentifiersPrototypeID5 * (selneRoIdentifiersPrototypeID1 + new SelneRo.Identifiers.PrototypeID(4)) / new SelneRo.Identifiers.PrototypeID(12) * this[0, 5, 668] * this[0, 7, 668] * this[0, 9, 668];
            }
            else
            {
                this[0, 4, 728] = new SelneRo.Identifiers.PrototypeID(0);
            }
            // This uses the same normalization as [0,6,727], but with the 668 lookups as divisor.
            this[0, 6, 728] = this[0, 4, 728] / (this[0, 5, 668] * this[0, 9, 668]);
            // resolver4 spans [0,9,257] to [0,11,258] and is the inner range of the two-stage
            // lookup for [0,2,608].
            Resolver.ProductIdentifierResolver productIdentifierResolver4 = new Resolver.ProductIdentifierResolver(0, 9, 257, 11, 258);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID7 = this[0, 2, 585];
            // These InsertWatcher writes fall inside the bounds of resolver5, [0,4,260] to
            // [0,7,266], which is built next, and they must happen before the lookup reads that
            // range.
            this[0, 6, 261] = InsertWatcher();
            this[0, 7, 261] = InsertWatcher();
            this[0, 7, 264] = InsertWatcher();
            this[0, 7, 265] = InsertWatcher();
            this[0, 7, 266] = InsertWatcher();
            Resolver.ProductIdentifierResolver productIdentifierResolver5 = new Resolver.ProductIdentifierResolver(0, 4, 260, 7, 266);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID8 = this[0, 2, 586];
            // This is a two-stage lookup. RunWatcher finds an index from [0,2,585] in resolver4 at
            // index 2. That result plus 1 - 1 + 1, which is plus 1, then becomes the index for
            // looking up [0,2,586] in resolver5, so a RunWatcher result of 3 gives index 4.
            this[0, 2, 608] = CollectWatcher(selneRoIdentifiersPrototypeID8, productIdentifierResolver5, ((RunWatcher(selneRoIdentifiersPrototypeID7, productIdentifierResolver4, new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1))) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
            // The chosen key is copied to [0,2,669], which drives the three lookups below in the
            // same way that [0,2,667] drives its own.
            this[0, 2, 669] = this[0, 2, 608];
            this[0, 9, 669] = CollectWatcher(this[0, 2, 669], productIdentifierResolver1, this[0, 9, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 5, 669] = CollectWatcher(this[0, 2, 669], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // Unlike the 667 group, the second-index-7 lookup here also uses resolver1.
            this[0, 7, 669] = CollectWatcher(this[0, 2, 669], productIdentifierResolver1, this[0, 7, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID9 = this[0, 2, 581];
            Resolver.ProductIdentifierResolver productIdentifierResolver6 = new Resolver.ProductIdentifierResolver(0, 4, 226, 6, 231);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID10 = this[0, 2, 635];
            // [0,4,729] multiplies an index-3 lookup of [0,2,635] in [0,4,226] to [0,6,231] by
            // [0,2,579], [0,2,582], [0,2,583], [0,2,581] and the three 669 lookups. It then
            // divides by 144 and passes 2 to CalcWatcher. With a lookup of 2, 579 = 3, 582 = 48,
            // 583 = 12, 581 = 1 and lookups of 1, the inner value is 2 * 3 * 48 * 12 / 144 = 24.
            this[0, 4, 729] = CalcWatcher(CollectWatcher(selneRoIdentifiersPrototypeID10, productIdentifierResolver6, new SelneRo.Identifiers.PrototypeID(3) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)) * selneRoIdentifiersPrototypeID3 * selneRoIdentifiersPrototypeID4 * selneRoIdentifiersPrototypeID1 * selneRoIdentifiersPrototypeID9 * this[0, 5, 669] * this[0, 7, 669] * this[0, 9, 669] / new SelneRo.Identifiers.PrototypeID(144), new SelneRo.Identifiers.PrototypeID(2));
            this[0, 6, 729] = this[0, 4, 729] / (this[0, 5, 669] * this[0, 9, 669]);
            // resolver7 spans [0,5,268] to [0,8,269]. It is reused for both [0,2,609] and
            // [0,2,610], each with its own key.
            Resolver.ProductIdentifierResolver productIdentifierResolver7 = new Resolver.ProductIdentifierResolver(0, 5, 268, 8, 269);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID11 = this[0, 2, 590];
            // The InsertWatcher writes from [0,5,272] to [0,8,275] lie within the bounds of
            // resolver8, [0,4,270] to [0,8,277], and are done before that resolver is built and
            // used.
            this[0, 5, 272] = InsertWatcher();
            this[0, 5, 273] = InsertWatcher();
            this[0, 5, 274] = InsertWatcher();
            this[0, 5, 275] = InsertWatcher();
            this[0, 5, 276] = InsertWatcher();
            this[0, 5, 277] = InsertWatcher();
            this[0, 6, 270] = InsertWatcher();
            this[0, 6, 273] = InsertWatcher();
            this[0, 6, 274] = InsertWatcher();
            this[0, 6, 275] = InsertWatcher();
            this[0, 6, 276] = InsertWatcher();
            this[0, 6, 277] = InsertWatcher();
            this[0, 7, 270] = InsertWatcher();
            this[0, 7, 271] = InsertWatcher();
            this[0, 7, 272] = InsertWatcher();
            this[0, 8, 270] = InsertWatcher();
            this[0, 8, 271] = InsertWatcher();
            this[0, 8, 272] = InsertWatcher();
            this[0, 8, 273] = InsertWatcher();
            this[0, 8, 274] = InsertWatcher();
            this[0, 8, 275] = InsertWatcher();
            Resolver.ProductIdentifierResolver productIdentifierResolver8 = new Resolver.ProductIdentifierResolver(0, 4, 270, 8, 277);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID12 = this[0, 2, 591];
            // This has the same two-stage shape as [0,2,608]. [0,2,590] looked up through
            // resolver7 at index 2 gives an index, and that index plus 1 is used to look up
            // [0,2,591] in resolver8.
            this[0, 2, 609] = CollectWatcher(selneRoIdentifiersPrototypeID12, productIdentifierResolver8, ((RunWatcher(selneRoIdentifiersPrototypeID11, productIdentifierResolver7, new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1))) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
            // [0,2,670] copies the key and feeds the 670 lookups that [0,4,730] uses.
            this[0, 2, 670] = this[0, 2, 609];
            this[0, 9, 670] = CollectWatcher(this[0, 2, 670], productIdentifierResolver1, this[0, 9, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 5, 670] = CollectWatcher(this[0, 2, 670], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 7, 670] = CollectWatcher(this[0, 2, 670], productIdentifierResolver1, this[0, 7, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // [0,2,597] and [0,2,599] are read once here. 597 appears twice in the [0,4,730]
            // formula, and 599 is used only in the first test below.
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID13 = this[0, 2, 597];
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID14 = this[0, 2, 599];
            // resolver9 spans [0,4,209] to [0,10,221] and is looked up with [0,2,579] as the key;
            // between branches only the index changes.
            Resolver.ProductIdentifierResolver productIdentifierResolver9 = new Resolver.ProductIdentifierResolver(0, 4, 209, 10, 221);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID15 = this[0, 2, 589];
            // A positive [0,2,589] becomes [0,2,588] directly and skips every lookup. A value of
            // zero or below falls through to the chain.
            if (NewWatcher((selneRoIdentifiersPrototypeID15 > new SelneRo.Identifiers.PrototypeID(0))))
            {
                this[0, 2, 588] = selneRoIdentifiersPrototypeID15;
            }
            else
            {
                // The chain picks the index. If 599 passes its InvokeGlobal(112990) test, the
                // index is 6 + 1 - 1 + 1 = 7. Otherwise [0,2,635] decides: 2 for the
                // InvokeGlobal(41840)/(109046) pair, 3 for the (27712)/(41846) pair, 5 for (8480),
                // 6 for (35736), and InsertWatcher() + 1 when none of these passes.
                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID14, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                {
                    this[0, 2, 588] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver9, new SelneRo.Identifiers.PrototypeID(6) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41840))), EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(109046))))))
                    {
                        this[0, 2, 588] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver9, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                    }
                    else
                    {
                        if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27712))), EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41846))))))
                        {
                            this[0, 2, 588] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver9, new SelneRo.Identifiers.PrototypeID(2) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                        }
                        else
                        {
                            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8480)))))
                            {
                                this[0, 2, 588] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver9, new SelneRo.Identifiers.PrototypeID(4) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                            }
                            else
                            {
                                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35736)))))
                                {
                                    this[0, 2, 588] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver9, new SelneRo.Identifiers.PrototypeID(5) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                                }
                                else
                                {
                                    // The fallback index is the InsertWatcher() result plus 1 - 1
                                    // + 1, which is that result plus 1.
                                    this[0, 2, 588] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver9, ((InsertWatcher() + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1)) + new SelneRo.Identifiers.PrototypeID(1)));
                                }
                            }
                        }
                    }
                }
            }
            // [0,2,588] is read after the chain, so the local holds whichever value was chosen.
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID16 = this[0, 2, 588];
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID17 = this[0, 2, 598];
            // resolver10 spans [0,3,478] to [0,5,492] and is looked up with [0,2,583] as the key.
            Resolver.ProductIdentifierResolver productIdentifierResolver10 = new Resolver.ProductIdentifierResolver(0, 3, 478, 5, 492);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID18 = this[0, 2, 595];
            // As with [0,2,588], a positive [0,2,595] is taken directly. Otherwise [0,2,594] is 2
            // plus a lookup of [0,2,583], at index 3 when [0,2,585] passes its InvokeGlobal(40108)
            // test and at index 2 otherwise.
            if (NewWatcher((selneRoIdentifiersPrototypeID18 > new SelneRo.Identifiers.PrototypeID(0))))
            {
                this[0, 2, 594] = selneRoIdentifiersPrototypeID18;
            }
            else
            {
                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID7, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(40108)))))
                {
                    this[0, 2, 594] = (new SelneRo.Identifiers.PrototypeID(2) + CollectWatcher(selneRoIdentifiersPrototypeID1, productIdentifierResolver10, new SelneRo.Identifiers.PrototypeID(2) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
                }
                else
                {
                    this[0, 2, 594] = (new SelneRo.Identifiers.PrototypeID(2) + CollectWatcher(selneRoIdentifiersPrototypeID1, productIdentifierResolver10, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
                }
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID19 = this[0, 2, 594];
            // [0,4,730] = 594 * (582 + 2 * (597 + 598)) * (588 + 2 * 597) * the three 670 lookups
            // / 144. With 594 = 4, 582 = 48, 597 = 1, 598 = 2, 588 = 10 and lookups of 1, this is
            // 4 * 54 * 12 / 144 = 18.
            this[0, 4, 730] = selneRoIdentifiersPrototypeID19 * (selneRoIdentifiersPrototypeID4 + new SelneRo.Identifiers.PrototypeID(2) * (selneRoIdentifiersPrototypeID13 + selneRoIdentifiersPrototypeID17)) * (selneRoIdentifiersPrototypeID16 + new SelneRo.Identifiers.PrototypeID(2) * selneRoIdentifiersPrototypeID13) * this[0, 5, 670] * this[0, 7, 670] * this[0, 9, 670] / new SelneRo.Identifiers.PrototypeID(144);
            this[0, 6, 730] = this[0, 4, 730] / (this[0, 5, 670] * this[0, 9, 670]);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID20 = this[0, 2, 592];
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID21 = this[0, 2, 593];
            // [0,2,610] reuses resolver7 and resolver8, with [0,2,592] as the inner key and
            // [0,2,593] as the outer one. It differs from [0,2,609] only in these inputs.
            this[0, 2, 610] = CollectWatcher(selneRoIdentifiersPrototypeID21, productIdentifierResolver8, ((RunWatcher(selneRoIdentifiersPrototypeID20, productIdentifierResolver7, new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1))) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
            this[0, 2, 671] = this[0, 2, 610];
            this[0, 9, 671] = CollectWatcher(this[0, 2, 671], productIdentifierResolver1, this[0, 9, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 5, 671] = CollectWatcher(this[0, 2, 671], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 7, 671] = CollectWatcher(this[0, 2, 671], productIdentifierResolver1, this[0, 7, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // [0,2,596] is read once and used in both [0,4,731] and [0,4,732].
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID22 = this[0, 2, 596];
            // [0,4,731] and [0,4,732] depend on the same [0,2,633] test in opposite ways. When it
            // passes, 731 is 0 and 732 gets its formula; when it fails, 732 is 0. So at most one
            // of the two is non-zero.
            if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8474))), EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))))))
            {
                this[0, 4, 731] = new SelneRo.Identifiers.PrototypeID(0);
            }
            else
            {
                // The last factor is 588 + 2 * 598 + 1.25, so with 588 = 10 and 598 = 2 it is
                // 15.25.
                this[0, 4, 731] = selneRoIdentifiersPrototypeID22 * (selneRoIdentifiersPrototypeID1 + new SelneRo.Identifiers.PrototypeID(2) * selneRoIdentifiersPrototypeID17) * (selneRoIdentifiersPrototypeID16 + new SelneRo.Identifiers.PrototypeID(2) * selneRoIdentifiersPrototypeID17 + new SelneRo.Identifiers.PrototypeID(1.25)) * this[0, 5, 671] * this[0, 7, 671] * this[0, 9, 671] / new SelneRo.Identifiers.PrototypeID(144);
            }
            this[0, 6, 731] = this[0, 4, 731] / (this[0, 5, 671] * this[0, 9, 671]);
            if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8474))), EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))))))
            {
                // Here the last factor is 588 + 2 * 598 * 1.5, and the multiplication happens
                // before the addition. With 588 = 10 and 598 = 2 it is 16, where the 731 formula
                // gives 15.25.
                this[0, 4, 732] = selneRoIdentifiersPrototypeID22 * (selneRoIdentifiersPrototypeID1 + new SelneRo.Identifiers.PrototypeID(2) * selneRoIdentifiersPrototypeID17) * (selneRoIdentifiersPrototypeID16 + new SelneRo.Identifiers.PrototypeID(2) * selneRoIdentifiersPrototypeID17 * new SelneRo.Identifiers.PrototypeID(1.5)) * this[0, 5, 671] * this[0, 7, 671] * this[0, 9, 671] / new SelneRo.Identifiers.PrototypeID(144);
            }
            else
            {
                this[0, 4, 732] = new SelneRo.Identifiers.PrototypeID(0);
            }
            this[0, 6, 732] = this[0, 4, 732] / (this[0, 5, 671] * this[0, 9, 671]);
            // [0,2,602] is read once here and tested in several later blocks: against
            // InvokeGlobal(112990) in most of them, and against InvokeGlobal(137782) for
            // [0,2,659].
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID23 = this[0, 2, 602];
            // [0,2,660] is [0,2,579] looked up in resolver11, which spans [0,3,417] to [0,5,418].
            // The index is 3 when [0,2,602] passes its InvokeGlobal(112990) test and 2 otherwise.
            // This cell is one of the four candidates for [0,2,680].
            Resolver.ProductIdentifierResolver productIdentifierResolver11 = new Resolver.ProductIdentifierResolver(0, 3, 417, 5, 418);
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID23, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
            {
                this[0, 2, 660] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver11, new SelneRo.Identifiers.PrototypeID(2) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            else
            {
                this[0, 2, 660] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver11, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            Resolver.ProductIdentifierResolver productIdentifierResolver12 = new Resolver.ProductIdentifierResolver(0, 9, 383, 13, 389);
            // The four cells [0,6,391] to [0,6,394] are each 0.92 times the same third index in
            // second index 5, passed to CalcWatcher with 2. A [0,5,391] of 50 gives 46 before
            // CalcWatcher. These cells fall inside the bounds of resolver13, [0,3,383] to
            // [0,7,394], which is built next.
            this[0, 6, 391] = CalcWatcher(this[0, 5, 391] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(2));
            this[0, 6, 392] = CalcWatcher(this[0, 5, 392] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(2));
            this[0, 6, 393] = CalcWatcher(this[0, 5, 393] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(2));
            this[0, 6, 394] = CalcWatcher(this[0, 5, 394] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(2));
            Resolver.ProductIdentifierResolver productIdentifierResolver13 = new Resolver.ProductIdentifierResolver(0, 3, 383, 7, 394);
            // This chain sets the index for [0,2,649] from [0,2,635]. InvokeGlobal(27712) gives 2,
            // (41846)/(35736) give 3, (41840)/(8480) give 4, (109046) gives 5, and none of them
            // gives InsertWatcher() + 1. This grouping differs from the one used for [0,2,588].
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27712)))))
            {
                this[0, 2, 649] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver13, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            else
            {
                if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41846))), EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35736))))))
                {
                    this[0, 2, 649] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver13, new SelneRo.Identifiers.PrototypeID(2) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41840))), EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8480))))))
                    {
                        this[0, 2, 649] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver13, new SelneRo.Identifiers.PrototypeID(3) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                    }
                    else
                    {
                        if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(109046)))))
                        {
                            this[0, 2, 649] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver13, new SelneRo.Identifiers.PrototypeID(4) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                        }
                        else
                        {
                            this[0, 2, 649] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver13, ((InsertWatcher() + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1)) + new SelneRo.Identifiers.PrototypeID(1)));
                        }
                    }
                }
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID24 = this[0, 2, 649];
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID25 = this[0, 2, 606];
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID26 = this[0, 2, 605];
            // When [0,2,605] passes its InvokeGlobal(137782) test, [0,2,582] is first divided by
            // [0,2,606]. With 582 = 48, 583 = 12 and 649 = 2, the else branch gives 48 * 12 * 2 /
            // 144 = 8, and the first branch gives 4 when 606 = 2.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID26, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(137782)))))
            {
                this[0, 2, 650] = (selneRoIdentifiersPrototypeID4 / selneRoIdentifiersPrototypeID25) * selneRoIdentifiersPrototypeID1 * selneRoIdentifiersPrototypeID24 / new SelneRo.Identifiers.PrototypeID(144);
            }
            else
            {
                this[0, 2, 650] = (((selneRoIdentifiersPrototypeID4 * selneRoIdentifiersPrototypeID1) * selneRoIdentifiersPrototypeID24) / new SelneRo.Identifiers.PrototypeID(144));
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID27 = this[0, 2, 650];
            // [0,2,659] looks up [0,2,650] in resolver12, which spans [0,9,383] to [0,13,389], at
            // index 5 or 2. This test compares [0,2,602] with InvokeGlobal(137782), not with the
            // InvokeGlobal(112990) used for the sibling cells 657, 658 and 660.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID23, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(137782)))))
            {
                this[0, 2, 659] = CollectWatcher(selneRoIdentifiersPrototypeID27, productIdentifierResolver12, new SelneRo.Identifiers.PrototypeID(4) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            else
            {
                this[0, 2, 659] = CollectWatcher(selneRoIdentifiersPrototypeID27, productIdentifierResolver12, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            // This block prepares the ranges for [0,2,651] and [0,2,658]. InsertWatcher fills
            // cells inside the bounds of resolver14, [0,9,401] to [0,11,408], and inside [0,4,409]
            // to [0,8,409]. Second index 8 gets 0.92 scalings of second index 7.
            this[0, 10, 408] = InsertWatcher();
            this[0, 11, 408] = InsertWatcher();
            Resolver.ProductIdentifierResolver productIdentifierResolver14 = new Resolver.ProductIdentifierResolver(0, 9, 401, 11, 408);
            this[0, 4, 409] = InsertWatcher();
            this[0, 5, 409] = InsertWatcher();
            this[0, 6, 409] = InsertWatcher();
            this[0, 7, 409] = InsertWatcher();
            // This is the same 0.92 scaling used for third index 391 to 394, but CalcWatcher gets
            // 0 here instead of 2. A [0,7,401] of 50 gives 46 before CalcWatcher.
            this[0, 8, 401] = CalcWatcher(this[0, 7, 401] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 8, 402] = CalcWatcher(this[0, 7, 402] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 8, 403] = CalcWatcher(this[0, 7, 403] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 8, 404] = CalcWatcher(this[0, 7, 404] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 8, 405] = CalcWatcher(this[0, 7, 405] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 8, 406] = CalcWatcher(this[0, 7, 406] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 8, 407] = CalcWatcher(this[0, 7, 407] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 8, 408] = CalcWatcher(this[0, 7, 408] * new SelneRo.Identifiers.PrototypeID(0.92), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 8, 409] = InsertWatcher();
            Resolver.ProductIdentifierResolver productIdentifierResolver15 = new Resolver.ProductIdentifierResolver(0, 3, 401, 8, 409);
            // This chain sets the index for [0,2,651] from [0,2,635]. InvokeGlobal(27712) gives 2,
            // (41846)/(35736) give 3, (41840) gives 4, (109046) gives 5, (8480) gives 6, and none
            // of them gives InsertWatcher() + 1. Unlike the [0,2,649] chain, (41840) and (8480)
            // get separate indexes here.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27712)))))
            {
                this[0, 2, 651] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver15, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            else
            {
                if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41846))), EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35736))))))
                {
                    this[0, 2, 651] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver15, new SelneRo.Identifiers.PrototypeID(2) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41840)))))
                    {
                        this[0, 2, 651] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver15, new SelneRo.Identifiers.PrototypeID(3) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                    }
                    else
                    {
                        if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(109046)))))
                        {
                            this[0, 2, 651] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver15, new SelneRo.Identifiers.PrototypeID(4) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                        }
                        else
                        {
                            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8480)))))
                            {
                                this[0, 2, 651] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver15, new SelneRo.Identifiers.PrototypeID(5) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                            }
                            else
                            {
                                this[0, 2, 651] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver15, ((InsertWatcher() + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1)) + new SelneRo.Identifiers.PrototypeID(1)));
                            }
                        }
                    }
                }
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID28 = this[0, 2, 651];
            // [0,2,652] repeats the [0,2,650] formula with [0,2,651] as the last factor and the
            // same [0,2,605] test.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID26, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(137782)))))
            {
                this[0, 2, 652] = (selneRoIdentifiersPrototypeID4 / selneRoIdentifiersPrototypeID25) * selneRoIdentifiersPrototypeID1 * selneRoIdentifiersPrototypeID28 / new SelneRo.Identifiers.PrototypeID(144);
            }
            else
            {
                this[0, 2, 652] = (((selneRoIdentifiersPrototypeID4 * selneRoIdentifiersPrototypeID1) * selneRoIdentifiersPrototypeID28) / new SelneRo.Identifiers.PrototypeID(144));
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID29 = this[0, 2, 652];
            // [0,2,658] looks up [0,2,652] in resolver14, at index 3 when [0,2,602] passes the
            // InvokeGlobal(112990) test and at index 2 otherwise.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID23, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
            {
                this[0, 2, 658] = CollectWatcher(selneRoIdentifiersPrototypeID29, productIdentifierResolver14, new SelneRo.Identifiers.PrototypeID(2) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            else
            {
                this[0, 2, 658] = CollectWatcher(selneRoIdentifiersPrototypeID29, productIdentifierResolver14, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            // This block fills [0,11,372] and [0,6,365] to [0,6,376] before resolver16 and
            // resolver17 are built. Their bounds, [0,9,365] to [0,11,372] and [0,3,365] to
            // [0,7,376], enclose those cells.
            this[0, 11, 372] = InsertWatcher();
            Resolver.ProductIdentifierResolver productIdentifierResolver16 = new Resolver.ProductIdentifierResolver(0, 9, 365, 11, 372);
            this[0, 6, 365] = InsertWatcher();
            this[0, 6, 366] = InsertWatcher();
            this[0, 6, 367] = InsertWatcher();
            this[0, 6, 368] = InsertWatcher();
            this[0, 6, 369] = InsertWatcher();
            this[0, 6, 370] = InsertWatcher();
            this[0, 6, 371] = InsertWatcher();
            this[0, 6, 372] = InsertWatcher();
            this[0, 6, 373] = InsertWatcher();
            this[0, 6, 374] = InsertWatcher();
            this[0, 6, 375] = InsertWatcher();
            this[0, 6, 376] = InsertWatcher();
            Resolver.ProductIdentifierResolver productIdentifierResolver17 = new Resolver.ProductIdentifierResolver(0, 3, 365, 7, 376);
            // [0,2,647] uses the same index mapping as [0,2,649], but over resolver17 instead of
            // resolver13.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27712)))))
            {
                this[0, 2, 647] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver17, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            else
            {
                if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41846))), EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35736))))))
                {
                    this[0, 2, 647] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver17, new SelneRo.Identifiers.PrototypeID(2) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(41840))), EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8480))))))
                    {
                        this[0, 2, 647] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver17, new SelneRo.Identifiers.PrototypeID(3) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                    }
                    else
                    {
                        if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID10, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(109046)))))
                        {
                            this[0, 2, 647] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver17, new SelneRo.Identifiers.PrototypeID(4) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                        }
                        else
                        {
                            this[0, 2, 647] = CollectWatcher(selneRoIdentifiersPrototypeID3, productIdentifierResolver17, ((InsertWatcher() + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1)) + new SelneRo.Identifiers.PrototypeID(1)));
                        }
                    }
                }
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID30 = this[0, 2, 647];
            // [0,2,648] = 582 * 583 * 647 / 144, with no [0,2,605] branch, unlike 650 and 652.
            // Values of 48, 12 and 3 give 12.
            this[0, 2, 648] = (((selneRoIdentifiersPrototypeID4 * selneRoIdentifiersPrototypeID1) * selneRoIdentifiersPrototypeID30) / new SelneRo.Identifiers.PrototypeID(144));
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID31 = this[0, 2, 648];
            // [0,2,657] looks up [0,2,648] in resolver16 at index 3 or 2, chosen by the same
            // [0,2,602] test.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID23, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
            {
                this[0, 2, 657] = CollectWatcher(selneRoIdentifiersPrototypeID31, productIdentifierResolver16, new SelneRo.Identifiers.PrototypeID(2) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            else
            {
                this[0, 2, 657] = CollectWatcher(selneRoIdentifiersPrototypeID31, productIdentifierResolver16, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            // [0,5,291] is filled inside the bounds of resolver18, [0,4,281] to [0,5,291], which
            // is used only when [0,2,612] is positive.
            this[0, 5, 291] = InsertWatcher();
            Resolver.ProductIdentifierResolver productIdentifierResolver18 = new Resolver.ProductIdentifierResolver(0, 4, 281, 5, 291);
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID32 = this[0, 2, 612];
            // When [0,2,612] is positive, [0,2,680] is its lookup at index 2. Otherwise [0,2,633]
            // picks one of 657, 658, 659 or 660, testing InvokeGlobal(27938), (40108), (35742) and
            // (27932) in that order, and gives 0 if none passes. All four candidates are computed
            // above on every call, whichever one is chosen.
            if (NewWatcher((selneRoIdentifiersPrototypeID32 > new SelneRo.Identifiers.PrototypeID(0))))
            {
                this[0, 2, 680] = CollectWatcher(selneRoIdentifiersPrototypeID32, productIdentifierResolver18, new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            }
            else
            {
                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27938)))))
                {
                    this[0, 2, 680] = this[0, 2, 657];
                }
                else
                {
                    if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(40108)))))
                    {
                        this[0, 2, 680] = this[0, 2, 658];
                    }
                    else
                    {
                        if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))))
                        {
                            this[0, 2, 680] = this[0, 2, 659];
                        }
                        else
                        {
                            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932)))))
                            {
                                this[0, 2, 680] = this[0, 2, 660];
                            }
                            else
                            {
                                this[0, 2, 680] = new SelneRo.Identifiers.PrototypeID(0);
                            }
                        }
                    }
                }
            }
            // Only the second-index 9 and 5 lookups are made for [0,2,680], and the formulas that
            // use it read only [0,5,680] and [0,9,680].
            this[0, 9, 680] = CollectWatcher(this[0, 2, 680], productIdentifierResolver1, this[0, 9, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 5, 680] = CollectWatcher(this[0, 2, 680], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // [0,2,634] is [0,2,580] looked up at index 2 in resolver19, which spans [0,4,515] to
            // [0,5,523]. A [0,2,634] that passes the InvokeGlobal(8480)/(60986) test sets both
            // [0,2,645] and [0,4,738] to zero.
            Resolver.ProductIdentifierResolver productIdentifierResolver19 = new Resolver.ProductIdentifierResolver(0, 4, 515, 5, 523);
            this[0, 2, 634] = CollectWatcher(this[0, 2, 580], productIdentifierResolver19, new SelneRo.Identifiers.PrototypeID(2));
            if (NewWatcher(ForgotWatcher(EnableWatcher(this[0, 2, 634], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8480))), EnableWatcher(this[0, 2, 634], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(60986))))))
            {
                this[0, 2, 645] = new SelneRo.Identifiers.PrototypeID(0);
            }
            else
            {
                // [0,2,645] is chosen top-down. [0,2,601] passing InvokeGlobal(112990) gives 2.
                // Next, the combined [0,2,633]/[0,2,605] test with InvokeGlobal(35742) gives
                // [0,2,606]; it is checked before the plain 35742 test, which gives 1, so swapping
                // them would send those values to 1. The 40108 combination gives twice [0,2,606].
                // InvokeGlobal(27932) together with [0,2,583] <= 120 gives 1, and anything else
                // gives 2.
                if (NewWatcher(EnableWatcher(this[0, 2, 601], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                {
                    this[0, 2, 645] = new SelneRo.Identifiers.PrototypeID(2);
                }
                else
                {
                    if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742))), EnableWatcher(this[0, 2, 605], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990))))))
                    {
                        this[0, 2, 645] = this[0, 2, 606];
                    }
                    else
                    {
                        if (NewWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))))
                        {
                            this[0, 2, 645] = new SelneRo.Identifiers.PrototypeID(1);
                        }
                        else
                        {
                            if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(40108))), EnableWatcher(this[0, 2, 605], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990))))))
                            {
                                this[0, 2, 645] = this[0, 2, 606] * new SelneRo.Identifiers.PrototypeID(2);
                            }
                            else
                            {
                                if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))), (this[0, 2, 583] <= new SelneRo.Identifiers.PrototypeID(120)))))
                                {
                                    this[0, 2, 645] = new SelneRo.Identifiers.PrototypeID(1);
                                }
                                else
                                {
                                    this[0, 2, 645] = new SelneRo.Identifiers.PrototypeID(2);
                                }
                            }
                        }
                    }
                }
            }
            // [0,2,645] is a factor in [0,4,738], [0,4,740] and [0,5,255]. [0,2,634] is read again
            // for the [0,4,738] test and the [0,2,735] lookup.
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID33 = this[0, 2, 645];
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID34 = this[0, 2, 634];
            // [0,4,738] is zero when [0,2,634] passes the same test that set [0,2,645] to zero.
            // Otherwise the [0,2,633] test against InvokeGlobal(27938) uses [0,2,582], the
            // InvokeGlobal(35742)/(40108) test uses [0,2,582] + 6, and every other case multiplies
            // by 0.
            if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID34, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8480))), EnableWatcher(selneRoIdentifiersPrototypeID34, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(60986))))))
            {
                this[0, 4, 738] = new SelneRo.Identifiers.PrototypeID(0);
            }
            else
            {
                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27938)))))
                {
                    // The inner test decides only the final divisor: [0,2,606] when it passes, 1
                    // when it fails. With 582 = 48, [0,5,680] = 1, [0,9,680] = 2 and 645 = 2, the
                    // value is 48 * 1 * 2 * 2 / 12 = 16, or 8 when 606 = 2.
                    if (NewWatcher(ListWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(40108))), EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))), EnableWatcher(selneRoIdentifiersPrototypeID26, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990))))))
                    {
                        this[0, 4, 738] = (selneRoIdentifiersPrototypeID4 * this[0, 5, 680] * this[0, 9, 680] * selneRoIdentifiersPrototypeID33) / new SelneRo.Identifiers.PrototypeID(12) / selneRoIdentifiersPrototypeID25;
                    }
                    else
                    {
                        this[0, 4, 738] = (selneRoIdentifiersPrototypeID4 * this[0, 5, 680] * this[0, 9, 680] * selneRoIdentifiersPrototypeID33) / new SelneRo.Identifiers.PrototypeID(12) / new SelneRo.Identifiers.PrototypeID(1);
                    }
                }
                else
                {
                    if (NewWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742))), EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(40108))))))
                    {
                        if (NewWatcher(ListWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(40108))), EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))), EnableWatcher(selneRoIdentifiersPrototypeID26, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990))))))
                        {
                            // This has the same shape, with 582 + 6 in place of 582. With the
                            // numbers above it is 54 * 4 / 12 = 18 before any division by
                            // [0,2,606].
                            this[0, 4, 738] = ((selneRoIdentifiersPrototypeID4 + new SelneRo.Identifiers.PrototypeID(6)) * this[0, 5, 680] * this[0, 9, 680] * selneRoIdentifiersPrototypeID33) / new SelneRo.Identifiers.PrototypeID(12) / selneRoIdentifiersPrototypeID25;
                        }
                        else
                        {
                            this[0, 4, 738] = ((selneRoIdentifiersPrototypeID4 + new SelneRo.Identifiers.PrototypeID(6)) * this[0, 5, 680] * this[0, 9, 680] * selneRoIdentifiersPrototypeID33) / new SelneRo.Identifiers.PrototypeID(12) / new SelneRo.Identifiers.PrototypeID(1);
                        }
                    }
                    else
                    {
                        if (NewWatcher(ListWatcher(ForgotWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(40108))), EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))), EnableWatcher(selneRoIdentifiersPrototypeID26, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990))))))
                        {
                            // The leading factor is 0, so under ordinary arithmetic both sides of
                            // this test give 0 for any finite factors and a non-zero [0,2,606].
                            this[0, 4, 738] = (new SelneRo.Identifiers.PrototypeID(0) * this[0, 5, 680] * this[0, 9, 680] * selneRoIdentifiersPrototypeID33) / new SelneRo.Identifiers.PrototypeID(12) / selneRoIdentifiersPrototypeID25;
                        }
                        else
                        {
                            this[0, 4, 738] = (new SelneRo.Identifiers.PrototypeID(0) * this[0, 5, 680] * this[0, 9, 680] * selneRoIdentifiersPrototypeID33) / new SelneRo.Identifiers.PrototypeID(12) / new SelneRo.Identifiers.PrototypeID(1);
                        }
                    }
                }
            }
            // [0,6,738] is divided by the 667 pair, [0,5,667] * [0,9,667], not by the 680 lookups
            // in its own formula. [0,6,740], [0,6,741] and [0,6,747] divide the same way.
            this[0, 6, 738] = this[0, 4, 738] / (this[0, 5, 667] * this[0, 9, 667]);
            // [0,2,683] is one of two fixed constants when [0,2,633] passes the
            // InvokeGlobal(27932) test together with [0,2,579] tested against 1 or against 2, and
            // 0 otherwise. Only its second-index-5 lookup is made.
            if (NewWatcher(ListWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))), EnableWatcher(selneRoIdentifiersPrototypeID3, new SelneRo.Identifiers.PrototypeID(1)))))
            {
                this[0, 2, 683] = new SelneRo.Identifiers.PrototypeID(8354011);
            }
            else
            {
                if (NewWatcher(ListWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))), EnableWatcher(selneRoIdentifiersPrototypeID3, new SelneRo.Identifiers.PrototypeID(2)))))
                {
                    this[0, 2, 683] = new SelneRo.Identifiers.PrototypeID(8354012);
                }
                else
                {
                    this[0, 2, 683] = new SelneRo.Identifiers.PrototypeID(0);
                }
            }
            this[0, 5, 683] = CollectWatcher(this[0, 2, 683], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // [0,4,740] is non-zero only under the [0,2,633] InvokeGlobal(27932) test. Its formula
            // is (582 * [0,5,680] * 645 + (582 - 3) * [0,5,683] * k * m) * [0,9,680] / 12. Here k
            // is 0 when [0,2,601] passes its InvokeGlobal(112990) test and 1 otherwise. The inner
            // test repeats the outer 633 test and adds [0,2,583] > 120: m is 645 - 1 when it
            // passes and 645 when it fails.
            if (NewWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932)))))
            {
                if (NewWatcher(EnableWatcher(this[0, 2, 601], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                {
                    if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))), (this[0, 2, 583] > new SelneRo.Identifiers.PrototypeID(120)))))
                    {
                        // With k = 0 the second term drops out, so both branches here give 582 *
                        // [0,5,680] * 645 * [0,9,680] / 12. Values of 48, 2, 2 and 1 give 16.
                        this[0, 4, 740] = (((this[0, 2, 582] * this[0, 5, 680] * selneRoIdentifiersPrototypeID33) + ((this[0, 2, 582] - new SelneRo.Identifiers.PrototypeID(3)) * this[0, 5, 683] * new SelneRo.Identifiers.PrototypeID(0) * (selneRoIdentifiersPrototypeID33 - new SelneRo.Identifiers.PrototypeID(1)))) * this[0, 9, 680] / new SelneRo.Identifiers.PrototypeID(12));
                    }
                    else
                    {
                        this[0, 4, 740] = (((this[0, 2, 582] * this[0, 5, 680] * selneRoIdentifiersPrototypeID33) + ((this[0, 2, 582] - new SelneRo.Identifiers.PrototypeID(3)) * this[0, 5, 683] * new SelneRo.Identifiers.PrototypeID(0) * selneRoIdentifiersPrototypeID33)) * this[0, 9, 680] / new SelneRo.Identifiers.PrototypeID(12));
                    }
                }
                else
                {
                    if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))), (this[0, 2, 583] > new SelneRo.Identifiers.PrototypeID(120)))))
                    {
                        // With k = 1 the second term counts. With the numbers above, 48 * 2 * 2 =
                        // 192, plus (48 - 3) * [0,5,683] times m. If [0,5,683] = 1 and m = 645 - 1
                        // = 1, the total is 192 + 45 = 237, and 237 / 12 = 19.75.
                        this[0, 4, 740] = (((this[0, 2, 582] * this[0, 5, 680] * selneRoIdentifiersPrototypeID33) + ((this[0, 2, 582] - new SelneRo.Identifiers.PrototypeID(3)) * this[0, 5, 683] * new SelneRo.Identifiers.PrototypeID(1) * (selneRoIdentifiersPrototypeID33 - new SelneRo.Identifiers.PrototypeID(1)))) * this[0, 9, 680] / new SelneRo.Identifiers.PrototypeID(12));
                    }
                    else
                    {
                        // Here m is the full 645, so the total is 192 + 45 * 2 = 282, and 282 / 12
                        // = 23.5 with the same numbers.
                        this[0, 4, 740] = (((this[0, 2, 582] * this[0, 5, 680] * selneRoIdentifiersPrototypeID33) + ((this[0, 2, 582] - new SelneRo.Identifiers.PrototypeID(3)) * this[0, 5, 683] * new SelneRo.Identifiers.PrototypeID(1) * selneRoIdentifiersPrototypeID33)) * this[0, 9, 680] / new SelneRo.Identifiers.PrototypeID(12));
                    }
                }
            }
            else
            {
                this[0, 4, 740] = new SelneRo.Identifiers.PrototypeID(0);
            }
            this[0, 6, 740] = this[0, 4, 740] / (this[0, 5, 667] * this[0, 9, 667]);
            // [0,2,654] is a two-stage lookup of [0,2,582], and both of its branches also require
            // the [0,2,633] InvokeGlobal(8474) test. The inner index comes from [0,2,583] in
            // ManageWatcher(0, 9, 467, 10, 470) at index 2. The outer range is [0,3,443] to
            // [0,11,445] when [0,2,579] passes its test against 1, or [0,3,449] to [0,11,451] when
            // 579 >= 2, and the result is 0 otherwise.
            if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8474))), EnableWatcher(this[0, 2, 579], new SelneRo.Identifiers.PrototypeID(1)))))
            {
                // The index here is the inner result + 1 - 1 + 1, which is the inner result plus
                // 1, so an inner result of 3 gives 4.
                this[0, 2, 654] = CollectWatcher(this[0, 2, 582], ManageWatcher(0, 3, 443, 11, 445), ((CollectWatcher(this[0, 2, 583], ManageWatcher(0, 9, 467, 10, 470), new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1))) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
            }
            else
            {
                if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8474))), (this[0, 2, 579] >= new SelneRo.Identifiers.PrototypeID(2)))))
                {
                    // This branch adds a leading 1, so 1 + inner + 1 - 1 + 1 is the inner result
                    // plus 2. An inner result of 3 gives 5 here, while the matching [0,2,653] line
                    // gives 4.
                    this[0, 2, 654] = CollectWatcher(this[0, 2, 582], ManageWatcher(0, 3, 449, 11, 451), (new SelneRo.Identifiers.PrototypeID(1) + CollectWatcher(this[0, 2, 583], ManageWatcher(0, 9, 467, 10, 470), new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
                }
                else
                {
                    this[0, 2, 654] = new SelneRo.Identifiers.PrototypeID(0);
                }
            }
            // resolver20 spans [0,3,467] to [0,8,473]. When [0,2,654] is not positive, the key is
            // InsertWatcher() instead. The index is 6 (5 + 1 - 1 + 1) when [0,2,602] passes its
            // InvokeGlobal(112990) test and 2 otherwise.
            Resolver.ProductIdentifierResolver productIdentifierResolver20 = new Resolver.ProductIdentifierResolver(0, 3, 467, 8, 473);
            if (NewWatcher((this[0, 2, 654] > new SelneRo.Identifiers.PrototypeID(0))))
            {
                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID23, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                {
                    this[0, 2, 682] = CollectWatcher(this[0, 2, 654], productIdentifierResolver20, new SelneRo.Identifiers.PrototypeID(5) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    this[0, 2, 682] = CollectWatcher(this[0, 2, 654], productIdentifierResolver20, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
            }
            else
            {
                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID23, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                {
                    this[0, 2, 682] = CollectWatcher(InsertWatcher(), productIdentifierResolver20, new SelneRo.Identifiers.PrototypeID(5) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    this[0, 2, 682] = CollectWatcher(InsertWatcher(), productIdentifierResolver20, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
            }
            this[0, 9, 682] = CollectWatcher(this[0, 2, 682], productIdentifierResolver1, this[0, 9, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 5, 682] = CollectWatcher(this[0, 2, 682], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // [0,2,653] repeats the [0,2,654] selection with one difference: its 579 >= 2 branch
            // uses the inner result + 1 rather than + 2.
            if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8474))), EnableWatcher(this[0, 2, 579], new SelneRo.Identifiers.PrototypeID(1)))))
            {
                this[0, 2, 653] = CollectWatcher(this[0, 2, 582], ManageWatcher(0, 3, 443, 11, 445), ((CollectWatcher(this[0, 2, 583], ManageWatcher(0, 9, 467, 10, 470), new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1))) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
            }
            else
            {
                if (NewWatcher(ListWatcher(EnableWatcher(this[0, 2, 633], new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8474))), (this[0, 2, 579] >= new SelneRo.Identifiers.PrototypeID(2)))))
                {
                    this[0, 2, 653] = CollectWatcher(this[0, 2, 582], ManageWatcher(0, 3, 449, 11, 451), ((CollectWatcher(this[0, 2, 583], ManageWatcher(0, 9, 467, 10, 470), new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1))) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1)));
                }
                else
                {
                    this[0, 2, 653] = new SelneRo.Identifiers.PrototypeID(0);
                }
            }
            // [0,2,681] is derived from [0,2,653] exactly as [0,2,682] is derived from [0,2,654],
            // and only its second-index-5 lookup is made.
            if (NewWatcher((this[0, 2, 653] > new SelneRo.Identifiers.PrototypeID(0))))
            {
                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID23, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                {
                    this[0, 2, 681] = CollectWatcher(this[0, 2, 653], productIdentifierResolver20, new SelneRo.Identifiers.PrototypeID(5) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    this[0, 2, 681] = CollectWatcher(this[0, 2, 653], productIdentifierResolver20, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
            }
            else
            {
                if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID23, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(112990)))))
                {
                    this[0, 2, 681] = CollectWatcher(InsertWatcher(), productIdentifierResolver20, new SelneRo.Identifiers.PrototypeID(5) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
                else
                {
                    this[0, 2, 681] = CollectWatcher(InsertWatcher(), productIdentifierResolver20, new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
                }
            }
            this[0, 5, 681] = CollectWatcher(this[0, 2, 681], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // Under the [0,2,633] InvokeGlobal(8474) test, [0,4,741] = (582 * [0,5,681] + 582 *
            // [0,5,682]) * [0,9,682] / 12, and it is 0 otherwise. Values of 48, 1, 2 and 1 give 48
            // * 3 / 12 = 12. Both terms share the [0,9,682] factor.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(8474)))))
            {
                this[0, 4, 741] = ((selneRoIdentifiersPrototypeID4 * this[0, 5, 681] + selneRoIdentifiersPrototypeID4 * this[0, 5, 682]) * this[0, 9, 682]) / new SelneRo.Identifiers.PrototypeID(12);
            }
            else
            {
                this[0, 4, 741] = new SelneRo.Identifiers.PrototypeID(0);
            }
            this[0, 6, 741] = this[0, 4, 741] / (this[0, 5, 667] * this[0, 9, 667]);
            // [0,2,692] is not written in this method, and its three lookups serve only [0,4,747].
            this[0, 9, 692] = CollectWatcher(this[0, 2, 692], productIdentifierResolver1, this[0, 9, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 7, 692] = CollectWatcher(this[0, 2, 692], productIdentifierResolver1, this[0, 7, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            this[0, 5, 692] = CollectWatcher(this[0, 2, 692], productIdentifierResolver1, this[0, 5, 5] + new SelneRo.Identifiers.PrototypeID(1) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // Under the [0,2,633] InvokeGlobal(35742) test, [0,2,642] is 582 / 2 + 6, and it is 0
            // otherwise; 48 gives 30.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))))
            {
                this[0, 2, 642] = ((selneRoIdentifiersPrototypeID4 / new SelneRo.Identifiers.PrototypeID(2)) + new SelneRo.Identifiers.PrototypeID(6));
            }
            else
            {
                this[0, 2, 642] = new SelneRo.Identifiers.PrototypeID(0);
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID35 = this[0, 2, 642];
            // Eight candidates, [0,5,250] to [0,5,257], are built from 582, 579 and 587, and one
            // is later picked by [0,2,634] through resolver21. With 582 = 48, 579 = 3 and 587 =
            // 12: 250 is 12 - 1 = 11, 251 is 10, 252 is 48 / 48 * 11 = 11, and 253 is 4 * 2 = 8.
            this[0, 5, 250] = CalcWatcher(((((selneRoIdentifiersPrototypeID4 * selneRoIdentifiersPrototypeID3) / selneRoIdentifiersPrototypeID2) - new SelneRo.Identifiers.PrototypeID(1))), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 5, 251] = CalcWatcher(((((selneRoIdentifiersPrototypeID4 * selneRoIdentifiersPrototypeID3) / selneRoIdentifiersPrototypeID2) - new SelneRo.Identifiers.PrototypeID(2))), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 5, 252] = CalcWatcher(((selneRoIdentifiersPrototypeID4 / (selneRoIdentifiersPrototypeID2 * new SelneRo.Identifiers.PrototypeID(4))) * ((selneRoIdentifiersPrototypeID3 * new SelneRo.Identifiers.PrototypeID(4)) - new SelneRo.Identifiers.PrototypeID(1))), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 5, 253] = CalcWatcher(((selneRoIdentifiersPrototypeID4 / selneRoIdentifiersPrototypeID2) * (selneRoIdentifiersPrototypeID3 - new SelneRo.Identifiers.PrototypeID(1))), new SelneRo.Identifiers.PrototypeID(0));
            // This line reads [0,2,582], [0,2,587] and [0,2,579] directly. None of them is written
            // after [0,2,587] is set, so they equal the locals. With the numbers above, 48 / 24 *
            // (6 - 1) gives 10.
            this[0, 5, 254] = CalcWatcher(((this[0, 2, 582] / (this[0, 2, 587] * new SelneRo.Identifiers.PrototypeID(2))) * ((this[0, 2, 579] * new SelneRo.Identifiers.PrototypeID(2)) - new SelneRo.Identifiers.PrototypeID(1))), new SelneRo.Identifiers.PrototypeID(0));
            // By precedence this is (582 / 587 * 579) - 0.5 * 0.75 * 645 * (582 / 587). With 645 =
            // 2, that is 48 / 12 * 3 = 12 minus 0.375 * 2 * 4 = 3, which gives 9.
            this[0, 5, 255] = ((this[0, 2, 582] / this[0, 2, 587] * this[0, 2, 579]) - new SelneRo.Identifiers.PrototypeID(0.5) * new SelneRo.Identifiers.PrototypeID(0.75) * selneRoIdentifiersPrototypeID33 * (this[0, 2, 582] / this[0, 2, 587]));
            // With the numbers above, 48 * 2 / 12 * (3 / 2 - 1) = 8 * 0.5 = 4. The next line gives
            // 48 * 1.5 / 12 * (3 / 1.5 - 1) = 6 * 1 = 6.
            this[0, 5, 256] = CalcWatcher(((selneRoIdentifiersPrototypeID4 * new SelneRo.Identifiers.PrototypeID(2)) / selneRoIdentifiersPrototypeID2 * ((selneRoIdentifiersPrototypeID3 / new SelneRo.Identifiers.PrototypeID(2)) - new SelneRo.Identifiers.PrototypeID(1))), new SelneRo.Identifiers.PrototypeID(0));
            this[0, 5, 257] = CalcWatcher(((selneRoIdentifiersPrototypeID4 * new SelneRo.Identifiers.PrototypeID(1.5)) / selneRoIdentifiersPrototypeID2 * ((selneRoIdentifiersPrototypeID3 / new SelneRo.Identifiers.PrototypeID(1.5)) - new SelneRo.Identifiers.PrototypeID(1))), new SelneRo.Identifiers.PrototypeID(0));
            // The bounds of resolver21, [0,4,250] to [0,5,257], enclose the eight cells just
            // written, so this block must stay after them. [0,2,735] is the index-2 lookup of
            // [0,2,634] among them.
            Resolver.ProductIdentifierResolver productIdentifierResolver21 = new Resolver.ProductIdentifierResolver(0, 4, 250, 5, 257);
            this[0, 2, 735] = CollectWatcher(selneRoIdentifiersPrototypeID34, productIdentifierResolver21, new SelneRo.Identifiers.PrototypeID(2) - new SelneRo.Identifiers.PrototypeID(1) + new SelneRo.Identifiers.PrototypeID(1));
            // [0,2,734] is a multiple of [0,2,644] - [0,2,735]. The multiplier is 1 under the
            // InvokeGlobal(35742) test of [0,2,633], 1 when 633 and [0,2,601] pass their
            // InvokeGlobal(27932) tests, 0 when [0,2,634] passes InvokeGlobal(60986), and 2
            // otherwise. With 644 = 12 and 735 = 11, those cases give 1, 1, 0 and 2.
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID36 = this[0, 2, 601];
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))))
            {
                this[0, 2, 734] = new SelneRo.Identifiers.PrototypeID(1) * (selneRoIdentifiersPrototypeID5 - this[0, 2, 735]);
            }
            else
            {
                if (NewWatcher(ListWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))), EnableWatcher(selneRoIdentifiersPrototypeID36, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(27932))))))
                {
                    this[0, 2, 734] = new SelneRo.Identifiers.PrototypeID(1) * (selneRoIdentifiersPrototypeID5 - this[0, 2, 735]);
                }
                else
                {
                    if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID34, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(60986)))))
                    {
                        this[0, 2, 734] = new SelneRo.Identifiers.PrototypeID(0) * (selneRoIdentifiersPrototypeID5 - this[0, 2, 735]);
                    }
                    else
                    {
                        this[0, 2, 734] = new SelneRo.Identifiers.PrototypeID(2) * (selneRoIdentifiersPrototypeID5 - this[0, 2, 735]);
                    }
                }
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID37 = this[0, 2, 734];
            // [0,2,643] keeps [0,2,734] only under the same InvokeGlobal(35742) test, where the
            // multiplier was 1. Every other path sets it to 0, so the 0 and 2 multipliers above
            // never reach [0,4,747].
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))))
            {
                this[0, 2, 643] = selneRoIdentifiersPrototypeID37;
            }
            else
            {
                this[0, 2, 643] = new SelneRo.Identifiers.PrototypeID(0);
            }
            SelneRo.Identifiers.PrototypeID selneRoIdentifiersPrototypeID38 = this[0, 2, 643];
            // Under the same test, [0,4,747] = 643 * 642 * the three 692 lookups / 12. With 643 =
            // 1, 642 = 30 and lookups of 1, 2 and 1, it is 60 / 12 = 5.
            if (NewWatcher(EnableWatcher(selneRoIdentifiersPrototypeID6, new SelneRo.Identifiers.PrototypeID(ImporterMessageConfig.InvokeGlobal(35742)))))
            {
                this[0, 4, 747] = ((selneRoIdentifiersPrototypeID38 * selneRoIdentifiersPrototypeID35 * this[0, 5, 692] * this[0, 7, 692] * this[0, 9, 692]) / new SelneRo.Identifiers.PrototypeID(12));
            }
            else
            {
                this[0, 4, 747] = new SelneRo.Identifiers.PrototypeID(0);
            }
            this[0, 6, 747] = this[0, 4, 747] / (this[0, 5, 667] * this[0, 9, 667]);
            // The ManageWatcher range [0,6,727] to [0,6,750] encloses every normalized result
            // written above (727 to 732, 738, 740, 741 and 747), so this must stay the last
            // computation. The PublishWatcher result goes to [0,2,637] and is then copied to
            // [0,6,577].
            this[0, 2, 637] = PublishWatcher(ManageWatcher(0, 6, 727, 6, 750));
            this[0, 6, 577] = this[0, 2, 637];
        }
    }
}
