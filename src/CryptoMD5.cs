namespace telmeRex.Utils
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    public static class CryptoMD5
    {
        /// <summary>
        /// Хеширует строку
        /// </summary>
        /// <param name="msg">Строка для хеширования</param>
        /// <param name="secret">Секретная строка (Пароль)</param>
        /// <param name="random">Рандом</param>
        /// <returns>Хеш строки</returns>
        public static String MD5Hash(string msg, string secret, out int random)
        {

            random = RandomNumberGenerator.GetInt32(1000000, int.MaxValue);

            return GetHash(msg, random, secret);
        }

        /// <summary>
        /// Проверяет полученный хеш по полученному рандому
        /// </summary>
        /// <param name="msg">Строка для проверки</param>
        /// <param name="random">Рандом</param>
        /// <param name="secret">Секретная строка (Пароль)</param>
        /// <param name="hash">Проверочный хеш</param>
        /// <returns></returns>
        public static bool MD5HashCheck(string msg, int random, String hash, string secret)
        {
            string validHash = GetHash(msg, random, secret);
            var bytesHash = StringToByteArray(hash);
            var newBytes = StringToByteArray(validHash);

            if (bytesHash?.Length != newBytes.Length) {
                return false;
            }

            return
                CryptographicOperations.FixedTimeEquals(bytesHash, newBytes);
        }

        /// <summary>
        /// Конвертирует строку в массив байт
        /// </summary>
        /// <param name="hex">Исходная строка</param>
        /// <returns>Полученный массив байт</returns>
        private static byte[]? StringToByteArray(string hex)
        {
            try
            {
                return Enumerable.Range(0, hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Хеширует строку исходя их переданной строки, рандома и пароля
        /// </summary>
        /// <param name="msg">Строка для хеширования</param>
        /// <param name="random">Рандом</param>
        /// <param name="secret">Секретная строка (Пароль)</param>
        /// <returns></returns>
        private static String GetHash(string msg, int random, string secret)
        {
            var inputString = msg + Convert.ToString(random) + secret;

            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            var result = md5.ComputeHash(Encoding.UTF8.GetBytes(inputString));
            return BitConverter.ToString(result).Replace("-", string.Empty);
        }

        /// <summary>
        /// Хеширует строку с помощью MD5
        /// </summary>
        /// <param name="data">Исходная строка</param>
        /// <returns>Хеш строки</returns>
        public static string GetHashMD5(string data)
        {
            return GetHashMD5(Encoding.Unicode.GetBytes(data));
        }

        /// <summary>
        /// Хеширует массив байт с помощью MD5
        /// </summary>
        /// <param name="data">Исходный массив байт</param>
        /// <returns>Хеш строки</returns>
        private static string GetHashMD5(byte[] data)
        {
            var crypt = new MD5CryptoServiceProvider();
            byte[] hash = crypt.ComputeHash(data);
            StringBuilder ret = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                ret.Append(hash[i].ToString("x2"));
            }
            return ret.ToString();
        }
    }
}
