/*
 * xUnit tests of RenmeVan. For each test the constructor loads separators, keyword, type and
 * structure names, one completion entry, one function description and the two comment styles, then
 * adds the control to a form and shows it. Keys arrive as window messages through Lemas.Send, with
 * 0x0100 being WM_KEYDOWN and WM_CHAR carrying the character, so they take the same path as typed
 * keys. Colours are read by selecting text, and private parts are reached through reflection.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DRAVOLIO.RichTextBox;
using Xunit;

namespace LEMAS.Tests
{
    /// <summary>
    /// RenmeVan set up as MainLEMAS sets it up, on a shown form, with keys sent through its WndProc.
    /// </summary>
    public class EditorTests : IDisposable
    {
        private const int WM_CHAR = 0x0102;
        private readonly Form form = new Form();
        private readonly RenmeVan rtb = new RenmeVan();

        public EditorTests()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular);
            rtb.SetFontForAll(FontFamily.GenericSansSerif, 12, FontStyle.Regular);
            foreach (char c in " \t\r\n,;()[]{}=+-<>!&|:.") rtb.Seperators.Add(c);
            foreach (char c in ";{}(),=+-*/<>!&|") rtb.SpecialSeparators.Add(c);
            rtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor("task", Color.Blue, font, DescriptorType.Word, DescriptorRecognition.WholeWord, GroupsOfText.KeyWords));
            rtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor("int", Color.Blue, font, DescriptorType.Word, DescriptorRecognition.WholeWord, GroupsOfText.TypeKeyWords), false);
            rtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor("LocationType", Color.Blue, font, DescriptorType.Word, DescriptorRecognition.WholeWord, GroupsOfText.StructureNames), false);
            rtb.SpecialTextDescriptors.RefreshAllList();
            rtb.SpecialAutoCompleteDescriptors.Add(new SpecialACTextDescriptor("X", "int: X", "LocationType"), false);
            rtb.SpecialAutoCompleteDescriptors.RefreshAllList();
            rtb.FunctionDescriptors.Add(new FunctionDescriptor("OnFwd", "void OnFwd(byte outputs, char pwr)", "Runs motors forward"));
            rtb.CaseSensitive = true;
            rtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor("//", Color.Green, font, DescriptorType.OneRowSeries, DescriptorRecognition.Anywhere, GroupsOfText.Comments));
            rtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor("/*", "*/", Color.Green, font, DescriptorType.InDescriptor, DescriptorRecognition.Anywhere, GroupsOfText.Comments));
            form.Controls.Add(rtb);
            rtb.WordWrap = false;
            rtb.AutoCompleteFillItems(true);
            // Showing the form creates the window handles that the sent messages go to.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private void Type(string keys)
        {
            // Sends one WM_CHAR per character: "\r" is Enter, "\b" Backspace and "\t" Tab.
            foreach (char c in keys) Lemas.Send(rtb, WM_CHAR, c);
        }

        private Color ColorAt(string text)
        {
            // IndexOf takes the first occurrence, so callers pass text that occurs once, such as "
            // main" with its space.
            rtb.Select(rtb.Text.IndexOf(text), text.Length);
            return rtb.SelectionColor;
        }

        private bool HasCompletion(string token, GroupsOfText group)
        {
            foreach (SpecialACTextDescriptor d in rtb.SpecialAutoCompleteDescriptors) {
                if (d.Token == token && d.Group == group) return true;
            }
            return false;
        }

        [Fact]
        public void KeywordIsColouredAndPlainTextIsNot()
        {
            rtb.Text = "task main()";

            // ToArgb compares the colour values alone; Color equality also compares names, so Blue
            // and the same colour read back would differ.
            Assert.Equal(Color.Blue.ToArgb(), ColorAt("task").ToArgb());
            Assert.Equal(rtb.ForeColor.ToArgb(), ColorAt("main").ToArgb());

            // With ContainsFrom, "ab" inside "xxabyy" colours from "ab" to the end of the word and
            // leaves "xx" plain.
            rtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor("ab", Color.Green, rtb.Font, DescriptorType.Word, DescriptorRecognition.ContainsFrom, GroupsOfText.KeyWords));
            rtb.Text = "task xxabyy main";

            Assert.Equal(rtb.ForeColor.ToArgb(), ColorAt("xx").ToArgb());
            Assert.Equal(Color.Green.ToArgb(), ColorAt("abyy").ToArgb());
            Assert.Equal(rtb.ForeColor.ToArgb(), ColorAt(" main").ToArgb());
        }

        [Fact]
        public void CommentsColourToEndOfLineAndAcrossLines()
        {
            rtb.Text = "x = 1; // note\ny = 2; /* one\ntwo */ z";

            Assert.Equal(Color.Green.ToArgb(), ColorAt("// note").ToArgb());
            Assert.Equal(rtb.ForeColor.ToArgb(), ColorAt("y = 2;").ToArgb());
            Assert.Equal(Color.Green.ToArgb(), ColorAt("/* one").ToArgb());
            Assert.Equal(Color.Green.ToArgb(), ColorAt("two */").ToArgb());
            Assert.Equal(rtb.ForeColor.ToArgb(), ColorAt(" z").ToArgb());
        }

        [Fact]
        public void DeclarationAddsUserDefinedCompletionUntilItIsDeleted()
        {
            // A name declared after a type keyword or a structure name becomes a UserDefined
            // completion, and replacing the text without the int line removes x.
            rtb.Text = "int x;\nLocationType loc;\n";

            Assert.True(HasCompletion("x", GroupsOfText.UserDefined));
            Assert.True(HasCompletion("loc", GroupsOfText.UserDefined));

            rtb.Text = "LocationType loc;\n";

            Assert.False(HasCompletion("x", GroupsOfText.UserDefined));
        }

        [Fact]
        public void UndoAndRedoRestoreTheText()
        {
            rtb.Text = "int a;";
            // Each Text assignment is one undo step, and after Undo and Redo a new assignment
            // still undoes back to the text before it.
            rtb.Text = "int a; int b;";

            rtb.Undo();
            Assert.Equal("int a;", rtb.Text);
            rtb.Redo();
            Assert.Equal("int a; int b;", rtb.Text);

            rtb.Text = "int a; int b; int c;";
            rtb.Undo();
            Assert.Equal("int a; int b;", rtb.Text);
        }

        [Fact]
        public void EnterAfterOpenBraceIndentsAndCloseBraceTakesItBack()
        {
            rtb.SpacesPerTab = 3;
            rtb.Text = "task main()\n{";
            rtb.Select(rtb.Text.Length, 0);

            // "\r" shows in Text as "\n" followed by 3 spaces of indent, and "}" on a line holding
            // only indent removes those spaces.
            Type("\r");
            Assert.Equal("task main()\n{\n   ", rtb.Text);
            Type("}");
            Assert.Equal("task main()\n{\n}", rtb.Text);
        }

        [Fact]
        public void BackspaceInTheIndentTakesATabAway()
        {
            rtb.Text = "{\n        x";
            // Offset 10 is after "{\n" (2 characters) and the 8 spaces, so Backspace takes away 4
            // of them.
            rtb.Select(10, 0);

            // Both the key-down and the WM_CHAR are sent, as a real key press sends both.
            Lemas.Send(rtb, 0x0100, 8);
            Type("\b");
            Assert.Equal("{\n    x", rtb.Text);
        }

        [Fact]
        public void TabIndentsWithSpacesOnly()
        {
            rtb.SpacesPerTab = 2;
            rtb.Text = "{\nx";
            // Offset 2 is the start of the line "x"; Tab must insert 2 spaces and no tab
            // character.
            rtb.Select(2, 0);

            Lemas.Send(rtb, 0x0100, 9);
            Type("\t");
            Assert.Equal("{\n  x", rtb.Text);
        }

        [Fact]
        public void OpenBracketShowsUsageWithTheCurrentParameterMarked()
        {
            AutoHelperForm helper = (AutoHelperForm) typeof(RenmeVan).GetField("mAutoHelper", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rtb);
            rtb.Text = "OnFwd";
            rtb.Select(rtb.Text.Length, 0);

            Type("(");
            Assert.True(helper.Visible);
            // The current parameter is framed by ▐► and ◄▌, and after "1," the frame moves to the
            // second parameter.
            Assert.StartsWith("void OnFwd(▐► byte outputs ◄▌, char pwr)", helper.description.Text);
            Type("1,");
            Assert.StartsWith("void OnFwd(byte outputs,▐►  char pwr ◄▌)", helper.description.Text);
        }

        [Fact]
        public void ForcedListKeepsTheSettingAndAcceptsAnItemAtTheStart()
        {
            rtb.AutomaticComplete = false;
            rtb.Text = " main";
            rtb.Select(0, 0);

            // Forcing the list must not switch AutomaticComplete on, and Down and Return then
            // insert the item at offset 0, ahead of " main".
            rtb.ShowAutoComplete(true);
            Assert.False(rtb.AutomaticComplete);
            Lemas.Send(rtb, 0x0100, (int) Keys.Down);
            Lemas.Send(rtb, 0x0100, (int) Keys.Return);
            Type("\r");
            Assert.Equal("X main", rtb.Text);
        }

        [Fact]
        public void SelectBestItemPicksTheFirstItemStartingWithTheWord()
        {
            AutoCompleteForm list = new AutoCompleteForm();
            // The duplicate "OnFwd" is dropped, leaving 3 items; "ON" ignoring case picks OnFwd,
            // and "WAIT" matches nothing, so nothing is selected.
            foreach (string item in new string[] { "OnRev", "Off", "OnFwd", "OnFwd" }) list.InsertItem(item);

            list.SelectBestItem("ON", false);
            Assert.Equal(3, list.ItemsCount());
            Assert.Equal("OnFwd", list.SelectedItem);
            list.SelectBestItem("WAIT", false);
            Assert.False(list.IsSelected());
            Assert.Null(list.SelectedItem);
            list.Dispose();
        }
    }
}
