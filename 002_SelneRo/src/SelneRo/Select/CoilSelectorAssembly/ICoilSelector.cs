/*
 * COM-visible dual interface through which clients create product items, item lists and pricing
 * links, switch the measurement system and look up value id descriptions.
 */
using System;
using System.Runtime.InteropServices;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Select.General;
using SelneRo.Select.Welvitia;

namespace SelneRo.Select.CoilSelectorAssembly
{
   /// <summary>
   /// I coil selector.
   /// </summary>
   [ComVisible(true)]
   [Guid("D6CEB351-97FD-4F6D-BC7F-D03C265B27D1")]
   [InterfaceType(ComInterfaceType.InterfaceIsDual)]
   public interface ICoilSelector
   {
      [DispId(9001)]
      IProductItem CreateProduct([In] string ProductItemTagName);
      
      Measure.System MeasurementSystem
      {
         [DispId(9002)]
         get;
         [DispId(9003)]
         set;
      }

      /// <summary>
      /// Fixed DispIds, not declaration order, identify members for late-bound callers, so 9006 may
      /// precede 9004.
      /// </summary>
      [DispId(9006)]
      IPricingLink CreatePricingLink([In] string serverUrl,[In] string pricingEmail,[In] string pricingPassword);

      [DispId(9004)]
      IProductItems CreateProductItemList(IProductItem firstItem = null);
       
      [DispId(9005)]
      string GetValueIdDescription(VI id);
   }
}
