using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelneRo.Select.ProductItems
{
    /// <summary>
    /// I product items.
    /// </summary>
    [ComVisible(true)]
    [Guid("466988C4-DC91-4CE2-9B42-426B2304A4F9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductItems
    {
        /// <summary>
        /// Adds the given new item.
        /// </summary>
        /// <param name="newItem">The new item.</param>
        void Add(IProductItem newItem);

        /// <summary>
        /// Gets the count.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void Clear();

        /// <summary>
        /// Gets the <see cref="IProductItem"/> at the specified index.
        /// </summary>
        /// <value>
        /// The <see cref="IProductItem"/>.
        /// </value>
        /// <param name="index">The index.</param>
        [DispId(0)]
        IProductItem this[int index] { get; }
        
        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        IProductItemsEnum GetEnumerator();

        /// <summary>
        /// New enum.
        /// </summary>
        [DispId(-4)]
        System.Collections.IEnumerator _NewEnum();
    }

    /// <summary>
    /// I product items enum.
    /// </summary>
    [ComVisible(true)]
    [Guid("2369E2D8-958A-4F33-83FA-D8C1BAD7C50E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProductItemsEnum
    {
        /// <summary>
        /// Moves the next.
        /// </summary>
        bool MoveNext();
        
        /// <summary>
        /// Gets the current.
        /// </summary>
        IProductItem Current { get; }
        
        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Reset();
        
        /// <summary>
        /// Gets the current.
        /// </summary>
        IProductItem GetCurrent();
    }
}
