using System.Text;
using System.Resources;
using System.Reflection;

namespace QuaneRen.Devices.BankTerminals
{
    /// <summary>
    /// Looks up localized texts for the bank terminal drivers. The resource key is the decimal text
    /// of a Message value, so Message.Yes (86) is read under the key "86".
    /// </summary>
    internal class BankTerminalStrings
    {
        /// <summary>
        /// Created once by the static constructor and shared by every driver instance.
        /// </summary>
        static ResourceManager LocRM;

        /// <summary>
        /// The static constructor runs before the first GetString call, so LocRM is already set
        /// when GetString uses it.
        /// </summary>
        static BankTerminalStrings()
        {
            // This base name must match the embedded resource name exactly. Otherwise
            // ResourceManager cannot find the resource set, and lookups fail at run time rather
            // than at build.
            string locResManagerName = "QuaneRen.Devices.BankTerminals.BankTerminalsStrings";
            LocRM = new ResourceManager(locResManagerName, Assembly.GetExecutingAssembly());
        }


        /// <summary>
        /// Takes a plain int so callers can pass a cast Message value. Any int is accepted, but
        /// only numbers that exist as keys in the resources return text.
        /// </summary>
        public static string GetString(int msg)
        {
            // ResourceManager.GetString resolves the key for the current UI culture. It returns
            // null when the key is absent, and callers receive that null unchanged.
            return LocRM.GetString(msg.ToString());
        }
    }



    /// <summary>
    /// Each numeric value is a resource key, not just an identifier. Changing or reusing a number
    /// makes every caller show a different resource string, so new entries should take new numbers.
    /// </summary>
    internal enum Message
    {
        PortTypeCorrupt = 1,//Несоответствие используемых последовательных портов
        DeveceNotOpen = 2,//Устройство не открыто
        PassCard = 3,//Проведите карточку в терминале
        OperNotCorrect = 4,//Неверная операция
        SummRequest = 5,
        ProtocolError = 6,	//"ошибка протокола"
        OperBreak = 7,				//"операция прервана"
        TerminalNotConnect = 8,//Невозможно осуществить связь с терминалом
        PaymentInBank = 9,			//"операция осуществлена"
        ErrorConnectBank = 10,		//Ошибка связи с банком
        PaymentDenied = 11,			//"операция отклонена"
        RCodeDescription = 12,		//показометр приёма
        BaundRateDescription = 13,			//                скорость приёма-передачи данных
        TerminalIdDescription = 14,			//                уникальный код терминала, установленный в банке  для данного предприятия
        TerminalLoginDescription = 15,		//                пароль входа на данное предприятие
        TerminalPinDescription = 16,		//                секретный PIN–код для доступа в меню диагностики
        PacketCorrupt = 17,					//"в ответном пакете ошибка"
        NotConnect = 18,					//"нет связи"
        PortDataCorrupt = 19,				//"нет ответных данных",
        PacketNotRecived = 20,				//"ответ не получен"
        UploadTran = 21,					//"загрузка транзакции..."
        ReturnTranFailed = 22,				//"возврат за транзакцию отказал"
        ConnectingToTerminal = 23,			//"соединение с терминалом..."
        FindUploadTransaction = 24,			//"поиск загруженной транзакции..."
        ReturnUploadTransaction = 25,		//"генерация запроса на возврат транзации(за загруженную транзакцию)"
        PassCardAndWait = 26,				//"пронесите карточку и ожидайте"
        RefundNotSupport = 27,				//"данный тип терминала(банка) не поддерживает возврат"
        DatabitsDescription = 28,			//                длина пакета
        FlowControlDescription = 29,		//                контроль потока
        StopBitsDescription = 30,			//                количество стоп-битов
        ParityDescription = 31,				//                четность
        BankNameDescription = 32,			//                название используемого банка
        /// <summary>
        /// Used with string.Format and the amount as {0}. The localized text must keep the {0}
        /// placeholder, or the amount is not shown.
        /// </summary>
        RefundOffline = 33,					//Проведите возврат за операцию оплаты {0}
        /// <summary>
        /// Used with string.Format and the amount as {0}. The localized text must keep {0} in every
        /// culture.
        /// </summary>
        PaymentOffline = 34,				//Введите код авторизации за операцию {0}
        PaymentTimerDescription = 35,		//				  таймаут операции
        OfflineBankTerminalFriendlyName = 36,//Работа с оффлайн терминалом
        WaitSummRequest = 37,				//получение запроса на сумму...
        TerminalPasswordDescription = 38,	//                пароль для досупа к диагностическому меню терминала
        NBUErrorNotInit = 39,				//"терминал не инициализирован",
        NBUErrorCorruptCRC = 40,			//"некорректная CRC",
        NBUErrorCorruptDateTime = 41,		//"некорректна дата-время",
        NBUErrorCorruptPassword = 42,		//"неверный пароль",
        NBUErrorNeedTransfer = 43,			//"необходимо снятие журнальных итогов",
        NBUErrorBreak = 44,					//"выполнение команды прервано",
        NBUErrorProtocolError = 45,			//"ошибка протокола",
        NBUErrorUnknownCommand = 46,		//"неизвестная команда",
        NBUErrorTimeOut = 47,				//"превышен интервал",
        NBUErrorNotConnect = 48,			//"нет связи",
        NBUErrorCardOut = 49,				//"-",
        NBUErrorNotDataTransfer = 50,		//"данные не переданы",
        NBUErrorPaymentImpassible = 51,		//"оплата не возможна",
        NBUErrorUnknownError = 52,			//"неизвестная ошибка",
        NBURegistration = 53,				//"регистрация данных на сервере",
        NBUTStatusWaitSum = 54,				//"ожидание ввода суммы",
        /// <summary>
        /// Drivers read this text once per instance and compare it to stored setting values.
        /// Changing the translation makes saved "yes" values stop matching.
        /// </summary>
        NBUTStatusWaitInCard = 55,			//"ожидание помещения карты",
        /// <summary>
        /// Offered next to Yes as the only other choice for yes/no settings.
        /// </summary>
        NBUTStatusWaitOutCard = 56,			//"ожидание извлечения карты",
        NBUTStatusErrorRead = 57,			//"ошибка чтения",
        NBUTStatusWorkData = 58,			//"обработка данных",
        NBUTStatusWorkDataTransfer = 59,	//"передача данных в процессинг",
        NBUTStatusSendData = 60,			//"отправка данных",
        NBUTStatusConfirmOutArt = 61,		//"подтверждение изъятия товара",
        NBUTStatusWaitDateTime = 62,		//"ожидание дата/время",
        NBUTStatusWaitSecondPayment = 63,	//"повторная оплата",
        NBUTStatusBeginPayment = 64,		//"начало новой оплаты",
        NBUTStatusEndPayment = 65,			//"окончание оплаты",
        NBUTStatusRepairPayment = 66,		//"восстановление оплаты",
        NBUTStatusUnknown = 67,				//"неизвестный статус",
        NBUOnlineTransaction = 68,			//"оnline-транзакция",
        NBUOfflineTransaction = 69,			//"оffline-транзакция",
        NBUTransactionType = 70,			//"осуществление нижеопределенной операции",
        CardPay10DriverName = 71,			//Драйвер CardPay10
        HypercomDriverName = 72,			//Драйвер Hypercom
        IngenicoDriverName = 73,			//Драйвер Ingenico
        VeriFonev20DriverName = 74,			//Драйвер VeriFone v. 2.0
        BankomsvazV2MDriverName = 75,		//Драйвер NBU 1.02
        VeriFonev30DriverName = 76,			//Драйвер VeriFone v. 3.0
        Inpasv100DriverName = 77,			//Драйвер INPAS v. 1.00
        Inpasv102DriverName = 78,			//Драйвер INPAS v. 1.02
        NBU106DriverName = 79,				//Драйвер NBU v. 1.06
        PrivatBankFriendlyName = 80,		//Работа с терминалом "ПриватБанк"
        SagemFriendlyName = 81,				//Работа с терминалом "Sagem MT 45 NBU" firmware 1.06
        SagemAvtorFriendlyName = 82,		//Работа с терминалом "Sagem MT 45 NBU" firmware 2.0x
        MFODescription = 83,				//                ФИН терминала
        BankomsvazV3MDriverName = 84,		//Драйвер NBU v. 3.02
        IsBonusPaymentDescription = 85,		//              Банковская транзакция является комиссионной операцией
        Yes = 86,							//                да// параметр имеет значения да/нет
        No = 87,							//                нет// параметр имеет значения да/нет
        TransactionTypeNotSupport = 88,		//Тип транзакции не поддерживается банковским терминалом
        BankTerminalEmuFriendlyName = 89,	//Эмулятор банковского терминала
        TransactionModeDescription = 90,	//Режим работы банковского терминала
        SSIv1_103FriendlyName = 91,			//Работа с терминалом "SSI v. 1.03"
        BankomsvjasJP1_2DriverName = 92,	//Драйвер Bankom-SVYaZ v. 4.X ECRv. 1.2
        VeriFoneMMC_EMV656_MoldaviaDriverName = 93,				//Драйвер (представительство, покупка/возврат) VeriFone MMC v. EMV 6.5.6	Moldavia
        VeriFoneMMC_EMV656_MoldaviaA0 = 94,							//Ок
        VeriFoneMMC_EMV656_MoldaviaA1 = 95,							//Неизвестная команда
        VeriFoneMMC_EMV656_MoldaviaA2 = 96,							//Ошибка CRC
        VeriFoneMMC_EMV656_MoldaviaA3 = 97,							//Неверная длина команды
        VeriFoneMMC_EMV656_MoldaviaA5 = 98,							//Неверный код операции
        VeriFoneMMC_EMV656_MoldaviaA6 = 99,							//Неверный параметр
        VeriFoneMMC_EMV656_MoldaviaA7 = 100,						//Недостаточно памяти в сообщении для упаковки
        VeriFoneMMC_EMV656_MoldaviaA8 = 101,						//Таймаут
        VeriFoneMMC_EMV656_MoldaviaA9 = 102,						//Ошибка CRC в ответе
        VeriFoneMMC_EMV656_MoldaviaAA = 103,						//Неверный ответ на запрос
        VeriFoneMMC_EMV656_MoldaviaAB = 104,						//Неверная длина ответа
        VeriFoneMMC_EMV656_MoldaviaAC = 105,						//Неверный Номер ID ответа
        VeriFoneMMC_EMV656_MoldaviaAD = 106,						//Ошибка открытия порта
        VeriFoneMMC_EMV656_MoldaviaAE = 107,						//Ошибка буфера
        VeriFoneMMC_EMV656_MoldaviaAF = 108,						//Ошибка при выполнении операции
        VeriFoneMMC_EMV656_MoldaviaCE = 109,						//Отклнено (карта у терминала был извлечена до перевода средств в Bank.dll)
        VeriFoneMMC_EMV656_MoldaviaCF = 110,						//Отменено(ввод пин-кода на терминале был инициирован ранее)
        VeriFoneMMC_EMV656_MoldaviaD0 = 111,						//Отказ
        VeriFoneMMC_EMV656_MoldaviaD1 = 112,						//Тразакция с таким догом уже проводилась с результатом “ОК”
        VeriFoneMMC_EMV656_MoldaviaD2 = 113,						//Неизвестная ошибка
        VeriFoneMMC_EMV656_MoldaviaD3 = 114,						//Отказ оператора
        VeriFoneMMC_EMV656_MoldaviaD4 = 115,						//Ответ не получен от сервера
        VeriFoneMMC_EMV656_MoldaviaD5 = 116,						//Ошибка при работе терминала(Err In Terminal) - характер расширенный.Ошибка в терминале.
        VeriFoneMMC_EMV656_MoldaviaD6 = 117,						//Транз. ID не найден / возврат отклонён
        /// <summary>
        /// The localized text carries three placeholders, so whoever formats it must supply three
        /// arguments.
        /// </summary>
        VeriFoneMMC_EMV656_MoldaviaErrorUnknownError = 118,			//Неизвестная ошибка {0} {1} {2}
        VeriFoneMMC_EMV656_Moldavia01 = 119,						//Карта проведена по EMV стандарту (ДокументСсылка.ТипКарты= EMV);
        VeriFoneMMC_EMV656_Moldavia02 = 120,						//Карта проведена по MAGSTRIP стандарту (ДокументСсылка.ТипКарты= MAGSTRIP);
        VeriFoneMMC_EMV656_Moldavia03 = 121,						//Карта проведена по FALLBACK стандарту (ДокументСсылка.ТипКарты= FALLBACK);
        Inpasv200DriverName = 122,				//      Драйвер INPAS v. 2.00
        TerminalSendEOT = 123,								//Отправка транзакции отменена. Многократное нажатие «Cancel».
        CancelCurrentTransaction = 124,		//Отмена текущей транзакции
        DiscountBlock = 125,			//Блокировать применение скидки
        DiscountBlockMessage = 126,		//На чек действует скидка
    }
}
