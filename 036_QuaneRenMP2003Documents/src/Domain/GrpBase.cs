using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Services;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Базовый класс для групп.
    /// </summary>
	public abstract class GrpBase : SessionContextObject
	{
        #region Реализация полей и методов

        /// <summary>
        /// true, если группа не принадлежит системным группам (Запрос SAP, либо группа по умолчанию), false - иначе.
        /// </summary>
        public abstract bool IsUnknown { get; }

        /// <summary>
        /// Идентификатор группы.
        /// </summary>
        public abstract int GrpID { get; }

        /// <summary>
        /// Отображаемое название группы.
        /// </summary>
        public abstract string GrpName { get; }

        /// <summary>
        /// Загружает движение по группе.
        /// </summary>
        /// <returns>Массив, содержащий движения по группе.</returns>
        /// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой.</exception>
        public abstract Art[] LoadGrpArt();
        #endregion

        /// <summary>
        /// The internal constructor means only types in this assembly can derive from GrpBase.
        /// </summary>
        internal GrpBase(Session session) : base(session)
        {
        }

        #region Операции над типом и переопределения

        /// <summary>
        /// Реализует операцию сравнения равенства для объектов типа GrpBase.
        /// </summary>
        /// <param name="obj1">Объект, находящийся слева от оператора ==.</param>
        /// <param name="obj2">Объект, находящийся справа от оператора ==.</param>
        /// <returns>true, если Equals(obj1,obj2), иначе - false.</returns>
        public static bool operator ==(GrpBase obj1, GrpBase obj2)
        {
            // The static object.Equals call dispatches to the subclass override, so derived groups
            // decide what equality means.
            return Equals(obj1, obj2);
        }

        /// <summary>
        /// Реализует операцию сравнения неравенства для объектов типа GrpBase.
        /// </summary>
        /// <param name="obj1">Объект, находящийся слева от оператора !=.</param>
        /// <param name="obj2">Объект, находящийся справа от оператора !=.</param>
        /// <returns>true, если !Equals(obj1, obj2), иначе - false.</returns>
        public static bool operator !=(GrpBase obj1, GrpBase obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Проверяет, равен ли текущий экземпляр GrpBase указанному объекту.
        /// </summary>
        /// <param name="obj">Объект, который необходимо сравнить с текущим объектом.</param>
        /// <returns>Значение true, если указанный объект равен текущему объекту; в противном случае - false.</returns>
        public override bool Equals(object obj)
        {
            // This defers to the base class, so equality stays at the base SessionContextObject
            // behavior unless a subclass overrides it.
            return base.Equals(obj);
        }

        /// <summary>
        /// Служит хэш-функцией для данного типа.
        /// </summary>
        /// <returns>Хэш-код для текущего объекта GrpBase.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
	}
}
