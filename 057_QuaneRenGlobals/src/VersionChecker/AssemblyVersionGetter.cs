using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Security.Cryptography;

namespace QuaneRen.Globals.VersionChecker
{
	internal class AssemblyVersionGetter : MarshalByRefObject
	{
		private MD5 hasher;

		public AssemblyVersionGetter()
		{
			hasher = MD5.Create();
		}

		private string GetFileHash(string assemblyFullPath)
		{
			using(Stream asmFile = (Stream) File.Open(assemblyFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				try
				{
					StringBuilder sb = new StringBuilder();  	

					// Each hash byte is appended as a decimal number with no separator, so bytes 1
					// and 23 give "123".
					foreach(byte b in hasher.ComputeHash(asmFile))
					{
						sb.Append(b);
					}

					return sb.ToString();
				}
				catch(Exception ex)
				{
					Log.Write(ex, (object)null);
					// Only failures while hashing are logged and wrapped, and errors from
					// File.Open occur outside this try.
					throw new VersionCheckerException(ex.Message, ex);
				}
			}
		}

		internal string GetAssemblyVersion(string assemblyFullPath)
		{
			try
			{
				Assembly assembly = Assembly.ReflectionOnlyLoadFrom(assemblyFullPath);
				return assembly.GetName().Version.ToString(3);
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				//try to process non assembly file
				return GetFileHash(assemblyFullPath);
			}
		}
	}
}
