/*
 * Collects small helpers used across the assembly. AsymmetricCrypt signs a string with RSA and
 * SHA-1, puts the signature in front of the text bytes and encrypts the whole with a symmetric
 * algorithm. DecryptValue undoes those steps in reverse order and checks the signature, so both
 * sides need the same key, IV and RSA parameters. ConsoleLog prints log entries in colour and
 * LogItem carries one entry's fields, while EnumHelper, GuidHelper and ListHelper test enum
 * membership, split a Guid into two longs and remove duplicates while keeping order.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;

namespace QuaneRen.Globals
{
    /// <summary>
    /// Support class for asymmetric crypto operations.
    /// </summary>
    public class AsymmetricCrypt
    {
        /// <summary>
        /// Parameters provider implements asymmetric crypto.
        /// </summary>
        private RSAParameters keyInfo;
        /// <summary>
        /// Key for symmetric crypto.
        /// </summary>
        private byte[] key = new byte[32];
        /// <summary>
        /// Initialization vector for symmetric crypto.
        /// </summary>
        private byte[] initializationVector = new byte[16];
        /// <summary>
        /// Key size for asymmetric crypto.
        /// </summary>
        private int keySize = 1024;
        /// <summary>
        /// Sign key size.
        /// </summary>
        private int signSize = 128;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public AsymmetricCrypt()
        {
            // Fills only the public exponent and a modulus buffer of 128 bytes, which is the
            // 1024-bit keySize divided by eight; no private parts are set.
            this.keyInfo = new RSAParameters();
            this.keyInfo.Exponent = new byte[] { 1, 0, 1 };
            this.keyInfo.Modulus = new byte[128];
        }
        /// <summary>
        /// Constructor with parameters provider.
        /// </summary>
        public AsymmetricCrypt(RSAParameters keyInfo)
        {
            // All signing and verifying use the parameters given here. Signing in CryptValue needs
            // their private parts, while the check in DecryptValue needs only modulus and
            // exponent.
            this.keyInfo = keyInfo;
        }
        /// <summary>
        /// Crypts value using key passed to object.
        /// </summary>
        /// <param name="data">Data to crypt.</param>
        /// <returns>Returns ciphertext.</returns>
        public byte[] CryptValue(string data)
        {
            //прочитали байты входной строки
            byte[] dataToSign = System.Text.Encoding.GetEncoding(1251).GetBytes(data);
            //определили объект формирования ЭЦП
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(this.keySize);
            // A new provider is made on each call and given the stored parameters; the imported
            // key, not the keySize passed to the constructor, decides the key length.
            RSA.ImportParameters(this.keyInfo);
            //получает цифровую подпись, используя закрытый ключ связанного объекта RSA
            byte[] rezSing = RSA.SignData(dataToSign, new SHA1CryptoServiceProvider());
            // Plaintext layout is the signature first, then the text bytes. For a 1024-bit key the
            // signature is 128 bytes, so a 10-character string gives 138 bytes before encryption.
            ArrayList al = new ArrayList();
            al.AddRange(rezSing);
            al.AddRange(dataToSign);
            return this.CryptSymmetric((byte[])al.ToArray(typeof(byte)));
        }
        /// <summary>
        /// Tries to decrypt passed data.
        /// </summary>
        /// <param name="data">Input data.</param>
        /// <exception cref="MPLicenseException">Throws <see cref="MPLicenseException"/> if decryption or signature are failed.</exception>
        /// <returns></returns>
        public string DecryptValue(byte[] data)
        {
            data = this.UncryptSymmetric(data);
            // The first signSize bytes must be the signature, so anything shorter than 128 bytes
            // cannot be split and is rejected; exactly 128 bytes leaves an empty message to
            // verify.
            if (data.Length < this.signSize)
                throw new QuaneRen.Globals.License.MPLicenseException();
            byte[] dataSign = new byte[this.signSize];
            byte[] resultData = new byte[data.Length - this.signSize];
            // Splits the 138-byte example back into 128 signature bytes and 10 text bytes.
            Array.Copy(data, dataSign, this.signSize);
            Array.Copy(data, this.signSize, resultData, 0, resultData.Length);
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(this.keySize);
            RSA.ImportParameters(this.keyInfo);
            //декодирует цифровую подпись
            if (!RSA.VerifyData(resultData, new SHA1CryptoServiceProvider(), dataSign))
                throw new QuaneRen.Globals.License.MPLicenseException();
            // Decoding with code page 1251 mirrors CryptValue's encoding, so characters outside
            // that code page were already replaced before signing and do not come back.
            return System.Text.Encoding.GetEncoding(1251).GetString(resultData);
        }
        /// <summary>
        /// Crypts data using symmetric operation.
        /// </summary>
        /// <param name="data">Data to crypt.</param>
        /// <returns>Returns ciphertext.</returns>
        private byte[] CryptSymmetric(byte[] data)
        {
            MemoryStream msFire = new MemoryStream();
            // Uses the default algorithm from SymmetricAlgorithm.Create() with its default mode
            // and padding. The 32-byte key and 16-byte IV must be sizes that algorithm accepts,
            // and encryptor and decryptor depend on the same defaults.
            ICryptoTransform enc = SymmetricAlgorithm.Create().CreateEncryptor(this.key, this.initializationVector);
            CryptoStream csEncBit = new CryptoStream(msFire, enc, CryptoStreamMode.Write);
            csEncBit.Write(data, 0, data.Length);
            // Close flushes the final padded block into the memory stream, so ToArray before it
            // would miss the last block; MemoryStream.ToArray still works after the stream is
            // closed.
            csEncBit.Close();
            return msFire.ToArray();
        }
        /// <summary>
        /// Decrypts passed parameter.
        /// </summary>
        /// <param name="data">Data to decrypt.</param>
        /// <returns>Returns plaintext.</returns>
        private byte[] UncryptSymmetric(byte[] data)
        {
            MemoryStream msFire = new MemoryStream();
            ICryptoTransform enc = SymmetricAlgorithm.Create().CreateDecryptor(this.key, this.initializationVector);
            CryptoStream csEncBit = new CryptoStream(msFire, enc, CryptoStreamMode.Write);
            csEncBit.Write(data, 0, data.Length);
            // On the decrypt side, bad padding surfaces at Close as a CryptographicException, not
            // as the MPLicenseException that DecryptValue throws for a bad signature.
            csEncBit.Close();
            return msFire.ToArray();
        }

    }
    /// <summary>
    /// Class provides write log possiblity to console.
    /// </summary>
    public class ConsoleLog : ILogWriter
    {
        /// <summary>
        /// Keeps log message format flag.
        /// </summary>
        private bool isShortLog;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ConsoleLog()
            : this(true)
        {

        }
        /// <summary>
        /// Constructor with logging format parameter.
        /// </summary>
        /// <param name="isShortLog">If true - only short message will be logged to console.</param>
        public ConsoleLog(bool isShortLog)
        {
            this.isShortLog = isShortLog;
        }
        /// <summary>
        /// Logging short message.
        /// </summary>
        /// <param name="inputLogLevel">Message type.</param>
        /// <param name="methodName">Method name in which the log method is called.</param>
        /// <param name="fileName">File name in which the log method is called.</param>
        /// <param name="lineNumber">Line number in file from which the method is called.</param>
        /// <param name="message">Additional message.</param>
        /// <param name="asmCalledFrom">Called in assembly.</param>
        /// <param name="extInfo">Additional log object.</param>
        public void Write(Log.MessageType inputLogLevel, string methodName, string fileName, int lineNumber, string message, Assembly asmCalledFrom, object extInfo)
        {
            string msgLog = "";
            // Short mode prints only the level and the message, e.g. "Error: disk full". The long
            // form also calls asmCalledFrom.GetName(), so it needs a non-null assembly.
            if (this.isShortLog)
                msgLog = string.Format("{0}: {1}", inputLogLevel, message);
            else
                msgLog = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}:{6}\t{7}\tOS {8}\t.NET {9}\t{10}",
                    inputLogLevel,
                    DateTime.Now,
                    asmCalledFrom.GetName(),
                    asmCalledFrom.GetName().Version,
                    methodName,
                    fileName,
                    lineNumber,
                    message,
                    Environment.OSVersion,
                    Environment.Version,
                    System.Threading.Thread.CurrentThread.ManagedThreadId
                    );
            //сохраняем цвет потока
            ConsoleColor cc = Console.ForegroundColor;
            // Levels other than these three keep whatever colour the console already has.
            switch (inputLogLevel)
            {
                case Log.MessageType.Error:
                    Console.ForegroundColor = ConsoleColor.Red;
                    break;
                case Log.MessageType.Warning:
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    break;
                case Log.MessageType.Message:
                    Console.ForegroundColor = ConsoleColor.White;
                    break;
            }
            // The saved colour is put back after the line, so later console output is not tinted.
            Console.WriteLine(msgLog);
            //возвращаем цвет
            Console.ForegroundColor = cc;
        }
        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Close()
        {

        }
        /// <summary>
        /// Does nothing.
        /// </summary>
        public void SplitLog()
        {

        }
    }
    /// <summary>
    /// Enumeration helper class.
    /// </summary>
    public class EnumHelper
    {
        /// <summary>
        /// Defines if <paramref name="valToCheck"/> value exists in <paramref name="enumType"/>.
        /// </summary>
        /// <param name="enumType"><see cref="Type"/> enumeration object type to check for.</param>
        /// <param name="valToCheck">Value to search for.</param>
        /// <returns>Returns true if <paramref name="valToCheck"/> value exists in an <paramref name="enumType"/> enumeration.</returns>
        public static bool IsValueDefined(Type enumType, int valToCheck)
        {
            // Enum.GetValues throws ArgumentException for a type that is not an enum.
            Array enumValues = Enum.GetValues(enumType);
            // Each boxed value is unboxed to int, which works for int-based enums; an enum with
            // another underlying type, such as long or byte, makes this cast throw
            // InvalidCastException.
            foreach (int val in enumValues)
            {
                // Only declared members match, so a combination of flags that no single member
                // names returns false.
                if (val == valToCheck)
                    return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Class for <see cref="Guid"/> helping temporary services.
    /// </summary>
    public class GuidHelper
    {
        /// <summary>
        /// Converts Guid to instance consisting of 2 int64 values.
        /// </summary>
        /// <param name="guid">Guid object.</param>
        /// <param name="part1">First value.</param>
        /// <param name="part2">Second value.</param>
        public static void ToInt64(Guid guid, out long part1, out long part2)
        {
            // ToByteArray gives 16 bytes; the first eight become part1 and the last eight part2,
            // read in BitConverter's machine byte order.
            byte[] bytes = guid.ToByteArray();
            part1 = BitConverter.ToInt64(bytes, 0);
            part2 = BitConverter.ToInt64(bytes, 8);
        }
        /// <summary>
        /// Converts 2 int64 values to a <see cref="Guid"/> instance.
        /// </summary>
        /// <param name="part1">First value.</param>
        /// <param name="part2">Second value.</param>
        /// <returns>Returns a <see cref="Guid"/> instance built from <paramref name="part1"/> and <paramref name="part2"/> values.</returns>
        public static Guid ToGuid(long part1, long part2)
        {
            byte[] bytes1 = BitConverter.GetBytes(part1);
            byte[] bytes2 = BitConverter.GetBytes(part2);
            List<byte> lst = new List<byte>();
            foreach (byte b1 in bytes1)
                lst.Add(b1);
            foreach (byte b2 in bytes2)
                lst.Add(b2);
            // Rebuilds the 16 bytes in the order ToInt64 split them, so ToGuid applied to
            // ToInt64's two parts returns the original Guid on the same byte order.
            return new Guid(lst.ToArray());
        }
    }
    /// <summary>
    /// Provides methods to help in operations with List instances.
    /// </summary>
    public static class ListHelper
    {
        /// <summary>
        /// Deletes duplicated elements in <paramref name="input"/> <see cref="List"/>.
        /// </summary>
        /// <typeparam name="T">Instance cast to class.</typeparam>
        /// <param name="input">Input <see cref="List"/> instance.</param>
        /// <returns>Returns <paramref name="input"/> <see cref="List"/> without duplicates.</returns>
        public static List<T> RemoveDuplicates<T>(List<T> input)
        {
            // A null input fails here on Count. Capacity is the input size, since the output can
            // be no longer.
            List<T> outputList = new List<T>(input.Count);
            // The dictionary only records values already seen, using T's default equality
            // comparer, and its values stay null. A null element of a reference type makes
            // ContainsKey throw.
            Dictionary<T, object> duplicateDictionary = new Dictionary<T, object>();
            foreach (T element in input)
            {
                // First occurrences are kept in their original order: [3, 1, 3, 2, 1] gives [3, 1,
                // 2].
                if (!duplicateDictionary.ContainsKey(element))
                {
                    outputList.Add(element);
                    duplicateDictionary.Add(element, null);
                }
            }
            return outputList;
        }
    }
    /// <summary>
    /// Represents log item.
    /// </summary>
    public class LogItem
    {
        /// <summary>
        /// Keeps message type.
        /// </summary>
        private Log.MessageType messageType;
        /// <summary>
        /// Keeps log event time.
        /// </summary>
        private DateTime eventTime;
        /// <summary>
        /// Keeps calling assembly name.
        /// </summary>
        private string assemblyName;
        /// <summary>
        /// Keeps calling assembly version.
        /// </summary>
        private Version assemblyVersion;
        /// <summary>
        /// Keeps calling method name.
        /// </summary>
        private string methodName;
        /// <summary>
        /// Keeps calling file name.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Keeps calling line number in the file.
        /// </summary>
        private int lineNumber;
        /// <summary>
        /// Keeps log message.
        /// </summary>
        private string message;
        /// <summary>
        /// Keeps managed thread ID value.
        /// </summary>
        private int managedThreadID;
        /// <summary>
        /// Default constructor.
        /// </summary>
        internal LogItem()
        {

        }
        /// <summary>
        /// <see cref="QuaneRen.Globals.Log.MessageType"/> value of current message.
        /// </summary>
        public Log.MessageType MessageType
        {
            // Setters here and below are internal, and so is the constructor, so only code in this
            // assembly creates and fills a LogItem; outside callers can only read it.
            get { return this.messageType; }
            internal set { this.messageType = value; }
        }
        /// <summary>
        /// <see cref="DateTime"/> value - event time of message.
        /// </summary>
        public DateTime EventTime
        {
            get { return this.eventTime; }
            internal set { this.eventTime = value; }
        }
        /// <summary>
        /// Assembly name value.
        /// </summary>
        public string AssemblyName
        {
            get { return this.assemblyName; }
            internal set { this.assemblyName = value; }
        }
        /// <summary>
        /// <see cref="Version"/> value of assembly.
        /// </summary>
        public Version AssemblyVersion
        {
            get { return this.assemblyVersion; }
            internal set { this.assemblyVersion = value; }
        }
        /// <summary>
        /// Method name from which the log is called.
        /// </summary>
        public string MethodName
        {
            get { return this.methodName; }
            internal set { this.methodName = value; }
        }
        /// <summary>
        /// File name from which the log is called.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            internal set { this.fileName = value; }
        }
        /// <summary>
        /// Line number in file from which the log is called.
        /// </summary>
        public int LineNumber
        {
            get { return this.lineNumber; }
            internal set { this.lineNumber = value; }
        }
        /// <summary>
        /// Log message.
        /// </summary>
        public string Message
        {
            get { return this.message; }
            internal set { this.message = value; }
        }
        /// <summary>
        /// Managed thread ID value.
        /// </summary>
        public int ManagedThreadID
        {
            get { return this.managedThreadID; }
            internal set { this.managedThreadID = value; }
        }
    }
}
