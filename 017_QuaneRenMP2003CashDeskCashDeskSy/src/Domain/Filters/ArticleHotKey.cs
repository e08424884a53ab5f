using System;
using System.Collections;
using MP = QuaneRen.MP2003;
using QuaneRen.MP2003.CashDesk.Globals;
using static QuaneRen.MP2003.CashDesk.Globals.Const;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Filters
{
    /// <summary>
    /// Maps the first character of scanner or keyboard input to a product pack code, and swallows
    /// the matching discount-device input from the same device.
    /// </summary>
    class ArticleHotKey
    {
        #region Article hot key filter

        // Наборы горячих клавиш
        ArtHotKeySetGateway artHotKeySetGateway;
        // Горячие клавиши
        ArtHotKeyGateway artHotKeyGateway;
        // Торговый зал
        SareaGateway sareaGateway;
        // Таблицы, которые используются в шлюзах
        ArticleHotKeyDataSet dataSet;
        // Горячие клавиши
        Hashtable hotKeys = new Hashtable();
        // Тип устройства, с которого поступило сообщение
        CashProfile.Device device;
        // Была ли разобрана строка.
        bool isParse;

        /// <summary>
        /// Создать обработчик горячих клавиш при вводе артикула.
        /// </summary>
        /// <param name="dataHolder">Соединение с локальной БД</param>
        /// <param name="sareaId">Идентификатор торгового зала</param>
        public ArticleHotKey(DataHolder dataHolder, int sareaId)
        {

            // All three gateways share this one data set, so each load lands in tables that
            // LoadData reads and then clears.
            dataSet = new ArticleHotKeyDataSet();
            artHotKeySetGateway = new ArtHotKeySetGateway(
                dataHolder, dataSet);
            artHotKeyGateway = new ArtHotKeyGateway(
                dataHolder, dataSet);
            sareaGateway = new SareaGateway(
                dataHolder, dataSet);
        }

        /// <summary>
        /// Запустить обработку горячих клавиш при вводе артикула.
        /// </summary>
        /// <param name="sareaId">Идентификатор торгового зала</param>
        public void Start(int sareaId)
        {

            // Hot keys must be loaded before the handlers are attached, or the first input would
            // be checked against an empty table.
            LoadData(sareaId);
            DeviceManager.GetUniqueInstance().ArticleMessage += 
                new DeviceManager.ArticleMessageEventHandler(
                ArticleHotKey_ArticleMessage);
            DeviceManager.GetUniqueInstance().DiscountMessage += 
                new DeviceManager.DiscountMessageEventHandler(
                ArticleHotKey_DiscountMessage);
        }
        /// <summary>
        ///  Загружает данные для обработки горячих клавиш
        /// </summary>
        /// <param name="sareaId">Торговый зал</param>
        /// <returns>Таблица горячих клавиш</returns>
        public Hashtable LoadData(int sareaId)
        {
            // A profile value below 1 means the set is not configured per cash desk, so the sales
            // area's set is used instead.
            int artHotKeySetId = CashProfile.GetUniqueInstance().Parameters.ArtHotKeySetId;
            if (artHotKeySetId < 1)
            {
                sareaGateway.LoadBySareaId(sareaId);
                // No sales area row, or a null set id, is fatal: the desk cannot run without a hot
                // key set.
                if (dataSet.SAREA.Count == 0 || dataSet.SAREA[0].IsARTHOTKEYSETIDNull())
                    throw new MPDomainException(
                        CashDeskSysStrings.GetString("strToDefineArtHotKeySetId"));
                artHotKeySetId = dataSet.SAREA[0].ARTHOTKEYSETID;
            }
            artHotKeySetGateway.LoadByArtHotKeySetId(artHotKeySetId);
            // The id may point to a set that does not exist; that is treated as a missing setting
            // too.
            if (dataSet.ARTHOTKEYSET.Count == 0)
                throw new MPDomainException(
                    CashDeskSysStrings.GetString("strToDefineArtHotKeySetId"));
            artHotKeyGateway.LoadByArtHotKeySetId(artHotKeySetId);

            // Only the first character of each stroke is the key, upper-cased so matching ignores
            // case. Duplicates keep the last row read, and empty strokes are skipped.
            foreach(ArticleHotKeyDataSet.ARTHOTKEYRow row in dataSet.ARTHOTKEY)
            {
                if (row.ARTHOTKEYSTROKE.Length > 0)
                    hotKeys[new String(row.ARTHOTKEYSTROKE[0], 1).ToUpper()] = row.PACKID;
            }
            // The rows are no longer needed once copied into the hashtable, which is the only
            // lookup used afterwards.
            dataSet.Clear();

            return hotKeys;
        }
        /// <summary>
        /// Изменить обработчик события получения сообщения от артикула, 
        /// если введенное значение является горячей клавишей Артикулы - Упаковка.
        /// </summary>
        /// <param name="sender">Объект, сгенерировавший событие</param>
        /// <param name="e">Параметры события</param>
        void ArticleHotKey_ArticleMessage(object sender, DeviceManager.StringMessageEventArgs e)
        {
            // Only partial input is checked, so a full code that starts with a hot key letter
            // passes through unchanged.
            if (e.PieceOfMessage && e.Message.Length > 0)
            {
                String key = new String(e.Message[0], 1).ToUpper();
                if (hotKeys.Contains(key))
                {
                    e.ExtData = ArticleInputType.Package;
                    // The stored pack id replaces the typed text; for example, key "A" mapped to
                    // pack 125 yields "125", marked as complete package input.
                    e.Message = ((int)hotKeys[key]).ToString();
                    e.PieceOfMessage = false;
                    device = e.Device;
                    isParse = true;
                }
            }
        }
        /// <summary>
        /// Изменить обработчик события получения сообщения от устройства скидок, 
        /// если была разобрана строка и устройство, поступления ввода, то не надо обрабатывать 
        /// входной буфер устройства скидок.
        /// </summary>
        /// <param name="sender">Объект, сгенерировавший событие</param>
        /// <param name="e">Параметры события</param>
        void ArticleHotKey_DiscountMessage(object sender, DeviceManager.StringMessageEventArgs e)
        {
            // Relies on the discount event following the article event for the same input; the
            // flag is reset on every discount message so it covers one message only.
            if (isParse && e.Device == device)
            {
                e.PieceOfMessage = false;
                e.Message = "";
            }
            isParse = false;
        }
        #endregion
    }
}
