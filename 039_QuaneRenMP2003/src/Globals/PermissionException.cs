using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Ошибка разрешения
    /// </summary>
	public class PermissionException : MPException
    {
        /// <summary>
        /// Конструктор без параметров
        /// </summary>
        public PermissionException()
        {
        }

        /// <summary>
        /// Конструктор с сообщением об ошибки
        /// </summary>
        /// <param name="msg">Сообщение об ошибки</param>
        public PermissionException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Конструктор с сообщением об ошибки и внутренним исключением
        /// </summary>
        /// <param name="msg">Сообщение об ошибки</param>
        /// <param name="inner">Исключение которое необходимо обернуть в MPException</param>
        public PermissionException(string msg, Exception inner) : base(msg, inner)
        {
        }
    }
}
