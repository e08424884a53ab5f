/*
 * Extends XmlIniFile so values can be stored encrypted with a parameterless Crypt. This works
 * either per call through ReadCryptString and WriteCryptString or for every key when DefaultCrypt
 * is set. In the second case the overridden internal read and write hooks decrypt and encrypt
 * transparently.
 */
using System;
using System.IO;
using System.Globalization;

namespace QuaneRen.Globals
{
	/// <summary>
	/// Файл конфигурации с шифрованием значений
	/// </summary>
	public class CryptXmlIniFile : XmlIniFile
	{

		public CryptXmlIniFile( Stream stream ) : base( stream )
		{
		}

		public CryptXmlIniFile( )
		{
        }

		/// <summary>
		/// Читает из кофигурации зашифрованное значение
		/// </summary>
		/// <param name="ident">Имя ключа который необходимо прочесть из файла</param>
		/// <returns>Расшифрованное значение</returns>
		public string ReadCryptString( string ident )
		{
			string decryptValue = ReadString( ident, string.Empty );

			// A missing key and a key stored as an empty string both come back empty, and both
			// throw here.
			if( string.Compare( decryptValue, string.Empty, false, CultureInfo.CurrentCulture ) == 0 )
			{
                throw new XmlIniFileException(string.Format(CultureInfo.CurrentCulture, CultureStrings.CryptedValueDoesntExists, ident));
			}

			Crypt crypt = new Crypt();

			return crypt.UncryptValue( decryptValue );
		}

		/// <summary>
		/// Пишет в кофигурацию зашифрованное значение
		/// </summary>
		/// <param name="ident">Имя записываемого значения</param>
		/// <param name="valueToWrite">Записываемое значение</param>
		public void WriteCryptString( string ident, string valueToWrite )
		{
			Crypt crypt = new Crypt();

			this.WriteString( ident, crypt.CryptValue ( valueToWrite ) );
		}

		private bool defaultCrypt;

		/// <summary>
		/// Если тру - все данные записываемые в файл и читаемые из него будут подвергнуты шифрованию/дешифрованию
		/// </summary>
		public bool DefaultCrypt
		{
			get { return defaultCrypt; }
			set { defaultCrypt = value; }
		}

		protected override string ReadKeyInternal( string ident, string defaultValue )
		{
			string resultValue = base.ReadKeyInternal( ident, defaultValue );

			// A result equal to the default, compared case-insensitively, is returned unchanged,
			// so a default value is never passed to the decryptor.
			if( string.Compare ( defaultValue, resultValue, true ) == 0 ) 
			{
				return resultValue;
			}

			if( defaultCrypt )
			{
				try
				{
					Crypt crypt = new Crypt();
					resultValue = crypt.UncryptValue( resultValue );
				}
				catch ( System.Exception )
				{
					// Any decryption failure, such as text not in the XX-XX hex form, yields the
					// default instead of an exception.
					return defaultValue;
				}
			}

			return resultValue;
		}

		protected override void WriteKeyInternal( string ident, string value )
		{
			if( defaultCrypt )
			{
				Crypt crypt = new Crypt();
				value = crypt.CryptValue( value );
			}

			base.WriteKeyInternal( ident, value );
		}

	}
}
