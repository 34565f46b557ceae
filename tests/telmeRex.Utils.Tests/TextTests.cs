/*
 * Checks the text tidying for descriptions, names and user input, and the wording of booleans.
 * GetFormatedDescription turns div blocks into line breaks, drops other tags but keeps br and
 * links, and cuts long text when its flag is set.
 */
namespace telmeRex.Utils.Tests {
    using System;
    using System.Globalization;
    using Xunit;

    public class TextTests {
        [Fact]
        public void DescriptionKeepsOnlyLineBreaksAndLinks() {
            // The boundary between two divs becomes <br>, while an existing <br/> and the link
            // stay as written.
            Assert.Equal("Hello world<br>Line<br/>two <a href=\"x\">link</a>",
                Common.GetFormatedDescription("<div>Hello <b>world</b></div><div>Line<br/>two <a href=\"x\">link</a></div>"));
            // A trailing div that holds only a break adds nothing.
            Assert.Equal("Первая строка", Common.GetFormatedDescription("<div>Первая строка</div><div><br/></div>"));
            // With the flag set, text over 250 characters is cut to 250 and given three dots.
            Assert.Equal(new string('a', 250) + "...", Common.GetFormatedDescription(new string('a', 300), true));
            Assert.Equal(string.Empty, Common.GetFormatedDescription(null));
        }

        [Fact]
        public void NamesAndStringsAreTidied() {
            Assert.Equal("Москва", Common.FirstCharToUpper("мОСКВА"));
            Assert.Null(Common.FirstCharToUpper(""));
            // Full names put the surname first and leave out a missing patronymic. Blank parts
            // give null.
            Assert.Equal("Петров Иван", Common.GetPersonFullName("Иван", "Петров", null));
            Assert.Equal("Петров Иван Сергеевич", Common.GetPersonFullName("Иван", "Петров", "Сергеевич"));
            Assert.Null(Common.GetPersonFullName(null, " ", null));

            Assert.Equal("a b", "  a b ".TrimOrNull());
            Assert.Null("   ".TrimOrNull());
            // The result keeps letters, @ and spaces, drops the brackets, comma and exclamation
            // mark, and collapses runs of spaces into one.
            Assert.Equal("user@mail Привет мир", "user@mail <Привет>,   мир!".CleanInput());
            Assert.True("Оплата Картой".Contains("КАРТОЙ", StringComparison.OrdinalIgnoreCase));
            Assert.False("Оплата".Contains("картой", StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void BooleanIsShownInTheClientsLanguage() {
            // Russian cultures, with or without a region, give Да and Нет, and English gives Yes.
            // German, and the call with no culture, fall back to True and False.
            Assert.Equal("Да", true.ToUserFriendlyString("ru-RU"));
            Assert.Equal("Нет", false.ToUserFriendlyString("ru"));
            Assert.Equal("Yes", true.ToUserFriendlyString("en-US"));
            Assert.Equal("False", false.ToUserFriendlyString("de-DE"));
            Assert.Equal("True", true.ToUserFriendlyString());
        }
    }
}
