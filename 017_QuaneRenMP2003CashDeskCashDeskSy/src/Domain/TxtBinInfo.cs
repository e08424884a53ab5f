/*
 * Stores one id, type, key and text record. All four values are set once in the constructor and
 * exposed read-only afterwards, and the type is visible only inside the assembly. It is marked
 * Serializable, so it can be stored together with the objects that hold it.
 */
using System;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// There are no setters, so a record can only be changed by building a new instance.
	/// </summary>
	[Serializable]
	public class TxtBinInfo
	{
		int				id;
		int				key;
		string			text;
		TxtBinCls	type;

		/// <summary>Конструктор txtbin.</summary>
		/// <param name="id">Идентификатор.</param>
		/// <param name="type">Тип.</param>
		/// <param name="key">Ключ.</param>
		/// <param name="text">Текст.</param>
		public TxtBinInfo(int id, TxtBinCls type, int key, string text)
		{
			this.id		= id;
			this.key	= key;
			this.text	= text;
			this.type	= type;
		}

		/// <summary>Тип.</summary>
		internal TxtBinCls Type { get { return type; } }

		/// <summary>Идентификатор.</summary>
		public int Id { get { return id; } }

		/// <summary>Ключ.</summary>
		public int Key { get { return key; } }

		/// <summary>Текст.</summary>
		public string Text { get { return text; } }
	}
}
