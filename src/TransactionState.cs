/*
 * Lists the outcomes of a payment attempt as fixed integer codes, each carrying a Russian display
 * text.
 */
using System.ComponentModel;

namespace telmeRex.Utils;

public enum TransactionState
{
    /// <summary>
    /// This is the only negative code; default(TransactionState) is NoError, because its value is
    /// 0.
    /// </summary>
    [Description("Транзакция не найдена")]
    NotFoundError=-1,
    
	[Description("Нет ошибки")]
	NoError=0,

	[Description("Ошибка чтения карты")]
	CardReadingError=1,

	[Description("Недостаточно средств")]
	BalanceLack = 2,

	[Description("Ошибка записи")]
	WriteError=3,

	[Description("Запрещена оплата в выходные")]
	Weekend=4,

	[Description("Неизвестная карта")]
	UnknownCard=5,

	[Description("Запрещено обслуживание в указанное время суток")]
	TimeLimit=7
}
