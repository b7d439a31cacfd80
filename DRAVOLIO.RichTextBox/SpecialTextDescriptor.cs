/*
 * Immutable style entry for one token: its text, an optional closing text, colour, font, kind,
 * recognition rule and group, all fixed by the constructor.
 */
using System.Drawing;

namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// A token and the style RenmeVan gives it. CloseToken is used only by ToCloseToken
    /// descriptors.
    /// </summary>
    public class SpecialTextDescriptor
    {
        public readonly string Token;
        public readonly string CloseToken;
        public readonly Color Color;
        public readonly Font Font;
        public readonly DescriptorType DescriptorType;
        public readonly DescriptorRecognition DescriptorRecognition;
        public readonly GroupsOfText GroupOfText;

        public SpecialTextDescriptor(string token, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition descriptorRecognition, GroupsOfText groupOfText)
            : this(token, null, color, font, descriptorType, descriptorRecognition, groupOfText)
        {
        }

        public SpecialTextDescriptor(string token, string closeToken, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition descriptorRecognition, GroupsOfText groupOfText)
        {
            Token = token;
            CloseToken = closeToken;
            Color = color;
            Font = font;
            DescriptorType = descriptorType;
            DescriptorRecognition = descriptorRecognition;
            GroupOfText = groupOfText;
        }
    }
}
