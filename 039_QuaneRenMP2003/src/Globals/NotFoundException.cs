using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Объект не найден
    /// </summary>
	public class NotFoundException : MPException
    {
        public NotFoundException()
        {
        }

        public NotFoundException(string msg) : base(msg)
        {
        }

        public NotFoundException(string msg, Exception inner) : base(msg, inner)
        {
        }
    }
}
