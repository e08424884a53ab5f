using System;

namespace QuaneRen.Devices.IO
{
	/// <summary>
	/// Selects the listing form for GetDir.
	/// </summary>
	public enum FtpDirMode
	{
		Complete,
		NamesOnly
	}

	/// <summary>
	/// Connect(sHost) takes no port, unlike the two-argument overload.
	/// </summary>
	public interface IFtpClient
	{
		void Connect(string sHost, int port);
		void Connect(string sHost);
		void Login(string sUsername, string sPassword);
		bool SetCurrentDirectory(string sDirectory);
		bool Download(string remFilename, string locDir);
		bool Upload(string locFilename, string remDir);
		void Disconnect();
		void Cleanup();

		/// <summary>Get the file list of sDir in a certain FtpDirMode(Complete or NamesOnly)</summary>
		/// <param name="sDir">Which directory you want to get the file list</param>
		/// <param name="nFlag">NAMESONLY or COMPLETE</param>
		/// <returns>String array of file names.</returns>
		string[] GetDir(string sDir, FtpDirMode nFlag);
	}
}
