using System;
using System.Drawing;
using System.Collections.Generic;

using QuaneRen.MP2003.Globals.CashDesk;  

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Стандартные системные цвета кассы
    /// </summary>
    public class CashColors
    {
        /// <summary>
        /// Created with the field and filled only once by Init; SetDefault uses Add, which would
        /// throw if the defaults were set a second time on the same instance.
        /// </summary>
        private Dictionary<UserColors, Color> colors = new Dictionary<UserColors, Color>();

        /// <summary>
        /// Конструктор
        /// </summary>
        public CashColors(Dictionary<UserColors, Color> colors)
        {
            // Defaults are always filled first and loaded colours then overwrite them, so a
            // partial set from the database still leaves every element in SetDefault with a
            // colour.
            Init(colors);
        }

        /// <summary>
        /// Индексатор цветов по индесу
        /// </summary>
        public Color this[UserColors userColor]
        {
            // Every UserColors value has a colour: Init gives the ones without one Color.Empty.
            get { return (this.colors[userColor]); }
        }

        /// <summary>
        /// Сет цветов для БД
        /// </summary>
        public Dictionary<UserColors, Color> DbColorSet
        {
            // Returns the live dictionary rather than a copy, so changes made by the caller before
            // saving also change the colours this object hands out.
            get { return (this.colors); }
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        private void Init(Dictionary<UserColors, Color> colors)
        {
            // Выставить цвета по умолчанию
            SetDefault();

            // Если были загружены цвета - переопределить стандартные цвета 
            if (colors != null)
            {
                // Assigning through the indexer replaces a default instead of throwing on a
                // duplicate key, and a loaded key with no default is added as a new entry.
                foreach (UserColors userColor in colors.Keys)
                    this.colors[userColor] = colors[userColor];
            }

            // Элементы без цвета по умолчанию и без загруженного цвета получают "не задан" (Color.Empty):
            // окно оставляет им свой цвет.
            foreach (UserColors userColor in Enum.GetValues(typeof(UserColors)))
                if (!this.colors.ContainsKey(userColor))
                    this.colors[userColor] = Color.Empty;
        }

        /// <summary>
        /// Значения по умолчанию
        /// </summary>
        private void SetDefault()
        {         
            // Основной_цвет
            colors.Add(UserColors.Default, Color.FromArgb(208, 208, 201));

            // Основной_текст
            colors.Add(UserColors.FontDefault, Color.Black);
            
            // Светлый_текст
            colors.Add(UserColors.FontLight, Color.FromArgb(80, 80, 80));

            // Светлый_фон
            colors.Add(UserColors.DefaultLight, Color.White);

            // Средний_цвет
            colors.Add(UserColors.DefaultMedium, Color.FromArgb(224, 224, 224));

            // Средний_текст
            colors.Add(UserColors.FontMedium, Color.Black);

            // Средний_выделенный_текст
            colors.Add(UserColors.FontSelectedMedium, Color.White);

            // Текст_на_тёмном_фоне
            colors.Add(UserColors.FontDark, Color.Black);

            // Заголовок_таблицы
            colors.Add(UserColors.DefaultStaff, Color.Yellow);

            // Заголовок_таблицы_текст
            colors.Add(UserColors.FontStaff, Color.Black);

            // Базовый_цвет
            colors.Add(UserColors.DefaultBase, Color.FromArgb(255, 175, 175));

            // Текст_на_случай_базового_цвета
            colors.Add(UserColors.FontOnBase, Color.Black);

            // Выделенный_цвет
            colors.Add(UserColors.DefaultMark, Color.SkyBlue);

            // Текст_на_случай_выделенного_цвета
            colors.Add(UserColors.FontOnMark, Color.Black);

            // Подсвеченный_цвет
            colors.Add(UserColors.DefaultBacklight, Color.WhiteSmoke);

            // Зелёный_цвет
            colors.Add(UserColors.DefaultGreen, Color.Green);

            // Системная_кнопка
            colors.Add(UserColors.SystemButton, Color.FromArgb(208, 208, 201));

            // Текст_на_случай_системной_кнопки
            colors.Add(UserColors.SystemButtonFont, Color.Black);   

            // Закрытая_кнопка
            colors.Add(UserColors.ClosedButton, Color.FromArgb(208, 208, 201));

            // Красный-цвет
            colors.Add(UserColors.RedMark, Color.Red);

            // Зелёный_цвет
            colors.Add(UserColors.GreenMark, Color.LimeGreen);

            // Зелёный_цвет
            colors.Add(UserColors.DiscountOn, Color.LimeGreen);
        }
    }
}
