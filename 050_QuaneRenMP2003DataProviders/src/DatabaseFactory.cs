using System;
using System.Resources;
using System.Collections;
using System.IO;
using System.Reflection;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders
{
/// <summary>	
/// Фабрика объектов для работы с базами данных
/// </summary>	
internal class DatabaseFactory
{
	/// <summary>
	/// Maps each DBType to the concrete provider Type found for it, so the folder scan runs once
	/// per type per process and later calls only construct a new instance.
	/// </summary>
	private static Hashtable cachedComponents;
	
#region Конструкторы
/// <summary>
/// The static constructor makes the table exist before the first CreateComponent, which locks on
/// its SyncRoot and needs a non-null object.
/// </summary>
static DatabaseFactory()
{
	cachedComponents = new Hashtable();
}
#endregion
	
/// <summary>
/// Метод фабрики объектов
/// </summary>
/// <param name="dbType">Тип хранилища данных, для которого нужно создать провайдер</param>
/// <returns>Созданный провайдер для работы с хранилищем данных указанного типа</returns>
/// <exception cref="MPDbException">При невозможности создать провайдер для указанного типа хранилища данных</exception>
public static IMPDataBase CreateComponent(DBType dbType)
{
	// One lock covers both the check and the add, so two threads asking for a new type cannot both
	// scan and then both Add the same key, which would throw on the duplicate.
	lock (cachedComponents.SyncRoot)
	{
		if (!cachedComponents.ContainsKey(dbType))
		{
			// A failed load throws before the Add, so nothing is cached for that type and the next
			// call scans the folder again.
			IMPDataBase mpDb = LoadComponent(dbType);
			// The Type is cached, not the instance, so every caller gets its own provider object
			// with its own connection state.
			cachedComponents.Add(dbType, mpDb.GetType());
			return mpDb;
		}
		else
		{
			// Needs a public parameterless constructor, which LoadComponent already relied on when
			// it created the first instance of this type.
			return (IMPDataBase)Activator.CreateInstance((Type)cachedComponents[dbType]);
		}
	}
}

/// <summary>
/// Метод, который проверяет dll файлы в директории, в которой запускается приложение.
/// </summary>
/// <param name="dbType">Тип хранилища данных, для которого нужно создать провайдер</param>
/// <returns>Созданный провайдер для работы с хранилищем данных указанного типа</returns>
/// <exception cref="MPDbException">При невозможности создать провайдер для указанного типа хранилища данных</exception>
private static IMPDataBase LoadComponent(DBType dbType)
{
	// Only the application base folder is scanned, with no subfolders, so a provider library must
	// be placed beside the executable.
	DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
	FileInfo[] files = dir.GetFiles("*.dll");
	foreach (FileInfo file in files)
	{
		try
		{
			// A library that cannot be loaded, or whose types cannot be listed, is skipped by the
			// outer catch and the scan goes on to the next file.
			Assembly assembly = Assembly.LoadFile(file.FullName);
			System.Type[] tp = assembly.GetTypes();
			foreach (Type type in tp)
			{
				// The mediator itself and its subclasses also implement IMPDataBase; leaving them
				// out keeps the factory from returning a mediator that would only forward to
				// itself.
				if(type != typeof(MPBaseMediator) && !type.IsSubclassOf(typeof(MPBaseMediator)))
				{
					System.Type[] iFaces = type.GetInterfaces();
					foreach (Type iFace in iFaces)
					{
						try
						{
							// Interfaces are matched by full name rather than by Type identity, so
							// a type still matches when IMPDataBase comes from a copy of the
							// contract assembly loaded in another context.
							if (iFace.FullName == typeof(IMPDataBase).FullName)
							{
								// Every candidate is constructed just to ask its engine type; a
								// candidate that throws on construction or on the call is skipped
								// by the inner catch.
								Object newobj = Activator.CreateInstance(type);
								// The first match in file and type order wins, so if two libraries
								// serve the same DBType, the order of the directory listing
								// decides which one is used.
								if(((IMPDataBase)newobj).GetEngineType().Equals(dbType))
								{
									return (IMPDataBase)newobj;
								}
							}
						}
						catch(Exception)
						{
						}
					}
				}
			}
		}
		catch(Exception)
		{
		}
	}
	// Reached only after every library was tried; the message names the requested type, and the
	// error is logged as critical before it is thrown.
	String errorMsg = CultureStrings.ErrProviderCreating + dbType.ToString();
	Log.Write(errorMsg, Log.MessageType.Critical, null);
	throw new MPDbException(errorMsg);
}
}
	
}
