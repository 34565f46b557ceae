namespace telmeRex.Utils {
    using System;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Общие методы.
    /// </summary>
    public static class Common {

        /// <summary>
        /// Получить отфарматрованное описание для передачи клиенту. Удаляет <div> и исправляет переводы строк <br>.
        /// </summary>
        /// <param name="description"></param>
        /// <param name="isShort"></param>
        /// <returns></returns>
        public static string GetFormatedDescription(string description, bool isShort = false) {
            string output = string.Empty;

            if (!string.IsNullOrEmpty(description)) {
                output = description;

                output = output.Replace("<div>", "");

                //удаление тегов, кроме ссылок
                var outputBuilder = new StringBuilder();
                var blocks = output.Split(new[] { "</div>" }, StringSplitOptions.RemoveEmptyEntries);
                var regX = new Regex("<(?!br|br/)(?!\\/?a(?=>|\\s.*>))\\/?.*?>");

                for (var index = 0; index < blocks.Length; index++)
                {
                    var block = regX.Replace(blocks[index], "");
                    if (!string.IsNullOrEmpty(block)) {
                        if (block.Length > 5 && block.Substring(block.Length - 5, 5) != "<br/>" && block.Substring(block.Length - 4, 4) != "<br>") {
                            if (index + 1 < blocks.Length) {
                                outputBuilder.AppendFormat("{0}<br>", block);
                            }
                            else {
                                outputBuilder.Append(block);
                            }
                        }
                        else {
                            outputBuilder.Append(block);
                        }
                    }
                }

                output = outputBuilder.ToString();

                //удаление остатков <br> в конце строки
                while (output.Length > 5) {
                    if (output.Substring(output.Length - 5, 5) == "<br/>" || output.Substring(output.Length - 5, 5) == "<br>") {
                        output = output.Substring(0, output.Length - 5);
                    }
                    else if (output.Substring(output.Length - 4, 4) == "<br>") {
                        output = output.Substring(0, output.Length - 4);
                    }
                    else {
                        break;
                    }
                }

                if (isShort) {
                    output = output.Substring(0, (output.Length > 250 ? 250 : output.Length)) + "...";
                }
            }

            return output;
        }

        /// <summary>
        /// Получить день начала недели.
        /// </summary>
        /// <param name="currentDate">Дата, для которой необходимо начало недели.</param>
        /// <returns>Дата начала недели.</returns>
        public static DateTime GetStartOfTheWeek(DateTime currentDate) {
            var dayIndex = (int)currentDate.DayOfWeek;
            // You have to cast the day of week to an int.
            // DayOfWeek is an enum with Sunday == 0 always.
            var dayOffset = 1 - dayIndex;

            /* Complication!
             * The day of week value of Sunday is 0 not 7 so we will have
             * to take that into account.
             */

            var start = currentDate.AddDays(dayOffset);

            if (currentDate.DayOfWeek == DayOfWeek.Sunday) {
                start = start.AddDays(-7);
            }

            return start.Date;
        }

        /// <summary>
        /// Сделать первый символ заглавным.
        /// </summary>
        /// <param name="input">Исходная строка.</param>
        /// <returns>Строка с первым заглавным символом.</returns>
        public static string FirstCharToUpper(string input) {
            if (string.IsNullOrEmpty(input)) {
                return null;
            }

            return (input.First().ToString().ToUpper()) + (input.Substring(1).ToLower());
        }

        /// <summary>
        /// Получить полное имя одной строкой.
        /// </summary>
        /// <param name="firstName">Имя.</param>
        /// <param name="secondName">Фамилия.</param>
        /// <param name="thirdName">Отчество.</param>
        /// <returns>Полное имя.</returns>
        public static string GetPersonFullName(string firstName, string secondName, string thirdName) {
            Regex r = new Regex("[ ]{2,}", RegexOptions.None);

            return r.Replace($"{secondName} {firstName} {thirdName}", " ").TrimOrNull();
        }
    }
}
