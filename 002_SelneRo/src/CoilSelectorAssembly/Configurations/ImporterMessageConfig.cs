// Stand-in for the project's hidden-string table. The first commit hides every literal string
// of this library behind InvokeGlobal(id); the table itself is not part of the sources and is not
// rebuilt here. InvokeGlobal returns a placeholder made from the id alone ("S" followed by the id),
// the same on every call and different for every id, so that what the program writes under an id
// it reads back under the same id. Nothing in it says or guesses what the hidden string was.
namespace CoilSelectorAssembly.Configurations
{
    public static class ImporterMessageConfig
    {
        public const string UndefinedComparisonPropertyType = "Undefined comparison property type: ";
        public const string CaseNotHappenMsg = " (this case should not happen).";
        public const string ItemIPHistoryConstantEnforced = " (the value's kind is fixed when the item is built).";
        public const string ProgramCantGetHere = "The program should not get here.";

        public static string InvokeGlobal(int id)
        {
            return "S" + id;
        }
    }
}
