using System;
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
        static readonly Lazy<Host> started = new Lazy<Host>(() =>
        {
            using (LicensingServerFixture.Start())
            using (var ui = new UiDriver())
            {
                ui.When<RegistrationForm>(f => UiDriver.Press(f.cancelButton));
                return Host.Start();
            }
        });

        public static Host Get()
        {
            return started.Value;
        }
    }
}
