using System;

namespace QuaneRen.Globals.License
{
	/// <summary>
	/// Defines license provider interface
	/// </summary>
	public interface ILicProvider
	{
		/// <summary>
		/// Set of parameters licensed restrictions to application
		/// </summary>
		ParameterCollection	Parameters		
		{ get; set; }

		/// <summary>
		/// Retrieve license name
		/// </summary>
		string				SystemName
		{ get; }

		/// <summary>
		/// Retrieve globaly unique id of license system
		/// </summary>
		Guid				SystemID
		{ get; }

		/// <summary>
		/// Retrieve version of license system
		/// </summary>
		Version				LicVersion
		{ get; }
	}
}
