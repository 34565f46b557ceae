/*
 * Checks the card-number helpers and the message hashing helpers through their public results. The
 * card tests show that a bare id, its hex form and its twelve-digit full form all lead back to one
 * id. They also show that the full form is rejected when its Luhn digit does not fit. The hash
 * tests show that changing the text, the random value or the key each makes a signed message fail
 * its check.
 */
namespace telmeRex.Utils.Tests {
    using Xunit;

    public class CardAndHashTests {
        [Fact]
        public void CardTextInEveryFormGivesTheSameCard() {
            // "1E240" is 123456 written in hex, and blanks around the text are ignored.
            foreach (var text in new[] { "123456", "1E240", "7600 0012 3456", " 760000123456 " }) {
                Assert.Equal(123456, ExtendedCard.TryParse(text).CardId);
            }

            // The full form is a 7, then the check digit, then the id zero-padded to ten digits.
            // The Luhn digit of 123456 is 6, which gives 7600 0012 3456.
            var card = new ExtendedCard(123456);
            Assert.Equal(6, card.CheckDigit);
            Assert.Equal("7600 0012 3456", card.CardIdFullFormat);
            Assert.Equal("760000123456", ExtendedCard.GetCardIdFullString(123456));
            Assert.Equal(760000123456, ExtendedCard.GetCardIdFullNumber(123456));
            Assert.Equal(123456, ExtendedCard.TryParseHex("1E240").CardId);
            Assert.Null(ExtendedCard.TryParse("abc-xyz"));
            Assert.Null(ExtendedCard.TryParseHex(""));
        }

        [Fact]
        public void FullFormatNeedsTheLuhnCheckDigit() {
            Assert.Equal(3, new ExtendedCard(7992739871).CheckDigit);
            Assert.Equal(7992739871, ExtendedCard.TryParseFullFormat("7379 9273 9871").CardId);
            // Here the check digit is 5 where 6 is expected, so parsing gives null. A bare id
            // without the full-form layout is rejected as well.
            Assert.Null(ExtendedCard.TryParseFullFormat("7500 0012 3456"));
            Assert.Null(ExtendedCard.TryParseFullFormat("123456"));
            Assert.Null(ExtendedCard.TryParseFullFormat(null));
        }

        [Fact]
        public void SignedMessageFailsWhenAnyPartChanges() {
            // MD5Hash hands back the random value it mixed in through out. The check needs that
            // value along with the same text, hash and key.
            var hash = CryptoMD5.MD5Hash("pay 100", "secret", out var random);

            Assert.True(CryptoMD5.MD5HashCheck("pay 100", random, hash, "secret"));
            Assert.False(CryptoMD5.MD5HashCheck("pay 900", random, hash, "secret"));
            Assert.False(CryptoMD5.MD5HashCheck("pay 100", random + 1, hash, "secret"));
            Assert.False(CryptoMD5.MD5HashCheck("pay 100", random, hash, "other"));
            Assert.False(CryptoMD5.MD5HashCheck("pay 100", random, "not hex", "secret"));
        }

        [Fact]
        public void HashesMatchTheirStandards() {
            // MD5 output is lowercase hex, while both SHA outputs are uppercase hex.
            Assert.Equal("ce1473cf80c6b3fda8e3dfc006adc315", CryptoMD5.GetHashMD5("abc"));
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", CryptoSHA.SHA256Hash("abc"));
            Assert.Equal("7064B94A4296650FCF5AF42F25A41F5E70000FB140BAA56623CDF4DA2A2BC25F0DB5168F57B1EBD96B10C40737C1A73285907265F619AC85B281CD2FC5F4207D",
                CryptoSHA.SHA512Hash("pass", "salt"));
        }
    }
}
