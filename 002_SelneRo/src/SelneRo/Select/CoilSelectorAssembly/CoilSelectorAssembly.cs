/*
 * Provides static entry points for activation and product creation. SessionKey reads a value from
 * Observer.AwakeWrapper. Setting ActivationKey passes the value to Observer.ManageWrapper and then
 * calls ContextTaskMock.CheckWatcher for two types. CreateProductItem makes the same two
 * CheckWatcher calls, rewrites tag names that end with either of two suffixes to fixed names, and
 * hands the result to ProductItemFactory.
 */
using System;
using SelneRo.Database;
using SelneRo.Select.ProductItems;

namespace SelneRo.Select.CoilSelectorAssembly
{
    public class CoilSelectorAssembly : SelneRo.Database.ListenerException
    {

        public static uint SessionKey
        {
            get { return SelneRo.Roles.Observer.AwakeWrapper(); }
        }

        /// <summary>
        /// The property has only a setter, so the key can be written but never read back through
        /// it.
        /// </summary>
        public static long ActivationKey
        {
            set
            {
                SelneRo.Roles.Observer.ManageWrapper(value);
                // Both calls run after ManageWrapper has received the key.
                global::CoilSelectorAssembly.Mocks.ContextTaskMock.CheckWatcher(typeof(global::CoilSelectorAssembly.Consumers.InterpreterIssuerConsumer));
                global::CoilSelectorAssembly.Mocks.ContextTaskMock.CheckWatcher(typeof(SelneRo.Filters.AdapterAttr));
            }
        }

        public static Select.ProductItems.IProductItem CreateProductItem(String ProductItemTagName)
        {
            // These two calls repeat the ones in ActivationKey, so they also run when a product is
            // created without the key having been set.
            global::CoilSelectorAssembly.Mocks.ContextTaskMock.CheckWatcher(typeof(global::CoilSelectorAssembly.Consumers.InterpreterIssuerConsumer));
            global::CoilSelectorAssembly.Mocks.ContextTaskMock.CheckWatcher(typeof(SelneRo.Filters.AdapterAttr));
            // The suffix match ignores case and is checked in this order. A name matching the
            // first suffix never reaches the second test, and a name matching neither is passed on
            // unchanged. A null name throws on EndsWith.
            if (ProductItemTagName.EndsWith(global::CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114976), StringComparison.OrdinalIgnoreCase))
            {
                ProductItemTagName = global::CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114992);
            }
            else if (ProductItemTagName.EndsWith(global::CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115016), StringComparison.OrdinalIgnoreCase))
            {
                ProductItemTagName = global::CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(115058);
            }
            return ProductItemFactory.CreateProductItem(ProductItemTagName);
        }


        public static Select.General.Measure.System MeasurementSystem
        {
            get{return ProductItemFactory.MeasurementSystem;}
            set{ ProductItemFactory.MeasurementSystem = value;}
        }
    }
}
