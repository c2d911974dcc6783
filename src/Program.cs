/*
 * Shows Form10 without blocking, then runs the message loop on Form8.
 */
using System.Windows.Forms;

namespace OptRezAnalyse
{
    static class Program
    {
        static void Main()
        {
            new Form10().Show();
            Application.Run(new Form8());
        }
    }
}
