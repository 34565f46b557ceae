namespace telmeRex.Utils {
    /// <summary>
    /// Контрольная цифра номера карты по алгоритму Луна.
    /// </summary>
    public static class LuhnAlgorithm {
        /// <summary>
        /// Получить контрольную цифру для ID карты.
        /// </summary>
        /// <param name="cardId">ID карты.</param>
        /// <returns>Контрольная цифра.</returns>
        public static int GetCheckDigit(long cardId) {
            var sum = 0;
            var doubled = true;
            for (var rest = cardId; rest > 0; rest /= 10) {
                var digit = (int)(rest % 10);
                if (doubled) {
                    digit *= 2;
                    if (digit > 9) {
                        digit -= 9;
                    }
                }

                sum += digit;
                doubled = !doubled;
            }

            return (10 - sum % 10) % 10;
        }

        /// <summary>
        /// Проверить контрольную цифру ID карты.
        /// </summary>
        /// <param name="cardId">ID карты.</param>
        /// <param name="checkDigit">Контрольная цифра.</param>
        /// <returns>Верна ли контрольная цифра.</returns>
        public static bool IsCardIdValid(long cardId, int checkDigit) {
            return GetCheckDigit(cardId) == checkDigit;
        }
    }
}
