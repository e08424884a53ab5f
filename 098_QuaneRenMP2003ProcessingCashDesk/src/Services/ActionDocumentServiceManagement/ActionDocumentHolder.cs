using System.IO;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Класс, необходимый для хранения отправляемых документов
	/// Сериализованный документ будет хранится в КасаСлотах
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class ActionDocumentHolder<T> where T : class
	{
		/// <summary>
		/// Шлюз для хранения документов
		/// </summary>
		protected ICashSlotGateway cashSlotGateway;
		/// <summary>
		/// Текущий загруженный документ
		/// </summary>
		protected T currentDocument;
		/// <summary>
		/// Номер слота в БД, в котором хранится документ
		/// </summary>
		private SlotNumbers slotNumber;

		/// <summary>
		/// Базовый класс, переопределяющий методы по обработке сериализации документов
		/// </summary>
		/// <param name="cashSlotGateway">шлюз для хранения документов</param>
		/// <param name="slotNumber">номер слота в БД</param>
		internal ActionDocumentHolder(ICashSlotGateway cashSlotGateway,
			SlotNumbers slotNumber)
		{
			this.cashSlotGateway = cashSlotGateway;
			this.slotNumber = slotNumber;
		}

		/// <summary>
		/// Текущий загруженный документ
		/// </summary>
		public T CurrentDocument
		{
			get
			{
				return this.currentDocument;
			}
		}

		/// <summary>
		/// Сохранение документа в БД
		/// </summary>
		/// <param name="document"></param>
		public virtual void Save(T document)
		{
			// All holders built by ActionDocumentService share one gateway object, so locking on
			// it serialises every slot save, delete and load across all document kinds.
			lock (this.cashSlotGateway)
			{
				//необходимо для сериализации документа
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter =
					new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				MemoryStream ms = new MemoryStream();
				binaryFormatter.Serialize(ms, document);
				// GetBuffer returns the whole internal buffer, which can be longer than the
				// written data, so the slot may hold trailing zero bytes after the serialized
				// document.
				cashSlotGateway.Save(new CashSlot(SlotNumber, ms.GetBuffer()));
				ms.Close();
				// The cached document is replaced only after the gateway save returns, so a failed
				// save leaves CurrentDocument unchanged.
				currentDocument = document;
			}
		}

		/// <summary>
		/// Удаление документа из БД
		/// </summary>
		public virtual void Delete()
		{
			lock (this.cashSlotGateway)
			{
				cashSlotGateway.Delete(this.SlotNumber);
				// Cleared after deletion so CurrentDocument never points at a document that is no
				// longer stored.
				currentDocument = null;
			}
		}

		/// <summary>
		/// Номер слота в БД, в котором хранится документ
		/// </summary>
		public int SlotNumber
		{
			get
			{
				return (int)slotNumber;
			}
		}

		/// <summary>
		/// Загрузка документа из БД
		/// </summary>
		/// <returns></returns>
		protected T Load()
		{
			lock(this.cashSlotGateway)
			{
				// Cleared first so that an empty slot, or a failed deserialization, leaves
				// CurrentDocument null rather than holding a stale document.
				currentDocument = null;
				CashSlot slot = cashSlotGateway.Load(SlotNumber);
				if (slot != null && slot.SlotData != null)
				{
					MemoryStream ms = new MemoryStream(slot.SlotData);
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter =
						new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					// Throws InvalidCastException if the slot holds a document of another type,
					// for instance after a slot number is reused.
					currentDocument = (T)bFormatter.Deserialize(ms);
				}
				return currentDocument;
			}
		}
	}
}
