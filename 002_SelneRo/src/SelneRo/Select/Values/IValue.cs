using System;
using System.Runtime.InteropServices;
using SelneRo.Select.General;
using SelneRo.Listeners;

namespace SelneRo.Select.Values
{
    /// <summary>
    /// I value.
    /// </summary>
    [ComVisible(true)]
    [Guid("BF793B5E-07ED-4DC2-81E0-D1AA72530694")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IValue
    {
        /// <summary>
        /// Gets the allow null.
        /// </summary>
        bool AllowNull { get; }

        /// <summary>
        /// Gets or sets as bool.
        /// </summary>
        /// <value>
        /// The as bool.
        /// </value>
        bool AsBool { get; set; }

        /// <summary>
        /// Gets or sets as date.
        /// </summary>
        /// <value>
        /// The as date.
        /// </value>
        DateTime AsDate { get; set; }

        /// <summary>
        /// Gets or sets as currency.
        /// </summary>
        /// <value>
        /// The as currency.
        /// </value>
        ServiceRepository AsCurr { get; set; }

        /// <summary>
        /// Gets or sets as double.
        /// </summary>
        /// <value>
        /// The as double.
        /// </value>
        double AsDouble { get; set; }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        VI Id { get; }

        /// <summary>
        /// Gets or sets the identifier of as.
        /// </summary>
        /// <value>
        /// The identifier of as.
        /// </value>
        VI AsId { set; get; }

        /// <summary>
        /// Gets or sets as int.
        /// </summary>
        /// <value>
        /// The as int.
        /// </value>
        int AsInt { get; set; }

        /// <summary>
        /// Gets as list.
        /// </summary>
        /// <value>
        /// The as list.
        /// </value>
        ICustomPersistentList AsList { get; }

        /// <summary>
        /// Gets or sets as metric.
        /// </summary>
        /// <value>
        /// The as metric.
        /// </value>
        double AsMetric { get; set; }

        /// <summary>
        /// Gets or sets as object.
        /// </summary>
        /// <value>
        /// The as object.
        /// </value>
        Object AsObject { get; set; }

        /// <summary>
        /// Gets as report string.
        /// </summary>
        /// <value>
        /// The as report string.
        /// </value>
        string AsReportString { get; }

        /// <summary>
        /// Gets as report string with suffix.
        /// </summary>
        /// <value>
        /// The as report string with suffix.
        /// </value>
        string AsReportStringWithSuffix { get; }

        /// <summary>
        /// Gets or sets as string.
        /// </summary>
        /// <value>
        /// The as string.
        /// </value>
        string AsString { get; set; }

        /// <summary>
        /// Gets or sets as raw string.
        /// </summary>
        /// <value>
        /// The raw string.
        /// </value>
        string AsRawString { get; set; }

        /// <summary>
        /// Gets or sets as XML value string.
        /// </summary>
        /// <value>
        /// The Xml value string.
        /// </value>
        string AsXmlValueStr { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is null.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is null; otherwise, <c>false</c>.
        /// </value>
        bool Null { get; }
    }
}
