namespace telmeRex.Utils
{
    using System;
    using System.Text.RegularExpressions;

    /// <see cref="Card"/>
    /// <summary>
    /// Методы расширения для Card
    /// </summary>  
    public class ExtendedCard
    {
        /// <summary>
        /// Парсим MifareID или CardID карты.
        /// 20 и 7[12] форматы не анализируются!
        /// </summary>
        /// <param name="card">Строка с номером</param>
        /// <returns>Распарсенный объект</returns>
        public static ExtendedCard TryParse(string card)
        {
            card = card?.Replace(" ", "").Trim();
            if (!string.IsNullOrEmpty(card))
            {
                ExtendedCard res = TryParseFull(card);
                if (res != null)
                {
                    return res;
                }

                long id;
                long.TryParse(card, out id);
                if (id > 0)
                {
                    return new ExtendedCard(id);
                }

                // шестнадцатиричное
                try
                {
                    id = Convert.ToInt64(card, 16);

                    if (id > 0)
                    {
                        return new ExtendedCard(id);
                    }
                }
                catch (Exception)
                {
                    // ignore
                }
            }
            return null;
        }

        /// <summary>
        /// Парсим полный формат номера карты
        /// </summary>
        /// <param name="card">Номер карты</param>
        /// <returns>Распарсенный объект</returns>
        public static ExtendedCard TryParseFullFormat(string card)
        {
            card = card?.Replace(" ", "").Trim();
            return card != null ? TryParseFull(card) : null;
        }

        /// <summary>
        /// Вычисляет полый формат и получает результат
        /// </summary>
        /// <param name="card">Номер карты</param>
        /// <returns>7[12][\d]+ номер</returns>
        private static ExtendedCard TryParseFull(string card)
        {
            Regex re = new Regex(@"^7(\d)(\d{10})$");
            var ms = re.Matches(card);
            if (ms.Count == 1 && ms[0].Groups.Count == 3)
            {
                int checkDigit;
                int.TryParse(ms[0].Groups[1].Value, out checkDigit);

                long cardId;
                long.TryParse(ms[0].Groups[2].Value, out cardId);

                if (LuhnAlgorithm.IsCardIdValid(cardId, checkDigit))
                {
                    return new ExtendedCard {CardId = cardId, CheckDigit = checkDigit};
                }
            }
            return null;
        }

        /// <summary>
        /// Парсим только 16-для формат.
        /// </summary>
        /// <param name="card">Номер карты</param>
        /// <returns>Полученный объект</returns>
        public static ExtendedCard TryParseHex(string card)
        {
            if (!string.IsNullOrEmpty(card))
            {
                long id;
                long.TryParse(card, out id);

                if (id > 0)
                {
                    return new ExtendedCard(id);
                }

                // шестнадцатиричное
                try
                {
                    id = Convert.ToInt64(card, 16);

                    if (id > 0)
                    {
                        return new ExtendedCard(id);
                    }
                }
                catch (Exception)
                {
                    // ignore
                }
            }
            return null;
        }

        public ExtendedCard()
        {
        }

        public ExtendedCard(long cardId)
        {
            CardId = cardId;
            CheckDigit = LuhnAlgorithm.GetCheckDigit(cardId);
        }

        /// <summary>
        /// Гетер для поля CardId
        /// </summary>
        public long CardId { get; private set; }

        /// <summary>
        /// Гетер для полдя для полдя CheckDigit
        /// </summary>
        public int CheckDigit { get; private set; }

        /// <summary>
        /// Гетер для полного формата
        /// </summary>
        public string CardIdFullFormat
        {
            get
            {
                return GetCardIdFullFormat(CardId);
            }
        }

        /// <summary>
        /// Получить номер карты в полном формате, разбитый на группы по 4 символа.
        /// </summary>
        /// <param name="cardId">ID карты.</param>
        public static string GetCardIdFullFormat(long cardId)
        {
            return Regex.Replace(GetCardIdFullString(cardId), ".{4}", "$0 ").Trim();
        }

        public static string GetCardIdFullString(Int64 cardId)
        {
            return "7" + LuhnAlgorithm.GetCheckDigit(cardId) + cardId.ToString("D10");
        }

        public static long? GetCardIdFullNumber(long cardId)
        {
            string cardIdFullString = GetCardIdFullString(cardId);
            long cardIdFullNumber;
            if (!long.TryParse(cardIdFullString, out cardIdFullNumber))
            {
                return null;
            }
            return cardIdFullNumber;
        }

    }
}
