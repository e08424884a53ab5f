// Test helper of tests/057_QuaneRenGlobals/FreshStart.cs (built with the tests only): a new start of the program for
// one test. It runs from the test's base folder, calls the method named by its metadata token in the given assembly
// with the argument read from a file in the domain's data ("argument"), and writes the domain's data "result" to
// a file. A process rather than an application domain: Mono's WinForms and HttpListener do not outlive a domain unload.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace QuaneRen.Tests.FreshStart
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			using (FileStream input = File.OpenRead(args[2]))
				AppDomain.CurrentDomain.SetData("argument", formatter.Deserialize(input));
			MethodBase method = Assembly.LoadFrom(args[0]).ManifestModule.ResolveMethod(int.Parse(args[1]));
			try
			{
				method.Invoke(method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType, true), null);
			}
			catch (TargetInvocationException ex)
			{
				Console.Error.WriteLine(ex.InnerException);
				Environment.Exit(1);
			}
			using (FileStream output = File.Create(args[3] + ".part"))
				formatter.Serialize(output, AppDomain.CurrentDomain.GetData("result") ?? DBNull.Value);
			File.Move(args[3] + ".part", args[3]);
			Environment.Exit(0);
			return 0;
		}
	}
}
