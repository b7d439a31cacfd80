using System;
using System.Windows.Forms;

namespace LEMAS
{
    static class Program
    {
        /// <summary>
        /// The start. A first argument is the document opened at load.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            MainLEMAS mainLEMAS = new MainLEMAS();
            if (args.Length > 0)
            {
                mainLEMAS.SelectedFile = args[0];
            }
            Application.Run(mainLEMAS);
        }
    }
}
