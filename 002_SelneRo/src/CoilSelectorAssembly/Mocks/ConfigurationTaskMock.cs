/*
 * Six values numbered implicitly from zero, so Stratified is 0 and Bubbly 5.
 */
namespace CoilSelectorAssembly.Mocks
{
    /// <summary>
    /// Configuration task.
    /// </summary>
    public enum ConfigurationTaskMock
    {
        Stratified,
        StratifiedWavy,
        Intermittent,
        Annular,
        Mist,
        Bubbly
    }
}
