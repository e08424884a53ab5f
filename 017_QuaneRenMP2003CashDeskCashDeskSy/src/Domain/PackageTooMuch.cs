using System.Runtime.Serialization;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Исключение: Добавляемый объем превысит допустимый для данной позиции.
	/// </summary>
	public class MPDomainTooMuchPackException : MPDomainException
	{
		List<Article.Package> packages;

		/// <summary>
		/// This serialization constructor does not restore packages, so Packages throws
		/// NullReferenceException on an instance created this way.
		/// </summary>
		public MPDomainTooMuchPackException(SerializationInfo si, StreamingContext ctx) : base(si, ctx){}

		public MPDomainTooMuchPackException(string message, IEnumerable<Article.Package> packages)
            : base(message)
		{
			// Copies the sequence, so later changes to the caller's collection do not affect the
			// exception. A null argument throws.
			this.packages = new List<Article.Package>(packages);
		}

		/// <summary>
		/// Массив упаковок, которые невозможно добавить из-за несоотвествия границ.
		/// </summary>
		public Article.Package[] Packages
		{
			// Returns a new array on every call.
			get { return packages.ToArray(); }
		}
	}


    /// <summary>
    /// By default only Result is meaningful; the strings start empty and all the flags false.
    /// </summary>
    public class CanSaleResult
    {
        public CanSaleResult(bool result)
        {
            SalePolicyName = string.Empty;
            IsShowErrorMessage = false;
            IsQuestion = false;
            Message = string.Empty;
            Result = result;
            IsContinue = false;
        }

        /// <summary>
        /// True, если продажа возможна, иначе false
        /// </summary>
        public bool Result { get; set; } 

        /// <summary>
        /// Название политики
        /// </summary>
        public string SalePolicyName { get; set; } 

        /// <summary>
        /// Показывать ли ошибку
        /// </summary>
        public bool IsShowErrorMessage { get; set; } 

        /// <summary>
        /// ==true, предупреждение
        /// </summary>
        public string Message { get; set; } 

        /// <summary>
        /// Является вопросом
        /// </summary>
        public bool IsQuestion { get; set; } 

        /// <summary>
        /// IsQuestion - проверка покажется снова при проведении платежа
        /// </summary>
        public bool IsContinue { get; set; } 
    }


	/// <summary>
	/// Исключение: Добавляемое количество превысит допустимое для данной позиции.
	/// </summary>
	public class MPDomainTooMuchArtException : MPDomainException
	{
		List<Article> articles;

		/// <summary>
		/// This serialization constructor does not restore articles, so Articles throws
		/// NullReferenceException on an instance created this way.
		/// </summary>
		public MPDomainTooMuchArtException(SerializationInfo si, StreamingContext ctx) : base(si, ctx){}

		public MPDomainTooMuchArtException(string message, IEnumerable<Article> articles)
            : base(message)
		{
			// Copies the sequence; a null argument throws ArgumentNullException.
			this.articles = new List<Article>(articles);
		}

		/// <summary>
		/// Массив товаров, которые невозможно добавить из-за несоотвествия границ.
		/// </summary>
		public Article[] Articles
		{
			get { return articles.ToArray(); }
		}
		
	}
}
