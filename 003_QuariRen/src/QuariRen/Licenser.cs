namespace Licensing {
	using System;
	using System.IO;
	using System.Security.Cryptography;
	using System.ServiceModel;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml.Linq;
	using Licensing.QuariRen;

	/// <summary>
	/// The license of this computer: kept in a file, fetched, registered and reported through the licensing service.
	/// </summary>
	public class Licenser {

		const string LICENSE_FOLDER = "Torvevex";
		const string LICENSE_FILE = "PowerExcel.lic";

		/// <summary>The number the license is bound to (a license copied from another computer carries another).</summary>
		internal static int ComputerID {
			get {
				using (MD5 md5 = MD5.Create())
					return BitConverter.ToInt32(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant())), 0) & int.MaxValue;
			}
		}

		/// <summary>The license kept on this computer; with none, a license with LicenseID 0.</summary>
		public ILicense GetLicense() {
			if (File.Exists(GetLicenseFile()))
				return new License(XElement.Load(GetLicenseFile()));
			return new License(null);
		}

		/// <summary>Asks the service for the stored license and keeps what it answers.</summary>
		public ILicense UpdateLicense() {
			License license = (License)GetLicense();
			return UpdateLicense(license, license.Password);
		}

		/// <summary>Asks the user for the license password, then asks the service for the license with it.</summary>
		public ILicense UpdateLicenseNewPassword() {
			License license = (License)GetLicense();
			using (LicensePasswordForm form = new LicensePasswordForm()) {
				if (form.ShowDialog() != DialogResult.OK)
					return null;
				return UpdateLicense(license, form.Password);
			}
		}

		/// <summary>Asks the user for the registration details and sends them; null when the user cancels.</summary>
		public ILicense Register(int productID, int licenseTypeID, string version) {
			using (RegistrationForm form = new RegistrationForm()) {
				if (form.ShowDialog() != DialogResult.OK)
					return null;
				ClientRegistration registration = new ClientRegistration(productID, licenseTypeID, version, ComputerID, form.RegistrantName, form.Company, form.Email);
				return Ask(client => client.LicenseClient(registration));
			}
		}

		/// <summary>Reports a use of the product to the service.</summary>
		public void Usage(string version, string action, string description) {
			int licenseID = GetLicense().LicenseID;
			LicensingServiceSoapClient client = new LicensingServiceSoapClient();
			try {
				client.CustomerUsage(licenseID, version, action, description);
				client.Close();
			}
			catch (Exception) {
				client.Abort();
			}
		}

		ILicense UpdateLicense(License license, string password) {
			return Ask(client => client.GetLicense(license.LicenseID, password, license.ProductID, ComputerID));
		}

		/// <summary>Sends a request whose answer is a license and keeps it; a refusal becomes a license with LicenseID 0 and Error.</summary>
		ILicense Ask(Func<LicensingServiceSoapClient, XElement> request) {
			LicensingServiceSoapClient client = new LicensingServiceSoapClient();
			try {
				XElement answer = request(client);
				client.Close();
				Directory.CreateDirectory(Path.GetDirectoryName(GetLicenseFile()));
				answer.Save(GetLicenseFile());
				return new License(answer);
			}
			catch (Exception ex) {
				client.Abort();
				return new License(null) { Error = ex.Message };
			}
		}

		string GetLicenseFile() {
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), LICENSE_FOLDER, LICENSE_FILE);
		}
	}
}
