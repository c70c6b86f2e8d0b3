/*
 * Starts the program and runs Form1's message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace WORD2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
