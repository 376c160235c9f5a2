/*
 * Starts the Windows Forms app only when no other process holds the named mutex, then sets up
 * embedded assembly resolution and runs Form1.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace TorvaRo
{
    class loginObj
    {
        public int f { get; set; }
        public string sn { get; set; }
        public string pin { get; set; }
    }
    static class Program
    {
        /// <summary>
        /// A static field keeps the mutex referenced for the whole run of Main.
        /// </summary>
        static Mutex mtx;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool isNewInstance;
            mtx = new Mutex(true, "F8D8B92B-0BED-4D75-8095-ABF96EFB56AB", out isNewInstance);

            // A false flag means another instance already owns the mutex, so this one exits before
            // any UI.
            if (!isNewInstance)
            {
                return;
            }

            EmbeddedAssembly.Load("TorvaRo.Fleck.dll", "Fleck.dll");
            // The handler is attached before Form1 is built, so any assembly load that fails while
            // the form runs is answered by EmbeddedAssembly.Get.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
        static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return EmbeddedAssembly.Get(args.Name);
        }
    }
}
