#region Using directives

using System;
using System.Collections;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.PacketBuilder;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using Path = System.IO.Path;
using FileInfo = System.IO.FileInfo;
using DirectoryInfo = System.IO.DirectoryInfo;
using FileStream = System.IO.FileStream;

#endregion

namespace QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy
{
	#region Перечисления

	/// <summary>
	/// Field indexes into each file-info record sent by the server; the order must match the record
	/// layout the parser returns.
	/// </summary>
	internal enum DirSyncFieldsEnum
	{
		eFileName,
		eFileSize
	}

	#endregion

	/// <summary>
	/// Синхронизация директорий.
	/// </summary>
	public abstract class OperClientDirSync : BusinessLogicClientOperation
	{
		#region Переменные и константы

		/// <summary>
		/// Состояние операции.
		/// </summary>
		private enum State
		{
			eNone,
			eFileListReq,
			eFileReq
		}

		/// <summary>
		/// Состояние операции.
		/// </summary>
		private State state = State.eNone;

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		private IParameters parameters;

		/// <summary>
		/// Тип операции.
		/// </summary>
		private PacketOperEnum operationType;
		
		/// <summary>
		/// Тип пакета запроса списка файлов синхронизации.
		/// </summary>
		private int getFileList;

		/// <summary>
		/// Тип пакета запроса файла синхронизации.
		/// </summary>
		private int getFile;

		/// <summary>
		/// Тип пакета списка файлов синхронизации.
		/// </summary>
		private int fileList;

		/// <summary>
		/// Тип пакета файла синхронизации.
		/// </summary>
		private int file;

		/// <summary>
		/// Тип пакета подтверждения отсылки.
		/// </summary>
		private int confirm;

		/// <summary>
		/// Список информации о файлах синхронизации, присланный сервером.
		/// </summary>
		private ArrayList newFileInfoList = new ArrayList();

		/// <summary>
		/// Информация о текущих файлах синхронизации.
		/// </summary>
		private FileInfo[] currFileInfoList = null;

		/// <summary>
		/// Информация о текущем закачиваемом файле синхронизации.
		/// </summary>
		private FileInfo currFileInfo = null;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Packet type codes are supplied by the subclass, so one sync state machine serves any
		/// operation that lists and downloads files.
		/// </summary>
		public OperClientDirSync(PacketOperEnum operationType, int getFileList, int getFile,
			int fileList, int file, int confirm)
		{
			this.operationType = operationType;
			this.file = file;
			this.fileList = fileList;
			this.getFileList = getFileList;
			this.getFile = getFile;
			this.confirm = confirm;
		}

		#endregion

		#region Методы

		/// <summary>
		/// "Мозг" операции.
		/// </summary>
		/// <param name="packet">Принятый пакет.</param>
		/// <returns>Пакет который следует отослать.</returns> 
		public override byte[] Process(byte[] packet)
		{
			lock (Guard)
			{
				CheckSyncDisposed();

				// A null packet starts the exchange: it resets the state and asks for the file
				// list, whatever state was left from a previous run.
				if (packet == null)
					return ProcessFileListReq();

				switch (state)
				{
					case State.eFileListReq:
						return ProcessFileList(packet);

					case State.eFileReq:
						return ProcessFile(packet);

					// eNone with a non-null packet means no request is outstanding, so any
					// incoming packet is rejected.
					default:
						throw new BusinessLogicException(CultureStrings.InvalidState);
				}
			}
		}

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		public override object Params
		{
			set { parameters = (IParameters)value; }
		}

		/// <summary>
		/// Формирует пакет запроса списка файлов синхронизации.
		/// </summary>
		/// <returns>Отсылаемый пакет.</returns> 
		private byte[] ProcessFileListReq()
		{
			state = State.eFileListReq;
			// The list is refilled across several list packets, so it must start empty for each
			// new exchange.
			newFileInfoList.Clear();

			return DataPackParserDirSync.CreateFileListReqPacket(operationType, getFileList, parameters.Encoding);
		}

		/// <summary>
		/// Обрабатывает пришедшие пакет списка файлов синхронизации.
		/// </summary>
		/// <param name="packet">Принятый пакет.</param>
		/// <returns>Отсылаемый пакет.</returns> 
		private byte[] ProcessFileList(byte[] packet)
		{
			newFileInfoList.AddRange(DataPackParserDirSync.ParseFileInfoListPacket(packet));

			// The packet's sequence number is echoed back in the confirmation so the server knows
			// which part arrived.
			int num = ((Field32)DataCommonPackParser.GetCurNumber(packet)).Value;
			bool isEof = ((FieldBool)DataCommonPackParser.GetIsEof(packet)).Value;

			if (isEof)
			{
				// Setting eNone makes ProcessFile scan the local folder once before the first file
				// request.
				state = State.eNone;
				return ProcessFile(null);
			}

			return NoDataPackParser.CreatePacket(operationType, confirm, num, true);
		}

		/// <summary>
		/// Обрабатывает закачку файла синхронизации.
		/// </summary>
		/// <param name="packet">Принятый пакет.</param>
		/// <returns>Отсылаемый пакет.</returns> 
		private byte[] ProcessFile(byte[] packet)
		{
			#region Определяем к-во данных

			// The folder pruning runs only on the first call after the list is complete, not for
			// every received file part.
			if (state == State.eNone)
			{
				state = State.eFileReq;

				DirectoryInfo dirInfo = new DirectoryInfo(parameters.DirPath);

				if (!dirInfo.Exists)
					dirInfo.Create();

				this.currFileInfoList = dirInfo.GetFiles();

				#region Удаляем лишние файлы

				// Every local file whose name is absent from the server list is deleted, so an
				// empty server list empties the folder.
				for (int i = 0; i < this.currFileInfoList.Length; i++)
				{
					FileInfo currFileInfo = this.currFileInfoList[i];

					bool isFind = false;

					for (int j = 0; j < this.newFileInfoList.Count; j++)
					{
						Field[] fieldArr = (Field[])this.newFileInfoList[j];
						FieldString fieldString = fieldArr[(int)DirSyncFieldsEnum.eFileName] as FieldString;

						if (currFileInfo.Name.Equals(fieldString.Value))
						{
							isFind = true;
							break;
						}
					}

					// Удаляем файлы не напрваляемые сервером
					if (!isFind)
					{
						currFileInfo.Delete();
					}
				}

				#endregion

				// The listing is re-read so that the size comparison in ProcessFileReq sees only
				// the files that survived deletion.
				this.currFileInfoList = dirInfo.GetFiles();
			}

			#endregion

			// A null packet here means the list just finished and nothing has been downloaded yet.
			if (packet == null)
			{
				byte[] bytes = ProcessFileReq();

				// Null means nothing is left to fetch; the state returns to eNone and the caller
				// treats the exchange as finished.
				if (bytes == null)
					state = State.eNone;

				return bytes;
			}
			else
			{
				FileStream fileStream = null;

				int num = ((Field32)DataCommonPackParser.GetCurNumber(packet)).Value;
				bool isEof = ((FieldBool)DataCommonPackParser.GetIsEof(packet)).Value;

				// Part number 0 starts a new file, so any old copy is replaced; later parts are
				// appended in arrival order.
				if (num == 0)
				{
					if (this.currFileInfo.Exists)
						this.currFileInfo.Delete();

					fileStream = this.currFileInfo.Create();
				}
				else
				{
					fileStream = this.currFileInfo.Open(System.IO.FileMode.Append, System.IO.FileAccess.Write,
						System.IO.FileShare.None);
				}

				try
				{
					byte[] bytes = DataPackParserDirSync.ParseFilePartPacket(packet);

					fileStream.Write(bytes, 0, bytes.Length);
				}
				finally
				{
					// The stream is closed after each part because the next part reopens the file
					// in append mode.
					fileStream.Close();
				}

				if (isEof)
				{
					byte[] bytes = ProcessFileReq();

					if (bytes == null)
						state = State.eNone;

					return bytes;
				}
				else
					return NoDataPackParser.CreatePacket(operationType, confirm, num, true);
			}
		}

		/// <summary>
		/// Создает запрос затребования очередного файла синхронизации.
		/// </summary>
		/// <returns>Сформированный пакет.</returns> 
		private byte[] ProcessFileReq()
		{
			// Entries are consumed from the end of the list; each pass either drops the last entry
			// or requests it.
			while (newFileInfoList.Count > 0)
			{
				Field[] fieldArr = (Field[])newFileInfoList[newFileInfoList.Count - 1];

				FieldString fileFName = (FieldString)fieldArr[(int)DirSyncFieldsEnum.eFileName];

				// Файлы синхронизации лежат непосредственно в директории синхронизации
				if (!IsPlainFileName(fileFName.Value))
				{
					this.newFileInfoList.RemoveAt(this.newFileInfoList.Count - 1);
					continue;
				}

				for (int i = 0; i < this.currFileInfoList.Length; i++)
				{
					if (fileFName.Value.Equals(this.currFileInfoList[i].Name))
					{
						Field64 fileFSize = (Field64)fieldArr[(int)DirSyncFieldsEnum.eFileSize];

						// A size mismatch leaves the entry in place so it is downloaded again;
						// equal name and size means the file is current and is dropped.
						if (fileFSize.Value != this.currFileInfoList[i].Length)
							break;

						this.newFileInfoList.RemoveAt(this.newFileInfoList.Count - 1);

						break;
					}
				}

				// The entry is still last only if it was not dropped above, which means it must be
				// requested.
				if (this.newFileInfoList.Count > 0 && fieldArr == (Field[])this.newFileInfoList[this.newFileInfoList.Count - 1])
				{
					currFileInfo = new FileInfo(Path.Combine(parameters.DirPath, fileFName.Value));

					this.newFileInfoList.RemoveAt(this.newFileInfoList.Count - 1);

					return DataPackParserDirSync.CreateFileReqPacket(operationType, getFile, fileFName.Value, parameters.Encoding);
				}
			}

			return null;
		}

		/// <summary>
		/// Проверяет, что имя является именем файла без пути.
		/// </summary>
		/// <param name="name">Имя файла.</param>
		/// <returns>true, если имя не содержит пути.</returns>
		private static bool IsPlainFileName(string name)
		{
			// "." and ".." would resolve to the sync folder or its parent, not to a file inside
			// it.
			if (name == null || name.Length == 0 || name == "." || name == "..")
				return false;

			if (name.IndexOfAny(Path.InvalidPathChars) >= 0)
				return false;

			// GetFileName strips any directory part, so equality holds only for a bare file name.
			return !Path.IsPathRooted(name) && name.Equals(Path.GetFileName(name));
		}

		#endregion

		#region Интерфейсы

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		public interface IParameters
		{
			string DirPath
			{
				get;
			}

			int Encoding
			{
				get;
			}
		}

		#endregion
	}
}
