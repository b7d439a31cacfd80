/*
 * Set of word-ending characters kept in an ArrayList, each added once, with a membership test.
 */
using System.Collections;

namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// The characters that end a word, each held once.
    /// </summary>
    public class SeperaratorCollection
    {
        private ArrayList mSeparators = new ArrayList();

        public void Add(char separator)
        {
            if (!this.mSeparators.Contains(separator)) {
                this.mSeparators.Add(separator);
            }
        }

        public bool Contains(char separator)
        {
            return this.mSeparators.Contains(separator);
        }

        public char[] GetAsCharArray()
        {
            // ToArray builds a new char array in insertion order, so changing that array leaves
            // the set alone.
            return (char[]) this.mSeparators.ToArray(typeof(char));
        }
    }
}
