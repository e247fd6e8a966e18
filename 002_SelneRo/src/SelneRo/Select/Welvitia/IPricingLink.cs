using System;
using System.Runtime.InteropServices;
using SelneRo.Select.ProductItems;

namespace SelneRo.Select.Welvitia
{
   /// <summary>
   /// A dual interface with no DispIds, so late-bound names and the vtable order follow declaration
   /// order. Reordering the methods breaks existing COM clients.
   /// </summary>
   [ComVisible(true)]
   [Guid("FF72858E-84E8-4BD5-A3B2-A8793ECAAA36")]
   [InterfaceType(ComInterfaceType.InterfaceIsDual)]
   public interface IPricingLink
   {
      /// <summary>
      /// Adds the item to be priced.
      /// </summary>
      /// <param name="item">The item.</param>
      void AddItemToBePriced(IProductItem item);
      
      /// <summary>
      /// Executes the price request.
      /// </summary>
      void ExecutePriceRequest();

      /// <summary>
      /// Gets the converted job file.
      /// </summary>
      string GetConvertedJobFile();

      /// <summary>
      /// Gets the price.
      /// </summary>
      /// <param name="itemIndex">Index of the item.</param>
      double GetPrice(int itemIndex);

      /// <summary>
      /// Gets the model or error MSG.
      /// </summary>
      /// <param name="itemIndex">Index of the item.</param>
      string GetModelOrErrorMsg(int itemIndex);

      /// <summary>
      /// Sets the timeout.
      /// </summary>
      /// <param name="timeoutInMilliSeconds">The timeout in milli seconds.</param>
      void SetTimeout(int timeoutInMilliSeconds);

      /// <summary>
      /// Sets the shall return converted job file XML.
      /// </summary>
      /// <param name="returnConvertedJobFileXml">if set to <c>true</c> [return converted job file XML].</param>
      void SetShallReturnConvertedJobFileXml(bool returnConvertedJobFileXml);
   }
}
