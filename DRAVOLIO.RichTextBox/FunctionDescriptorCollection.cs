using System.Collections;

namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// Function descriptors in insertion order; the first with a name gives its usage.
    /// </summary>
    public class FunctionDescriptorCollection : IEnumerable
    {
        private ArrayList mDescriptors = new ArrayList();

        public void Add(FunctionDescriptor descriptor)
        {
            this.mDescriptors.Add(descriptor);
        }

        public IEnumerator GetEnumerator()
        {
            return this.mDescriptors.GetEnumerator();
        }
    }
}
