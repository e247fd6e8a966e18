using System;
using System.Runtime.InteropServices;
using SelneRo.Select.General;

namespace SelneRo.Select.Values
{
    /// <summary>
    /// I value id list.
    /// </summary>
    [ComVisible(true)]
    [Guid("1FF7604C-34A9-4F3B-BFC1-C5BBF37C8853")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IValueIdList
    {
       /// <summary>
        /// Adds the given item.
        /// </summary>
        /// <param name="item">The item.</param>
        void Add(VI item);
        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="items">The items.</param>
        void AddRange(params VI[] items);
        /// <summary>
        /// Determines whether the specified id contains.
        /// </summary>
        /// <param name="id">The id.</param>
        bool Contains(VI id);
        /// <summary>
        /// Gets the count.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Indexes the of the given id.
        /// </summary>
        /// <param name="id">The id.</param>
        int IndexOf(VI id);
        
        /// <summary>
        /// Gets the <see cref="VI"/> at the specified index.
        /// </summary>
        /// <value>
        /// The <see cref="VI"/>.
        /// </value>
        /// <param name="index">The index.</param>
        [DispId(0)]
        VI this[int index] { set; get; }

       /// <summary>
       /// Intersects the specified ids.
       /// </summary>
       /// <param name="ids">The ids.</param>
       void Intersect(IValueIdList ids);

       /// <summary>
       /// Removes the specified id.
       /// </summary>
       /// <param name="id">The id.</param>
       bool Remove(VI id);

       /// <summary>
       /// Unions the specified ids.
       /// </summary>
       /// <param name="ids">The ids.</param>
       void Union(IValueIdList ids);
    }
}
