/*
 * Exposes ICoilSelector to COM clients. Each member forwards to another component: product
 * creation goes to CoilSelectorAssembly and ProductItemFactory, pricing links to RecordValue,
 * value descriptions to ValueId, and the measurement system to a static setting on
 * ProductItemFactory.
 */
using System;
using System.Runtime.InteropServices;
using SelneRo.Select.Welvitia;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;

namespace SelneRo.Select.CoilSelectorAssembly
{

    /// <summary>
    /// The fixed Guid and ProgId are the identity COM clients use to find this class.
    /// ClassInterfaceType.None means COM clients see only ICoilSelector, as the default interface.
    /// </summary>
    [Guid("A04FE5FB-AEFB-44C0-BD12-181F09B160B3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("SelneRo.Select.CoilSelectorAssembly.CoilSelector")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(ICoilSelector))]
    public class CoilSelector : ICoilSelector
    {
        /// <summary>
        /// Goes through CoilSelectorAssembly.CreateProductItem rather than straight to the factory,
        /// so the tag-name remapping done there applies to COM callers as well.
        /// </summary>
        public Select.ProductItems.IProductItem CreateProduct(String productItemTagName)
        {
            return CoilSelectorAssembly.CreateProductItem(productItemTagName);
        }

        /// <summary>
        /// The default of null lets COM callers omit the first item.
        /// </summary>
        public Select.ProductItems.IProductItems CreateProductItemList(Select.ProductItems.IProductItem firstItem = null)
        {
            return ProductItemFactory.CreateProductItemList(firstItem);
        }
        public IPricingLink CreatePricingLink(String serverUrl, String pricingEmail, String pricingPassword)
        {
            return new global::CoilSelectorAssembly.Mocks.RecordValue(serverUrl, pricingEmail, pricingPassword);
        }

        public string GetValueIdDescription(VI id)
        {
            return ValueId.GetDescription(id);
        }

        public SelneRo.Select.General.Measure.System MeasurementSystem
        {
            get{return ProductItemFactory.MeasurementSystem;}
            // This is the same static setting that CoilSelectorAssembly.MeasurementSystem reads
            // and writes, so a change through either one is seen by both.
            set{ ProductItemFactory.MeasurementSystem = value;}
        }


    }
}
