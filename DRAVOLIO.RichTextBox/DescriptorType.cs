namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// How far a descriptor's style reaches. OneRowSeries and InDescriptor are other names for
    /// ToEOL and ToCloseToken.
    /// </summary>
    public enum DescriptorType
    {
        Word,
        ToEOL,
        ToCloseToken,
        ToEOLfromPosition,
        Number,
        OneRowSeries = ToEOL,
        InDescriptor = ToCloseToken
    }
}
