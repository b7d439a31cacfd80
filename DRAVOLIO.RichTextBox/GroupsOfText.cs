namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// Groups of descriptors and completion entries. TypeKeyWords and StructureNames are other
    /// names for Types and TypeStructure.
    /// </summary>
    public enum GroupsOfText
    {
        KeyWords,
        Constants,
        Types,
        TypeStructure,
        TypesOfStructure,
        FunctionDefinitions,
        Comments,
        UserDefined,
        TypeKeyWords = Types,
        StructureNames = TypeStructure
    }
}
