namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// How a descriptor's token is found in a word. Anywhere and FirstSign are other names for
    /// ContainsFrom and StartsWith.
    /// </summary>
    public enum DescriptorRecognition
    {
        WholeWord,
        StartsWith,
        Contains,
        ContainsFrom,
        Anywhere = ContainsFrom,
        FirstSign = StartsWith
    }
}
