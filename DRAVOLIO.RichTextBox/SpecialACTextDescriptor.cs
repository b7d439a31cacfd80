namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// A completion entry: the token, the help text shown beside the list, its group and, for a
    /// structure's member or a variable, the name of its structure or type.
    /// </summary>
    public class SpecialACTextDescriptor
    {
        public readonly string Token;
        public readonly string HelpText;
        public readonly GroupsOfText Group;
        public readonly string NameOfStructure;

        public SpecialACTextDescriptor(string token, string helpText, GroupsOfText group)
            : this(token, helpText, group, null)
        {
        }

        /// <summary>
        /// A member of the structure nameOfStructure.
        /// </summary>
        public SpecialACTextDescriptor(string token, string helpText, string nameOfStructure)
            : this(token, helpText, GroupsOfText.TypesOfStructure, nameOfStructure)
        {
        }

        public SpecialACTextDescriptor(string token, string helpText, GroupsOfText group, string nameOfStructure)
        {
            Token = token;
            HelpText = helpText;
            Group = group;
            NameOfStructure = nameOfStructure;
        }
    }
}
