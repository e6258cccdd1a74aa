// Stand-in for the instrument host's framework (not the real product): the justification texts
// the plug-in's code-analysis suppressions name.
namespace NationalInstruments
{
    public static class CustomSuppressionMessages
    {
        public const string ExportsAreUsed = "Exports are created by MEF.";
        public const string SchemaDocument = "The class follows the schema document.";
    }
}
