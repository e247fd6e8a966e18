using SelneRo.Wrappers;

namespace SelneRo.Filters
{
    /// <summary>
    /// Mapping value filter.
    /// </summary>
    public delegate void MappingValueFilter(object sender ,OrderExceptionWrapper e);
}
