/*
 * Keeps a document's items in an internal list and sends every change through the owning document.
 * Each change first demands modify permission, then checks that the document can be modified and
 * checks the item itself. After that it marks the document changed, changes the list and
 * recalculates the sum. Items in the list have RaiseDocumentEvents set to true, and items that
 * leave it are set to false. Reads go straight to the list with no checks. Any failure is logged
 * with the current user's id and then rethrown.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.Globals;


namespace QuaneRen.MP2003.Documents.Domain
{
	public sealed class DocumentItemCollection<T>: IList<T> where T: DocumentItem
	{
		/// <summary>
		/// The owning document, set once by the constructor; every check, change mark and
		/// recalculation goes through it.
		/// </summary>
		private Document document;
		private List<T> list = new List<T>();
		
		internal DocumentItemCollection(Document document)
		{
			this.document = document;
		}
		//для iList------------------------------------
		public int IndexOf(T item)
		{
			try
			{
				// The document checks that the item belongs to it before the lookup, so a foreign
				// item fails here instead of just returning -1.
				document.CheckItemDocument(item);
				return list.IndexOf(item);
			}
			catch (PermissionException pe)
			{
				// Permission failures are logged as errors under the access-permission code, and
				// all other failures under the unknown-error code. Both rethrow with their
				// original stack.
				Log.Write(pe, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoAccessPermission,
						document.Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoUnknownError,
					document.Session.CurUser.UserID));
				throw;
			}
		}

		public void Insert(int index, T item)
		{
			try
			{
				document.DemandModifyPermission();
				CheckModifiable();
				CheckInsert(item);
				// Turned on before the insert so the item is wired to document events once it is
				// in the list.
				item.RaiseDocumentEvents = true;

				document.SetChanged();
				// A bad index throws here after SetChanged has already run. The exception is then
				// logged and rethrown by the general catch.
				list.Insert(index, item);
				document.RecalculateSum();
			}
			catch (PermissionException pe)
			{
				Log.Write(pe, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoAccessPermission,
						document.Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoUnknownError,
					document.Session.CurUser.UserID));
				throw;
			}
		}

		public void RemoveAt(int index)
		{
			try
			{
				document.DemandModifyPermission();
				CheckModifiable();
				// A bad index throws here, before anything is marked changed or removed.
				T item = list[index];
				CheckRemove(item);
				
				list.RemoveAt(index);
				// Turned off after removal, so the item stops raising document events.
				item.RaiseDocumentEvents = false;
				
				document.SetChanged();
				document.RecalculateSum();
			}
			catch (PermissionException pe)
			{
				Log.Write(pe, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoAccessPermission,
						document.Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoUnknownError,
					document.Session.CurUser.UserID));
				throw;
			}
		}

		public T this[int index]
		{
			get
			{
				// The getter has no permission or modifiability checks.
				return list[index];
			}
			set
			{
				try
				{
					document.DemandModifyPermission();
					CheckModifiable();
					CheckUpdate(value);
					T origItem = list[index];
					// The new item is switched on and the one it replaces is switched off once the
					// slot has changed.
					value.RaiseDocumentEvents = true;
					
					document.SetChanged();
					list[index] = value;
					origItem.RaiseDocumentEvents = false;

					document.RecalculateSum();
				}
				catch (PermissionException pe)
				{
					Log.Write(pe, Log.MessageType.Error, 
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoAccessPermission,
							document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoUnknownError,
						document.Session.CurUser.UserID));
					throw;
				}
			}
		}
		//для ICollection-------------------------------
		public void Add(T item)
		{
			try
			{
				document.DemandModifyPermission();
				CheckModifiable();
				// Passing true for both flags means a full CheckInsert and an immediate sum
				// recalculation.
				Add(item, true, true);					
			}
			catch (PermissionException pe)
			{
				Log.Write(pe, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoAccessPermission,
						document.Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoUnknownError,
					document.Session.CurUser.UserID));
				throw;
			}
		}

		public void Clear()
		{
			try
			{
				document.DemandModifyPermission();
				CheckModifiable();

				// An empty list returns early, so the document is not marked changed.
				if (list.Count == 0) //нет объектов
					return;
				//сбросить принадлежность их к документу
				foreach (T item in list)
					item.RaiseDocumentEvents = false;

				document.SetChanged();
				list.Clear();
				document.RecalculateSum();
			}
			catch (PermissionException pe)
			{
				Log.Write(pe, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoAccessPermission,
						document.Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoUnknownError,
					document.Session.CurUser.UserID));
				throw;
			}
		}

		public bool Contains(T item)
		{
			return list.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			list.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return list.Count; }
		}

		public bool IsReadOnly
		{
			// Comes from List<T>, which is never read-only, so this is always false.
			get { return ((IList<T>)list).IsReadOnly; }
		}

		public bool Remove(T item)
		{
			try
			{
				document.DemandModifyPermission();
				CheckModifiable();
				document.CheckItemDocument(item);
				CheckRemove(item);

				document.SetChanged();
				// Returns false if the item is not in the list, yet the item's RaiseDocumentEvents
				// is still set to false.
				bool result = list.Remove(item);
				item.RaiseDocumentEvents = false;
				document.RecalculateSum();
				return result;
			}
			catch (PermissionException pe)
			{
				Log.Write(pe, Log.MessageType.Error, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoAccessPermission,
						document.Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DoUnknownError,
					document.Session.CurUser.UserID));
				throw;
			}
		}
		//для IEnumerable------------------------------------
		public IEnumerator<T> GetEnumerator()
		{
			return list.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return list.GetEnumerator();
		}

		#region Private Methods

		/// <summary>
		/// CheckRemove is called by RemoveAt and Remove.
		/// </summary>
		private void CheckInsert(T item)
		{
			document.CheckInsert(item);
		}

		private void CheckUpdate(T item)
		{
			document.CheckUpdate(item);
		}

		private void CheckRemove(T item)
		{
			document.CheckRemove(item);
		}

		private void CheckModifiable()
		{
			document.CheckModifiable();
		}

		#endregion

		/// <summary>
		/// Skips the permission demand and the modifiability check. Setting recalculateSum to false
		/// lets a caller add several items and recalculate once at the end. Setting checkInsert to
		/// false runs only the ownership check.
		/// </summary>
		public void Add(T item, bool recalculateSum, bool checkInsert)
		{
			if(checkInsert)
				CheckInsert(item);
			else
				document.CheckItemDocument(item);

			item.RaiseDocumentEvents = true;
				
			document.SetChanged();
			list.Add(item);
			if (recalculateSum)
			{
				document.RecalculateSum();
			}
		}

		public Document Document
		{
			get { return document; }
		}
	}
}
