using System.Collections;

namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// Completion entries in insertion order. GetHelpText reads an index of the tokens that
    /// RefreshAllList rebuilds; Add(d, false) leaves that to a later RefreshAllList.
    /// </summary>
    public class SpecialACTextDescriptorCollection : IEnumerable
    {
        private ArrayList mDescriptors = new ArrayList();
        private Hashtable mHelpTexts = new Hashtable();

        public void Add(SpecialACTextDescriptor descriptor)
        {
            this.Add(descriptor, true);
        }

        public void Add(SpecialACTextDescriptor descriptor, bool refresh)
        {
            this.mDescriptors.Add(descriptor);
            if (refresh) {
                this.RefreshAllList();
            }
        }

        /// <summary>
        /// The first entry of a token gives its help text.
        /// </summary>
        public void RefreshAllList()
        {
            this.mHelpTexts.Clear();
            foreach (SpecialACTextDescriptor descriptor in this.mDescriptors) {
                if (!this.mHelpTexts.ContainsKey(descriptor.Token)) {
                    this.mHelpTexts.Add(descriptor.Token, descriptor.HelpText);
                }
            }
        }

        public void RemoveGroup(GroupsOfText group)
        {
            for (int i = this.mDescriptors.Count - 1; i >= 0; i--) {
                if (((SpecialACTextDescriptor) this.mDescriptors[i]).Group == group) {
                    this.mDescriptors.RemoveAt(i);
                }
            }
            this.RefreshAllList();
        }

        /// <summary>
        /// The help text of token, or null when no entry has it.
        /// </summary>
        public string GetHelpText(string token)
        {
            return (string) this.mHelpTexts[token];
        }

        public IEnumerator GetEnumerator()
        {
            return this.mDescriptors.GetEnumerator();
        }
    }
}
