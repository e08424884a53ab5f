/*
 * Declares stream encryption for both sides: the client's Encrypt creates the session key and
 * initialization vector, the server's takes the key and yields only a vector; Decrypt needs both.
 */
using System.IO;

namespace QuaneRen.Globals.Service.EncryptionProvider
{
	public interface IEncryptionClientProvider : IServiceProviderBase
	{
		Stream Decrypt(Stream data, string sessionKey, byte[] initializationVector);
		Stream Encrypt(Stream data, out string sessionKey, out byte[] initializationVector);
	}

	public interface IEncryptionServerProvider : IServiceProviderBase
	{
		Stream Decrypt(Stream data, string sessionKey, byte[] initializationVector);
		Stream Encrypt(Stream data, string sessionKey, out byte[] initializationVector);
	}
}
