namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint
{
	/// <summary>
	/// Способ ответа на вопрос в сообщении
	/// </summary>
	public enum PaymentQuestionAction
	{
		/// <summary>
		/// Repeat means the failed step should be tried again. Ok continues despite the error.
		/// Cancel rolls the receipt back.
		/// </summary>
		Repeat, // повторить
		Ok,		// ок
		Cancel	// отменить
	}

	/// <summary>
	/// В этом классе производится отображение сообщений при проведении чека, 
	/// предполагающих ожидания ответа пользователя или задающих ему вопросы
	/// или сообщающих об ошибках с возможностью выбора способа их разрешения
	/// </summary>
	public interface IShowPaymentMessage
	{
		/// <summary>
		/// Отображение сообщения об ошибке с возможностью лишь 
		/// откатить проведение чека
		/// </summary>
		void ShowPaymentError(string message);
		/// <summary>
		/// Отображение сообщения-предупреждения с вопросом
		/// </summary>
		/// <param name="message">Сообщение</param>
		/// <returns>true, если продолжить, иначе - false</returns>
		bool ShowWarningQuestion(string message);
		/// <summary>
		/// Отображение сообщения об ошибке с возможностью 
		/// продолжить проведения чека несмотря на ошибку
		/// </summary>
		/// <param name="message">Сообщение</param>
		/// <returns>Ok:
		/// Было принято решение продолжить проведение чека
		/// Cancel:
		/// Произошел откат чека</returns>
		PaymentQuestionAction ShowPaymentQuestion(string message);
	}
}
