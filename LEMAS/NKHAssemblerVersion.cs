using System.Diagnostics;
using NKH.MindSqualls;

namespace LEMAS
{
    /// <summary>
    /// Product name and version of the MindSqualls assembly, for the About box.
    /// </summary>
    public class NKHAssemblerVersion
    {
        private FileVersionInfo mVersionInfo = FileVersionInfo.GetVersionInfo(typeof(NxtBrick).Assembly.Location);

        public string ProductName
        {
            get { return mVersionInfo.ProductName; }
        }

        public string ProductVersion
        {
            get { return mVersionInfo.ProductVersion; }
        }
    }
}
