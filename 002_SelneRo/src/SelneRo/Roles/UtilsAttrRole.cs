/*
 * A SchemaAttr list registered as "PriceList" whose internal indexer returns items as
 * ConfigMappingSerializer; an item of any other type throws InvalidCastException.
 */
using SelneRo.Maps;
using SelneRo.Serialization;

namespace SelneRo.Roles
{
    [SelneRo.Listeners.VisitorInvocation("PriceList")]
    public class UtilsAttrRole : SchemaAttr
    {
        public UtilsAttrRole() : base()
        {
        }

        internal ConfigMappingSerializer this[int specX]
        {
            get { return (ConfigMappingSerializer)ItemAt(specX); }
        }
    }
}
