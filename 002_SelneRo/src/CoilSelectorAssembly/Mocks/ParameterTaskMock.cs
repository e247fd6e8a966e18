using SelneRo.Importers;

namespace CoilSelectorAssembly.Mocks
{
    /// <summary>
    /// Parameter task.
    /// </summary>
    public delegate void ParameterTaskMock(object sender, SingletonAttr e);
}
