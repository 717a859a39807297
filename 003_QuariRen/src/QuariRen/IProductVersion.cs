/*
 * Declares a COM-visible, read-write product version record: a version string, four integer
 * fields, publication date and file location.
 */
namespace Licensing {
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	public interface IProductVersion {

		string Version { get; set; }

		int Major { get; set; }

		int Minor { get; set; }

		int Release { get; set; }

		int Build { get; set; }

		DateTime PublicationDate { get; set; }

		string FileLocation { get; set; }
	}
}
