/*
 * Checks the image helpers on pictures built in memory with Magick.NET. MakeImage renders a plasma
 * fill of the given size and encodes it to the chosen format, which gives real file headers
 * without any files on disk. The tests cover detecting the extension from base64 text, and
 * compression that leaves small images alone and scales large ones.
 */
namespace telmeRex.Utils.Tests {
    using System;
    using ImageMagick;
    using Xunit;

    public class ImageTests {
        private static byte[] MakeImage(uint width, uint height, MagickFormat format) {
            using (var image = new MagickImage("plasma:", width, height)) {
                return image.ToByteArray(format);
            }
        }

        [Fact]
        public void ExtensionComesFromTheFirstBytes() {
            foreach (var (format, extension) in new[] { (MagickFormat.Png, "png"), (MagickFormat.Gif, "gif"), (MagickFormat.Bmp, "bmp"), (MagickFormat.WebP, "webp"), (MagickFormat.Jpeg, "jpg") }) {
                // The image is passed as base64 text, and the extension is found from its leading
                // bytes. JPEG maps to jpg.
                Assert.Equal(extension, ImageHelper.GetFileExtension(Convert.ToBase64String(MakeImage(4, 4, format))));
            }
        }

        [Fact]
        public void CompressShrinksOnlyLargeImagesAndKeepsTheirShape() {
            var compressor = new ImageCompressor();
            var small = MakeImage(20, 10, MagickFormat.Png);
            // An image already within the limit comes back as the very same array.
            Assert.Same(small, compressor.Compress(small, 50));

            var large = MakeImage(400, 200, MagickFormat.Bmp);
            // 400 by 200 with a limit of 100 becomes 100 by 50: the longer side is set to the
            // limit and the aspect ratio is kept.
            using (var thumbnail = new MagickImage(compressor.Compress(large, 100))) {
                Assert.Equal(100u, thumbnail.Width);
                Assert.Equal(50u, thumbnail.Height);
            }
        }

        [Fact]
        public void CompressWithExtensionWritesThatFormat() {
            var compressor = new ImageCompressor();
            var large = MakeImage(400, 200, MagickFormat.Bmp);
            using (var result = new MagickImage(compressor.Compress(large, 100, "png"))) {
                Assert.Equal(MagickFormat.Png, result.Format);
                Assert.Equal(100u, result.Width);
                Assert.Equal(50u, result.Height);
            }

            // An unknown extension throws ArgumentOutOfRangeException. Encode writes JPEG, so its
            // data starts with FF D8.
            Assert.Throws<ArgumentOutOfRangeException>(() => compressor.Compress(large, 100, "xyz"));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, compressor.Encode(large, 80)[..2]);
        }
    }
}
