using static QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Receipt;
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	/// <summary>
	/// Условие применения скидки. 
	/// </summary>
	/// <remarks>
	/// <para> Класс для работы с условием применения скидки.</para>
	/// <para> Синтаксис языка условий аналогичен синтаксису последовательности функций Excel.</para>
	/// <para> Пример условия:</para>
	/// <c>[Категория].[Абзац1].[Мясо] + [Группа]._Равно("Мясо птицы") * 2</c>
	/// </remarks>
	/// <seealso cref="DiscValue"/>
	public class DiscCondition
	{

		/// <summary>
		/// Конструктор класса
		/// </summary>
		/// <param name="condition"> Условие в текстовом варианте</param>
		/// <remarks>
		/// <para>После создания объекта автоматически происходит разбор условия на дерево.</para>
		/// <para>Результат сохраняется в свойстве <see cref="RootNode"/>.</para> 
		/// </remarks>
		/// <seealso cref="ConditionString"/>
		/// <seealso cref="DBData"/>
		/// <seealso cref="RootNode"/>
		internal DiscCondition(string condition)
		{
			// The condition is parsed on construction, so RootNode is never null after creation.
			Parse(condition);
		}


		/// <summary>
		/// Корневой узел дерева
		/// </summary>
		///<seealso cref="DiscCondition"/>
		public DiscConditionNode RootNode
		{
			get { return rootNode; }
			set { rootNode = value; }
		}
		private DiscConditionNode rootNode;

		
		/// <summary>
		/// Возвращает условие в текстовом виде
		/// </summary>
		/// <value> Условие скидки</value>
		/// <seealso cref="ConditionString"/>
		/// <seealso cref="RootNode"/>
		internal string DBData
		{
			// The text is rebuilt from the parsed expression, so it may differ in form from the
			// string that was set.
			get {return ExpessionParser.ToString(); }
		}


		/// <summary>
		/// Возвращает условие
		/// </summary>
		/// <value> Условие скидки</value>
		/// <remarks>
		/// <para>После задания условия автоматически происходит разбор условия на дерево.</para>
		/// <para>Результат сохраняется в свойстве <see cref="RootNode"/>.</para> 
		/// </remarks>
		/// <seealso cref="DBData"/>
		/// <seealso cref="RootNode"/>
		public string ConditionString
		{
			get { return DBData; }
			set { Parse(value); }
		}


		/// <summary>
		/// Возвращает выражение условия в интерпретированном виде
		/// </summary>
		/// <value> Условие скидки</value>
		internal ExpessionParser ExpessionParser
		{
			get { return expessionParser; }
		}
		private ExpessionParser expessionParser;

		/// <summary>
		/// Конструктор класса
		/// </summary>
		/// <remarks> Создается условие пустой строки
		/// <para>Результат сохраняется в свойстве <see cref="RootNode"/>.</para> 
		/// </remarks>
		public DiscCondition()
		{
			Parse(string.Empty);
		}


		/// <summary>
		/// Устанавливает корневой узел дерева, анализирует условие
		/// </summary>
		/// <param name="condition"> Условие в текстовом варианте</param>
		/// <remarks>
		/// <para>Результат сохраняется в свойстве <see cref="RootNode"/>.</para> 
		/// </remarks>
		private void Parse(string condition)
		{
			// A new root is built for each parse, so setting ConditionString replaces the whole
			// tree, and the parser fills this root.
			DiscConditionNode rootNode = new DiscConditionNode();
			expessionParser = new ExpessionParser(rootNode, condition);
			this.rootNode = rootNode;
		}
	}
}
