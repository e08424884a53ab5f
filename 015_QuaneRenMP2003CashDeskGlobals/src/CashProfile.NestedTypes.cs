/*
 * Reads and edits a cash desk profile held in a typed CashProfileDataSet and exposes it as small
 * helper objects. Fast keys and interface colours are looked up in profile tables by enum value,
 * and hard-coded defaults are used when no row matches. DevicesProfile and SubsystemsProfile work
 * on the same dataset and profile id: the first adds, edits, deletes and lists device rows and
 * lays stored parameter values over supplied defaults, and the second binds devices to subsystems
 * and picks devices either by those bindings or by device type. Both build Device values through
 * DevicesProfile.CreateDevice. CashierInfo tracks the current cashier and a temporary substitute,
 * while HallManager turns hall and place rows into Hall and Place objects and then empties those
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Data;
using System.Security.Cryptography;
using System.Resources;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Net;
using System.Windows.Forms;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals;
using QuaneRen.Devices;
using System.Collections;

namespace QuaneRen.MP2003.CashDesk.Globals {
	/// <summary>
	/// Класс описывающий профиль ККМ
	/// </summary>
	public sealed partial class CashProfile {
		public partial class CashFastKey {
			/// <summary>
			/// Scans keyTable in row order, and the first row whose CASHPROFILEKEYKEY equals the
			/// enum's integer value supplies the key, cast straight from its stored int. An empty
			/// table or no matching row returns defaultKey unchanged.
			/// </summary>
			Keys InitKey(CashProfileDataSet.CASHPROFILEKEYDataTable keyTable, FastKeys key, Keys defaultKey) {
				foreach (CashProfileDataSet.CASHPROFILEKEYRow r in keyTable) {
					if (r.CASHPROFILEKEYKEY == (int)key) {
						return (Keys)r.CASHPROFILEKEYVALUE;
					}
				}
				return defaultKey;
			}
		}//class

		/// <summary>
		/// Цвета интерфейса
		/// </summary>
		public class CashColor {
			/// <summary>
			/// Stays null until Init is called, and until then the indexer answers only from the
			/// built-in defaults.
			/// </summary>
			CashProfileDataSet.CASHPROFILECOLORDataTable colorTable;
			internal void Init(CashProfileDataSet.CASHPROFILECOLORDataTable colorTable) { this.colorTable = colorTable; }

			/// <summary>
			/// A profile row overrides the default. Color.FromArgb(int) unpacks a 32-bit ARGB
			/// value, so the stored int carries alpha too: a stored -65536 (0xFFFF0000) gives
			/// opaque red. A UserColors value with neither a row nor an entry in colors raises
			/// KeyNotFoundException from the dictionary.
			/// </summary>
			public Color this[UserColors userColor] {
				get {
					if (colorTable != null) {
						foreach (CashProfileDataSet.CASHPROFILECOLORRow r in colorTable) {
							if (r.CASHPROFILECOLORKEY == (int)userColor) {
								return Color.FromArgb(r.CASHPROFILECOLORVALUE);
							}
						}
					}
					return colors[userColor];
				}
			}
			/// <summary>
			/// Filled once by the constructor and only read afterwards, by the indexer.
			/// </summary>
			private Dictionary<UserColors, Color> colors = new Dictionary<UserColors, Color>();

			/// <summary>
			/// Конструктор
			/// </summary>
			public CashColor() {
				// Dictionary.Add throws ArgumentException on a repeated key, so each UserColors
				// value may appear only once in this list. Each "_Fore" entry gives the text
				// colour that goes with the background of the same name.
				colors.Add(UserColors.TableCells_Common, Color.FromArgb(208, 208, 201));
				colors.Add(UserColors.TableCells_Common_Fore, Color.Black);
				colors.Add(UserColors.TableCells_Simple, Color.FromArgb(80, 80, 80));
				colors.Add(UserColors.TableCells_Simple_Fore, Color.White);
				colors.Add(UserColors.TableCells_Select, Color.FromArgb(224, 224, 224));
				colors.Add(UserColors.TableCells_Select_Fore, Color.Black);
				colors.Add(UserColors.TableCells_ClassGoods, Color.White);
				colors.Add(UserColors.TableCells_ClassGoods_Fore, Color.Black);
				colors.Add(UserColors.TableCells_KFC, Color.Yellow);
				colors.Add(UserColors.TableCells_KFC_Fore, Color.Black);
				colors.Add(UserColors.TableCells_Present, Color.FromArgb(255, 175, 175));
				colors.Add(UserColors.TableCells_Present_Fore, Color.Black);
				colors.Add(UserColors.Tickets_TicketGood, Color.SkyBlue);
				colors.Add(UserColors.Tickets_TicketGood_Fore, Color.Black);
				colors.Add(UserColors.Tickets_TicketError, Color.WhiteSmoke);
				colors.Add(UserColors.Tickets_TicketError_Fore, Color.Green);
				colors.Add(UserColors.Buttons_Operator, Color.FromArgb(208, 208, 201));
				colors.Add(UserColors.Buttons_Operator_Fore, Color.Black);
				colors.Add(UserColors.Buttons_Cashier, Color.FromArgb(208, 208, 201));
				colors.Add(UserColors.Buttons_Cashier_Fore, Color.Red);
				colors.Add(UserColors.Buttons_Supervisor_Fore, Color.LimeGreen);
				colors.Add(UserColors.CashEditor_Edit, Color.FromArgb(224, 224, 224));
				colors.Add(UserColors.CashEditor_Edit_Fore, Color.Black);
				// message dialog and restaurant table colours (017)
				colors.Add(UserColors.MessageBackground, Color.FromArgb(208, 208, 201));
				colors.Add(UserColors.MessageForeground, Color.Black);
				colors.Add(UserColors.MessageErrorBackground, Color.FromArgb(255, 175, 175));
				colors.Add(UserColors.MessageErrorForeground, Color.Black);
				colors.Add(UserColors.MessageInfoBackground, Color.SkyBlue);
				colors.Add(UserColors.MessageInfoForeground, Color.Black);
				colors.Add(UserColors.MessageWarningBackground, Color.Gold);
				colors.Add(UserColors.MessageWarningForeground, Color.Black);
				colors.Add(UserColors.MessageErrorBackgroundHeader, Color.Red);
				colors.Add(UserColors.MessageErrorForegroundHeader, Color.White);
				colors.Add(UserColors.MessageQuestionBackground, Color.LimeGreen);
				colors.Add(UserColors.MessageQuestionForeground, Color.Black);
				colors.Add(UserColors.PlaceClosedColor, Color.Red);
				colors.Add(UserColors.PlaceOpenedColor, Color.LimeGreen);
			}
		}//class

		/// <summary>
		/// Пара название-id для отображения иерархии профиля ККМ
		/// </summary>
		public struct ProfileNameId {
			/// <summary>
			/// An immutable name and id pair. A default-constructed value has id 0 and a null name.
			/// </summary>
			int profileId;
			string profileName;

			public ProfileNameId(string profileName, int profileId) {
				this.profileName = profileName;
				this.profileId = profileId;
			}

			public int ProfileId { get { return profileId; } }
			public string ProfileName { get { return profileName; } }
		}

		/// <summary>
		/// Has the same shape as ProfileNameId but is a separate type, so the two cannot be passed
		/// for each other.
		/// </summary>
		public struct OnlineProfile {
			int profileId;
			string profileName;

			public OnlineProfile(string profileName, int profileId) {
				this.profileName = profileName;
				this.profileId = profileId;
			}

			public int ProfileId { get { return profileId; } }
			public string ProfileName { get { return profileName; } }
		}

		/// <summary>
		/// Репр. устройств
		/// </summary>
		public class DevicesProfile {
			/// <summary>
			/// Shared by every method here. Rows are filtered by prifileId so that queries and
			/// edits touch only this profile's devices.
			/// </summary>
			CashProfileDataSet dataProfile;
			int prifileId;

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="dataProfile">DataSet полюзователя</param>
			/// <param name="prifileId">id профиля</param>
			public DevicesProfile(CashProfileDataSet dataProfile, int prifileId) {
				this.dataProfile = dataProfile;
				this.prifileId = prifileId;
			}

			/// <summary>
			/// Получить параметры устройства
			/// </summary>
			/// <param name="deviceId">id устройства</param>
			/// <param name="defaultParameters">стандартные параметры</param>
			/// <returns>все параметры</returns>
			public QuaneRen.Globals.Parameter[] GetDeviceParameters(int deviceId, QuaneRen.Globals.Parameter[] defaultParameters) {
				// Clones each default so the caller's array is never changed by stored values, and
				// leaves null entries as null. A null defaults array gives an empty result. A
				// stored value replaces the default only when a row exists for (deviceId, key).
				// For example, with a default IntValue of 9600, a stored "19200" gives 19200,
				// while stored text that Const.IsInteger rejects keeps 9600.
				if (defaultParameters != null) {
					QuaneRen.Globals.Parameter[] parameters = new QuaneRen.Globals.Parameter[defaultParameters.Length];
					for (int i = 0; i < defaultParameters.Length; ++i) {
						if (defaultParameters[i] != null) {
							parameters[i] = (QuaneRen.Globals.Parameter)defaultParameters[i].Clone();
						}
					}
					foreach (QuaneRen.Globals.Parameter parameter in parameters) {
						if (parameter != null) {
							CashProfileDataSet.LOCALCASHDEVICEPARAMRow row = dataProfile.LOCALCASHDEVICEPARAM.FindByLOCALCASHDEVICEIDLOCALCASHDEVICEPARAMKEY(deviceId, parameter.Key);
							// A DeviceException or ParameterException thrown by a value setter is
							// logged, and that parameter keeps its default. The loop then moves on
							// to the next parameter.
							try {
								if (row != null) {
									if (parameter.Type == QuaneRen.Globals.Parameter.ParametrType.String || parameter.Type == QuaneRen.Globals.Parameter.ParametrType.Combine) {
										// A null stored value becomes an empty string for String
										// and Combine parameters. For other types it leaves the
										// default in place.
										if (row.IsLOCALCASHDEVICEPARAMVALUENull()) {
											parameter.StringValue = "";
										} else {
											parameter.StringValue = row.LOCALCASHDEVICEPARAMVALUE;
										}
									} else {
										if (!row.IsLOCALCASHDEVICEPARAMVALUENull()) {
											if (Const.IsInteger(row.LOCALCASHDEVICEPARAMVALUE)) {
												parameter.IntValue = int.Parse(row.LOCALCASHDEVICEPARAMVALUE);
											}
										}
									}
								}
							} catch (DeviceException ex) {
								Log.Write(ex, this);
							} catch (ParameterException ex) {
								Log.Write(ex, this);
							}
						}
					}
					return parameters;
				} else {
					return new QuaneRen.Globals.Parameter[0];
				}
			}
			/// <summary>
			/// Удалить устройство
			/// </summary>
			/// <param name="deviceId">id устроства</param>
			public void DeleteDevice(int deviceId) {
				// Acts only on a live row that belongs to this profile, so an unknown id, another
				// profile's device or a second call does nothing. DataRow.Delete marks the row
				// deleted until changes are accepted, or removes it at once if it was only added.
				CashProfileDataSet.LOCALCASHDEVICERow deviceRow = dataProfile.LOCALCASHDEVICE.FindByLOCALCASHDEVICEID(deviceId);
				if (deviceRow != null &&
						deviceRow.RowState != DataRowState.Deleted &&
						deviceRow.LOCALCASHPROFILEID == prifileId) {
					deviceRow.Delete();
				}
			}
			/// <summary>
			/// Устройства
			/// </summary>
			public CashProfile.Device[] Devices {
				get {
					// Lists the live devices of this profile and leaves out WinPrinter devices,
					// which GetWinPrinters supplies from the OS instead. CreateDevice can throw on
					// a row with an unknown port or device type.
					ArrayList devList = new ArrayList();
					foreach (CashProfileDataSet.LOCALCASHDEVICERow deviceRow in dataProfile.LOCALCASHDEVICE) {
						if (deviceRow.RowState != DataRowState.Deleted && deviceRow.LOCALCASHPROFILEID == prifileId) {
							CashProfile.Device device = CreateDevice(deviceRow);
							if (device.DeviceType != DeviceType.WinPrinter) {
								devList.Add(device);
							}
						}
					}
					return (CashProfile.Device[])devList.ToArray(typeof(CashProfile.Device));
				}
			}
			/// <summary>
			/// Редактировать устройство
			/// </summary>
			/// <param name="deviceId">id устроства</param>
			/// <param name="devicePort">порт устроства</param>
			/// <param name="parameters">параметры</param>
			public void EditDevice(int deviceId, Port devicePort, QuaneRen.Globals.Parameter[] parameters) {
				// A missing id, another profile's id or a deleted row raises MPProfileException
				// with message 1004. Otherwise the port columns are overwritten, and each
				// parameter is upserted by (deviceId, key). Parameters must not be null, because
				// the loop enumerates them directly.
				CashProfileDataSet.LOCALCASHDEVICERow deviceRow = dataProfile.LOCALCASHDEVICE.FindByLOCALCASHDEVICEID(deviceId);
				if (deviceRow == null || deviceRow.LOCALCASHPROFILEID != prifileId || deviceRow.RowState == DataRowState.Deleted) {
					throw new MPProfileException(CashDeskGlobalsStings.GetString(1004),
								MPProfileException.ProfileExceptionType.LoadLocalProfile);
				}

				deviceRow.PORTTYPE = devicePort.Type.ToString();
				deviceRow.PORTNUMBER = devicePort.Number;
				deviceRow.PORTADDRESS = devicePort.IPAddress;

				foreach (QuaneRen.Globals.Parameter parameter in parameters) {
					CashProfileDataSet.LOCALCASHDEVICEPARAMRow paramRow = dataProfile.LOCALCASHDEVICEPARAM.FindByLOCALCASHDEVICEIDLOCALCASHDEVICEPARAMKEY(deviceId, parameter.Key);
					if (paramRow == null) {
						// A key that has no stored row yet gets a new one, so later
						// GetDeviceParameters calls find it.
						paramRow = dataProfile.LOCALCASHDEVICEPARAM.NewLOCALCASHDEVICEPARAMRow();
						paramRow.LOCALCASHDEVICEID = deviceId;
						paramRow.LOCALCASHDEVICEPARAMKEY = parameter.Key;
						dataProfile.LOCALCASHDEVICEPARAM.AddLOCALCASHDEVICEPARAMRow(paramRow);
					}
					// Int and CodePage values are stored as decimal text of IntValue, which
					// GetDeviceParameters parses back. All other types are stored as StringValue.
					if (parameter.Type == QuaneRen.Globals.Parameter.ParametrType.Int || parameter.Type == QuaneRen.Globals.Parameter.ParametrType.CodePage) {
						paramRow.LOCALCASHDEVICEPARAMVALUE = parameter.IntValue.ToString();
					} else {
						paramRow.LOCALCASHDEVICEPARAMVALUE = parameter.StringValue;
					}
				}
			}
			/// <summary>
			/// получить устройство по id
			/// </summary>
			public CashProfile.Device this[int deviceId] {
				get {
					CashProfileDataSet.LOCALCASHDEVICERow row = dataProfile.LOCALCASHDEVICE.FindByLOCALCASHDEVICEID(deviceId);
					if (row == null || row.LOCALCASHPROFILEID != prifileId || row.RowState == DataRowState.Deleted) {
						throw new MPProfileException(CashDeskGlobalsStings.GetString(1004),
								MPProfileException.ProfileExceptionType.LoadLocalProfile);
					}
					return CreateDevice(row);
				}
			}
			/// <summary>
			/// Добавить устройство
			/// </summary>
			/// <param name="deviceType">тип устроства</param>
			/// <param name="deviceName">имя</param>
			/// <param name="defaultPort">порт</param>
			public void AddDevice(DeviceType deviceType, string deviceName, Port defaultPort) {
				// Adds only the device row, with no parameter rows, so GetDeviceParameters returns
				// the defaults for it. The owning profile row is found by prifileId.
				dataProfile.LOCALCASHDEVICE.AddLOCALCASHDEVICERow(dataProfile.LOCALCASHPROFILE.FindByLOCALCASHPROFILEID(prifileId),
					deviceName, deviceType.ToString(), defaultPort.Type.ToString(), defaultPort.Number, defaultPort.IPAddress);
			}
			/// <summary>
			/// Добавить устройство
			/// </summary>
			/// <param name="device">устройство</param>
			/// <param name="parameters">параметры устроства</param>
			public CashProfile.Device AddDevice(CashProfile.Device device, QuaneRen.Globals.Parameter[] parameters) {
				// device.IdDevice is ignored, and the new row's own id is used. The row must be
				// added before EditDevice runs, because EditDevice looks it up by id and throws if
				// it is missing. The result is read back through the indexer, so the caller gets a
				// Device with its friendly name filled in.
				CashProfileDataSet.LOCALCASHDEVICERow row = dataProfile.LOCALCASHDEVICE.NewLOCALCASHDEVICERow();
				row.LOCALCASHPROFILERow = dataProfile.LOCALCASHPROFILE.FindByLOCALCASHPROFILEID(prifileId);
				row.DEVICENAME = device.DeviceName;
				row.DEVICETYPE = device.DeviceType.ToString();
				row.PORTTYPE = device.DevicePort.Type.ToString();
				row.PORTNUMBER = device.DevicePort.Number;
				row.PORTADDRESS = device.DevicePort.IPAddress;
				dataProfile.LOCALCASHDEVICE.AddLOCALCASHDEVICERow(row);
				EditDevice(row.LOCALCASHDEVICEID, device.DevicePort, parameters);
				return this[row.LOCALCASHDEVICEID];
			}
			/// <summary>
			/// Создать устройство по данным из профиля
			/// </summary>
			/// <param name="row">строка профиля</param>
			/// <returns>устройство</returns>
			internal static CashProfile.Device CreateDevice(CashProfileDataSet.LOCALCASHDEVICERow row) {
				// Both enum parses ignore case, and a name outside the enum throws
				// ArgumentException. Serial, USB and VirtualCom ports keep only the number, TCPEx
				// keeps the number and address, WinGraph, NONE and External keep neither, and any
				// other port type raises MPProfileException with message 1090.
				PortType devicePortType = (PortType)System.Enum.Parse(typeof(PortType), row.PORTTYPE, true);
				Port devicePort;
				switch (devicePortType) {
					case PortType.Serial:
					case PortType.USB:
					case PortType.VirtualCom:
						devicePort = new Port(devicePortType, row.PORTNUMBER);
						break;
					case PortType.WinGraph:
					case PortType.NONE:
					// the processing cash desk's name (092) for a device without a port
					case PortType.External:
						devicePort = new Port(devicePortType);
						break;
					case PortType.TCPEx:
						devicePort = new Port(devicePortType, row.PORTNUMBER, row.PORTADDRESS);
						break;
					default: 
						throw new MPProfileException(CashDeskGlobalsStings.GetString(1090),
					        MPProfileException.ProfileExceptionType.LoadLocalProfile);
				}
				DeviceType deviceType = (DeviceType)System.Enum.Parse(typeof(DeviceType), row.DEVICETYPE, true);
				return new Device(row.LOCALCASHDEVICEID, row.DEVICENAME, CashProfile.DevicesProfile.GetFriendlyName(row.DEVICENAME, deviceType), deviceType, devicePort);
			}
			/// <summary>
			/// Получить дружественное имя для драйвера
			/// </summary>
			/// <param name="deviceName">имя драйвера</param>
			/// <param name="deviceType">тип драйвера</param>
			/// <returns>дружественное имя драйвера</returns>
			internal static string GetFriendlyName(string deviceName, DeviceType deviceType) {
				// The lock guards the static cache that all instances share. A WinPrinter name is
				// returned as is and is not cached. For other types a driver lookup that fails is
				// logged, and an empty string is cached, so later calls for that name return ""
				// without asking again. The cache is keyed by name only, so one name used with two
				// device types shares a single entry.
				lock (deviceFriendlyNames) {
					if (deviceType == DeviceType.WinPrinter)
						return deviceName;
					if (deviceFriendlyNames.ContainsKey(deviceName)) {
						return deviceFriendlyNames[deviceName];
					} else {
						string deviceFriendlyName = string.Empty;
						try {
							deviceFriendlyName = QuaneRen.Devices.DeviceInfo.GetDevice(deviceType, deviceName).DeviceDriver.DeviceFriendlyName;
						} catch (QuaneRen.Devices.DeviceException ex) {
							Log.Write(ex, null);
						}
						deviceFriendlyNames.Add(deviceName, deviceFriendlyName);
						return deviceFriendlyName;
					}
				}
			}
			/// <summary>
			/// Дружественные имена драйвера
			/// </summary>
			static Dictionary<string, string> deviceFriendlyNames = new Dictionary<string, string>();

			/// <summary>
			/// Детект установленных ОС принтеров
			/// </summary>
			/// <returns>набор имён принтеров</returns>
			public static CashProfile.Device[] GetWinPrinters() {
				// Builds one WinPrinter Device per installed OS printer, using the printer name as
				// both name and friendly name and a WinGraph port. Id -1 marks that the device has
				// no profile row, so the indexer, EditDevice and DeleteDevice cannot find it.
				List<CashProfile.Device> deviceList = new List<CashProfile.Device>();
				foreach (string printerName in PrinterSettings.InstalledPrinters) {
					deviceList.Add(new CashProfile.Device(-1, printerName, printerName, DeviceType.WinPrinter, new Port(PortType.WinGraph)));
				}
				return deviceList.ToArray();
			}
		}//class

		/// <summary>
		/// Параметры устроства
		/// </summary>
		[System.Serializable]
		public struct Device {
			/// <summary>
			/// Название драйвера
			/// </summary>
			string deviceName;
			/// <summary>
			/// Дружественное
			/// </summary>
			string deviceFriendlyName;
			/// <summary>
			/// порт
			/// </summary>
			Port devicePort;
			/// <summary>
			/// тип прибора
			/// </summary>
			DeviceType deviceType;
			/// <summary>
			/// id
			/// </summary>
			int idDevice;

			/// <summary>
			/// конструктор
			/// </summary>
			/// <param name="deviceName">название драйвера</param>
			/// <param name="deviceType">тип прибора</param>
			/// <param name="devicePort">порт</param>
			public Device(int idDevice, string deviceName, string deviceFriendlyName, DeviceType deviceType, Port devicePort) {
				this.idDevice = idDevice;
				this.deviceName = deviceName;
				this.deviceType = deviceType;
				this.devicePort = devicePort;
				this.deviceFriendlyName = deviceFriendlyName;
			}
			/// <summary>
			/// название драйвера
			/// </summary>
			public string DeviceName { get { return deviceName; } }
			/// <summary>
			/// дружественное имя
			/// </summary>
			public string DeviceFriendlyName { get { return deviceFriendlyName; } }
			/// <summary>
			/// порт
			/// </summary>
			public Port DevicePort { get { return devicePort; } }
			/// <summary>
			/// тип прибора
			/// </summary>
			public DeviceType DeviceType { get { return deviceType; } }
			/// <summary>
			/// id
			/// </summary>
			public int IdDevice { get { return idDevice; } }
			/// <summary>
			/// Equality and the hash both rest on idDevice alone. Two Devices with the same id but
			/// different names or ports compare equal, and every device from GetWinPrinters (id -1)
			/// equals every other.
			/// </summary>
			public static bool operator ==(CashProfile.Device d1, CashProfile.Device d2) {
				return d1.Equals(d2);
			}
			public static bool operator !=(CashProfile.Device d1, CashProfile.Device d2) {
				return !(d1 == d2);
			}
			public override bool Equals(object obj) {
				// Any object that is not a boxed Device, null included, is unequal. Otherwise the
				// call goes on to the typed Equals.
				if (!(obj is CashProfile.Device)) {
					return false;
				}
				return Equals((CashProfile.Device)obj);
			}
			public override int GetHashCode() {
				return idDevice;
			}
			public bool Equals(CashProfile.Device obj) {
				if (!idDevice.Equals(obj.idDevice)) {
					return false;
				}
				return true;
			}
		}//class

		/// <summary>
		/// устройства
		/// </summary>
		public class SubsystemsProfile {
			CashProfileDataSet dataProfile;
			CashProfile currentProfile;
			int prifileId;

			/// <summary>
			/// currentProfile is kept only so that ReportPrinter can read device parameters through
			/// its Devices member.
			/// </summary>
			public SubsystemsProfile(CashProfileDataSet dataProfile, int prifileId, CashProfile currentProfile) {
				this.dataProfile = dataProfile;
				this.prifileId = prifileId;
				this.currentProfile = currentProfile;
			}
			public void AddDevice(int deviceId, Const.Subsystems subsystem) {
				// Removing the existing binding outright before adding it again keeps at most one
				// row per device and subsystem pair, so the add does not collide with an earlier
				// one. The subsystem is stored as its enum name.
				CashProfileDataSet.LOCALCASHSYSTYPERow row = dataProfile.LOCALCASHSYSTYPE.FindByLOCALCASHDEVICEIDLOCALCASHSYSTYPEID(deviceId, subsystem.ToString());
				if (row != null) {
					dataProfile.LOCALCASHSYSTYPE.RemoveLOCALCASHSYSTYPERow(row);
				}
				dataProfile.LOCALCASHSYSTYPE.AddLOCALCASHSYSTYPERow(dataProfile.LOCALCASHDEVICE.FindByLOCALCASHDEVICEID(deviceId), subsystem.ToString());
			}
			public void DeleteDevice(int deviceId, Const.Subsystems subsystem) {
				// Marks the binding deleted. A binding that does not exist is ignored.
				CashProfileDataSet.LOCALCASHSYSTYPERow row = dataProfile.LOCALCASHSYSTYPE.FindByLOCALCASHDEVICEIDLOCALCASHSYSTYPEID(deviceId, subsystem.ToString());
				if (row != null) {
					row.Delete();
				}
			}
			/// <summary>
			/// Walks this profile's live devices and adds one Device for each live binding whose
			/// subsystem name, parsed ignoring case, matches. Binding rows with a name outside
			/// Const.Subsystems make Enum.Parse throw.
			/// </summary>
			CashProfile.Device[] GetDevicesFromBase(Const.Subsystems subsystem) {
				ArrayList devList = new ArrayList();
				foreach (CashProfileDataSet.LOCALCASHDEVICERow deviceRow in dataProfile.LOCALCASHDEVICE) {
					if (deviceRow.RowState != DataRowState.Deleted && deviceRow.LOCALCASHPROFILEID == prifileId) {
						foreach (CashProfileDataSet.LOCALCASHSYSTYPERow sysTypeRow in deviceRow.GetLOCALCASHSYSTYPERows()) {
							if (sysTypeRow.RowState != DataRowState.Deleted) {
								Const.Subsystems sys = (Const.Subsystems)System.Enum.Parse(typeof(Const.Subsystems), sysTypeRow.LOCALCASHSYSTYPEID, true);
								if (sys == subsystem) {
									devList.Add(DevicesProfile.CreateDevice(deviceRow));
								}
							}
						}
					}
				}
				return (CashProfile.Device[])devList.ToArray(typeof(CashProfile.Device));
			}
			/// <summary>
			/// Matches this profile's live devices on their DEVICETYPE column, parsed ignoring
			/// case, with no regard to subsystem bindings.
			/// </summary>
			CashProfile.Device[] GetDevicesByType(DeviceType deviceType) {
				ArrayList devList = new ArrayList();
				foreach (CashProfileDataSet.LOCALCASHDEVICERow deviceRow in dataProfile.LOCALCASHDEVICE) {
					if (deviceRow.RowState != DataRowState.Deleted && deviceRow.LOCALCASHPROFILEID == prifileId) {
						DeviceType dt = (DeviceType)System.Enum.Parse(typeof(DeviceType), deviceRow.DEVICETYPE, true);
						if (dt == deviceType) {
							devList.Add(DevicesProfile.CreateDevice(deviceRow));
						}
					}
				}
				return (CashProfile.Device[])devList.ToArray(typeof(CashProfile.Device));
			}
			public CashProfile.Device[] GetDevices(Const.Subsystems subsystem) {
				ArrayList devList = new ArrayList();

				// Some subsystems use explicit bindings, and others are derived from device type:
				// BankTerminal gives bank terminals, Scale gives fiscal printers followed by
				// scales, SumEnter gives fiscal printers and DataOutput gives LCD displays. A
				// subsystem with no case here gives an empty array.
				switch (subsystem) {
					case Const.Subsystems.Article:
						devList.AddRange(GetDevicesFromBase(subsystem)); break;
					case Const.Subsystems.Autorization:
						devList.AddRange(GetDevicesFromBase(subsystem)); break;
					case Const.Subsystems.BankTerminal:
						devList.AddRange(GetDevicesByType(DeviceType.BankTerminal));
						break;
					case Const.Subsystems.Scale:
						devList.AddRange(GetDevicesByType(DeviceType.FiscalPrinter));
						devList.AddRange(GetDevicesByType(DeviceType.Scale));
						break;
					case Const.Subsystems.SumEnter:
						devList.AddRange(GetDevicesByType(DeviceType.FiscalPrinter));
						break;
					case Const.Subsystems.Discount:
						devList.AddRange(GetDevicesFromBase(subsystem)); break;
					case Const.Subsystems.PrimaryPrinter:
						devList.AddRange(GetDevicesFromBase(subsystem)); break;
					case Const.Subsystems.SecondaryPrinter:
						devList.AddRange(GetDevicesFromBase(subsystem)); break;
					case Const.Subsystems.OrderPrinter:
						devList.AddRange(GetDevicesFromBase(subsystem)); break;
					case Const.Subsystems.ReportPrinter:
						devList.AddRange(GetDevicesFromBase(subsystem)); break;
					case Const.Subsystems.DataOutput:
						devList.AddRange(GetDevicesByType(DeviceType.LCDDisplay));
						break;
					case Const.Subsystems.TicketPrinter:
						devList.AddRange(GetDevicesFromBase(subsystem));
						break;
					case Const.Subsystems.MessagePrinter:
						devList.AddRange(GetDevicesFromBase(subsystem));
						break;
				}
				return (CashProfile.Device[])devList.ToArray(typeof(CashProfile.Device));
			}
			public string ReportPrinter {
				get {
					// Takes only the first device bound to ReportPrinter and reads one parameter
					// from it through GetDeviceParameters, using the single default built here.
					// The name is returned only when that parameter is of String type. With no
					// bound printer, the result is an empty string.
					string devicePrinterName = string.Empty;
					CashProfile.Device[] devices = GetDevices(Const.Subsystems.ReportPrinter);
					if (devices.Length > 0) {
						CashProfile.Device device = devices[0];
						QuaneRen.Globals.Parameter[] deviceParam = currentProfile.Devices.GetDeviceParameters(device.IdDevice,
							new QuaneRen.Globals.Parameter[] { new QuaneRen.Globals.Parameter(1, "",
								0, 1024, Const.DeviceDefaultName) });
						if (deviceParam.Length > 0) {
							if (deviceParam[0].Type == QuaneRen.Globals.Parameter.ParametrType.String) {
								devicePrinterName = deviceParam[0].StringValue;
							}
						}
					}
					return devicePrinterName;
				}
			}
		}//class

		public class CashierInfo {
			/// <summary>
			/// tempCashierId and tempCashierName hold the regular cashier while a temporary one is
			/// active, and isTempCashier says whether to restore them.
			/// </summary>
			int cashierId;
			int tempCashierId;
			string cashierName = "";
			string tempCashierName = "";
			bool isTempCashier;

			public CashierInfo() { }

			/// <summary>
			/// Also copies the id into the shared log parameters when they exist, and then raises
			/// CashierChanged. This is the only place the event is raised.
			/// </summary>
			public void Init(int cashierId, string cashierName) {
				this.cashierId = cashierId;
				this.cashierName = cashierName;
				if (QuaneRen.MP2003.Globals.MPLogInfoHolder.LogParam != null)
					QuaneRen.MP2003.Globals.MPLogInfoHolder.LogParam.CashierID = cashierId;
				OnCashierChanged();
			}
			public void InitTempCashier(int cashierId, string cashierName) {
				// Saves the current cashier and switches without raising CashierChanged. A second
				// call before ResetTempCashier saves the first temporary cashier over the regular
				// one: after Init(1), InitTempCashier(2) and InitTempCashier(3), a reset restores
				// 2.
				tempCashierId = this.cashierId;
				tempCashierName = this.cashierName;
				this.cashierId = cashierId;
				this.cashierName = cashierName;
				isTempCashier = true;
			}
			public void ResetTempCashier() {
				// Restores only while a temporary cashier is active, so a repeated reset does
				// nothing. It raises no event.
				if (isTempCashier) {
					cashierId = tempCashierId;
					cashierName = tempCashierName;
					isTempCashier = false;
				}
			}
			/// <summary>
			/// Id оператора
			/// </summary>
			public int CashierId {
				get {
					return cashierId;
				}
			}
			/// <summary>
			/// ФИО оператора
			/// </summary>
			public string CashierName {
				get {
					return cashierName;
				}
			}
			/// <summary>
			/// Событие изменения прав аторизации
			/// </summary>
			public event CashierChangedEventHandler CashierChanged;
			/// <summary>
			/// Метод изменения прав аторизации
			/// </summary>
			void OnCashierChanged() {
				// A null check is needed because invoking an event with no subscribers would
				// throw.
				if (CashierChanged != null)
					CashierChanged(this, EventArgs.Empty);
			}
			/// <summary>
			/// Делегат изменения прав аторизации
			/// </summary>
			public delegate void CashierChangedEventHandler(object sender, EventArgs e);
		}

		/// <summary>
		/// Менеджер залов
		/// </summary>
		public class HallManager {
			/// <summary>
			/// Filled only by Init. Halls returns a copy, so callers cannot change the list.
			/// </summary>
			List<Hall> halls = new List<Hall>();
			public Hall[] Halls { get { return halls.ToArray(); } }

			/// <summary>
			/// Returns null when the hall or place is not found or the place is not tariffied. The
			/// search stops at the first hall with a matching number even if the place is not in
			/// it. For example, hall 1, place 4 with IsTariffication set gives that place's code.
			/// </summary>
			public int? GetTarifficationCode(int hallId, int placeId) {
				int? tarifficationCode = null;
				foreach (Hall hall in this.Halls) {
					if (hall.HallNumber == hallId) {
						foreach (Place place in hall.Places) {
							if (place.PlaceNumber == placeId) {
								if (place.IsTariffication) {
									tarifficationCode = place.TarifficationCode;
								}
								break;
							}
						}
						break;
					}
				}
				return tarifficationCode;
			}
			/// <summary>
			/// Linear search that returns the first hall with the number, or null. GetPlace builds
			/// on it and returns null in the same way.
			/// </summary>
			public Hall GetHall(int hallNumber) {
				foreach (Hall hall in halls) {
					if (hall.HallNumber == hallNumber)
						return hall;
				}
				return null;
			}
			public Place GetPlace(int hallNumber, int placeNumber) {
				Hall hall = GetHall(hallNumber);
				if (hall != null) {
					foreach (Place place in hall.Places) {
						if (place.PlaceNumber == placeNumber)
							return place;
					}
				}
				return null;
			}
			internal void Init(CashProfileDataSet.HALLDataTable hallTable) {
				// Rebuilds the list from the rows, and each Hall reads its places through the
				// relation while the rows still exist. PLACE is cleared before HALL, children
				// before parents. After this the data lives only in these objects, so a second
				// Init on the same table yields an empty list.
				halls.Clear();
				foreach (CashProfileDataSet.HALLRow hallRow in hallTable) {
					halls.Add(new Hall(hallRow));
				}
				((CashProfileDataSet)hallTable.DataSet).PLACE.Clear();
				hallTable.Clear();
			}
		}//class

		/// <summary>
		/// Зал
		/// </summary>
		public class Hall {
			List<Place> places = new List<Place>();
			Image picture, miniPicture;
			int hallNumber;
			string fastKey = "";
			string name = "";
			/// <summary>
			/// Reads the name, number, optional fast key and optional pictures from the row. A
			/// picture is decoded from the row's bytes, and its MemoryStream stays open, because
			/// GDI+ needs the stream for the life of an Image made by Image.FromStream. Places come
			/// from the row's PLACE child rows, so this must run before HallManager.Init clears
			/// that table.
			/// </summary>
			internal Hall(CashProfileDataSet.HALLRow hallRow) {
				name = hallRow.HALLNAME;
				hallNumber = hallRow.HALLID;
				if (!hallRow.IsHALLFASTKEYNull()) {
					fastKey = hallRow.HALLFASTKEY;
				}
				if (!hallRow.IsHALLPICTURENull()) {
					MemoryStream imageStream = new MemoryStream(hallRow.HALLPICTURE);
					picture = Image.FromStream(imageStream);
				}
				if (!hallRow.IsHALLMINIPICTURENull()) {
					MemoryStream imageStream = new MemoryStream(hallRow.HALLMINIPICTURE);
					miniPicture = Image.FromStream(imageStream);
				}
				CashProfileDataSet.PLACERow[] placeRows = hallRow.GetPLACERows();
				foreach (CashProfileDataSet.PLACERow placeRow in placeRows) {
					this.places.Add(new Place(placeRow));
				}
			}
			public Place[] Places { get { return places.ToArray(); } }
			public Image Picture { get { return picture; } }
			public Image MiniPicture { get { return miniPicture; } }
			public string Name { get { return name; } }
			/// <summary>
			/// Prefixes the fast key when there is one: fast key "5" and name "Bar" give "5-Bar".
			/// An empty fast key gives the name alone.
			/// </summary>
			public string FullName {
				get {
					if (string.IsNullOrEmpty(FastKey)) {
						return name;
					} else {
						return string.Format("{0}-{1}", FastKey, Name);
					}
				}
			}
			/// <summary>
			/// Экспресс код
			/// </summary>
			public string FastKey {
				get {
					return fastKey;
				}
			}
			public int HallNumber { get { return hallNumber; } }
		}//class

		/// <summary>
		/// Место в зале
		/// </summary>
		public partial class Place {
			/// <summary>
			/// HallManager.GetTarifficationCode uses TarifficationCode only when IsTariffication is
			/// true, so the code has no meaning for a place that is not tariffied.
			/// </summary>
			Size size;
			Point location;
			PlaceViewType viewType;
			Image picture;
			int placeNumber, fontSize, tarifficationCode;
			bool isTariffication;

			public bool IsTariffication {
				get { return isTariffication; }
			}
			public int TarifficationCode {
				get { return tarifficationCode; }
			}
		}//class
	}
}
