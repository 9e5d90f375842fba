/*
 * Shows PetCtPreparationForm without blocking, then runs the message loop with PRAMain as the main
 * form; closing PRAMain ends the program.
 */
using System;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new PetCtPreparationForm().Show();
            Application.Run(new PRAMain());
        }
    }
}
