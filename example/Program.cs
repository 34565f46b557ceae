// Пример: разбор номера карты из аргументов командной строки.
using System;
using telmeRex.Utils;

var card = ExtendedCard.TryParse(string.Join(" ", args));
Console.WriteLine(card == null ? "Это не номер карты." : $"{card.CardId}\n{card.CardIdFullFormat}");
