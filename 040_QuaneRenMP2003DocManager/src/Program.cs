/*
 * Starts the document manager as a single instance: it builds the path to DocMobile.xml beside the
 * executable, loads file and profile settings, starts the device manager, then runs Init to choose
 * and check a local database and log the user on before showing the main window. Init,
 * SelectLocalDB and Logon retry through dialogs until they succeed or the user cancels, and
 * cancelling raises AppExitException back to Main. The logged-on session is kept in a static field
 * read through UserSession. On exit the device manager is disposed, the mutex is released, and if
 * the main form asks for it the same executable is started again.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using System.IO;
using System.Diagnostics;

using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.DocManager.Enviroment;
using QuaneRen.MP2003.DocManager.Forms;
using QuaneRen.MP2003.MobileDataServer.ProxyManager;
using QuaneRen.MP2003.DBManager.Updater;
using Updater = QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.Globals.Forms;
using QuaneRen.MP2003.Globals.Forms;

namespace QuaneRen.MP2003.DocManager
{
    static class Program
    {
        /// <summary>
        /// Set only by OpenSession or OpenGuestSession, so UserSession returns null until Logon
        /// succeeds.
        /// </summary>
        static Session userSession;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Mutex instanceMutex = null;
            MainForm valMainForm = null;

            bool mutexIsNew = false;
            string stProgramDir = Application.StartupPath;

            // A separator is added only when missing, so a startup path C:\App becomes
            // C:\App\DocMobile.xml rather than C:\AppDocMobile.xml.
            if (!stProgramDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                stProgramDir += Path.DirectorySeparatorChar;

            stProgramDir += "DocMobile.xml";

            try
            {
                Application.SetCompatibleTextRenderingDefault(false);
                // Asks for initial ownership of a named mutex; mutexIsNew is true only when this
                // call created it, which is how a second launch is detected.
                instanceMutex = new Mutex(true, "D1968EDF-49AA-4b96-A588-D5A4E78CF989", out mutexIsNew);

                // A second instance warns and returns; the finally block still runs but skips
                // releasing a mutex it does not own.
                if (!mutexIsNew)
                {
                    MPMessage.ShowWarning(CultureStrings.MobileDocManagerAlreadyRunning);
                    return;
                }

                // Settings must be loaded before Init, which calls FileSettings.IsSettingsExist to
                // decide whether to show the connection dialog first.
                FileSettings.Init(stProgramDir);
                ProfileSettings.GetUniqueInstance().LoadProfile();

                // Failures here are only shown as a warning, so startup goes on even if the device
                // manager did not start.
                InitDeviceManager();
                Init();

                //Запуск главного окна
                valMainForm = new MainForm();
                Application.Run(valMainForm); 
            }
            catch (AppExitException)
            {
            }
            catch (Exception error)
            {
                // Any other error is logged and shown, and the return skips the restart check
                // below once the finally block has run.
                Log.Write(error);
                MPMessage.ShowErrorEx(CultureStrings.ErrParamInit, error);
                return;
            }
            finally
            {
                // Runs on every path, including the early return of a second instance.
                EnviromentFactory.GetDeviceManager().Dispose();     // ! Может вызывать exception

                if (instanceMutex != null)
                {
                    if (mutexIsNew)
                    {
                        instanceMutex.ReleaseMutex();
                        instanceMutex.Close();
                    }
                }
            }

            // valMainForm stays null when Init ended with AppExitException or an error, so a
            // restart needs the main window to have been created and to have set
            // RestartApplication.
            if (valMainForm != null && valMainForm.RestartApplication)
            {
                Process starter = null;
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = Application.StartupPath;
                    if (!startInfo.FileName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        startInfo.FileName += Path.DirectorySeparatorChar;

                    // The executable path is the startup folder plus the app domain's friendly
                    // name.
                    startInfo.FileName += AppDomain.CurrentDomain.FriendlyName;

                    starter = Process.Start(startInfo);
                }
                catch (Exception error)
                {
                    // A failed restart is only logged; this process still exits normally.
                    Log.Write(error);
                }
                finally
                {
                    // Close frees this process's handle to the started process without stopping
                    // it.
                    if (starter != null)
                        starter.Close();
                }
            }

        }

        /// <summary>
        /// Each failed pass closes the splash, sets isError and repeats; only success or an
        /// AppExitException leaves the loop.
        /// </summary>
        private static void Init()
        {
            // After the first failure isError forces the connection dialog on every later pass, so
            // the user can pick another database.
            bool isError = false;
            while (true)
            {
                // A new splash is made each pass because every failure path closes the previous
                // one.
                SplashForm valSplash = new SplashForm();
                try
                {
                    if (!FileSettings.IsSettingsExist() || isError)
                    {
                        if (!SelectLocalDB())
                            throw new AppExitException("");
                    }

                    valSplash.Execute(AppInfo.GetAppName(DefaultSettings.LocalSystemType));
                    valSplash.StatusText = CultureStrings.DBConnecting;

                    // Проверка типа БД
                    SystemType valDBSystemType = DBSettings.GetUniqueInstance().GetBaseSystemType();
                    if (valDBSystemType != DefaultSettings.LocalSystemType)
                    {
                        valSplash.Close();
                        isError = true;
                        Log.Write(CultureStrings.DBTypeInvalid, Log.MessageType.Info);
                        MPMessage.ShowWarning(CultureStrings.DBTypeInvalid);
                        continue;
                    }

                    // Проверка версии БД
                    Updater.BaseVersion valStartBaseVersion = DBSettings.GetUniqueInstance().GetBaseVersion();
                    Updater.BaseVersion valBaseVersion = valStartBaseVersion;
                    // Only HiVer is compared: a database whose HiVer is 4 against a minimum with
                    // HiVer 3 is refused as too new, while equal HiVer values go on to updating.
                    if (valBaseVersion.HiVer > DBSettings.GetUniqueInstance().LocalDBMinVersion.HiVer)
                    {

                        string stMessage = string.Format(CultureStrings.DBLocalVersionMore, valBaseVersion.ToString(), DBSettings.GetUniqueInstance().LocalDBMinVersion.ToString());
                        valSplash.Close();
                        isError = true;
                        MPMessage.ShowWarning(stMessage);
                        continue;
                    }

                    // Обновление БД
                    valSplash.StatusText = CultureStrings.DBUpdateing;
                    Log.Write(CultureStrings.DBUpdateChecking, Log.MessageType.Info);
                    // The second argument is one above the minimum's HiVer, e.g. 4 when
                    // LocalDBMinVersion.HiVer is 3.
                    DBUpdater.UpdateBase(DefaultSettings.LocalSystemType, (ushort)(DBSettings.GetUniqueInstance().LocalDBMinVersion.HiVer + 1), DBConst.UpdateScriptFileName);

                    // The version is read again so that a change from the starting version can be
                    // logged and shown.
                    valBaseVersion = DBSettings.GetUniqueInstance().GetBaseVersion();
                    if (valBaseVersion != valStartBaseVersion)
                    {
                        string stMes = string.Format(CultureStrings.DBUpdated, valStartBaseVersion.ToString(), valBaseVersion.ToString());
                        Log.Write(stMes, Log.MessageType.Info);
                        MPMessage.ShowInfo(stMes);
                    }

                    // Сравнение версии с поддерживаемой
                    if (valBaseVersion < DBSettings.GetUniqueInstance().LocalDBMinVersion)
                    {
                        // A version still below the minimum after updating sends the user back to
                        // the connection dialog.
                        string stError = string.Format(CultureStrings.DBLocalVersionLess, valBaseVersion.ToString(), DBSettings.GetUniqueInstance().LocalDBMinVersion.ToString());
                        valSplash.Close();
                        isError = true;
                        MPMessage.ShowWarning(stError);
                        continue;
                    }

                    //Параметры котрые берутся из БД
                    AppSettings.GetUniqueInstance().Load();

                    // Set before Logon, which opens its sessions through this service.
                    ManagementService.GetUniqueInstance().IsServerMode = false;

                    valSplash.Close();
                    // Logon returns false only when the user cancels the logon form, which ends
                    // the application like a cancelled connection dialog.
                    if (!Logon())
                        throw new AppExitException(); 
                }
                catch (MPDbException pmDBError)
                {
                    // Database errors anywhere in the pass, including in SelectLocalDB or Logon,
                    // lead back to choosing a database.
                    valSplash.Close();
                    MPMessage.ShowErrorEx(CultureStrings.DBError, pmDBError); 
                    isError = true;
                    continue;
                }
                catch (AppExitException)
                {
                    // Rethrown so that Main's empty AppExitException handler ends the application
                    // quietly.
                    valSplash.Close();
                    throw;
                }
                catch (Exception error)
                {
                    // Unknown errors, including those Logon does not catch itself, also send the
                    // user back to the connection settings.
                    valSplash.Close();
                    Log.Write(error);
                    MPMessage.ShowErrorEx(CultureStrings.UnknownError, error);
                    isError = true;
                    continue;
                }

                // Reached only when every check and the logon succeeded.
                break;            
            }            
        }

        /// <summary>
        /// Выполняет открытия диалогового окно настроек подключения и выбора tSQL сервера.
        /// </summary>
        /// <returns> тru: если успешно выбраны настройки, false: если настройки не выбраны.</returns>
        internal static bool SelectLocalDB()
        {
            ConnectionForm valForm = new ConnectionForm();

            // On Cancel nothing is saved and false is returned, which makes Init raise
            // AppExitException.
            if (valForm.Execute(DBSettings.GetUniqueInstance().LoadDBSettings(), true) == DialogResult.Cancel)
                return false;

            // The chosen settings are saved before the environment is set up, and later DBSettings
            // calls in Init use them.
            DBSettings.GetUniqueInstance().SaveDBSettings(valForm.DBSettings);
            // Создаёт базу по скрипту, если выбранного файла ещё нет
            EnviromentSettings.InitEnviroment();
            return true;            
        }

        public static Session UserSession
        {
            get { return Program.userSession; }
        }

        public static void OpenSession(string psw)
        {
            // Replaces any session already held in userSession.
            userSession = ManagementService.GetUniqueInstance().OpenSession(psw, false);
        }

        public static void OpenGuestSession()
        {
            userSession = ManagementService.GetUniqueInstance().OpenGuestSession(false);
        }

        private static void InitDeviceManager()
        {
            try
            {
                EnviromentFactory.GetDeviceManager().Start();
            }
            catch (Exception error)
            {
                string stMessage = string.Format(CultureStrings.DeviceInitError, error.Message);
                Log.Write(stMessage, Log.MessageType.Warning);
                MPMessage.ShowWarning(stMessage);
            }
        }

        /// <summary>
        /// Shows the logon form until the user cancels (false) or a guest or password logon
        /// succeeds (true); exceptions other than the two caught here leave the method.
        /// </summary>
        private static bool Logon()
        {
            // Only the NetworkOnline channel starts in online mode; later passes follow the user's
            // last choice in the form.
            bool connectToServer = (AppSettings.GetUniqueInstance().ChannelType == AppSettings.DeviceChannelType.NetworkOnline);

            while (true)
            {
                try
                {
                    LogonForm valLogon = new LogonForm();
                    DialogResult valRes;
                    //Не отображаем окно подключения, если уже подключились к серверу
                    if (connectToServer)
                        valRes = valLogon.ExecuteOnline();
                    else // иначе, если как были в оффлайне то открываем обыно форму ввода пароля
                        valRes = valLogon.Execute();

                    if (valRes != DialogResult.OK)
                        return false;

                    //Проверяем, нажал ли пользователь кнопку "Гость"
                    if (valLogon.IsGuest)
                    {
                        //Открываем сессию с правами гостя
                        OpenGuestSession();
                        return true;
                    }
                    else
                     //Если пользователь не нажал кнопку "Гость", то
                     {
                        // Kept so that a retry after a failed server check shows the online form
                        // again.
                        connectToServer = valLogon.ConnectToServer;

                        if (valLogon.ConnectToServer)
                        {
                            // With a server connection the user is fetched from the server by
                            // password and shown in InfoForm; if that fails, the message is shown
                            // and the logon form appears again.
                            SessionClient clientSession = DataProvider.GetUniqueInstance().ReceiveUser(valLogon.Password);

                            InfoForm valInfoForm = new InfoForm();
                            valInfoForm.Execute(clientSession);

                            if (valInfoForm.IsError)
                            {
                                MPMessage.ShowError(valInfoForm.Message);
                                continue;
                            }
                        }

                        Application.DoEvents();
                        OpenSession(valLogon.Password);
                        return true;
                    }
                }
                catch (NotFoundException valError)
                {
                    // Not-found and permission errors are logged at information level, shown, and
                    // followed by a fresh logon form.
                    Log.Write(valError, Log.MessageType.Information);
                    MPMessage.ShowInfo(valError.Message);
                    continue;
                }
                catch (PermissionException valError)
                {
                    Log.Write(valError, Log.MessageType.Information);
                    MPMessage.ShowInfo(valError.Message);
                    continue;
                }
            }
        }
    }
}
