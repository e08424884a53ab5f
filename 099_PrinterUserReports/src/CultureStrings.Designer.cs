namespace PrinterUserReports
{
    /// <summary>
    ///   Класс ресурса со строгим контролем типов для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings()
        {
        }

        /// <summary>
        ///   Статический контекст - Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrinterUserReports.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Статический контекст - Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не задана дата отчета с момента последнего гашения .
        /// </summary>
        internal static string DateReportNotFind
        {
            get
            {
                return ResourceManager.GetString("DateReportNotFind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход  (F2).
        /// </summary>
        internal static string ExitDesc
        {
            get
            {
                return ResourceManager.GetString("ExitDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действие отменено  (F10).
        /// </summary>
        internal static string ExitExDesc
        {
            get
            {
                return ResourceManager.GetString("ExitExDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользовательские отчеты.
        /// </summary>
        internal static string LabelTextCaption
        {
            get
            {
                return ResourceManager.GetString("LabelTextCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не задан номер чека .
        /// </summary>
        internal static string NumReportNotFind
        {
            get
            {
                return ResourceManager.GetString("NumReportNotFind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печатать  (F1).
        /// </summary>
        internal static string OkButtonCaption
        {
            get
            {
                return ResourceManager.GetString("OkButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотр копии чека.
        /// </summary>
        internal static string Report1Desc
        {
            get
            {
                return ResourceManager.GetString("Report1Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Задайте параметры и нажмите кнопку Печатать для печати отчета.
        /// </summary>
        internal static string Report1ExtDesc
        {
            get
            {
                return ResourceManager.GetString("Report1ExtDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перепечатать отчет.
        /// </summary>
        internal static string Report2Desc
        {
            get
            {
                return ResourceManager.GetString("Report2Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Задайте параметры и нажмите кнопку Печатать для печати отчета.
        /// </summary>
        internal static string Report2ExtDesc
        {
            get
            {
                return ResourceManager.GetString("Report2ExtDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перепечать остатков.
        /// </summary>
        internal static string Report3Desc
        {
            get
            {
                return ResourceManager.GetString("Report3Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Задайте параметры и нажмите кнопку Печатать для печати отчета.
        /// </summary>
        internal static string Report3ExtDesc
        {
            get
            {
                return ResourceManager.GetString("Report3ExtDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подождите, идет печать отчета.
        /// </summary>
        internal static string ReportPrinting
        {
            get
            {
                return ResourceManager.GetString("ReportPrinting", resourceCulture);
            }
        }
    }
}
