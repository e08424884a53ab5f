using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    /// Дополнительная группа блюд.
    /// </summary>
    [Serializable]
    public class ExtGroup
    {
        #region Fields

        /// <summary>
        /// The class is [Serializable], so renaming these private fields breaks reading data saved
        /// under the old names.
        /// </summary>
        private int extGrpID;
        private int sareaID;
        private int? parentExtGrpID;
        private string extGrpName;
        private object extGrpPicture;

        /// <summary>
        /// Created with the object and never replaced, so Articles never returns null. An empty
        /// group gives an empty array.
        /// </summary>
        private List<Article> articles = new List<Article>();

        #endregion

        #region Property

        /// <summary>
        /// Первичный ключ дополнительной группы
        /// </summary>
        public int ExtGrpID
        {
            // There is no setter; the ID is fixed by the constructor.
            get { return extGrpID; }
        }

        /// <summary>
        /// Первичный ключ компании. К которой относится группа
        /// </summary>
        public int SAreaID
        {
            get { return sareaID; }
            set { sareaID = value; }
        }

        /// <summary>
        /// Первичный ключ родительской доп. группы
        /// </summary>
        public int? ParentExtGrpID
        {
            get { return parentExtGrpID; }
            set { parentExtGrpID = value; }
        }

        /// <summary>
        /// Название дополнительной группы
        /// </summary>
        public string ExtGrpName
        {
            get { return extGrpName; }
            set { extGrpName = value; }
        }

        /// <summary>
        /// Картинка доп. группы
        /// </summary>
        public object ExtGrpPicture
        {
            get { return extGrpPicture; }
            set { extGrpPicture = value; }
        }

        /// <summary>
        /// Список Блюд группы.
        /// </summary>
        public Article[] Articles
        {
            // Returns a new array on every read. Changing that array leaves the group untouched;
            // only AddArticles and ReplaceAllArticles change the contents.
            get { return articles.ToArray(); }
        }

        /// <summary>
        /// Метод получения названия доп группы
        /// не как объект
        /// </summary>
        /// <returns>Название дополнительной группы</returns>
        public override string ToString()
        {
            // Returns null while ExtGrpName is unset.
            return ExtGrpName;
        }

        #endregion

        #region ProtectedMethod

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="extGrpID">Первичный ключ дополнительной группы</param>
        public ExtGroup(int extGrpID)
        {
            this.extGrpID = extGrpID;
        }

        /// <summary>
        ///Добавление блюда
        /// </summary>
        /// <param name="articleList">Список блюд котороъ необходимо добавить</param>
        public void AddArticles(ICollection<Article> articleList)
        {
            // Appends without checking for duplicates, so an article added twice is listed twice.
            // A null collection throws ArgumentNullException.
            articles.AddRange(articleList);
        }

        /// <summary>
        /// Переписать все Блюда
        /// </summary>
        /// <param name="articleList">Список с блюдами для записи</param>
        public void ReplaceAllArticles(ICollection<Article> articleList)
        {
            // The list is cleared before copying. If articleList is null, AddRange throws after
            // the clear and the group is left empty.
            articles.Clear();
            articles.AddRange(articleList);
        }

        #endregion
    }
}
