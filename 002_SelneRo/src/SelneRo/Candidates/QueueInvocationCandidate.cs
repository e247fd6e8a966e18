/*
 * Prices an assembly from a list of line items and publishes the results as named values. The list
 * lives in the tokenizer field, which the constructor also registers as the Pricing value
 * alongside the other values it creates. Price runs ListWrapper, which drops items not entered by
 * the user and lets BuildPriceDetail add new ones. It then prices any subassemblies, after which
 * TotalPrices sums item and subassembly adds and CalculateNetPriceAndUnitPrice derives unit and
 * net prices. FillWrapper and StopWrapper add items through StartWrapper, and InterruptWrapper and
 * MoveWrapper render the items and totals as a table.
 */
using System;
using System.Reflection;
using SelneRo.Select.Values;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Serialization;
using SelneRo.Listeners;
using SelneRo.States;
using SelneRo.Importers;
using SelneRo.Roles;
using SelneRo.Dispatcher;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Consumers;
using CoilSelectorAssembly.Exceptions;
using Xml = System.Xml;
using PelmeBex.Select.General;

namespace SelneRo.Candidates
{
    /// <summary>
    /// Subclasses supply their own items by overriding BuildPriceDetail and expose nested
    /// assemblies through GetPricableSubitems; the base versions add nothing and report none.
    /// </summary>
    public abstract class QueueInvocationCandidate : Observer
    {
        /// <summary>
        /// Holds the line items; CheckWrapper gives their count and CompareWrapper(i) the item at
        /// index i, valid from 0 to count minus 1, and every loop in the class walks the list
        /// through these two.
        /// </summary>
        private UtilsAttrRole tokenizer;

        public int CheckWrapper() => tokenizer.Count;

        public ConfigMappingSerializer CompareWrapper(int config_max) => tokenizer[config_max];

        /// <summary>
        /// LoginTests runs before any value is registered. Quantity starts at 1 and Multiplier at
        /// 1.0, both within the limits CheckRule enforces (Quantity at least 1, Multiplier above
        /// 0).
        /// </summary>
        public QueueInvocationCandidate()
        {
            MockSerializerStatus.LoginTests();

            //
            // Add all LineListSpecs (BOM line list items) to the base class lineListSpecCollection.
            //
            InstantiateWrapper()[VI.Pricing] = new IdentifierValue(tokenizer = new UtilsAttrRole());
            
            //
            // Create the stringStringListSpecs and numberStringListSpecs
            // for our anonymous objects which hold various ListSpec objects
            // 
            InstantiateWrapper()[VI.Tag]         = new PrinterInvocation();
            InstantiateWrapper()[VI.Comment]     = new PrinterInvocation();
            InstantiateWrapper()[VI.Model]       = new PrinterInvocation();
            InstantiateWrapper()[VI.Quantity]    = new DescriptorMappingSerializer(1);
            InstantiateWrapper()[VI.ListAdds]    = new MessageTaskMock();
            InstantiateWrapper()[VI.NetAdds]     = new MessageTaskMock();
            InstantiateWrapper()[VI.NetPrice]    = new MessageTaskMock();
            InstantiateWrapper()[VI.UnitPrice]   = new MessageTaskMock();
            InstantiateWrapper()[VI.Multiplier]  = new MockValueDispatcher(1.0);
            InstantiateWrapper()[VI.Notes]       = new PrinterInvocation();
            InstantiateWrapper()[VI.RatingNotes] = new PrinterInvocation();
        }

        protected override void RequestHashBCoef() => ReflectWatcher(0);

        /// <summary>
        /// Clears non-user items and rebuilds the price detail. Any exception is reported to the
        /// observer from ItemValueDispatcher and turned into one line item whose description
        /// carries the exception source and message, so pricing goes on instead of failing.
        /// </summary>
        private void ListWrapper()
        {
            try
            {
                // Walks from the last index down so that, if FillRepository removes the entry at
                // first, the indices still to be visited do not shift; items whose IsUserInput is
                // true are kept.
                for(int first = CheckWrapper() - 1; first >= 0; first--)
                    if(!((CompareWrapper(first).IsUserInput())))
                        tokenizer.FillRepository(first);

                // Runs after the clearing pass, so items an override adds here are not cleared by
                // the same call.
                BuildPriceDetail();
            }
            catch(Exception push)
            {
                ItemValueDispatcher.CustomizeObserver().ValidateObserver(push);
                
                // Quantity and unit price both take ServiceRepository.VisitDatabase(), the same
                // value DefineWrapper writes into descriptor items.
                FillWrapper(
                   ImporterMessageConfig.InvokeGlobal(2746)
                   + push.Source
                   + ImporterMessageConfig.InvokeGlobal(2804)
                   + push.Message,     // Description
                   ServiceRepository.VisitDatabase(),     // Quantity
                   ServiceRepository.VisitDatabase()      // Unit_Price
                );
            }
        }

        /// <summary>
        /// Quote items go through StartRepository at position 0, all others through ViewRepository;
        /// the choice rests only on IsQuote of the item passed.
        /// </summary>
        public void StartWrapper(SelneRo.Serialization.ConfigMappingSerializer i)
        {
            if(i.IsQuote()) tokenizer.StartRepository(0, i);
            else tokenizer.ViewRepository(i);
        }

        /// <summary>
        /// Shorthand for FillWrapper with the third amount set to zero.
        /// </summary>
        protected void DeleteWrapper(string res, ServiceRepository ord)
        {
            FillWrapper(res, ord, new ServiceRepository(0));
        }

        /// <summary>
        /// Builds a new ConfigMappingSerializer, feeds visitor to DestroyToken and pool to
        /// ManageToken, then places it through StartWrapper, so where it lands follows that item's
        /// IsQuote result.
        /// </summary>
        protected void FillWrapper(string spec, ServiceRepository visitor, ServiceRepository pool)
        {
            ConfigMappingSerializer item = new ConfigMappingSerializer();

            item.Description = spec;
            item.DestroyToken(visitor);
            item.ManageToken(pool);
        
            StartWrapper(item);
        }

        /// <summary>
        /// The six pricing value ids; GetVisibleIds adds all of them for the Output context.
        /// </summary>
        public static VI[] PostWrapper() 
        {
            return new VI[]
            {
                VI.ListAdds,
                VI.Multiplier,
                VI.NetAdds,
                VI.NetPrice,
                VI.Pricing,
                VI.UnitPrice
            };
        }

        //
        // This prices the entire assembly, then the subassemblies then calculates total prices
        // and unit prices from the subassemblies
        //
        public virtual void Price()
        {
            // Subassemblies are priced before TotalPrices because TotalPrices reads each one's
            // stored ListAdds and NetAdds; summing first would use stale values. A null result
            // from GetPricableSubitems means there are none, and each nested level runs its own
            // Price.
            ListWrapper();

            QueueInvocationCandidate[] subassemblies = GetPricableSubitems();
            if(subassemblies != null)
                foreach(QueueInvocationCandidate subassembly in GetPricableSubitems())
                    subassembly.Price();
            TotalPrices();
        }
                
        public virtual string GetPricableSubitemHeaderName() => "";

        public virtual QueueInvocationCandidate[] GetPricableSubitems() => null;
        
        /// <summary>
        /// Both sums start at zero and grow with SelectDatabase, first by each item's PublishToken
        /// and ConcatToken, then by each subassembly's stored ListAdds and NetAdds. With no items
        /// and no subassemblies both results are zero. They are stored before
        /// CalculateNetPriceAndUnitPrice, which reads them.
        /// </summary>
        public virtual void TotalPrices()
        {
            ServiceRepository list_adds_sum = new ServiceRepository(0);
            ServiceRepository net_adds_sum = new ServiceRepository(0);

            for(int index = 0; index < CheckWrapper(); index++)
            {
                list_adds_sum = list_adds_sum.SelectDatabase(CompareWrapper(index).PublishToken());
                net_adds_sum = net_adds_sum.SelectDatabase(CompareWrapper(index).ConcatToken());
            }
            QueueInvocationCandidate[] subassemblies = GetPricableSubitems();
            if(subassemblies != null)
                for(int i = 0; i < subassemblies.Length; i++)
                {
                    list_adds_sum = list_adds_sum.SelectDatabase(subassemblies[i].InstantiateWrapper()[VI.ListAdds].AsCurr);
                    net_adds_sum = net_adds_sum.SelectDatabase(subassemblies[i].InstantiateWrapper()[VI.NetAdds].AsCurr);
                }

            InstantiateWrapper()[VI.ListAdds].AsCurr = list_adds_sum;
            InstantiateWrapper()[VI.NetAdds].AsCurr = net_adds_sum;
            
            CalculateNetPriceAndUnitPrice();
        }

        public virtual void CalculateNetPriceAndUnitPrice()
        {
            // Recalculate the unit price here...
            ServiceRepository pc = InstantiateWrapper()[VI.ListAdds].AsCurr;
            // Unit price is ListAdds passed through ConnectDatabase with Multiplier, then combined
            // with NetAdds by SelectDatabase, the same step TotalPrices sums with. If
            // ConnectDatabase multiplies, ListAdds 100, Multiplier 0.5 and NetAdds 12 give 62.
            ServiceRepository multiplier = pc.ConnectDatabase(InstantiateWrapper()[VI.Multiplier].AsDouble);
            multiplier = multiplier.SelectDatabase(
                InstantiateWrapper()[VI.NetAdds].AsCurr
            );

            // Round(0) is applied to the unit price, and the net price below is derived from this
            // rounded value via SetupDatabase with Quantity, so rounding happens before the
            // quantity is applied.
            InstantiateWrapper()[VI.UnitPrice].AsCurr = multiplier.Round(0);

            // Recalculate the total price here...
            InstantiateWrapper()[VI.NetPrice].AsCurr = InstantiateWrapper()[VI.UnitPrice].AsCurr.SetupDatabase(InstantiateWrapper()[VI.Quantity].AsInt);
        }

        /// <summary>
        /// True when some quote item, viewed as a WatcherSpecification, has a SetInterpreter()
        /// value equal to item; non-quote items are never compared, and an empty list gives false.
        /// </summary>
        public bool ConnectWrapper(string item)
        {
            for(int index = 0; index < CheckWrapper(); index++)
                if(CompareWrapper(index).IsQuote() && ((WatcherSpecification)(object)(CompareWrapper(index))).SetInterpreter() == item)
                    return true;
            return false;
        }

        public virtual string UnselectableInstanceErrorMessage() => ImporterMessageConfig.InvokeGlobal(2812);
                                                                    
        /// <summary>
        /// Only the first matching quote item receives Assign(caller); when nothing matches, the
        /// call does nothing.
        /// </summary>
        public void SetupWrapper(string spec, WatcherSpecification caller)
        {
            for(int index = 0; index < CheckWrapper(); index++)
                if(CompareWrapper(index).IsQuote() && ((WatcherSpecification)(object)(CompareWrapper(index))).SetInterpreter() == spec)
                {
                    CompareWrapper(index).Assign(caller);
                    return;
                }
        }

        /// <summary>
        /// Uses the same match as ConnectWrapper, but the first hit is also passed to
        /// ExcludeWrapper before true is returned.
        /// </summary>
        public bool GetWrapper(string key)
        {
            for(int index = 0; index < CheckWrapper(); index++)
                if(CompareWrapper(index).IsQuote() && ((WatcherSpecification)(object)(CompareWrapper(index))).SetInterpreter() == key)
                {
                    ExcludeWrapper(index);
                    return true;
                }
            return false;
        }

        public void ExcludeWrapper(int lastend) => tokenizer.FillRepository(lastend);

        /// <summary>
        /// Returns false for the four values that TotalPrices and CalculateNetPriceAndUnitPrice
        /// compute and true for every other id, so only those derived amounts are refused by this
        /// hook.
        /// </summary>
        public override bool XmlBeforeWriteValue(Xml.XmlWriter first, StateOrderException cfg, RulesTaskMock state)
        {
            return (state.Id != VI.ListAdds)
                   &&
                   (state.Id != VI.NetAdds)
                   &&
                   (state.Id != VI.UnitPrice)
                   &&
                   (state.Id != VI.NetPrice);
        }

        /// <summary>
        /// True as soon as one quote item is found; an empty list gives false.
        /// </summary>
        public bool CalculateWrapper()
        {
            for(int index = 0; index < CheckWrapper(); index++)
                if(CompareWrapper(index).IsQuote()) return true;
            return false;
        }

        public override void RefreshCalculatedValues()
        {
            // The base refresh runs first, so the copy below sees whatever the base leaves in
            // RatingNotes.
            base.RefreshCalculatedValues();
            //
            // This copies the rating notes to the print notes but makes it
            // easy to change the print notes without affecting ratings
            // calculations in the future versions.
            //
            InstantiateWrapper()[VI.Notes].AsString = InstantiateWrapper()[VI.RatingNotes].AsString;
        }

        //
        // Any items that have their prices dynamically generated item by item,
        // after the initial processing phase, need to override this to update
        // those prices.
        //
        public virtual bool RefreshDynamicPrices(QueueInvocationCandidate[] ident)
        { 
            // The default reports no change; NonUserInterfaceFinish calls this with an array
            // holding only this object.
            return false;
        }

        //
        // This version of addDescriptorListSpecInfo which just acts like
        // ListSpec.addItem() and pushes back a single item into the end of the array
        // of DescriptionObjectBomItems that is used to print out this list. Does not set
        // any prices.
        //
        protected void SelectWrapper(VI reference, string map) => StopWrapper(reference, map, new ServiceRepository(0));
                                                                         
        //
        // This version of addDescriptorListSpecInfo pushes back a single item into
        // the end of the array of DescriptionObjectBomItems that is used to print out this list.
        // It also sets the price based upon the price adder provided.
        //
        protected void StopWrapper(VI res, string cont, ServiceRepository third)
        {
            // The item gets DynId res so RateWrapper can find it later; only DestroyToken is set
            // here, whereas FillWrapper also calls ManageToken.
            DescriptorInvocation bom_item = new DescriptorInvocation();

            bom_item.DynId = res;
            bom_item.Description = cont;
            bom_item.DestroyToken(third);
        
            StartWrapper(bom_item);
        }

        /// <summary>
        /// Returns the first DescriptorInvocation whose DynId equals config, skipping items of
        /// other types, or null if none matches.
        /// </summary>
        public DescriptorInvocation RateWrapper(VI config)
        {
            for(int index = 0; index < CheckWrapper(); index++)
                if(((object)CompareWrapper(index) is DescriptorInvocation) && (((DescriptorInvocation)(object)(CompareWrapper(index))).DynId == config))
                    return (DescriptorInvocation)(object)(CompareWrapper(index));
            return null;
        }

        // We need to check quantities and multipliers
        public override bool CheckRule(VI init, out string caller)
        {
            // The base rule is checked first, and its message in caller is kept when it fails.
            // Only Multiplier (must be above 0) and Quantity (must be at least 1) get extra
            // checks, whose CountTest call writes its own message to caller.
            bool result = base.CheckRule(init, out caller);
            if(!result) return result;
            switch(init)
            {
                case VI.Multiplier:
                    result = InstantiateWrapper()[init].CountTest(CompareOp.Gt, 0, out caller);
                break;
                case VI.Quantity:
                    result = InstantiateWrapper()[init].CountTest(CompareOp.Ge, 1, out caller);
                break;
            }
            return result;
        }

        /// <summary>
        /// Builds an upper-case tag from the first character of the InitWatcher name plus each
        /// character that follows a space; for "Coil fan unit" it yields "CFU".
        /// </summary>
        public virtual string BaseTag()
        {
            //
            // Extract name of this assembly from class name of this object.
            //
            string parent = InitWatcher(GetType());
            const char c = ' ';
            string result = StrLib.Left(parent, 1);
            for(int index = 1; index < parent.Length; index++)
                if(parent[index - 1] == c)
                    result += parent[index];
            return result.ToUpper();
        }

        /// <summary>
        /// Makes the tag end in a digit. "CFU" becomes "CFU-1", or "CFU1" when StrLib.Pos on
        /// message 2878 and the tag returns 0 or more, while "CF2" comes back unchanged. An empty
        /// tag also gets the suffix.
        /// </summary>
        public string MapWrapper()
        {
            string assyName = BaseTag();
            int len = assyName.Length;
            if((len == 0) || !Char.IsDigit(assyName[len - 1]))
            {
                //
                // Not all assemblies names indicate quantities in them,
                // so the position number 1 is appended. Where needed a -
                // is placed in front of it to keep the sort order stable.
                //
                if((len >= 0) && (StrLib.Pos(ImporterMessageConfig.InvokeGlobal(2878), assyName) < 0)) 
                    assyName += '-';
                assyName += '1';
            }
            return assyName;
        }

        public override void NonUserInterfaceFinish()
        {
            base.NonUserInterfaceFinish();
            // A one-element array holding only this object is passed, so an override sees just
            // this assembly.
            QueueInvocationCandidate[] subassemblies = { this };
            RefreshDynamicPrices(subassemblies);
        }

        /// <summary>
        /// Joins the quote items, each as def followed by its CountToken text. A line break is
        /// added before every index after the first, even for non-quote items, so items quote A,
        /// plain, quote B give def plus A, an empty line, then def plus B.
        /// </summary>
        protected string InvokeWrapper(string def)
        {
            string result = "";
            for(int index = 0; index < CheckWrapper(); index++)
            {
                if(index > 0) result += Environment.NewLine;
                if(CompareWrapper(index).IsQuote())
                    result = result + def + CompareWrapper(index).CountToken();
            }
            return result;
        }

        public virtual VI[] GetCustomPricingIds() => null;

        public virtual string GetDynItemPriceDescription() => "";
        
        /// <summary>
        /// Appends Tag and Quantity to the list the caller passes in.
        /// </summary>
        public virtual void GetScheduleIds(HelperTokenConfig first)
        {
            first.AddRange(new VI[]
            {
               VI.Tag,
               VI.Quantity
            });
        }
        
        /// <summary>
        /// Comment, Quantity and Tag are added for every context. Output also adds Model, both
        /// notes values and the six PostWrapper ids, and NonInputXml adds Pricing and Multiplier.
        /// </summary>
        public override HelperTokenConfig GetVisibleIds(VisibilityContext key)
        {
            HelperTokenConfig result = base.GetVisibleIds(key);
        
            bool add_description = true;

            result.AddRange(new VI[]
            {
                VI.Comment,
                VI.Quantity,
                VI.Tag
            });

            if(key == VisibilityContext.Output)
            {
                result.AddRange(new VI[]
                {
                   VI.Model,
                   VI.Notes,
                   VI.RatingNotes
                });
                if(add_description) result.AddRange(PostWrapper());
            }
            else if(key == VisibilityContext.NonInputXml)
            {
                if(add_description) result.AddRange(new VI[]
                {
                   VI.Pricing,
                   VI.Multiplier
                });
            }

            return result;
        }
                                                 
        public RegValue InterruptWrapper()
        {
            // Passes 3 and the item count plus one (a row for each item plus a totals row), then
            // fills the table as the top level, so the totals row includes this assembly's
            // ListAdds and NetAdds.
            RegistryFilterImporter result = new RegistryFilterImporter(ImporterMessageConfig.InvokeGlobal(2884), 3, CheckWrapper() + 1);
            MoveWrapper(result, 0);
            return result;
        }
        
        /// <summary>
        /// Writes this assembly's items into a shared table; columnsecond is the nesting level and
        /// indents labels by two spaces per level. A table whose first header is not message 2902
        /// is treated as new: headers are set, value columns 1 and 2 are right-aligned, and writing
        /// starts at row 0 with zero totals.
        /// </summary>
        public void MoveWrapper(RegValue init, int columnsecond)
        {
            int first;
            ServiceRepository list, net;
            string id1;
            
            string indent = new string(' ', 2 * columnsecond);
        
            RegistryFilterImporter pricing = (RegistryFilterImporter)(object)init;
            if(!(pricing.DeleteReg()[0].Equals(ImporterMessageConfig.InvokeGlobal(2902), StringComparison.OrdinalIgnoreCase)))
            {
                first = 0;
                list = new ServiceRepository(0);
                net = new ServiceRepository(0);
                pricing.DeleteReg()[0] = ImporterMessageConfig.InvokeGlobal(2902);
                pricing.DeleteReg()[1] = ImporterMessageConfig.InvokeGlobal(2928);
                pricing.DeleteReg()[2] = ImporterMessageConfig.InvokeGlobal(2940);
                pricing.ListReg()[1] = ListViewColumns.Right;
                pricing.ListReg()[2] = ListViewColumns.Right;
            }
            else
            {
                // Otherwise the last row holds totals from an earlier call; its values become the
                // running totals and the row is reused. For a nested call with a non-empty header
                // name, that row becomes a header line with blank amounts and writing starts one
                // row lower.
                first = pricing.SelectReg() - 1;
                list = new ServiceRepository(pricing[1, first]);
                net = new ServiceRepository(pricing[2, first]);
        
                if(columnsecond > 0)
                {
                    id1 = GetPricableSubitemHeaderName();
                    if(id1 != "")
                    {
                        pricing[0, first] = id1 + ImporterMessageConfig.InvokeGlobal(2950);
                        pricing[1, first] = "";
                        pricing[2, first] = "";
                        first++;
                    }
                }
        
                int cfg = 3;
                if(cfg < pricing.PostReg()) cfg = pricing.PostReg();
                // Keeps at least 3 columns and sizes rows for the items plus a new totals row; a
                // 4-row table with 2 new items and no header gets 6 rows, with the items in rows 3
                // and 4 and the totals in row 5.
                pricing.CustomizeReg(cfg, first + CheckWrapper() + 1);
            }
        
            // Each item row shows the indented CountToken text and both adds formatted by
            // LogoutDatabase.
            for(int index = 0; index < CheckWrapper(); index++)
            {
                pricing[0, first + index] = indent + CompareWrapper(index).CountToken();
                pricing[1, first + index] = CompareWrapper(index).PublishToken().LogoutDatabase();
                pricing[2, first + index] = CompareWrapper(index).ConcatToken().LogoutDatabase();
            }
        
            pricing[0, first + CheckWrapper()] = ImporterMessageConfig.InvokeGlobal(2956);
            pricing.ViewReg()[0, first + CheckWrapper()] = ListViewColumns.Right;
            // Only the top level adds this assembly's ListAdds and NetAdds to the carried totals;
            // nested calls copy the carried totals unchanged.
            if(columnsecond == 0)
            {
                pricing[1, first + CheckWrapper()] = list.SelectDatabase(InstantiateWrapper()[VI.ListAdds].AsCurr).LogoutDatabase();
                pricing[2, first + CheckWrapper()] = net.SelectDatabase(InstantiateWrapper()[VI.NetAdds].AsCurr).LogoutDatabase();
            }
            else
            {
                pricing[1, first + CheckWrapper()] = list.LogoutDatabase();
                pricing[2, first + CheckWrapper()] = net.LogoutDatabase();
            }
        }
        
        /// <summary>
        /// Hook called from ListWrapper after non-user items are cleared; overrides add computed
        /// items here, and anything they throw becomes an error line instead of escaping Price.
        /// </summary>
        protected virtual void BuildPriceDetail() {}
        
        /// <summary>
        /// Throws by default; the appended type name comes from reflection on this method, so it
        /// names the declaring class rather than the runtime subclass.
        /// </summary>
        public virtual string ReportProductName() => throw new Exception(ImporterMessageConfig.InvokeGlobal(2970) + MethodBase.GetCurrentMethod().ReflectedType.Name);
        
        /// <summary>
        /// Sets both tokens of every DescriptorInvocation item to
        /// ServiceRepository.VisitDatabase(); other items are left as they are.
        /// </summary>
        public void DefineWrapper()
        {
            for(int index = 0; index < CheckWrapper(); index++)
                if((object)CompareWrapper(index) is DescriptorInvocation)
                {
                    CompareWrapper(index).DestroyToken(ServiceRepository.VisitDatabase());
                    CompareWrapper(index).ManageToken(ServiceRepository.VisitDatabase());
                }
        }

        public virtual bool IsThisInstanceSelectable() => true;

        //
        // This method should be overriden by objects with one or more valid user selections.
        // When returning false, the userInterfaceValue's setValue will throw an exception, plus
        // the user interface will try to prevent a value from being specified.
        //
        public override bool AllowNull(VI instance)
        {
            // Comment and Tag may always be empty; other ids follow the base rule.
            return base.AllowNull(instance) || ((instance == VI.Comment) || (instance == VI.Tag));
        }
    }
}
