/*
 * Exercises Licenser on a machine with no licence, each test inside a TempHome scope and, where a
 * licensing service is needed, with LicensingServerFixture running, which refuses every request.
 * The registration tests queue the answer to RegistrationForm through UiDriver before calling
 * Register, because Register shows that form.
 */
using global::Licensing;
using Xunit;

namespace PowerExcel.Tests.Licensing
{
    /// <summary>
    /// Tests in the xUnit collection "Environment" run one at a time, so the home folder and
    /// process-wide settings they change are not touched by a parallel test.
    /// </summary>
    [Collection("Environment")]
    public class LicenserTests
    {
        [Fact]
        public void WithNoLicenseOnTheMachineNothingIsLicensedAndRegistrationIsOffered()
        {
            using (new TempHome())
            {
                ILicense license = new Licenser().GetLicense();
                Assert.Equal(0, license.LicenseID);
                // the order of ThisAddIn.IsLicensed: not pending, not voided, not copied, so not licensed: offer Register
                Assert.False(license.isRegistered());
                Assert.False(license.isVoided());
                // An absent licence still counts as valid; only isLicensed is false, and the
                // features read as off, zero and null.
                Assert.True(license.isValid());
                Assert.False(license.isLicensed());
                Assert.False(license.IsFeatureEnabled("CreateCube"));
                Assert.Equal(0, license.GetFeatureValue("MaxPointRequest"));
                Assert.Null(license.GetFeatureText("ServerReference"));
            }
        }

        [Fact]
        public void UpdateLicenseIsRefusedByTheServiceAndKeepsNoLicense()
        {
            using (new TempHome())
            using (LicensingServerFixture.Start())
            {
                ILicense license = new Licenser().UpdateLicense();
                Assert.Equal(0, license.LicenseID);
                Assert.Contains("GetLicense refused", license.Error);
                // A fresh Licenser reading the machine again still finds licence ID 0, so the
                // refused update left nothing stored.
                Assert.Equal(0, new Licenser().GetLicense().LicenseID);
            }
        }

        [Fact]
        public void RegistrationIsSentAndRefused()
        {
            using (new TempHome())
            using (LicensingServerFixture.Start())
            using (var ui = new UiDriver())
            {
                ui.When<RegistrationForm>(f =>
                {
                    f.nameTextBox.Text = "Ann Smith";
                    f.companyTextBox.Text = "Acme";
                    f.emailTextBox.Text = "ann@acme.example";
                    UiDriver.Press(f.okButton);
                });
                ILicense license = new Licenser().Register(7, 3, "1.0.0.0");
                Assert.Contains("LicenseClient refused", license.Error);
                Assert.False(license.isLicensed());
            }
        }

        [Fact]
        public void CancelledRegistrationGivesNull()
        {
            using (new TempHome())
            using (var ui = new UiDriver())
            {
                ui.When<RegistrationForm>(f => UiDriver.Press(f.cancelButton));
                // No licensing server is started here; cancelling the form makes Register return
                // null rather than a licence carrying an error.
                Assert.Null(new Licenser().Register(7, 3, "1.0.0.0"));
            }
        }
    }
}
