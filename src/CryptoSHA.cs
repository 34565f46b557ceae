namespace telmeRex.Utils {
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Методы работы с хешированием SHA.
    /// </summary>
    public static class CryptoSHA {
        /// <summary>
        /// Хеширует исходную строку с помощью SHA256.
        /// </summary>
        /// <param name="value">Исходная строка.</param>
        /// <returns>Хешированная строка.</returns>
        public static string SHA256Hash(string value) {
            using (SHA256 hash = SHA256.Create()) {
                Encoding enc = Encoding.UTF8;
                var result = hash.ComputeHash(enc.GetBytes(value));
                return GetStringFromHash(result);
            }
        }

        /// <summary>
        /// SHA512 Hashing
        /// </summary>
        /// <param name="inputString"></param>
        /// <param name="salt"></param>
        /// <returns></returns>
        public static string SHA512Hash(string inputString, string salt) {
            using (var hash = SHA512.Create()) {
                var passwordBytes = Encoding.UTF8.GetBytes(inputString + salt);
                var hashBytes = hash.ComputeHash(passwordBytes);
                return GetStringFromHash(hashBytes);
            }
        }

        /// <summary>
        /// Из массива байт в строку.
        /// </summary>
        /// <param name="hash">Массив байт.</param>
        /// <returns>Строковое представление массива байт.</returns>
        private static string GetStringFromHash(byte[] hash) {
            var result = new StringBuilder();
            foreach (byte t in hash) {
                result.Append(t.ToString("X2"));
            }

            return result.ToString();
        }
    }
}
