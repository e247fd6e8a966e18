using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelneRo.Select.General;
using CoilSelectorAssembly.Configurations;


namespace SelneRo.Select.Values
{
    /// <summary>
    /// I value list.
    /// </summary>
    [ComVisible(true)]
    [Guid("99397C02-32CC-4D8C-9991-141F23A7EF03")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IValueList
    {
        /// <summary>
        /// Determines whether the specified id allow null.
        /// </summary>
        /// <param name="id">The id.</param>
        bool AllowNull(VI id);

        /// <summary>
        /// Determines whether the specified id contains.
        /// </summary>
        /// <param name="id">The id.</param>
        bool Contains(VI id);

        /// <summary>
        /// Checks the given rule and returns the given bool.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="msg">The MSG.</param>
        bool CheckRule(VI id,out string msg);

        /// <summary>
        /// Gets the count.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Gets the ids.
        /// </summary>
        HelperTokenConfig Ids { get; }

        /// <summary>
        /// Gets or sets the <see cref="IValue"/> at the specified id.
        /// </summary>
        /// <value>
        /// The <see cref="IValue"/>.
        /// </value>
        /// <param name="id">The id.</param>
        IValue this[VI id]
        {
            // DispId 0 makes this the default member, so late-bound callers can write list(id)
            // without naming the indexer.
            [DispId(0)]
            get;
            // The setter has a DispId of its own, separate from the getter's 0. Change neither, or
            // existing late-bound callers break.
            [DispId(1)]
            set;
        }
    }
}
