/*
 * A RichTextBox subclass that works as a code editor: it re-renders its whole text as RTF to
 * colour tokens, indents with spaces, shows an auto-complete list and a function-parameter help
 * popup, and keeps its own undo and redo history of full-text snapshots. Key messages reach
 * WndProc first, which routes popup navigation, indentation, bracket handling and undo or redo
 * shortcuts before or instead of the base edit. After an edit, OnTextChanged records a snapshot
 * and rebuilds Rtf from an RTF header that is built once. The mParsing flag is shared by these
 * paths: while it is set, OnTextChanged, WM_PAINT and OnVScroll return early, so programmatic
 * edits do not re-enter rendering.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace DRAVOLIO.RichTextBox
{
	public class RenmeVan : System.Windows.Forms.RichTextBox
	{
        /// <summary>
        /// Characters that split a line into words, both for rendering and for finding the word at
        /// the caret; the first full render caches them as a char array in separators.
        /// </summary>
        private SeperaratorCollection mSeperators = new SeperaratorCollection();
        /// <summary>
        /// Characters that mark where the expression before the caret starts when WndProc picks
        /// which completion list to show.
        /// </summary>
        private SeperaratorCollection mSpecialSeparators = new SeperaratorCollection();
        /// <summary>
        /// Colouring rules, tried in collection order during rendering; their fonts and colours go
        /// into the RTF tables on the first render.
        /// </summary>
        private SpecialTextDescriptorCollection mSpecialTextDescriptors = new SpecialTextDescriptorCollection();
        /// <summary>
        /// Completion entries. Entries in group UserDefined are removed and found again from
        /// declarations on each render.
        /// </summary>
        private SpecialACTextDescriptorCollection mSpecialAutoCompleteDescriptors = new SpecialACTextDescriptorCollection();
        /// <summary>
        /// Function descriptors, looked up by exact Name to fill the parameter help popup.
        /// </summary>
        private FunctionDescriptorCollection mFunctionDescriptorCollection = new FunctionDescriptorCollection();
        private string mFileName;
        /// <summary>
        /// When false, lines and descriptor tokens are upper-cased before they are compared, while
        /// the emitted text is taken from the original line and keeps its case.
        /// </summary>
        private bool mCaseSesitive = false;
        private int mSpacesPerTab = 4;
        private bool mSpacing = true;
        /// <summary>
        /// Re-entry guard. Code sets it around Text, Rtf or SelectedText assignments so that the
        /// resulting TextChanged does not render again or record an undo snapshot.
        /// </summary>
        private bool mParsing = false;
        /// <summary>
        /// Typing a line that holds this character indents the next line by SpacesPerTab more
        /// spaces; SpacesRemove lowers the level again.
        /// </summary>
        private char mSpacesAdd = '{';
        private char mSpacesRemove = '}';

        /// <summary>
        /// Set while focus is moved back to the editor after a popup is shown or used, so
        /// OnLostFocus does not hide the help popup then.
        /// </summary>
        private bool mIgnoreLostFocus = false;
        /// <summary>
        /// When true, completion lists are filtered by group or structure name; when false, the
        /// filter overloads fall back to the full list.
        /// </summary>
        private bool mAutoCompleteInteligent = true;
        /// <summary>
        /// Tracks whether the completion list is visible; WndProc routes navigation keys to the
        /// list while it is.
        /// </summary>
        private bool mAutoCompleteShown = false;
        private bool mAutoCompleteAutomaticShown = true;
        /// <summary>
        /// Cached copy of mSeperators, null until the first full render; WndProc checks for null
        /// before using it.
        /// </summary>
        private char[] separators;
        private AutoCompleteForm mAutoCompleteForm = new AutoCompleteForm();

        private bool mAutomaticHelp = true;
        private bool mAutoHelperShown = false;
        private AutoHelperForm mAutoHelper = new AutoHelperForm();

        /// <summary>
        /// RTF header with the font and colour tables. It is built on the first render that passes
        /// the word-character check and reused by later renders, so fonts or colours added
        /// afterwards do not enter the tables.
        /// </summary>
        private System.Text.StringBuilder sbStart = new StringBuilder();
        /// <summary>
        /// Colour to colour-table index, read by SetColor when it writes \cf tags.
        /// </summary>
        private Hashtable colors = new Hashtable();
        /// <summary>
        /// Font name to font-table index, read by SetFont.
        /// </summary>
        private Hashtable fonts = new Hashtable();

        /// <summary>
        /// Undo snapshots, newest at index 0; LimitUndo trims the oldest from the end.
        /// </summary>
        private ArrayList mUndoList = new ArrayList();
        /// <summary>
        /// Redo snapshots. Any recorded edit clears it, so redo is possible only straight after
        /// undo.
        /// </summary>
        private Stack mRedoStack    = new Stack();
        /// <summary>
        /// While true, OnTextChanged renders without recording a snapshot.
        /// </summary>
        private bool mIsUndo        = false;
        /// <summary>
        /// While true, OnTextChanged skips raising TextChanged and recording a snapshot and only
        /// re-renders; set by OnTextRefresh.
        /// </summary>
        private bool mRefreshOnly = false;
        /// <summary>
        /// Set on WM_KEYDOWN when Backspace removed an indent, so the next WM_CHAR 8 is dropped.
        /// </summary>
        private bool mBackspaceDone = false;
        /// <summary>
        /// Set when Return accepted a completion, so the next WM_CHAR 13 is dropped.
        /// </summary>
        private bool mReturnDone = false;
        // Mono's text box handles some keys and repaints otherwise than Windows' RichEdit; WndProc
        // tells the two apart by this.
        private static readonly bool mMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Immutable snapshot of the whole text, scroll position and caret, used for both undo and
        /// redo.
        /// </summary>
        private class UndoRedoInfo {
            public readonly Win32.POINT ScrollPos;
            public readonly int CursorLocation;
            public readonly string Text;

            public UndoRedoInfo(string text, Win32.POINT scrollPos, int cursorLoc) {
                this.Text = text;
                this.ScrollPos = scrollPos;
                this.CursorLocation = cursorLoc;
            }
        }

        /// <summary>
        /// State after the last recorded edit. On the next edit it is pushed onto the undo list, so
        /// that list holds states from before each edit.
        /// </summary>
        private UndoRedoInfo mLastInfo = new UndoRedoInfo("", new Win32.POINT(), 0);
        /// <summary>
        /// Undo list length limit, applied by LimitUndo when a snapshot is added.
        /// </summary>
        private int mMaxUndoRedoSteps = 400;

        /// <summary>
        /// Gives the editor and both popups the same family, size and style; the popups size
        /// themselves from Font.Size, so the values need to match.
        /// </summary>
        public void SetFontForAll(FontFamily ffFontFamily, int iSize, FontStyle fsStyle)
        {
            this.Font = new Font(ffFontFamily, iSize, fsStyle);
            mAutoHelper.Font = new Font(ffFontFamily, iSize, fsStyle);
            mAutoCompleteForm.Font = new Font(ffFontFamily, iSize, fsStyle);
        }

        public string FileName {
            get {
                return this.mFileName;
            }
            set {
                this.mFileName = value;
            }
        }

		public bool AutomaticComplete
		{
            get
            {
                return this.mAutoCompleteAutomaticShown;
            }
			set { 
				this.mAutoCompleteAutomaticShown = value;
			}
		}

        public bool AutoCompleteInteligent {
            get {
                return this.mAutoCompleteInteligent;
            }
            set {
                this.mAutoCompleteInteligent = value;
            }
        }

        public bool AutomaticHelp {
            get {
                return this.mAutomaticHelp;
            }
            set {
                this.mAutomaticHelp = value;
            }
        }

        public int SpacesPerTab {
            get {
                return this.mSpacesPerTab;
            }
            set {
                // Negative values clamp to 0. A value of 0 turns AcceptsTab off so Tab moves
                // focus; for example -3 stores 0 and turns AcceptsTab off, while 4 stores 4 and
                // turns it on.
                if (value >= 0) {
                    this.AcceptsTab = value != 0;
                    this.mSpacesPerTab = value;
                } else {
                    this.AcceptsTab = false;
                    this.mSpacesPerTab = 0;
                }
            }
        }

        public bool Spacing {
            get {
                return this.mSpacing;
            }
            set {
                this.mSpacing = value;
            }
        }
        
        public char SpacesAdd {
            get {
                return this.mSpacesAdd;
            }
            set {
                this.mSpacesAdd = value;
            }
        }
        
        public char SpacesRemove {
            get {
                return this.mSpacesRemove;
            }
            set {
                this.mSpacesRemove = value;
            }
        }

        public bool CaseSensitive {
            get {
                return this.mCaseSesitive;
            }
            set {
                this.mCaseSesitive = value;
            }
        }

        /// <summary>
        /// A smaller value takes effect the next time LimitUndo runs, on the next recorded edit or
        /// redo, not right away.
        /// </summary>
        public int MaxUndoRedoSteps {
            get {
                return this.mMaxUndoRedoSteps;
            }
            set {
                this.mMaxUndoRedoSteps = value;
            }
        }

        public SeperaratorCollection Seperators {
            get {
                return this.mSeperators;
            }
        }

        public SeperaratorCollection SpecialSeparators {
            get {
                return this.mSpecialSeparators;
            }
        }
        
        public SpecialTextDescriptorCollection SpecialTextDescriptors {
            get {
                return this.mSpecialTextDescriptors;
            }
        }
        public SpecialACTextDescriptorCollection SpecialAutoCompleteDescriptors
        {
            get
            {
                return this.mSpecialAutoCompleteDescriptors;
            }
        }

        public FunctionDescriptorCollection FunctionDescriptors {
            get {
                return this.mFunctionDescriptorCollection;
            }
        }

        /// <summary>
        /// Refreshes texboc without recreating undo history.
        /// </summary>
        public void OnTextRefresh() {
            // OnTextChanged gets null EventArgs, and because mRefreshOnly is set it does not raise
            // TextChanged or add an undo snapshot.
            this.mRefreshOnly = true;
            this.OnTextChanged(null);
            this.mRefreshOnly = false;
        }
        /// <summary>
        /// This is the main method where all parsing of this method is done.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // Guard against re-entry: assigning Rtf further down raises TextChanged again, and so
            // do programmatic edits made while mParsing is set.
            if (this.mParsing == true) {
                return;
            }
            this.mParsing = true;
			// Snapshot trace: starting from "", typing "a" gives list [""] and last "a"; then
			// typing "b" gives list ["a", ""] and last "ab". Undo then restores "a". A snapshot is
			// recorded on each keystroke, before the word-character check below.
			if (this.mRefreshOnly == false) {
				base.OnTextChanged(e);
				if (this.mIsUndo == false) {
					this.mRedoStack.Clear();
					this.mUndoList.Insert(0, this.mLastInfo);
					this.LimitUndo();
					this.mLastInfo = new UndoRedoInfo(this.Text, this.GetScrollPos(), this.SelectionStart);
				}
			}

			// chLast is the character just before the caret, or a space at the start. If it is an
			// ASCII letter or digit, the caret is inside a word and the full render is skipped.
			// Typing "int" therefore re-colours nothing until a separator such as a space is
			// typed.
			char chLast = (this.Text.Length <= 0 || this.SelectionStart == 0) ? ' ' : this.Text[Math.Max(0, Math.Min(this.Text.Length, this.SelectionStart) - 1)];
			if ((chLast >= 'A' && chLast <= 'Z') || (chLast >= 'a' && chLast <= 'z') || (chLast >= '0' && chLast <= '9')) {
				if (this.mAutoCompleteShown == true) {
					this.SetBestSelectedAutoCompleteItem();
				}
				this.mParsing = false;
				return;
			}

			// Painting is frozen while Rtf is replaced. Scroll position and caret are saved first
			// because replacing the content moves both.
			Win32.LockWindowUpdate(this.Handle);
            Win32.POINT originalScroll = GetScrollPos();
            int originalSelectionStart = this.SelectionStart;

            if (this.sbStart.Length == 0) {
                // Opens the RTF document and its font table; the tables are then filled from the
                // editor and descriptor settings.
                this.sbStart.Append(@"{\rtf1\fbidis\ansi\ansicpg1250\deff0\deflang1045{\fonttbl{");
                
                // Font indices start at 0 with the editor font. Descriptor fonts follow only when
                // their name is new, because the table is keyed by name and the size is written
                // separately by SetFontSize.
                int cont = 0;
                AddFontToTable(this.sbStart, this.Font, ref cont, this.fonts);
                foreach (SpecialTextDescriptor td in this.mSpecialTextDescriptors) {
                    if (td.Font != null && this.fonts.ContainsKey(td.Font.Name) == false) {
                        this.AddFontToTable(this.sbStart, td.Font, ref cont, this.fonts);
                    }
                }

                this.sbStart.Append("}\n");

			    this.sbStart.Append(@"{\colortbl ;");
                // The "\colortbl ;" entry takes index 0, so counting starts at 1: ForeColor gets 1
                // and BackColor 2, and each new descriptor colour follows.
                cont = 1;
                this.AddColorToTable(this.sbStart, this.ForeColor, ref cont, this.colors);
                this.AddColorToTable(this.sbStart, this.BackColor, ref cont, this.colors);
                foreach (SpecialTextDescriptor td in this.mSpecialTextDescriptors) {
                    if (this.colors.ContainsKey(td.Color) == false) {
                        this.AddColorToTable(this.sbStart, td.Color, ref cont, this.colors);
                    }
                }
                
                this.sbStart.Append("}\n").
                            Append(@"\viewkind4\uc1\pard\ltrpar\linemod1");

                this.SetDefaultSettings(this.sbStart, this.colors, this.fonts);
                // separators is cached here, so it stays null until this first full render.
                this.separators = mSeperators.GetAsCharArray();
            }

            // Capacity hint of one and a half times the text length plus 150; for example, 1000
            // characters give 1650.
            StringBuilder sb = new StringBuilder((int)(this.Text.Length * 1.5 + 150));
            sb.Insert(0, this.sbStart);

            // treat rtf special characters
            string text = this.Text.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");

            // Lines are split on '\n' and rejoined with \par, so line and word positions below
            // refer to the escaped text.
            string[] lines = text.Split('\n');
            int lineCount = lines.Length;

            // UserDefined entries are removed here and found again from declarations in the loop
            // below, so a declaration that was deleted drops out of completion.
            mSpecialAutoCompleteDescriptors.RemoveGroup(GroupsOfText.UserDefined);

            for (int i = 0; i < lineCount; i++)
            {
                if (i > 0) {
                    sb.Append("\\par\n");
                }

                string line = lines[i];
                // Words are used for matching and for their lengths only. The emitted characters
                // are taken from line by position, so upper-casing does not change the output.
                string[] words = mCaseSesitive ? line.Split(this.separators) : line.ToUpper().Split(this.separators);

                if (words.Length == 0) {
                    sb.Append(line);
                    this.AddNewLine(sb);
                    continue;
                }

                // wordCounter indexes words and charCounter indexes line. Each pass of the loop
                // below copies a run of separators unchanged and then emits the next non-empty
                // word, styled or plain.
                int wordCounter = 0;
                int charCounter = 0;

                while (charCounter < line.Length) {
                    char currentChar = line[charCounter];
                    int lineLen = line.Length;
                    while (this.mSeperators.Contains(currentChar)) {
                        sb.Append(currentChar);
                        charCounter++;
                        if (charCounter < lineLen) {
                            currentChar = line[charCounter];
                        } else {
                            break;
                        }
                    }

                    string word = "";
                    int wordsLen = words.Length;
                    // Skips the empty entries that Split produces between adjacent separators: "a
                    // b" split on space gives "a", "", "b", so after "a" and the two spaces it
                    // takes "" and then "b". It stops at the last entry even if that entry is
                    // empty.
                    do {
                        word = words[wordCounter++];
                        if (wordCounter >= wordsLen) {
                            break;
                        }
                    } while (word.Length == 0);

                    bool bPlain = true;
                    // Descriptors are tried one by one only when the collection's Contains or
                    // ContainedIn reports a match. The first descriptor that matches wins, because
                    // of the break at the end of the foreach.
                    if (mSpecialTextDescriptors.Contains(word) || mSpecialTextDescriptors.ContainedIn(word)) {
                        foreach (SpecialTextDescriptor td in this.mSpecialTextDescriptors) {
                            // Tokens are upper-cased in case-insensitive mode to match the
                            // upper-cased word.
                            string token = this.mCaseSesitive ? td.Token : td.Token.ToUpper();
                            bool bMatch = false;
                            switch (td.DescriptorRecognition) {
                                case DescriptorRecognition.WholeWord:
                                    if (word == token) {
                                        // Only for parsing user defined structures (e.g. a struct/record name)
                                        if (td.GroupOfText == GroupsOfText.Types || td.GroupOfText == GroupsOfText.TypeStructure) {
                                            // Takes the text after the keyword up to the first ';'
                                            // and splits it at separators. Each non-empty piece
                                            // becomes a UserDefined completion entry whose
                                            // structure name is the keyword. For example, keyword
                                            // "type" followed by " A, B;" adds A and B, if space
                                            // and comma are separators.
                                            string nextWords = line.Substring(charCounter + td.Token.Length);
                                            int szCharPos = nextWords.IndexOf(';');
                                            if (szCharPos >= 0) nextWords = nextWords.Substring(0, szCharPos);
                                            string[] declaredNames = nextWords.Split(separators);
                                            foreach (string declaredName in declaredNames) {
                                                if (declaredName.Length > 0) {
                                                    this.SpecialAutoCompleteDescriptors.Add(new SpecialACTextDescriptor(declaredName, "User defined Variable\nType" + td.Token, GroupsOfText.UserDefined, td.Token));
                                                }
                                            }
                                        }
                                        bMatch = true;
                                    } else {
                                        // Inside the switch, continue moves to the next descriptor
                                        // in the foreach.
                                        continue;
                                    }
                                    break;
                                case DescriptorRecognition.StartsWith:
                                    if (word.StartsWith(token)) {
                                        bMatch = true;
                                    } else {
                                        continue;
                                    }
                                    break;
                                case DescriptorRecognition.Contains:
                                    if (word.IndexOf(token) != -1) {
                                        bMatch = true;
                                    } else {
                                        continue;
                                    }
                                    break;
                                case DescriptorRecognition.ContainsFrom:
                                    int position = word.IndexOf(token);
                                    if (position != -1) {
                                        // Text before the token is emitted plain and the word is
                                        // cut so styling starts at the token. For example, word
                                        // "ABC//X" with token "//" gives position 3: "ABC" is
                                        // emitted plain, the word becomes "//X" and charCounter
                                        // moves on by 3.
                                        sb.Append(line.Substring(charCounter, position));
                                        word = word.Substring(position);
                                        charCounter += position;
                                        bMatch = true;
                                    } else {
                                        continue;
                                    }
                                    break;
                            }

                            if (bMatch == false) {
                                continue;
                            }
							bPlain = false;

                            switch (td.DescriptorType) {
                                // Styles exactly the word's length, then switches back to the
                                // default colour and font.
                                case DescriptorType.Word:
                                    this.SetDescriptorSettings(sb, td, this.colors, this.fonts);
                                    sb.Append(line.Substring(charCounter, word.Length));
                                    this.SetDefaultSettings(sb, this.colors, this.fonts);
                                    charCounter += word.Length;
                                    break;
                                // Styles the rest of the line, so later words on the line are not
                                // tried.
                                case DescriptorType.ToEOL:
                                    this.SetDescriptorSettings(sb, td, this.colors, this.fonts);
                                    sb.Append(line.Remove(0, charCounter));
                                    charCounter = line.Length;
                                    this.SetDefaultSettings(sb, this.colors, this.fonts);
                                    break;
                                // Styled span that may cross lines. The opening character is
                                // emitted, then whole lines are copied until CloseToken appears
                                // after it. Text up to and including the close is emitted, that
                                // prefix is cut from line, and words and both counters restart on
                                // the remainder. Example: in  x = "ab" + y  with quote as token
                                // and close, the span "ab" with its quotes is styled and scanning
                                // goes on with  + y.
                                case DescriptorType.ToCloseToken:
                                    this.SetDescriptorSettings(sb, td, this.colors, this.fonts);
                                    sb.Append(line.Remove(0, charCounter).Substring(0, 1));
                                    charCounter++;
                                    while (line.IndexOf(td.CloseToken, charCounter) == -1 && i < lines.Length) {
                                        sb.Append(line.Remove(0, charCounter));
                                        // Advancing i here consumes the crossed lines, so the
                                        // outer for loop does not render them again.
                                        i++;
                                        if (i < lines.Length) {
                                            this.AddNewLine(sb);

                                            line = lines[i];

                                            charCounter = 0;
                                        } else {
                                            // No close token before the end of the text:
                                            // charCounter is set to the line end so the span stays
                                            // open and the inner while ends.
                                            charCounter = line.Length;
                                        }
                                    }

                                    if (line.IndexOf(td.CloseToken, charCounter) != -1) {
                                        sb.Append(line.Substring(charCounter, line.IndexOf(td.CloseToken, charCounter) + td.CloseToken.Length - charCounter));
                                        line = line.Remove(0, line.IndexOf(td.CloseToken, charCounter) + td.CloseToken.Length);

                                        wordCounter = 0;

                                        words = this.mCaseSesitive ? line.Split(this.separators) : line.ToUpper().Split(this.separators);

                                        this.SetDefaultSettings(sb, this.colors, this.fonts);
                                        charCounter = 0;
                                    }
                                    break;
                                case DescriptorType.ToEOLfromPosition:
                                    // Handled like ToEOL: the rest of the line from the current
                                    // position is styled.
                                    this.SetDescriptorSettings(sb, td, this.colors, this.fonts);
                                    sb.Append(line.Remove(0, charCounter));
                                    charCounter = line.Length;
                                    this.SetDefaultSettings(sb, this.colors, this.fonts);
                                    break;
                                // A Number descriptor styles the word only if every character is
                                // 0–9. Otherwise bPlain is reset and the loop tries the next
                                // descriptor.
                                case DescriptorType.Number:
                                    bMatch = true;
                                    for (int c = 0; c < word.Length; c++) {
                                        char chCharacter = word[c];
                                        if (!(chCharacter >= '0' && chCharacter <= '9')) {
                                            bMatch = false;
                                            break;
                                        }
                                    }

                                    if (bMatch == false) {
                                        bPlain = true;
                                        continue;
                                    }

                                    this.SetDescriptorSettings(sb, td, this.colors, this.fonts);
                                    sb.Append(line.Substring(charCounter, word.Length));
                                    this.SetDefaultSettings(sb, this.colors, this.fonts);
                                    charCounter += word.Length;
                                    break;
                            }
							break;
                        }

                        // A styled word has already moved charCounter past itself, so the plain
                        // copy below is skipped.
                        if (bPlain != true) {
                            continue;
                        }
                    }

                    if (bPlain == true) {
                        // Unstyled word: its length of characters from the original line is copied
                        // unchanged.
                        sb.Append(line.Substring(charCounter, word.Length));
                        charCounter += word.Length;
                    }
                }
            }

            // This assignment raises TextChanged, and the mParsing guard at the top makes that
            // call return at once.
            this.Rtf = sb.ToString();

            this.SelectionStart = originalSelectionStart;
            // mParsing is cleared before the scroll position is restored, so OnVScroll is no
            // longer suppressed by then.
            this.mParsing = false;
            this.SetScrollPos(originalScroll);
			Win32.LockWindowUpdate(IntPtr.Zero);
			this.Invalidate();
            // Re-selects the list item that best matches the word now at the caret.
            if (this.mAutoCompleteShown == true) {
                this.SetBestSelectedAutoCompleteItem();
            }
		}

        protected override void OnVScroll(EventArgs e) {
            // Scroll events are dropped while mParsing is set, that is during programmatic text
            // replacement.
            if (this.mParsing) {
                return;
            }

            base.OnVScroll(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            // A click closes both popups before the base control moves the caret.
            this.HideAutoCompleteForm();
            this.HideAutoHelperForm();
            base.OnMouseDown(e);
        }

        protected override void WndProc(ref Message m) {
            // Scratch locals shared by several message cases below.
            string text;
            int spacesBefore, currCI, lineIndex, lineStart, lineEnd;
            string lastLine, currLine, editString;
            switch (m.Msg)
            {
                // Painting is skipped while a render is in progress. Otherwise each paint also
                // takes focus back to the editor; under Mono only when no control of its form holds
                // the focus, as Mono's text box repaints when it loses the focus.
                case (int) Win32.Msgs.WM_PAINT:
                    if (this.mParsing) {
                        return;
                    }
                    if (!mMono || !this.FindForm().ContainsFocus) this.Focus();
                    base.WndProc(ref m);
                    return;
                case (int) Win32.Msgs.WM_KEYDOWN:
                    // Insert is swallowed, so the control stays in insert mode.
                    if ((Keys)(int)m.WParam == Keys.Insert) {
                        return;
                    }

                    // While the completion list is visible, navigation keys move its selection and
                    // return without reaching the base control, so the caret stays where it is.
                    if (this.mAutoCompleteShown) {
                        Keys key = (Keys)(int)m.WParam;
                        
                        switch (key)
                        {
                            case Keys.Back:
                                // Backspace over '(' closes the list. Otherwise the character is
                                // deleted first and the selection is recomputed with
                                // hide-if-empty, so deleting the whole word closes the list.
                                this.mIgnoreLostFocus = true;
                                if (this.SelectionStart > 0) {
                                    if (this.Text[this.SelectionStart - 1] == '(') {
                                        this.HideAutoCompleteForm();
                                        base.WndProc(ref m);
                                        this.Focus();
                                        this.mIgnoreLostFocus = false;
                                        return;
                                    }

                                    base.WndProc(ref m);
                                    this.SetBestSelectedAutoCompleteItem(true);
                                    // Each WM_PAINT sent to the parent makes it repaint.
                                    Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                                    this.Focus();
                                    this.mIgnoreLostFocus = false;
                                    return;
                                }
                                this.HideAutoCompleteForm();
                                base.WndProc(ref m);
                                this.Focus();
                                this.mIgnoreLostFocus = false;
                                return;
                            case Keys.Tab:
                            case Keys.Return:
                                // With an item selected, Tab or Return inserts it and re-renders
                                // without passing the key on. With nothing selected, the list
                                // closes and the key goes on to the handling below.
                                this.mIgnoreLostFocus = true;
                                if (this.mAutoCompleteForm.IsSelected()) {
                                    this.AcceptAutoCompleteItem();
                                    this.OnTextChanged(null);
                                    this.mIgnoreLostFocus = false;
                                    this.mReturnDone = key == Keys.Return;
                                    return;
                                }
                                this.HideAutoCompleteForm();
                                this.mIgnoreLostFocus = false;
                                break;
                            case Keys.Down:
                                this.mIgnoreLostFocus = true;
                                // Down, PageDown, Up, PageUp, Home and End move the list
                                // selection, and focus is handed back to the editor afterwards.
                                this.mAutoCompleteForm.KeyDownArrow();
                                this.Focus();
                                this.mIgnoreLostFocus = false;
                                return;
                            case Keys.PageDown:
                                this.mIgnoreLostFocus = true;
                                this.mAutoCompleteForm.KeyPageDown();
                                this.Focus();
                                this.mIgnoreLostFocus = false;
                                return;
                            case Keys.Up:
                                this.mIgnoreLostFocus = true;
                                this.mAutoCompleteForm.KeyUpArrow();
                                this.Focus();
                                this.mIgnoreLostFocus = false;
                                return;
                            case Keys.PageUp:
                                this.mIgnoreLostFocus = true;
                                this.mAutoCompleteForm.KeyPageUp();
                                this.Focus();
                                this.mIgnoreLostFocus = false;
                                return;
                            case Keys.Home:
                                this.mIgnoreLostFocus = true;
                                this.mAutoCompleteForm.KeyHome();
                                this.Focus();
                                this.mIgnoreLostFocus = false;
                                return;
                            case Keys.End:
                                this.mIgnoreLostFocus = true;
                                this.mAutoCompleteForm.KeyEnd();
                                this.Focus();
                                this.mIgnoreLostFocus = false;
                                return;
                            case Keys.Escape:
                                // Escape closes the list and is not passed on.
                                this.mIgnoreLostFocus = true;
                                this.HideAutoCompleteForm();
                                this.mIgnoreLostFocus = false;
                                return;
                        }

                        // Typing the indent characters or the 9 key (which gives '(' with Shift on
                        // common layouts) first accepts the selected item, or closes the list, and
                        // then goes on to normal handling. WParam is compared with the characters'
                        // numeric values here.
                        if (((int)m.WParam == this.SpacesAdd) || ((int)m.WParam == this.SpacesRemove) || (key == Keys.D9)) {
                            this.mIgnoreLostFocus = true;
                            if (this.mAutoCompleteForm.IsSelected())
                                this.AcceptAutoCompleteItem();
                            else
                                this.HideAutoCompleteForm();
                            this.mIgnoreLostFocus = false;
                        }
                    }

                    // While the help popup is visible, navigation keys close it. Moving or
                    // deleting across '(' or ')' closes it as well, and crossing a ',' recomputes
                    // which parameter is highlighted.
                    if (this.mAutoHelperShown) {
                        // Ctrl+Right forces the completion list open.
                        if ((Keys)(int)m.WParam == Keys.Right && ((ModifierKeys & Keys.Control) == Keys.Control || (ModifierKeys & Keys.LMenu) == Keys.LMenu)) {
                            this.CompleteWord(true);
                        } else {
                            Keys key = (Keys)(int)m.WParam;

                            switch (key)
                            {
                                case Keys.Escape:
                                case Keys.PageUp:
                                case Keys.PageDown:
                                case Keys.End:
                                case Keys.Home:
                                case Keys.Up:
                                case Keys.Down:
                                    this.HideAutoHelperForm();
                                    base.WndProc(ref m);
                                    Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                                    return;
                                case Keys.Back:
                                case Keys.Left:
                                    // Looks at the character before the caret ahead of the base
                                    // handling, that is the one about to be crossed or deleted.
                                    if (this.SelectionStart > 0) {
                                        if (this.Text[this.SelectionStart - 1] == '(') {
                                            base.WndProc(ref m);
                                            this.HideAutoHelperForm();
                                            Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                                            return;
                                        } else if (this.Text[this.SelectionStart - 1] == ',') {
                                            base.WndProc(ref m);
                                            // The base control has already moved the caret across
                                            // the comma, so the parameter count is taken at the
                                            // new position. If no description is found, the popup
                                            // is left as it was.
                                            if (this.SetAutoHelperText()) {
                                                this.mIgnoreLostFocus = true;
                                                this.mAutoHelper.Visible = true;
                                                this.mAutoHelperShown = true;
                                                this.Focus();
                                                this.mIgnoreLostFocus = false;
                                                this.mAutoHelper.BackColor = Color.Aquamarine;
                                                this.mAutoHelper.Update();
                                                this.SetAutoHelperSize();
                                            }
                                            return;
                                        }
                                    }
                                    base.WndProc(ref m);
                                    return;
                                case Keys.Right:
                                    // Right looks at the character after the caret, the mirror
                                    // image of Back and Left.
                                    if (this.SelectionStart < this.Text.Length) {
                                        if (this.Text[this.SelectionStart] == ')') {
                                            base.WndProc(ref m);
                                            this.HideAutoHelperForm();
                                            Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                                            return;
                                        } else if (this.Text[this.SelectionStart] == ',') {
                                            base.WndProc(ref m);
                                            if (this.SetAutoHelperText()) {
                                                this.mIgnoreLostFocus = true;
                                                this.mAutoHelper.Visible = true;
                                                this.mAutoHelperShown = true;
                                                this.Focus();
                                                this.mIgnoreLostFocus = false;
                                                this.mAutoHelper.BackColor = Color.Aquamarine;
                                                this.mAutoHelper.Update();
                                                this.SetAutoHelperSize();
                                            }
                                            return;
                                        }
                                    }
                                    base.WndProc(ref m);
                                    return;
                            }
                        }
                    }

                    // Ctrl+Right forces the completion list open. Ctrl+Z without Alt or Shift and
                    // Ctrl+Y go to this class's own Undo and Redo instead of the base control's
                    // undo.
                    if ((Keys)(int)m.WParam == Keys.Right && ((ModifierKeys & Keys.Control) == Keys.Control || (ModifierKeys & Keys.LMenu) == Keys.LMenu)) {
                        this.CompleteWord(true);
                        Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                        return;
                    } else if ((Keys)(int)m.WParam == Keys.Z && (ModifierKeys & Keys.Control) == Keys.Control && (ModifierKeys & Keys.Alt) != Keys.Alt && (ModifierKeys & Keys.Shift) != Keys.Shift) {
						this.Undo();
						Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
						return;
					} else if ((Keys)(int)m.WParam == Keys.Y && (ModifierKeys & Keys.Control) == Keys.Control) {
						this.Redo();
						Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
						return;
					} else if ((Keys)(int) m.WParam == Keys.Tab && mMono) {
                        // Mono's text box puts its own '\t' in on WM_KEYDOWN, so Tab is not passed on
                        // there: the WM_CHAR 9 case indents with spaces, as it does after Windows' RichEdit.
                        return;
					} else if ((Keys)(int) m.WParam == Keys.Back) {
                        // Backspace inside leading spaces removes up to SpacesPerTab spaces at
                        // once. With SpacesPerTab 4 and the caret after 6 leading spaces, 2 spaces
                        // are left and the caret moves 4 back; with 3 spaces, all 3 go.
                        if (this.Text.Length == 0) {
                            return;
                        }
                        text = this.Lines[this.CurrentLineIndex()];
                        spacesBefore = this.SelectionStart - this.GetFirstCharIndexOfCurrentLine();

                        if (text.Length > 0 && spacesBefore > 0) {
                            // Only when the text before the caret on this line is all spaces.
                            if (text.Substring(0, spacesBefore).TrimStart(' ') == "") {
                                currCI = this.SelectionStart;

                                Win32.LockWindowUpdate(this.Handle);

                                // Because mParsing is set, the SelectedText change below neither
                                // renders nor records an undo snapshot.
                                this.mParsing = true;
                                this.SelectionStart = this.GetFirstCharIndexOfCurrentLine();
                                this.SelectionLength = currCI - this.GetFirstCharIndexOfCurrentLine();

                                text = this.SelectedText;
                                if (text.Length > this.SpacesPerTab) {
                                    text = text.Substring(this.SpacesPerTab);
                                    currCI -= this.SpacesPerTab;
                                } else {
                                    currCI -= text.Length;
                                    text = "";
                                }

                                this.SelectedText = text;

                                this.SelectionStart = currCI;
                                this.SelectionLength = 0;

                                this.mParsing = false;

                                Win32.LockWindowUpdate(IntPtr.Zero);
                                // The matching WM_CHAR 8 is dropped later, so no further character
                                // is deleted.
                                this.mBackspaceDone = true;
                                return;
                            }
                        }
                    }
                    break;
                case (int) Win32.Msgs.WM_KEYUP:
                    // After caret movement the parent is asked to repaint.
                    if (((Keys)(int) m.WParam == Keys.Up) || ((Keys)(int) m.WParam == Keys.Down) || ((Keys)(int) m.WParam == Keys.PageUp) || ((Keys)(int) m.WParam == Keys.PageDown) || ((Keys)(int) m.WParam == Keys.Left) || ((Keys)(int) m.WParam == Keys.Right))
                        Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                    break;
                case (int) Win32.Msgs.WM_CHAR:
                    // The backspace that took an indent away on WM_KEYDOWN is not passed on: Mono's text
                    // box would delete one more character on its WM_CHAR, which Windows' RichEdit ignores.
                    if ((int) m.WParam == 8 && this.mBackspaceDone) {
                        this.mBackspaceDone = false;
                        return;
                    }
                    // Nor is the Return that accepted a completion: Mono's text box would put a line break in.
                    if ((int) m.WParam == 13 && this.mReturnDone) {
                        this.mReturnDone = false;
                        return;
                    }
                    if (this.mAutoCompleteShown) {
                        // A typed separator completes the word with the selected item, if any, and
                        // closes the list; the separator itself is then inserted normally.
                        if (this.mSeperators.Contains((char) (int) m.WParam)) {
                            if (this.mAutoCompleteForm.SelectedItem != null) {
                                this.AcceptAutoCompleteItem();
                            }

                            this.HideAutoCompleteForm();
                        }
                    }

                    if (this.mAutoHelperShown) {
                        switch ((char) (int) m.WParam)
                        {
                            case ')':
                                this.HideAutoHelperForm();
                                base.WndProc(ref m);
                                Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                                return;
                            case '(':
                                // A nested '(' recomputes the help text for the innermost call
                                // before the character is inserted.
                                this.SetAutoHelperText();
                                this.SetAutoHelperSize();
                                break;
                        }
                    }

                    if ((int) m.WParam == 13)
                    {
                        // Windows' RichEdit has put the line break in on WM_KEYDOWN already. Mono's
                        // text box puts it in on this WM_CHAR, so there it is passed on first.
                        bool bBreakHere = mMono;
                        if (bBreakHere) base.WndProc(ref m);
                        // Auto-indent runs only when the caret is at column 0 of a line after the
                        // first, that is straight after a line break, so a previous line exists.
                        if (this.mSpacing && this.CurrentColumn() == 0 && this.CurrentLineNumber() > 1)
                        {
                            lineIndex = this.GetLineFromCharIndex(this.CurrentCharacter());
                            lastLine = this.Lines[lineIndex - 1];
                            currLine = this.Lines[lineIndex];

                            lineStart = this.GetFirstCharIndexFromLine(lineIndex);
                            lineEnd = lineStart + currLine.Length;

                            if (currLine.Length > 0) {
                                currLine = currLine.TrimStart(' ');
                            }

                            spacesBefore = 0;
                            if (lastLine.Length > 0) {
                                // spacesBefore counts the previous line's leading spaces; if the
                                // line is all spaces, it equals the line length and the scan for
                                // indent characters is skipped.
                                for (int linesLen = lastLine.Length; spacesBefore < linesLen; spacesBefore++) {
                                    if (lastLine[spacesBefore] != ' ') {
                                        break;
                                    }
                                }

                                if (spacesBefore < lastLine.Length) {
                                    // Each SpacesAdd in the previous line adds SpacesPerTab, and a
                                    // SpacesRemove subtracts it only after an add was seen in that
                                    // line. With SpacesPerTab 4: "  if (x) {" gives 2 + 4 = 6, "
                                    // {}" gives 2, and "  }" gives 2.
                                    bool add = false;
                                    for (int i = 0; i < lastLine.Length; i++) {
                                        if (lastLine[i] == this.mSpacesAdd) {
                                            spacesBefore += this.mSpacesPerTab;
                                            add = true;
                                        } else if (lastLine[i] == this.mSpacesRemove) {
                                            if (add) spacesBefore -= this.SpacesPerTab;
                                        }
                                    }
                                }
                            }
                            // Text that moved down when the line was broken mid-line can also
                            // lower the indent: a net negative count of adds and removes in it is
                            // subtracted. For example, "}" subtracts 4.
                            if (currLine.Length > 0) {
                                int currLineLen = currLine.Length;
                                int currSpacesBefore = 0;
                                for (int i = 0; i < currLineLen; i++) {
                                    if (currLine[i] == mSpacesRemove) currSpacesBefore -= SpacesPerTab; else
                                        if (currLine[i] == mSpacesAdd) currSpacesBefore += SpacesPerTab;
                                }

                                if (currSpacesBefore < 0) spacesBefore += currSpacesBefore;
                            }

                            // Clamped at 0 so a negative level yields no indent rather than an
                            // exception.
                            editString = new String(' ', Math.Max(0, spacesBefore));

                            Win32.LockWindowUpdate(this.Handle);

                            this.mParsing = true;
                            // The new line is replaced by the indent plus its trimmed text, and
                            // the caret goes right after the indent.
                            this.SelectionStart = lineStart;
                            this.SelectionLength = lineEnd - lineStart;
                            this.SelectedText = editString + currLine;
                            this.mParsing = false;

                            Win32.LockWindowUpdate(IntPtr.Zero);

                            this.SelectionStart = lineStart + editString.Length;
                            return;
                        }
                        // On Mono the break was already passed on above, so returning avoids
                        // passing it a second time.
                        if (bBreakHere) return;
                    }
                    else if ((int) m.WParam == 9)
                    {
                        // Tab inserts SpacesPerTab spaces instead of a tab character. If the
                        // selection holds non-space text, the selection is collapsed, the spaces
                        // go at its start, and the original range is reselected shifted by
                        // SpacesPerTab.
                        int currSelStart = this.SelectionStart;
                        int currSelLength = this.SelectionLength;
                        text = this.SelectedText.TrimStart(' ');

                        if (text != "") this.SelectionLength = 0; else currSelLength = 0;

                        editString = new String(' ', this.SpacesPerTab);

                        Win32.LockWindowUpdate(this.Handle);
                        this.mParsing = true;
                        this.SelectedText = editString;

                        this.SelectionStart = currSelStart + this.SpacesPerTab;
                        this.SelectionLength = currSelLength;
                        // A multi-line selection gets the spaces after each '\n' too, indenting
                        // each of its lines. For example, with 4 spaces, "a\nb" becomes "    a\n
                        // b". The selection then runs from the original start to the end of the
                        // replaced text.
                        if (this.SelectedText.IndexOf("\n") >= 0) {
                            this.SelectedText = this.SelectedText.Replace("\n", "\n" + editString);
                            this.mParsing = false;
                            Win32.LockWindowUpdate(IntPtr.Zero);
                            OnTextChanged(null);
                            int currSelEnd = this.SelectionStart;
                            this.SelectionStart = currSelStart;
                            this.SelectionLength = currSelEnd - this.SelectionStart;
                        }
                        else {
                            this.mParsing = false;
                            Win32.LockWindowUpdate(IntPtr.Zero);
                            OnTextChanged(null);
                        }
                        return;
                    }
                    else if ((int) m.WParam == this.mSpacesRemove)
                    {
                        if (this.mSpacing)
                        {
                            if (this.CurrentLineNumber() > 1)
                            {
                                // First do the base.WndProc
                                base.WndProc(ref m);

                                // currCI is the index of the character just inserted by the base
                                // call above.
                                currCI = this.CurrentCharacter() - 1;

                                int ci = currCI;
                                int countLevel = 0;
                                int selectIteratorEnd = currCI + 1;
                                // Walks back from the typed character: it counts +1 for itself and
                                // -1 at each opener, and stops when the count reaches 0, at the
                                // matching opener. If nothing balances, the walk ends at index 0
                                // and the first line's indentation is used.
                                while (ci > 0) {
                                    if (this.Text[ci] == this.mSpacesAdd) countLevel--;
                                    else if (this.Text[ci] == this.mSpacesRemove) countLevel++;
                                    if (countLevel == 0) break;

                                    ci--;
                                }

                                int indentationPreviousLevel = 0;

                                string openingLine = this.Lines[this.GetLineFromCharIndex(ci)];

                                if (openingLine.Length > 0) {
                                    indentationPreviousLevel = openingLine.Length - openingLine.TrimStart(' ').Length;
                                }

                                lineIndex = this.GetLineFromCharIndex(currCI);
                                currLine = this.Lines[lineIndex];
                                // The caret target keeps its distance from the line end: start at
                                // the caret, subtract the old line length, then add the trimmed
                                // length and the new indent. For a caret at the line end, "
                                // }" under an opener with 4 spaces becomes "    }" with the caret
                                // after it.
                                selectIteratorEnd -= currLine.Length;
                                currLine = currLine.TrimStart(' ');
                                selectIteratorEnd += currLine.Length;

                                string indentation = new String(' ', indentationPreviousLevel);
                                selectIteratorEnd += indentationPreviousLevel;

                                string left = this.Text.Substring(0, this.GetFirstCharIndexFromLine(lineIndex));
                                string right = "";

                                if (this.Lines.Length > lineIndex + 1) {
                                    // right starts one character before the next line, so it keeps
                                    // the '\n' that ends the current line.
                                    right = this.Text.Substring(this.GetFirstCharIndexFromLine(this.GetLineFromCharIndex(currCI) + 1) - 1);
                                }

                                Win32.LockWindowUpdate(this.Handle);

                                this.mParsing = true;
                                // The whole text is rebuilt under mParsing, then OnTextChanged
                                // renders and records the snapshot once.
                                this.Text = left + indentation + currLine + right;
                                this.SelectionStart = selectIteratorEnd;

                                Win32.LockWindowUpdate(IntPtr.Zero);

                                this.mParsing = false;
                                OnTextChanged(null);

                                return;
                            }
                        }
                    }
                    else if (((int) m.WParam >= 97 && (int) m.WParam <= 122) || ((int) m.WParam >= 65 && (int) m.WParam <= 90) || ((int) m.WParam == 46))
                    {
                        if (this.mAutoCompleteAutomaticShown)
                        {
                            currCI = this.CurrentCharacter();
                            if (currCI > 0)
                            {
                                // The character is inserted first, so the text examined below
                                // already holds it.
                                base.WndProc(ref m);

                                if ((int) m.WParam == 46)
                                {
                                    // '.' with intelligent completion: takes the expression from
                                    // the last special separator to just before the dot, removes
                                    // spaces and newlines, and splits it at separators. If its
                                    // last word is a completion token, the list shows the members
                                    // recorded under that entry's structure name.
                                    if (!this.mAutoCompleteInteligent) return;
                                    int spaceLastCharIndex, spaceNextCharIndex;
                                    if (this.separators != null) {
                                        spaceLastCharIndex = this.Text.LastIndexOfAny(this.separators, currCI - 1) + 1;
                                        spaceNextCharIndex = this.Text.IndexOfAny(this.separators, currCI);
                                    } else {
                                        spaceLastCharIndex = 0;
                                        spaceNextCharIndex = this.Text.Length;
                                    }
                                    if (spaceNextCharIndex < 0) spaceNextCharIndex = this.Text.Length;

                                    if (spaceNextCharIndex - spaceLastCharIndex > 0) {
                                        int separatorLastCharIndex = this.Text.LastIndexOfAny(this.SpecialSeparators.GetAsCharArray(), Math.Min(currCI, this.Text.Length - 1));
                                        if (separatorLastCharIndex >= 0) text = this.Text.Substring(separatorLastCharIndex, currCI - separatorLastCharIndex);
                                        else text = this.Text.Substring(0, currCI);

                                        string tokens = text.Replace(" ", "").Replace("\n", "");
                                        string[] words = tokens.Split(this.separators);

                                        foreach (SpecialACTextDescriptor ad in this.mSpecialAutoCompleteDescriptors) {
                                            if (ad.Token == words[words.Length - 1]) {
                                                this.CompleteWord(true, ad.NameOfStructure);
                                                return;
                                            }
                                        }
                                    }
                                }

                                // Otherwise the word around the new character is measured. A
                                // length of 1 means a new word has just started, and the list is
                                // chosen from the text before it.
                                int spaceLastCharIndex2, spaceNextCharIndex2;
                                if (this.separators != null) {
                                    spaceLastCharIndex2 = this.Text.LastIndexOfAny(this.separators, currCI) + 1;
                                    spaceNextCharIndex2 = this.Text.IndexOfAny(this.separators, currCI);
                                } else {
                                    spaceLastCharIndex2 = 0;
                                    spaceNextCharIndex2 = this.Text.Length;
                                }
                                if (spaceNextCharIndex2 < 0) spaceNextCharIndex2 = this.Text.Length;

                                if (spaceNextCharIndex2 - spaceLastCharIndex2 == 1)
                                {
                                    int separatorLastCharIndex = this.Text.LastIndexOfAny(this.SpecialSeparators.GetAsCharArray(), Math.Min(currCI, this.Text.Length - 1));
                                    if (separatorLastCharIndex >= 0) text = this.Text.Substring(separatorLastCharIndex, currCI - separatorLastCharIndex);
                                    else text = this.Text.Substring(0, currCI);

                                    string tokens = text.Replace(" ", "").Replace("\n", "");
                                    // Text that is empty or ends with ';' is at a statement start:
                                    // everything except Constants and TypesOfStructure is offered.
                                    if (tokens == "")
                                    {
                                        this.CompleteWordExcluding(true, new GroupsOfText[] { GroupsOfText.Constants, GroupsOfText.TypesOfStructure });
                                    } else if (tokens[tokens.Length - 1] == ';')
                                    {
                                        this.CompleteWordExcluding(true, new GroupsOfText[] { GroupsOfText.Constants, GroupsOfText.TypesOfStructure });
                                    } else if (tokens[tokens.Length - 1] == '.')
                                    {
                                        string[] words = tokens.Split(this.separators);
                                        this.CompleteWord(true, words[words.Length - 1]);
                                    } else if (this.SpecialSeparators.Contains(tokens[tokens.Length - 1])) {
                                        // Text that ends with a special separator offers
                                        // everything except structure members.
                                        this.CompleteWordExcluding(true, GroupsOfText.TypesOfStructure);
                                    } else
                                    {
                                        string[] words = text.Split(this.separators);
                                        // If the nearest preceding word is a Types or
                                        // TypeStructure token, a new name is being declared, so no
                                        // list is shown.
                                        for (int i = words.Length - 1; i >= 0; i--)
                                        {
                                            if (words[i] != "")
                                            {
                                                foreach (SpecialACTextDescriptor ad in this.mSpecialAutoCompleteDescriptors) {
                                                    if (ad.Group == GroupsOfText.Types || ad.Group == GroupsOfText.TypeStructure) {
                                                        if (ad.Token == words[i]) return;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                        this.CompleteWord(true);
                                    }
                                } else
                                {
                                    // Longer words: CompleteWord opens the list if it is hidden,
                                    // or else only re-selects the best item.
                                    this.CompleteWord(true);
                                }
                                Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                                return;
                            } else if (this.Text.Length == 1)
                            {
                                if (this.mAutoCompleteInteligent)
                                    this.CompleteWord(true, new GroupsOfText[] { GroupsOfText.Types, GroupsOfText.TypeStructure });
                                else
                                    this.CompleteWord(true);
                            }
                            else
                            {
                                // Empty text or caret at 0 in longer text: the character is
                                // inserted and a list of types is offered.
                                base.WndProc(ref m);

                                if (this.Text.Length > 0)
                                {
									if (this.mAutoCompleteInteligent)
										this.CompleteWord(true, new GroupsOfText[] { GroupsOfText.Types, GroupsOfText.TypeStructure });
									else
										this.CompleteWord(true);
                                }

                                Win32.SendMessage(this.Parent.Handle, (int) Win32.Msgs.WM_PAINT, 0, IntPtr.Zero);
                                return;
                            }
                        }
                    }
                    else if (((int) m.WParam == 40) || ((int) m.WParam == 44))
                    {
                        // '(' or ',' is inserted first, then the help popup shows the function
                        // description with the current parameter highlighted, if one is found.
                        if (this.mAutomaticHelp)
                        {
                            base.WndProc(ref m);
                            if (this.SetAutoHelperText())
                            {
                                this.mIgnoreLostFocus = true;
                                this.mAutoHelper.Visible = true;
                                this.mAutoHelperShown = true;
                                this.Focus();
                                this.mIgnoreLostFocus = false;
                                this.mAutoHelper.BackColor = Color.Aquamarine;
                                this.mAutoHelper.Update();
                                this.SetAutoHelperSize();
                            }
                            return;
                        }
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        public int CountLines() {
            // Length of the Lines array, so an empty text counts as zero lines.
            return this.Lines.GetLength(0);
        }

        public int CurrentLineNumber() {
            // 1-based, unlike CurrentLineIndex.
            return this.GetLineFromCharIndex(this.SelectionStart) + 1;
        }

        public int CurrentLineIndex() {
            return this.GetLineFromCharIndex(this.SelectionStart);
        }

        public long CountCharacters() {
            return this.Text.Length;
        }

        public int CurrentCharacter() {
            return this.SelectionStart;
        }

        public int CurrentColumn() {
            // 0-based column of the caret on its line.
            return this.SelectionStart - this.GetFirstCharIndexOfCurrentLine();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Hands the editor's window handle to the completion form. The help popup hides unless
            // focus is being moved deliberately by this class.
            this.mAutoCompleteForm.MainHandle = this.Handle;
			if (!this.mIgnoreLostFocus) {
				this.HideAutoHelperForm();
			}
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Finds out if the undo ops are available.
        /// </summary>
        public bool CanUndo {
            // Shadows the base CanUndo with this class's snapshot history.
            get { return mUndoList.Count > 0; }
        }

        /// <summary>
        /// Finds out if redo ops are available.
        /// </summary>
		public bool CanRedo {
			get { return mRedoStack.Count > 0; }
		}

        private void LimitUndo() {
            // Removes from the end, where the oldest snapshots are. For example, with a limit of
            // 400 and 401 entries, index 400 is removed.
            while (mUndoList.Count > mMaxUndoRedoSteps)
	            mUndoList.RemoveAt(mMaxUndoRedoSteps);
        }

        /// <summary>
        /// Does the undo operation.
        /// </summary>
        public void Undo() {
            // Pushes the current state for redo and restores the newest undo snapshot. Text is
            // assigned under mParsing so no snapshot is taken. mLastInfo becomes the restored
            // state, so the next edit records it. OnTextRefresh then re-colours the text without a
            // new snapshot.
            if (CanUndo == false)
                return;
            mParsing = true;

			Win32.LockWindowUpdate(this.Handle);
            mIsUndo = true;
            mRedoStack.Push(new UndoRedoInfo(this.Text, this.GetScrollPos(), this.SelectionStart));
            UndoRedoInfo info = (UndoRedoInfo) mUndoList[0];
            mUndoList.RemoveAt(0);
            this.Text = info.Text;
			this.SelectionStart = info.CursorLocation;
            this.mLastInfo = info;
            mIsUndo = false;
            this.mParsing = false;
            this.SetScrollPos(info.ScrollPos);
			Win32.LockWindowUpdate(IntPtr.Zero);
			this.Invalidate();
			OnTextRefresh();
			this.Modified = true;
        }

        /// <summary>
        /// Does the redo operation.
        /// </summary>
        public void Redo() {
            // The mirror image of Undo: the current state goes to the front of the undo list,
            // trimmed by LimitUndo, and the newest redo snapshot is restored and re-rendered.
            if (CanRedo == false)
            return;

            this.mParsing = true;
            Win32.LockWindowUpdate(this.Handle);
            this.mIsUndo = true;
            this.mUndoList.Insert(0, new UndoRedoInfo(this.Text, this.GetScrollPos(), this.SelectionStart));
			this.LimitUndo();
            UndoRedoInfo info = (UndoRedoInfo) mRedoStack.Pop();
            this.Text = info.Text;
			this.SelectionStart = info.CursorLocation;
            this.mLastInfo = info;
            this.mIsUndo = false;
            this.mParsing = false;
            this.SetScrollPos(info.ScrollPos);

			Win32.LockWindowUpdate(IntPtr.Zero);
			this.Invalidate();
			OnTextRefresh();
			this.Modified = true;
        }

		private void SetAutoHelperSize() {
			// Sizes the help popup from its longest line and line count; see the overload below
			// for the arithmetic.
			int maxLineLen = 0;
			string lines = mAutoHelper.description.Text;
			string[] lin = lines.Split('\n');
			for (int i = 0; i < lin.Length; i++) {
				if (maxLineLen < lin[i].Length) maxLineLen = lin[i].Length;
			}
			this.SetAutoHelperSize(maxLineLen, lin.Length);

		}

        private void SetAutoHelperSize(int iTextLen, int iTextRows) {
            // Positions the popup 15 px left of the caret and twice the font size plus 2 below it.
            // Size is per character: a description with 2 lines, the longest 8 characters, at font
            // size 10 gives a width of 8 × 10 × 0.75 = 60 and a height of 2 × 10 × 1.67 = 33.
            Point pointMaxCurrentCharIndex = this.GetPositionFromCharIndex(this.SelectionStart);

            Point parentPoint = new Point(this.PointToScreen(pointMaxCurrentCharIndex).X - 15, (int) (this.PointToScreen(pointMaxCurrentCharIndex).Y + this.Font.Size * 2 + 2));

            this.mAutoHelper.Top = parentPoint.Y;
            this.mAutoHelper.Left = parentPoint.X;
            this.mAutoHelper.Width = Convert.ToInt32(iTextLen * this.Font.Size * 0.75);
            this.mAutoHelper.Height = (int) (iTextRows * this.Font.Size * 1.67);
        }

        private void HideAutoHelperForm()
        {
            this.mAutoHelper.Visible = false;
            this.mAutoHelperShown = false;
        }

        private bool SetAutoHelperText() {
            // Uses the text before the caret. The last '(' must be at index 1 or later, so a name
            // can precede it; otherwise there is no help.
            string text = this.Text.Substring(0, this.SelectionStart);
            int openBracketPosition = text.LastIndexOf('(');
            if (openBracketPosition < 1) return false;

			string justParameters = text.Substring(openBracketPosition);
			int parameterIndex = 0;
			if (justParameters != "") {
				// The parameter index is the number of commas after that '('. For example, "f(a,
				// b, " gives 2.
				parameterIndex = justParameters.Length - justParameters.Replace(",", "").Length;
			}

            text = text.Substring(0, openBracketPosition);
            // The function name is the last non-empty piece before '('. Before the first render
            // separators is null, and Split then breaks at white space.
            string[] words = this.mCaseSesitive ? text.Split(this.separators) : text.ToUpper().Split(this.separators);
            string word = "";

            for (int i = words.Length - 1; i >= 0; i--) {
                word = words[i];
                if (word.Length != 0) break;
            }

            text = GetFunctionDescription(word);
            if (text == "") return false;
            
            // Wraps the parameterIndex-th parameter of the usage text in markers. Trace for usage
            // "F(X, Y)" with index 1: '(' is at 1 and ')' at 6. The comma at 3 sets endOfCharPos
            // to 4. No comma follows, so the end is ')', and the text becomes "F(X,▐►  Y ◄▌)".
            // With more commas typed than parameters, the usage is shown without markers.
            int iBracketPosition = text.IndexOf('(');

            if (iBracketPosition >= 0) {
                int cpCloseBracketPos = text.IndexOf(')', iBracketPosition + 1);
				int endOfCharPos = iBracketPosition + 1;
				if (cpCloseBracketPos >= 0) {
					while (parameterIndex > 0) {
						iBracketPosition = text.IndexOf(',', endOfCharPos);
						if (iBracketPosition < 0) {
							this.mAutoHelper.description.Text = text;
							return true;
						}
						parameterIndex--;
						endOfCharPos = iBracketPosition + 1;
					}
					if (iBracketPosition <= cpCloseBracketPos) {
						string prefix = text.Substring(0, endOfCharPos);
						iBracketPosition = text.IndexOf(',', endOfCharPos);
						if (iBracketPosition < 0 && cpCloseBracketPos > 0) iBracketPosition = cpCloseBracketPos;
						if (iBracketPosition <= cpCloseBracketPos) {
							// An empty parameter, where the end equals the start, gets no markers.
							text = prefix + (iBracketPosition == endOfCharPos ? "" : "▐► ") + text.Substring(endOfCharPos, iBracketPosition - endOfCharPos) + (iBracketPosition == endOfCharPos ? "" : " ◄▌") + text.Substring(iBracketPosition);
						} else {
							text = prefix + (cpCloseBracketPos == endOfCharPos ? "" : "▐► ") + text.Substring(endOfCharPos, cpCloseBracketPos - endOfCharPos) + (cpCloseBracketPos == endOfCharPos ? "" : " ◄▌") + text.Substring(cpCloseBracketPos);
						}
					}
				}
            }
            
            this.mAutoHelper.description.Text = text;
            return true;
        }

        private bool IsDescriptor(string sValue)
        {
            foreach (FunctionDescriptor fd in this.mFunctionDescriptorCollection)
            {
                if (fd.Name == sValue) return true;
            }
            return false;
        }

        private string GetFunctionDescription(string sValue)
        {
            foreach (FunctionDescriptor fd in this.mFunctionDescriptorCollection)
            {
                // Usage line, then the help text in angle brackets on the next line. An empty
                // string means not found, and SetAutoHelperText relies on that.
                if (fd.Name == sValue) return fd.FunctionUsage + "\n< " + fd.HelpText + " >";
            }
            return "";
        }

        public void AutoCompleteAddItem(string value) {
            this.mAutoCompleteForm.InsertItem(value);
        }

        public void AutoCompleteFillItems()
        {
            // Appends every completion token without clearing the list first; the ShowAutoComplete
            // overloads clear it before calling. The collection is also handed to the form.
            foreach (SpecialACTextDescriptor acTextDescriptor in this.mSpecialAutoCompleteDescriptors) {
                this.mAutoCompleteForm.InsertItem(acTextDescriptor.Token);
            }
            this.mAutoCompleteForm.mSpecialTextDescriptorCollectoin = this.SpecialAutoCompleteDescriptors;
        }

		public void AutoCompleteFillItems(bool AutoShown)
		{
			// This overload also sets AutomaticComplete, so a call through
			// ShowAutoComplete(refresh, closeTokens) changes that setting as well.
			AutoCompleteFillItems();
			AutomaticComplete = AutoShown;
		}

        public void AutoCompleteFillItems(string structureName) {
            if (this.mAutoCompleteInteligent) {
                // Offers the TypesOfStructure entries recorded under structureName, that is the
                // members of one structure.
                foreach (SpecialACTextDescriptor acTextDescriptor in this.mSpecialAutoCompleteDescriptors) {
                    if (acTextDescriptor.Group == GroupsOfText.TypesOfStructure) {
                        if (acTextDescriptor.NameOfStructure == structureName) {
                            this.mAutoCompleteForm.InsertItem(acTextDescriptor.Token);
                        }
                    }
                }
                this.mAutoCompleteForm.mSpecialTextDescriptorCollectoin = this.mSpecialAutoCompleteDescriptors;
            } else this.AutoCompleteFillItems();
        }

        public void AutoCompleteFillItems(GroupsOfText gotGroup) {
            if (this.mAutoCompleteInteligent)
            {
                foreach (SpecialACTextDescriptor acTextDescriptor in this.mSpecialAutoCompleteDescriptors)
                {
                    if (acTextDescriptor.Group == gotGroup)
                    {
                        this.mAutoCompleteForm.InsertItem(acTextDescriptor.Token);
                    }
                }
                this.mAutoCompleteForm.mSpecialTextDescriptorCollectoin = this.mSpecialAutoCompleteDescriptors;
            }
            else this.AutoCompleteFillItems();
        }
		public void AutoCompleteFillItems(GroupsOfText gotGroup, bool AutoShown)
		{
			AutoCompleteFillItems(gotGroup);
			AutomaticComplete = AutoShown;
		}

        public void AutoCompleteFillItems(bool CloseTokens, GroupsOfText[] gotGroups)
        {
            if (this.mAutoCompleteInteligent)
            {
                foreach (SpecialACTextDescriptor acTextDescriptor in this.mSpecialAutoCompleteDescriptors)
                {
                    // An entry is added once even if its group appears twice in gotGroups, because
                    // of the break.
                    foreach (GroupsOfText gotGroup in gotGroups) {
                        if (acTextDescriptor.Group == gotGroup) {
                            this.mAutoCompleteForm.InsertItem(acTextDescriptor.Token);
                            break;
                        }                        
                    }
                }
                this.mAutoCompleteForm.mSpecialTextDescriptorCollectoin = this.mSpecialAutoCompleteDescriptors;
            }
            else this.AutoCompleteFillItems();
        }

        public void AutoCompleteFillItemsExcluding(GroupsOfText gotGroup)
        {
            if (this.mAutoCompleteInteligent)
            {
                foreach (SpecialACTextDescriptor acTextDescriptor in this.mSpecialAutoCompleteDescriptors)
                {
                    // Offers every entry outside the given group.
                    if (acTextDescriptor.Group != gotGroup)
                    {
                        this.mAutoCompleteForm.InsertItem(acTextDescriptor.Token);
                    }
                }
                this.mAutoCompleteForm.mSpecialTextDescriptorCollectoin = this.mSpecialAutoCompleteDescriptors;
            }
            else this.AutoCompleteFillItems();
        }

        public void AutoCompleteFillItemsExcluding(GroupsOfText[] gotGroups)
        {
            if (this.mAutoCompleteInteligent)
            {
                foreach (SpecialACTextDescriptor acTextDescriptor in this.mSpecialAutoCompleteDescriptors)
                {
					// Offers entries whose group is in none of the given groups.
					bool bExclude = false;
					foreach (GroupsOfText gotGroup in gotGroups) {
						if (acTextDescriptor.Group == gotGroup) {
							bExclude = true;
							break;
						}
					}
					if (bExclude == false) {
						this.mAutoCompleteForm.InsertItem(acTextDescriptor.Token);
					}
				}
                this.mAutoCompleteForm.mSpecialTextDescriptorCollectoin = this.mSpecialAutoCompleteDescriptors;
            }
            else this.AutoCompleteFillItems();
        }

        private void SetAutoCompleteSize() {
            // One row is 1.67 × font size, with at most 10 rows, plus 4 pixels, and never less
            // than one row. At size 10, 25 items give 171 and 0 items give 20. Width is fixed at
            // 200.
            this.mAutoCompleteForm.Height = Math.Max((int) (Math.Min(this.mAutoCompleteForm.ItemsCount(), 10) * this.mAutoCompleteForm.Font.Size * 1.67 + 4),
                                                     (int) (this.mAutoCompleteForm.Font.Size * 1.67 + 4));
            this.mAutoCompleteForm.Width = 200;
        }

        private void SetAutoCompleteLocation(bool moveHorizontaly) {
            Point pointMaxCurrentCharIndex = this.GetPositionFromCharIndex(this.SelectionStart);

            Screen parentScreen = Screen.FromPoint(pointMaxCurrentCharIndex);

            Point parentPoint = new Point(this.PointToScreen(pointMaxCurrentCharIndex).X - 12, (int) (this.PointToScreen(pointMaxCurrentCharIndex).Y + this.Font.Size * 2 + 2));
            // Opens below the caret, moved further down by the help popup's height when that is
            // visible.
            Rectangle formRectangle = new Rectangle(parentPoint.X, parentPoint.Y + (this.mAutoHelper.Visible ? this.mAutoHelper.Height : 0), mAutoCompleteForm.Size.Width, mAutoCompleteForm.Size.Height);

            // Clamped into the screen horizontally. If it runs past the bottom, it flips above the
            // caret by one and a half line heights plus its own and the help popup's height.
            if (formRectangle.Left < parentScreen.Bounds.Left) formRectangle.X = parentScreen.Bounds.Left;
            if (formRectangle.Right > parentScreen.Bounds.Right) formRectangle.X = formRectangle.X - (formRectangle.Right - parentScreen.Bounds.Right);

            if (formRectangle.Bottom > parentScreen.Bounds.Bottom) {
                formRectangle.Y = formRectangle.Y - ((int)(1.5 * this.FontHeight) + mAutoCompleteForm.Height + (this.mAutoHelper.Visible ? this.mAutoHelper.Height : 0));
            }

            // With moveHorizontaly false, the form keeps its current Left.
            if (!moveHorizontaly) {
                formRectangle.X = mAutoCompleteForm.Left;
            }

            mAutoCompleteForm.Bounds = formRectangle;
        }

        public void ShowAutoComplete() {
            // The size is set before the location because the location reads the form's size.
            // Showing the form takes focus, so it is handed back with mIgnoreLostFocus set to keep
            // the help popup visible. This order is repeated in the overloads below.
            this.SetAutoCompleteSize();
            this.SetAutoCompleteLocation(true);

            this.mIgnoreLostFocus = true;
            this.mAutoCompleteForm.Visible = true;
            this.SetBestSelectedAutoCompleteItem();
            this.mAutoCompleteShown = true;
            this.Focus();
            this.mIgnoreLostFocus = false;
        }

        public void ShowAutoComplete(bool refreshList) {
            // refreshList clears the list and refills it with every entry before showing it.
            if (refreshList)
            {
                this.mAutoCompleteForm.ClearList();
                this.AutoCompleteFillItems();
            }
            this.SetAutoCompleteSize();
            this.SetAutoCompleteLocation(true);

            this.mIgnoreLostFocus = true;
            this.mAutoCompleteForm.Visible = true;
            this.SetBestSelectedAutoCompleteItem();
            this.mAutoCompleteShown = true;
            this.Focus();
            this.mIgnoreLostFocus = false;
        }

        public void ShowAutoComplete(bool refreshList, bool closeTokens) {
            // Refills through the bool overload, which also stores closeTokens in
            // AutomaticComplete.
            if (refreshList)
            {
                this.mAutoCompleteForm.ClearList();
                this.AutoCompleteFillItems(closeTokens);
            }
            this.SetAutoCompleteSize();
            this.SetAutoCompleteLocation(true);

            this.mIgnoreLostFocus = true;
            this.mAutoCompleteForm.Visible = true;
            this.SetBestSelectedAutoCompleteItem();
            this.mAutoCompleteShown = true;
            this.Focus();
            this.mIgnoreLostFocus = false;
        }

        public void ShowAutoComplete(bool refreshList, string nameOfStructure) {
            // Refills with the members recorded under nameOfStructure.
            if (refreshList)
            {
                this.mAutoCompleteForm.ClearList();
                this.AutoCompleteFillItems(nameOfStructure);
            }
            this.SetAutoCompleteSize();
            this.SetAutoCompleteLocation(true);

            this.mIgnoreLostFocus = true;
            this.mAutoCompleteForm.Visible = true;
            this.SetBestSelectedAutoCompleteItem();
            this.mAutoCompleteShown = true;
            this.Focus();
            this.mIgnoreLostFocus = false;
        }

        public void ShowAutoComplete(bool refreshList, GroupsOfText group) {
            // Refills with one group.
            if (refreshList)
            {
                this.mAutoCompleteForm.ClearList();
                this.AutoCompleteFillItems(group);
            }
            this.SetAutoCompleteSize();
            this.SetAutoCompleteLocation(true);

            this.mIgnoreLostFocus = true;
            this.mAutoCompleteForm.Visible = true;
            this.SetBestSelectedAutoCompleteItem();
            this.mAutoCompleteShown = true;
            this.Focus();
            this.mIgnoreLostFocus = false;
        }

        public void ShowAutoComplete(bool refreshList, bool closeTokens, GroupsOfText[] group) {
            // Refills with the given groups.
            if (refreshList)
            {
                this.mAutoCompleteForm.ClearList();
                this.AutoCompleteFillItems(closeTokens, group);
            }
            this.SetAutoCompleteSize();
            this.SetAutoCompleteLocation(true);

            this.mIgnoreLostFocus = true;
            this.mAutoCompleteForm.Visible = true;
            this.SetBestSelectedAutoCompleteItem();
            this.mAutoCompleteShown = true;
            this.Focus();
            this.mIgnoreLostFocus = false;
        }

        public void ShowAutoCompleteExcluding(bool refreshList, GroupsOfText group) {
            // Refills with everything except one group.
            if (refreshList)
            {
                this.mAutoCompleteForm.ClearList();
                this.AutoCompleteFillItemsExcluding(group);
            }
            this.SetAutoCompleteSize();
            this.SetAutoCompleteLocation(true);

            this.mIgnoreLostFocus = true;
            this.mAutoCompleteForm.Visible = true;
            this.SetBestSelectedAutoCompleteItem();
            this.mAutoCompleteShown = true;
            this.Focus();
            this.mIgnoreLostFocus = false;
        }

        public void ShowAutoCompleteExcluding(bool refreshList, GroupsOfText[] group) {
            // Refills with everything except the given groups.
            if (refreshList)
            {
                this.mAutoCompleteForm.ClearList();
                this.AutoCompleteFillItemsExcluding(group);
            }
            this.SetAutoCompleteSize();
            this.SetAutoCompleteLocation(true);

            this.mIgnoreLostFocus = true;
            this.mAutoCompleteForm.Visible = true;
            this.SetBestSelectedAutoCompleteItem();
            this.mAutoCompleteShown = true;
            this.Focus();
            this.mIgnoreLostFocus = false;
        }

        public void HideAutoCompleteForm() {
            this.mAutoCompleteForm.Visible = false;
            this.mAutoCompleteShown = false;
        }

        private void SetBestSelectedAutoCompleteItem() {
            this.SetBestSelectedAutoCompleteItem(false);
        }

        private void SetBestSelectedAutoCompleteItem(bool bHideIfNoToken) {
            // Finds the word around the caret between separators and upper-cases it. For example,
            // with space as a separator, "int cou|nt" gives "COUNT". An empty word hides the list
            // when asked to; otherwise the best match for "" is selected.
            int spaceLastCharIndex = this.Text.LastIndexOfAny(this.mSeperators.GetAsCharArray(), this.SelectionStart > 0 ? this.SelectionStart - 1 : 0) + 1;
            int spaceNextCharIndex = this.Text.IndexOfAny(this.mSeperators.GetAsCharArray(), this.SelectionStart);
            
            if (spaceNextCharIndex == -1) spaceNextCharIndex = this.Text.Length;
            string word = this.Text.Substring(spaceLastCharIndex, Math.Max(spaceNextCharIndex - spaceLastCharIndex, 0)).ToUpper();

            if (word.Length == 0) {
                if (bHideIfNoToken) {
                    this.HideAutoCompleteForm();
                } else {
                    this.mAutoCompleteForm.SelectBestItem("", false);
                }
            } else this.mAutoCompleteForm.SelectBestItem(word, false);
        }

        private void CompleteWord() {
            if (this.mAutoCompleteShown == false) {
                // The list opens only when the caret colour's RGB equals ForeColor, that is
                // outside styled tokens such as comments or strings. If the list is already open,
                // it is not refilled, only re-selected. The overloads below follow the same
                // pattern.
                if (this.SelectionColor.R == this.ForeColor.R &&
                    this.SelectionColor.G == this.ForeColor.G &&
                    this.SelectionColor.B == this.ForeColor.B)
                    this.ShowAutoComplete();
            } else this.SetBestSelectedAutoCompleteItem();
        }

        private void CompleteWord(bool refreshList) {
            if (this.mAutoCompleteShown == false)
            {
                if (this.SelectionColor.R == this.ForeColor.R &&
                    this.SelectionColor.G == this.ForeColor.G &&
                    this.SelectionColor.B == this.ForeColor.B)
                    this.ShowAutoComplete(refreshList);
            }
            else this.SetBestSelectedAutoCompleteItem();
        }

        private void CompleteWord(bool refreshList, GroupsOfText group) {
            if (this.mAutoCompleteShown == false)
            {
                if (this.SelectionColor.R == this.ForeColor.R &&
                    this.SelectionColor.G == this.ForeColor.G &&
                    this.SelectionColor.B == this.ForeColor.B)
                    this.ShowAutoComplete(refreshList, group);
            }
            else this.SetBestSelectedAutoCompleteItem();
        }

        private void CompleteWord(bool refreshList, GroupsOfText[] group)
        {
            if (this.mAutoCompleteShown == false)
            {
                if (this.SelectionColor.R == this.ForeColor.R &&
                    this.SelectionColor.G == this.ForeColor.G &&
                    this.SelectionColor.B == this.ForeColor.B)
                    this.ShowAutoComplete(refreshList, true, group);
            }
            else this.SetBestSelectedAutoCompleteItem();
        }

        private void CompleteWord(bool refreshList, string nameOfStructure) {
            if (this.mAutoCompleteShown == false)
            {
                if (this.SelectionColor.R == this.ForeColor.R &&
                    this.SelectionColor.G == this.ForeColor.G &&
                    this.SelectionColor.B == this.ForeColor.B)
                    this.ShowAutoComplete(refreshList, nameOfStructure);
            }
            else this.SetBestSelectedAutoCompleteItem();
        }

        private void CompleteWordExcluding(bool refreshList, GroupsOfText group) {
            if (this.mAutoCompleteShown == false)
            {
                if (this.SelectionColor.R == this.ForeColor.R &&
                    this.SelectionColor.G == this.ForeColor.G &&
                    this.SelectionColor.B == this.ForeColor.B)
                    this.ShowAutoCompleteExcluding(refreshList, group);
            }
            else this.SetBestSelectedAutoCompleteItem();
        }

        private void CompleteWordExcluding(bool refreshList, GroupsOfText[] groups)
        {
            if (this.mAutoCompleteShown == false)
            {
                if (this.SelectionColor.R == this.ForeColor.R &&
                    this.SelectionColor.G == this.ForeColor.G &&
                    this.SelectionColor.B == this.ForeColor.B)
                    this.ShowAutoCompleteExcluding(refreshList, groups);
            }
            else this.SetBestSelectedAutoCompleteItem();
        }

        private bool AcceptAutoCompleteItem() {
            // Replaces the word around the caret with the selected item and puts the caret after
            // it; for example, "pri|" with item "printf" becomes "printf|". The edit runs under
            // mParsing, so callers render afterwards.
            if (this.mAutoCompleteForm.SelectedItem == null) return false;

            int spaceLastCharIndex = this.SelectionStart == 0 ? 0 : this.Text.LastIndexOfAny(this.mSeperators.GetAsCharArray(),
                                            Math.Min(this.SelectionStart, this.Text.Length) - 1) + 1;
            int spaceNextCharIndex = this.Text.IndexOfAny(this.mSeperators.GetAsCharArray(),
                                            this.SelectionStart);
            if (spaceNextCharIndex == -1)
                spaceNextCharIndex = this.Text.Length;

            Win32.LockWindowUpdate(this.Handle);

            this.mParsing = true;
            this.SelectionStart = spaceLastCharIndex;
            this.SelectionLength = Math.Max(0, spaceNextCharIndex - spaceLastCharIndex);
            this.SelectedText = this.mAutoCompleteForm.SelectedItem;
            this.SelectionStart += this.SelectionLength;
            this.SelectionLength = 0;

            Win32.LockWindowUpdate(IntPtr.Zero);

            this.mParsing = false;

            this.HideAutoCompleteForm();
            return true;
        }

        private void SetDefaultSettings(StringBuilder sb, Hashtable colors, Hashtable fonts) {
            // Switches back to the editor's colour, font and size. This is written after each
            // styled token and at the start of the document.
            SetColor(sb, this.ForeColor, colors);
            SetFont(sb, this.Font, fonts);
            SetFontSize(sb, (int)this.Font.Size);
            EndTags(sb);
        }

        private void SetDescriptorSettings(StringBuilder sb, SpecialTextDescriptor sd, Hashtable colors, Hashtable fonts) {
            // The descriptor's colour, plus its font and size when it has a font.
            SetColor(sb, sd.Color, colors);
            if (sd.Font != null) {
                SetFont(sb, sd.Font, fonts);
                SetFontSize(sb, (int) sd.Font.Size);
            }
            EndTags(sb);
        }

        private void SetColor(StringBuilder sb, Color color, Hashtable colors) {
            sb.Append(@"\cf").Append(colors[color]);
        }

        private void SetBackColor(StringBuilder sb, Color color, Hashtable colors) {
            sb.Append(@"\cb").Append(colors[color]);
        }

        private void SetFont(StringBuilder sb, Font font, Hashtable fonts) {
            if (font == null) return;
            sb.Append(@"\f").Append(fonts[font.Name]);
        }

        private void SetFontSize(StringBuilder sb, int size) {
            // RTF font size is in half-points, so size 10 writes \fs20.
            sb.Append(@"\fs").Append(size * 2);
        }

        private void AddNewLine(StringBuilder sb) {
            sb.Append("\\par\n");
        }

        private void EndTags(StringBuilder sb) {
            // A space ends the preceding control word, so following text is not read as part of
            // it.
            sb.Append(" ");
        }

        private void AddFontToTable(StringBuilder sb, Font font, ref int counter, Hashtable fonts) {
            // Adds a font-table entry and records name to index, then increments the counter.
            sb.Append(@"\f" + counter + @"\fnil\fcharset238" + font.Name + ";}");
            fonts.Add(font.Name, counter++);
        }

        private void AddColorToTable(StringBuilder sb, Color color, ref int counter, Hashtable colors) {
            // Adds a colour-table entry and records its index, then increments the counter.
            sb.Append(@"\red" + color.R + @"\green" + color.G + @"\blue" + color.B + ";");
            colors.Add(color, counter++);
        }

        public Win32.POINT GetScrollPos() {
            // EM_GETSCROLLPOS fills a POINT through a pointer. The struct is a local, and
            // SendMessage is synchronous, so the pointer is valid for the whole call. The unsafe
            // block needs compilation with unsafe code allowed.
            Win32.POINT point =  new Win32.POINT();
            IntPtr pointPtr;

            unsafe {
                pointPtr = new IntPtr(&point);
            }

            Win32.SendMessage(this.Handle, (int) Win32.Msgs.EM_GETSCROLLPOS, 0, pointPtr);

            return point;
        }

        public void SetScrollPos(Win32.POINT point) {
            // Passes a pointer to the parameter copy to EM_SETSCROLLPOS.
            IntPtr pointPtr;

            unsafe {
                pointPtr = new IntPtr(&point);
            }
            Win32.SendMessage(this.Handle, (int) Win32.Msgs.EM_SETSCROLLPOS, 0, pointPtr);
        }

        /// <summary>
        /// Turns on user painting with double buffering and makes the control a tab stop.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            this.TabStop = true;
        }
    }
}
