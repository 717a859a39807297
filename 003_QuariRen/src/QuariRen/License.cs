namespace Licensing {
	using System;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Xml.Linq;

	/// <summary>
	/// A license as the licensing service issues it, e.g.
	/// &lt;License LicenseID="12" Password="..." ProductID="7" ComputerID="345" Status="Licensed"&gt;&lt;Feature Name="MaxPointRequest" Value="4031986" Text="" /&gt;&lt;/License&gt;
	/// Status is Licensed, Registered (waiting for the e-mail confirmation) or Voided; a listed feature is enabled.
	/// </summary>
	[ComVisible(true)]
	public class License : ILicense {

		readonly XElement _license;

		public License(XElement license) {
			_license = license;
			if (license != null)
				LicenseID = (int)license.Attribute("LicenseID");
		}

		public int LicenseID { get; set; }

		public string Error { get; set; }

		internal string Password {
			get { return _license == null ? null : (string)_license.Attribute("Password"); }
		}

		internal int ProductID {
			get { return _license == null ? 0 : (int)_license.Attribute("ProductID"); }
		}

		public bool isLicensed() {
			return Status == "Licensed";
		}

		public bool isVoided() {
			return Status == "Voided";
		}

		public bool isRegistered() {
			return Status == "Registered";
		}

		/// <summary>False for a license issued to another computer.</summary>
		public bool isValid() {
			return _license == null || (int)_license.Attribute("ComputerID") == Licenser.ComputerID;
		}

		public bool IsFeatureEnabled(String feature) {
			return Feature(feature) != null;
		}

		public int GetFeatureValue(String feature) {
			return (int?)Feature(feature)?.Attribute("Value") ?? 0;
		}

		public string GetFeatureText(string feature) {
			return (string)Feature(feature)?.Attribute("Text");
		}

		string Status {
			get { return _license == null ? null : (string)_license.Attribute("Status"); }
		}

		XElement Feature(string feature) {
			return _license == null ? null : _license.Elements("Feature").FirstOrDefault(f => (string)f.Attribute("Name") == feature);
		}
	}
}
