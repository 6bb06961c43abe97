using System.Windows.Forms;

namespace TestTrueDBApp.Tests
{
    /// <summary>
    /// Connects to the X display before the test runner starts threads of its own: under Mono a first
    /// connection made later failed now and then.
    /// </summary>
    internal static class Program
    {
        public static int Main(string[] args)
        {
            // The runner's own awaits must not wait for this thread's messages.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            new Control().Dispose();
            return Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
        }
    }
}
