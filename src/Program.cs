using System;
using System.Windows.Forms;

namespace Telsavan
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
