/*
 * Declares a COM-visible license contract: an ID, error text, four state checks, and per-feature
 * flag, number and text lookups by name.
 */
namespace Licensing {
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	public interface ILicense {

		int LicenseID { get; set; }

	    string Error { get; set; }

		bool isLicensed();

		bool isVoided();

		bool isRegistered();

		bool isValid();

		bool IsFeatureEnabled(String feature);

		int GetFeatureValue(String feature);

		string GetFeatureText(string feature);
	}
}
