namespace telmeRex.Utils {
	/// <summary>
	/// Вспомогательный класс для констант.
	/// </summary>
	public static class ConstantsHelper {
		/// <summary>
		/// Получить название области по наименованию роли.
		/// </summary>
		/// <param name="role">Наименование роли.</param>
		/// <returns></returns>
		public static string GetAreaNameByRole(string role) {
			switch(role) {
				case "CH":
					return "Customer";

				case "A":
					return "Admin";

				case "CU":
					return "Organization";

				case "FCU":
					return "Restaurant";

				case "O":
					return "Operator";

				case "PA":
					return "Partner";

				default:
					return null;
			}
		}

		/// <summary>
		/// Получить название роли по её коду.
		/// </summary>
		/// <param name="role">Код роли.</param>
		/// <returns></returns>
		public static string GetRoleName(string role) {
			switch(role) {
				case "CH":
					return "Пользователь";

				case "A":
					return "Админ draleFen";

				case "CU":
					return "Организация";

				case "FCU":
					return "Ресторан";

				case "O":
					return "Оператор";

				case "PA":
					return "Администратор";

				default:
					return null;
			}
		}
	}
}
