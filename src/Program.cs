using System;
using System.Windows.Forms;

namespace Minum
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée : la fenêtre principale du graphe.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Minum());
        }
    }
}
