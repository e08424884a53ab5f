using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DBManager.SyncProfile
{
	/// <summary>
	/// Профиль действий SAMgr с базой данных.
	/// </summary>
	public class ActionProfile
	{
		#region Save(path, profParam, profAction, profActionFields)
		/// <summary>
		/// Сохранить профиль по пути path.
		/// </summary>
		/// <param name="path">Путь сохранения профиля.</param>
		/// <param name="profParam">Параметры профиля.</param>
		/// <param name="profAction">Таблица действий профиля.</param>
		/// <param name="profActionFields">Таблица полей профиля.</param>
		public static void Save(string path, Hashtable profParam, DataTable profAction, DataTable profActionFields)
		{
			// Errors are logged and rethrown with throw; so callers still see the original stack.
			try
			{
				// Создать датасет и сформировать его.
				SAMgrProfileDataset	setProf = new SAMgrProfileDataset();
				// Заполнить параметры.
				foreach (DictionaryEntry param in profParam)
				{
					setProf.SAMGRACTIONPROF.AddSAMGRACTIONPROFRow(Convert.ToString(param.Key), Convert.ToString(param.Value));
				}
				// Заполнить действия.
				foreach (DataRow ruleRow in profAction.Rows)
				{
					// Cells are read by cast and Convert, so a DBNull or non-numeric cell throws.
					// The save then fails before WriteXml, and the file at path is left unchanged.
					setProf.SAMGRACTION.AddSAMGRACTIONRow(Convert.ToInt32(ruleRow[SyncConst.SAMgrAction.ActionID])
						, (string)ruleRow[SyncConst.SAMgrAction.ActionName]
						, Convert.ToInt16(ruleRow[SyncConst.SAMgrAction.IsActive])
						, Convert.ToInt32(ruleRow[SyncConst.UpdateNumField])
						, Convert.ToInt16(ruleRow[SyncConst.DelFlagField]));
				}
				// Заполнить поля протокола.
				foreach (DataRow fieldRow in profActionFields.Rows)
				{
					setProf.SAMGRACTIONFIELDS.AddSAMGRACTIONFIELDSRow(Convert.ToInt32(fieldRow[SyncConst.SAMgrActionFields.ActionID])
						, (string)fieldRow[SyncConst.SAMgrActionFields.DirName]
						, (string)fieldRow[SyncConst.SAMgrActionFields.FieldName]
						, Convert.ToInt16(fieldRow[SyncConst.DelFlagField])
						, Convert.ToInt32(fieldRow[SyncConst.UpdateNumField]));
				}
				// Записать во внешний файл профиль.
				setProf.WriteXml(path);
			}
			catch (Exception ex)
			{
				Log.Write(ex);
				throw;
			}
		}
		#endregion
		#region Load(path, profParam, profAction, profActionFields)
		/// <summary>
		/// Загрузить профиль по пути path.
		/// </summary>
		/// <param name="path">Путь загрузки профиля.</param>
		/// <param name="profParam">Параметры профиля.</param>
		/// <param name="profAction">Таблица действий профиля.</param>
		/// <param name="profActionFields">Таблица полей профиля.</param>
		public static void Load(string path, out Hashtable profParam, out DataTable profAction, out DataTable profActionFields)
		{
			try
			{
				// Создать датасет и десериализовать его.
				SAMgrProfileDataset	setProf = new SAMgrProfileDataset();
				ReadProfileXml(setProf, path);
				profParam			= ProfParam(setProf);
				// The returned tables still belong to setProf, and they carry the rows just
				// loaded.
				profAction			= setProf.SAMGRACTION;
				profActionFields	= setProf.SAMGRACTIONFIELDS;
			}
			catch (Exception ex)
			{
				Log.Write(ex);
				throw;
			}
		}
		#endregion
		#region Load(path)
		/// <summary>
		/// Загрузить профиль по пути path.
		/// </summary>
		/// <param name="path">Путь загрузки профиля.</param>
		/// <returns>Параметры профиля.</returns>
		public static Hashtable Load(string path)
		{
			try
			{
				// Создать датасет и десериализовать его.
				SAMgrProfileDataset	setProf = new SAMgrProfileDataset();
				ReadProfileXml(setProf, path);
				return ProfParam(setProf);
			}
			catch (Exception ex)
			{
				Log.Write(ex);
				throw;
			}
		}
		#endregion
		#region ProfileList(string dirPath)
		public static Hashtable ProfileList(string dirPath)
		{
			try
			{
				Hashtable result = new Hashtable();
				// Определить файлы профилей.
				string[] profFiles = Directory.GetFiles(dirPath, "*.xml");
				foreach (string fileName in profFiles)
				{
					// Создать датасет и десериализовать его.
					SAMgrProfileDataset setProf = new SAMgrProfileDataset();
					// A file that fails to parse is logged and skipped, so one bad profile does
					// not hide the others. Errors from GetFiles itself are rethrown.
					try
					{
						ReadProfileXml(setProf, fileName);
					}
					catch (Exception ex)
					{
						// Некорректный файл профиля - пропустить.
						Log.Write(ex);
						continue;
					}
					Hashtable profParam = new Hashtable();
					foreach (SAMgrProfileDataset.SAMGRACTIONPROFRow paramRow in setProf.SAMGRACTIONPROF)
					{
						profParam[paramRow.KEY] = paramRow.VALUE;
					}
					// The key is the bare file name including its extension, so dir\a.xml gives
					// a.xml.
					string[] splits = fileName.Split(Path.DirectorySeparatorChar);
					string profKey	= splits[splits.Length - 1];
					result[profKey] = profParam;
				}
				return result;
			}
			catch (Exception ex)
			{
				Log.Write(ex);
				throw;
			}
		}
		#endregion
		#region ProfParam(profile)
		/// <summary>
		/// Выделить в профиль его параметры.
		/// </summary>
		/// <param name="profile">Профиль</param>
		private static Hashtable ProfParam(SAMgrProfileDataset profile)
		{
			Hashtable profParam = new Hashtable();
			// Duplicate KEY rows do not fail; the last one read wins.
			foreach (SAMgrProfileDataset.SAMGRACTIONPROFRow paramRow in profile.SAMGRACTIONPROF)
			{
				profParam[paramRow.KEY] = paramRow.VALUE;
			}
			return profParam;
		}
		#endregion
		#region ReadProfileXml(dataSet, path)
		/// <summary>
		/// Прочитать файл профиля без обработки DTD и внешних сущностей.
		/// </summary>
		private static void ReadProfileXml(DataSet dataSet, string path)
		{
			// A DOCTYPE makes the reader throw XmlException instead of being processed. With no
			// resolver, no external resources are fetched.
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create(path, settings))
			{
				dataSet.ReadXml(reader);
			}
		}
		#endregion
	}
}
