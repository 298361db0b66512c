using System;
using System.Windows.Forms;

namespace demo1W
{
    static class Program
    {
        /// <summary>
        /// Runs the version form that the first argument names (11201 gives Form11201), Form11101
        /// when none is given.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(CreateForm(args));
        }

        internal static Form CreateForm(string[] args)
        {
            var version = args.Length > 0 ? args[0] : "11101";
            return (Form)Activator.CreateInstance(Type.GetType("demo1W.FromVersion.Form" + version));
        }
    }
}
