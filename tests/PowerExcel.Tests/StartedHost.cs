using System;
using System.Collections.Generic;
using ExcelHost;
using global::Licensing;
using PowerExcel.Tests.Licensing;

namespace PowerExcel.Tests
{
    /// <summary>
    /// Excel started with PowerExcel by the Excel host, once per test run (the add-in's Globals are set once): the licence
    /// check at start is refused by the licensing stand-in and the registration it offers is cancelled.
    /// </summary>
    public static class StartedHost
    {
        /// <summary>
        /// Lazy runs the factory once per run; with its default thread-safety mode, concurrent Get
        /// calls wait for that one start.
        /// </summary>
        static readonly Lazy<Host> started = new Lazy<Host>(() =>
        {
            using (LicensingServerFixture.Start())
            using (var ui = new UiDriver())
            {
                // The answer is queued before Host.Start because the registration form opens
                // during start-up.
                ui.When<RegistrationForm>(f => UiDriver.Press(f.cancelButton));
                Host host = Host.Start();
                // Set only by the first Get, so StartMessages is null until then.
                StartMessages = ui.Messages;
                return host;
            }
        });

        /// <summary>The messages PowerExcel showed while Excel started.</summary>
        public static List<string> StartMessages { get; private set; }

        public static Host Get()
        {
            return started.Value;
        }
    }
}
