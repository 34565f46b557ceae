/*
 * Guesses an image file extension from the first two decoded bytes of a base64 string, comparing
 * them as a hex string against fixed codes and falling back to "jpg".
 */
namespace telmeRex.Utils {
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Вспомогательный класс для изображений.
    /// </summary>
    public static class ImageHelper {
        /// <summary>
        /// Получить расширение файла в формате base64.
        /// </summary>
        /// <param name="base64String">Строка base64.</param>
        /// <returns>Расширение файла.</returns>
        public static string GetFileExtension(string base64String) {
            var data = Convert.FromBase64String(base64String);
            // Decoded data shorter than two bytes makes this range throw; invalid base64 already
            // throws in FromBase64String.
            var bytes = data[..2];
            // Bytes are formatted without padding, so a byte such as 0x0A adds only "A"; the code
            // is then shorter than four characters and matches no case.
            var codeHex = string.Join("", bytes.Select(x => x.ToString("X")));

            switch (codeHex) {
                case "5249":
                    return "webp";

                case "8950":
                    return "png";

                case "424D":
                    return "bmp";

                case "4749":
                    return "gif";

                case "FFD8":
                // Any unmatched code ends here, so the result is never null.
                default:
                    return "jpg";
            }
        }
    }
}
