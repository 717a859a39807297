using System;
using System.Linq;
using System.Windows.Forms;
using LorlaTra.Models;
using LorlaTra.Services;
using Microsoft.Office.Tools.Ribbon;

namespace PowerExcel.Tests.RibbonJobs
{
    /// <summary>
    /// PowerExcel in the Excel host (started once; at start the licence is refused and registration cancelled), a fresh
    /// workbook, the Torvevex server stand-in and a configuration holding one connection "Demo" to it.
    /// </summary>
    public abstract class RibbonTest : HostSheetTest
    {
        /// <summary>With <paramref name="logIn"/>, bob logs in to Demo through the login dialog, as the first use of the connection asks.</summary>
        protected RibbonTest(bool logIn = true)
        {
            // The Demo connection is saved first, because Connect and the tests read it.
            Connection demo = SaveDemoConnection(false);
            if (logIn)
                using (var ui = new UiDriver())
                {
                    ui.When<LoginForm>(f => UiDriver.LogIn(f, "bob", "bob123"));
                    // A failed login throws here, so the whole class fails at setup and not on
                    // some later, vaguer assertion.
                    if (!LorlaTra.Services.Login.Connect(demo, host.AddIn.GetOlationServiceURL(server.Url), "PowerExcel"))
                        throw new InvalidOperationException("bob could not log in");
                }
        }

        /// <summary>The user clicks the ribbon button (hidden ones too: their handler, as the ribbon would run it).</summary>
        protected RibbonButton Button(string name)
        {
            // Single throws when no button, or more than one, has this name across all ribbons.
            return host.Ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).SelectMany(g => g.Items)
                .OfType<RibbonButton>().Single(b => b.Name == name);
        }

        protected static T Field<T>(Form form, string name) where T : Control
        {
            // Find searches nested controls too. It throws on a missing name (empty array) or on a
            // control of another type.
            return (T)form.Controls.Find(name, true)[0];
        }

        protected static void Enter(Form form, string name, string text)
        {
            Field<Control>(form, name).Text = text;
        }

        protected static void Press(Form form, string name = "okButton")
        {
            UiDriver.Press(Field<Button>(form, name));
        }
    }
}
