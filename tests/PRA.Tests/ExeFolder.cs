using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Valvivio.Vallerix.Tests
{
    /// <summary>
    /// The forms read their tables beside the exe (Application.StartupPath), which under the test
    /// host is the SDK's folder. Mono takes that path from the command line, so for a test the exe
    /// is said to be PRA.exe in the given folder; Dispose restores the real command line.
    /// </summary>
    sealed class ExeFolder : IDisposable
    {
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        readonly string[] args = Environment.GetCommandLineArgs();

        public ExeFolder(string folder)
        {
            mono_runtime_set_main_args(1, new[] { Path.Combine(folder, "PRA.exe") });
        }

        public void Dispose()
        {
            mono_runtime_set_main_args(args.Length, args);
        }
    }
}
