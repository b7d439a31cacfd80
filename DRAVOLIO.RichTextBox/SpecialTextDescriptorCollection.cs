using System.Collections;

namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// Descriptors in insertion order, which decides the style that wins. Contains and ContainedIn
    /// read a token list, upper-cased, that RefreshAllList rebuilds; Add(d, false) leaves that to a
    /// later RefreshAllList.
    /// </summary>
    public class SpecialTextDescriptorCollection : IEnumerable
    {
        private ArrayList mDescriptors = new ArrayList();
        private ArrayList mTokens = new ArrayList();

        public void Add(SpecialTextDescriptor descriptor)
        {
            this.Add(descriptor, true);
        }

        public void Add(SpecialTextDescriptor descriptor, bool refresh)
        {
            this.mDescriptors.Add(descriptor);
            if (refresh) {
                this.RefreshAllList();
            }
        }

        public void RefreshAllList()
        {
            this.mTokens.Clear();
            foreach (SpecialTextDescriptor descriptor in this.mDescriptors) {
                this.mTokens.Add(descriptor.Token.ToUpper());
            }
        }

        /// <summary>
        /// A descriptor's token equals the word, without regard to case.
        /// </summary>
        public bool Contains(string word)
        {
            return this.mTokens.Contains(word.ToUpper());
        }

        /// <summary>
        /// A descriptor's token occurs inside the word, without regard to case.
        /// </summary>
        public bool ContainedIn(string word)
        {
            string upperWord = word.ToUpper();
            foreach (string token in this.mTokens) {
                if (upperWord.IndexOf(token) != -1) return true;
            }
            return false;
        }

        public IEnumerator GetEnumerator()
        {
            return this.mDescriptors.GetEnumerator();
        }
    }
}
