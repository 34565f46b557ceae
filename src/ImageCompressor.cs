namespace telmeRex.Utils {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Security;
    using ImageMagick;
    using Image = System.Drawing.Image;

    /// <summary>
    /// Компрессор изображений.
    /// </summary>
    public class ImageCompressor {

        /// <summary>
        /// Сжать изображение.
        /// </summary>
        /// <param name="data">Исходное изображение в байтах.</param>
        /// <param name="widthHeight">Высота и ширина.</param>
        /// <returns>Массив байтов обработанного изображения.</returns>
        public byte[] Compress(byte[] data, uint widthHeight) {
            return Compress(data, widthHeight, widthHeight);
        }

        /// <summary>
        /// Сжать изображение.
        /// </summary>
        /// <param name="data">Исходное изображение в байтах.</param>
        /// <param name="widthHeight">Высота и ширина (одно значение для обеих осей).</param>
        /// <param name="extension">Расширение файла.</param>
        /// <returns>Массив байтов обработанного изображения.</returns>
        public byte[] Compress(byte[] data, uint widthHeight, string extension) {
            return Compress(data, widthHeight, widthHeight, extension);
        }

        /// <summary>
        /// Сжать изображение.
        /// </summary>
        /// <param name="data">Исходное изображение в байтах.</param>
        /// <param name="height">Высота.</param>
        /// <param name="width">Ширина.</param>
        /// <returns>Массив байтов обработанного изображения.</returns>
        public byte[] Compress(byte[] data, uint height, uint width) {
            if (data == null) {
                throw new ArgumentNullException("data");
            }

            if (height < 1) {
                throw new ArgumentOutOfRangeException("height");
            }

            if (width < 1) {
                throw new ArgumentOutOfRangeException("width");
            }

            using var inputStream = new MemoryStream(data);
            using Image img = Image.FromStream(inputStream);

            if (img.Height <= height && img.Width <= width) {
                return data;
            }

            var resultHeight = height;
            var resultWidth = width;

            double percentHeight = (resultHeight * 100.0d) / img.Height;
            double percentWidth = (resultWidth * 100.0d) / img.Width;
            if (percentHeight > percentWidth) {
                resultHeight = (uint)Math.Round((percentWidth * img.Height) / 100.0d);
            }
            else if (percentHeight < percentWidth) {
                resultWidth = (uint)Math.Round((percentHeight * img.Width) / 100.0d);
            }

            using Image newImage = img.GetThumbnailImage((int)resultWidth, (int)resultHeight, () => false, IntPtr.Zero);
            var converter = new ImageConverter();
            var newImageData = (byte[])converter.ConvertTo(newImage, typeof(byte[]));

            if (data.Length <= ((newImageData != null) ? newImageData.Length : int.MaxValue)) {
                return data;
            }

            return newImageData;
        }

        /// <summary>
        /// Сжимает изображение.
        /// </summary>
        /// <param name="data">Изображение в байтах.</param>
        /// <param name="height">Высота.</param>
        /// <param name="width">Ширина.</param>
        /// <param name="extension">Оригинальное расширение файла.</param>
        /// <returns>Изображение в байтах.</returns>
        private static byte[] Compress(byte[] data, uint height, uint width, string extension) {
            if (data == null) {
                throw new ArgumentNullException("data");
            }

            if (height < 1) {
                throw new ArgumentOutOfRangeException("height");
            }

            if (width < 1) {
                throw new ArgumentOutOfRangeException("width");
            }

            using (var image = new MagickImage(data)) {
                if (image.Height <= height && image.Width <= width) {
                    return data;
                }

                image.Resize(width, height);
                using (var outputStream = new MemoryStream()) {
                    image.Quality = 75;
                    image.Format = GetFormat(extension);
                    image.Write(outputStream);
                    return outputStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Перекодировать в JPEG
        /// </summary>
        /// <param name="data">Изорбражние в байтах</param>
        /// <param name="quality">Качество</param>
        /// <returns></returns>
        public byte[] Encode(byte[] data, uint quality) {
            if (data == null) {
                throw new ArgumentNullException("data");
            }

            if (quality < 0 || quality > 100) {
                throw new ArgumentOutOfRangeException("quality");
            }

            using (var image = new MagickImage(data)) {
                using (var outputStream = new MemoryStream()) {
                    image.Quality = quality;
                    image.Format = MagickFormat.Jpeg;
                    image.Write(outputStream);
                    return outputStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Получить формат изображения на основании расширения файла.
        /// </summary>
        /// <param name="extension">Расширение файла.</param>
        /// <returns>Формат изображения.</returns>
        private static MagickFormat GetFormat(string extension) {
            var format = Enum.GetValues(typeof(MagickFormat)).Cast<MagickFormat>().FirstOrDefault(x => x.ToString().ToLower() == extension.ToLower());
            if (format != MagickFormat.Unknown) {
                return format;
            }

            throw new ArgumentOutOfRangeException("extension");
        }
    }
}
