/*
 * Encrypts strings with the framework's default symmetric algorithm, the key field and a
 * replaceable 16-byte initialization vector, and writes the ciphertext as hyphen-separated hex
 * pairs. UncryptValue parses that text back into bytes and reverses the transform. Both directions
 * encode text as UTF-16 through UnicodeEncoding and lock on the current vector array while they
 * work. The key and default vector come from field initializers, so any two instances built with
 * the parameterless constructor produce and accept the same ciphertext.
 */
using System;
using System.Globalization;
using System.Text;
using System.IO;
using System.Security.Cryptography;//ICryptoTransform, CryptoStream, SymmetricAlgorithm

namespace QuaneRen.Globals
{
    /// <summary>
    /// Кодирует/декодирует строку
    /// C Thread'ово-безопасной проверкой
    /// </summary>
    public class Crypt
    {
        byte[] key = new byte[32] /* KEY_PLACEHOLDER */;
        /// <summary>
        /// Every instance uses this default vector unless the constructor or property replaces it,
        /// and its length passes the 16-byte check in the setter.
        /// </summary>
        byte[] initializationVector = new byte[16] {1, 2, 3, 4, 5, 6, 7, 8, 9, 1, 2, 3, 4, 5, 6, 7};

        public Crypt()
        {
        }

        /// <summary>
        /// Assigning through the property makes a caller-supplied vector pass the same null and
        /// length checks.
        /// </summary>
        public Crypt(byte[] initializationVector)
        {
            InitializationVector = initializationVector;
        }

        /// <summary>
        /// Вектор инициализации (16 байт)
        /// </summary>
        public byte[] InitializationVector
        {
            get
            {
                return initializationVector;
            }
            set
            {
                //Защищает объект от записи, обработка критической секции
                lock(initializationVector)
                {
                    if(value == null)
                        throw new ArgumentNullException();

                    if(value.Length != 16)
                        throw new System.ArgumentException("The Length of InitializationVector is not 16");

                    // The array reference itself is stored, so later changes to the caller's array
                    // change this instance's vector.
                    initializationVector = value;
                }
            }
        }

        /// <summary>
        /// Возвращает зашифрованное значение
        /// </summary>
        /// <param name="Value">Строка для шифрования</param>
        /// <returns>Зашифрованная строка</returns>
        public string CryptValue(string Value)
        {
            //Защищает объект от записи, обработка критической секции
            lock(initializationVector)
            {
                //Кодируем поток данных
                MemoryStream cryptedStream = new MemoryStream();

                //Переводим строку в поток байтов
                byte[] charsToHash = new UnicodeEncoding().GetBytes(Value);

                //Задаем правила шифрования
                //Указываем ключ и вектор инициализации для правил
                ICryptoTransform encryptor =
                    SymmetricAlgorithm.Create().CreateEncryptor(key, initializationVector);

                //Задаем поток для шифрования
                CryptoStream encodingStream =
                    new CryptoStream(cryptedStream, encryptor, CryptoStreamMode.Write);

                //Записываем в поток
                encodingStream.Write(charsToHash, 0, charsToHash.Length);
                // Closing the CryptoStream writes the final block into cryptedStream, so the
                // MemoryStream must be read only after this call.
                encodingStream.Close();

                //Возвращаем полученное значение в строковом представлении
                //В виде XX-XX
                return BitConverter.ToString(cryptedStream.ToArray());
            }
        }

        public string UncryptValue(string Value)
        {
            // An empty string returns an empty result at once and never reaches the decryptor.
            if(Value.Length == 0)
            {
                return "";
            }

            //Защищает объект от записи, обработка критической секции
            lock(initializationVector)
            {
                //Поток для дешифрованного значения
                MemoryStream uncryptedStream = new MemoryStream();

                byte[] bytesValue = ConvertStringToByteArray(Value);

                //Задает правила дешифрования
                //Указывает ключ и вектор инициализации для правил
                ICryptoTransform decryptor =
                    SymmetricAlgorithm.Create().CreateDecryptor(key, initializationVector);

                //Создает поток для дешифрования
                CryptoStream encodingStream =
                    new CryptoStream(uncryptedStream, decryptor, CryptoStreamMode.Write);

                //Записывает в поток
                encodingStream.Write(bytesValue, 0, bytesValue.Length);
                // Close runs the last block through the decryptor, so input that does not match
                // the key and vector can fail here as well as in Write.
                encodingStream.Close();

                byte[] result = uncryptedStream.ToArray();

                //Возвращает декодированную строку
                return new UnicodeEncoding().GetString(result, 0, result.Length);
            }
        }

        /// <summary>
        /// Преобразует строку в байтовый массив
        /// </summary>
        /// <param name="Value">входящее значение</param>
        /// <returns>Массив байт соотвтествующий входящему значению</returns>
        protected byte[] ConvertStringToByteArray(string Value)
        {
            //Задаем длтину массива
            int relativeLenth = (Value.Length + 1) / 3;

            //Резервируем место под результат
            byte[] result = new byte[relativeLenth];

            //Организуем цикл по преобразованию строки в байтовый массив
            string currentByteValue = null;
            for(int currentPosition = 0; currentPosition < relativeLenth; currentPosition++)
            {
                //Получаем текущую позицию
                currentByteValue = Value.Substring(currentPosition * 3, 2);

                //Преобразуем в байт
                result[currentPosition] = Byte.Parse(currentByteValue, NumberStyles.AllowHexSpecifier);
            }

            return result;
        }
    }
}
