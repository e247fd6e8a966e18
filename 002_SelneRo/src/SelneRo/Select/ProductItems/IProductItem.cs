using System;
using System.Runtime.InteropServices;
using SelneRo.Select.General;
using SelneRo.Select.Values;

namespace SelneRo.Select.ProductItems
{
    /// <summary>
    /// Values that represent VisibilityContexts.
    /// </summary>
    [ComVisible(true)]
    [Guid("6ABCE5F6-7A28-44C8-A7DF-993D2D62F2AA")]
    public enum VisibilityContext
    {
        /// <summary>
        /// Input is 0, Output is 1 and NonInputXml is 2. This enum carries its own Guid for the
        /// type library, and COM callers pass these numbers.
        /// </summary>
        Input,
        Output,
        NonInputXml
    }

    /// <summary>
    /// I product item.
    /// </summary>
    [ComVisible(true)]
    [Guid("B6E223CD-4FE3-4367-B25B-4A7576E0A5CE")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductItem
    {
        /// <summary>
        /// Creates the selection list.
        /// </summary>
        /// <param name="SelectionErrors">The selection errors.</param>
        IProductItems CreateSelectionList(out string SelectionErrors);
       

       /// <summary>
       /// Enforces the all choice rules.
       /// </summary>
       bool EnforceAllChoiceRules();
       
       /// <summary>
       /// Fills the choice list.
       /// </summary>
       /// <param name="id">The id.</param>
       /// <param name="ASystem">a system.</param>
       /// <param name="choices">The choices.</param>
       /// <param name="allowUnlistedInput">if set to <c>true</c> [allow unlisted input].</param>
       void FillChoiceList
       (
           VI id,
           Measure.System ASystem,
           [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
           out string[] choices,
           ref bool allowUnlistedInput
       );
       
       /// <summary>
       /// Gets the selection list favored idx.
       /// </summary>
       int GetSelectionListFavoredIdx();

       /// <summary>
       /// Gets the values.
       /// </summary>
       IValueList GetValues();
       
       /// <summary>
       /// Gets the visible ids.
       /// </summary>
       /// <param name="context">The context.</param>
       IValueIdList GetVisibleIds(VisibilityContext context );
       
       /// <summary>
       /// Loads the default inputs.
       /// </summary>
       void LoadDefaultInputs();
       
       /// <summary>
       /// Rates this instance.
       /// </summary>
       void Rate();
       
       /// <summary>
       /// Uses the selection.
       /// </summary>
       /// <param name="Selection">The selection.</param>
       void UseSelection(IProductItem Selection);
       
       /// <summary>
       /// Uses the selection.
       /// </summary>
       /// <param name="SelectionList">The selection list.</param>
       /// <param name="SelectionListIndex">Index of the selection list.</param>
       void UseSelection(IProductItems SelectionList, int SelectionListIndex);

       /// <summary>
       /// Validates all rules.
       /// </summary>
       void ValidateAllRules();

       /// <summary>
       /// Executes the back door and returns the given string.
       /// </summary>
       /// <param name="cmd">The command.</param>
       /// <param name="args">The ARGS.</param>
       /// <param name="aItem">a item.</param>
       /// <param name="extraData">The extra data.</param>
       string a4 (string cmd, string args, IProductItem aItem,object extraData);

        /// <summary>
        /// Finds the external id.
        /// </summary>
        /// <param name="id">The id.</param>
        int FindExternalId(VI id);

       /// <summary>
       /// Gets the external id for id.
       /// </summary>
       /// <param name="id">The id.</param>
       int GetExternalIdForId(VI id);

       /// <summary>
       /// Gets the id for External id.
       /// </summary>
        /// <param name="externalId">The external id.</param>
        VI GetIdForExternalId(int externalId);

      /// <summary>
      /// Zs the DLL backdoor.
      /// </summary>
      /// <param name="cmd">The command.</param>
      /// <param name="args">The ARGS.</param>
      /// <param name="aItem">a item.</param>
      /// <param name="extraData">The extra data.</param>
      string ZDllBackdoor(string cmd, string args, IProductItem aItem,object extraData);
    }

    /// <summary>
    /// I product item events.
    /// </summary>
    [ComVisible(true)]
    [Guid("73C19B52-E1AA-4951-934C-BB66D75E0F4A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProductItemEvents
    {
        /// <summary>
        /// Raises the values changed event.
        /// </summary>
        /// <param name="ids">The ids.</param>
        [DispId(0x9000)]
        void OnValuesChanged(IValueIdList ids);
    }

    /// <summary>
    /// On values change handler.
    /// </summary>
    [ComVisible(true)]
    [Guid("17C416E3-890A-415F-9AF3-CF1A233F498A")]
    public delegate void OnValuesChangeHandler(IValueIdList ids);
}
