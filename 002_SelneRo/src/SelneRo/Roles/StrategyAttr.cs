using CoilSelectorAssembly.Messages;

namespace SelneRo.Roles
{
    /// <summary>
    /// Strategy attr.
    /// </summary>
    public delegate void StrategyAttr(object sender, InstanceAttr e);
}
