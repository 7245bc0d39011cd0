// Stand-in for Xheo.Licensing.ExtendedLicenseProvider, the licence provider of a library that no
// package registry serves. It always refuses: no key, file, setting or date gives a licence, so
// LicenseManager.Validate throws a LicenseException for every type that names this provider.
using System;
using System.ComponentModel;

namespace Xheo.Licensing
{
	public class ExtendedLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Never grants a licence.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}
}
