using CoilSelectorAssembly.Mocks;

namespace SelneRo.Managers
{
    /// <summary>
    /// Task specification manager.
    /// </summary>
    public interface TestsSpecificationManager
    {

        /// <summary>
        /// Sets persistent reference.
        /// </summary>
        /// <param name="first">The first.</param>
        void SetPersistentReference(ContextTaskMock first);
    }
}
