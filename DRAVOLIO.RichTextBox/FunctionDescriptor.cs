/*
 * Bundles a function's name, usage text and help text into one object whose readonly fields only
 * the constructor sets.
 */
namespace DRAVOLIO.RichTextBox
{
    public class FunctionDescriptor
    {
        public readonly string Name;
        public readonly string FunctionUsage;
        public readonly string HelpText;

        /// <summary>
        /// Arguments are stored exactly as passed, null or empty included, with no checks.
        /// </summary>
        public FunctionDescriptor(string name, string functionUsage, string helpText)
        {
            Name = name;
            FunctionUsage = functionUsage;
            HelpText = helpText;
        }
    }
}
