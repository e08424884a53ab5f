/*
 * Provides a rotated text element for cheque templates whose printed text is supplied by the
 * application at print time. The owning band hands the element an ExpressionDataSource through
 * IChequePrintable. PrepareItemForPrint then asks that source for static data keyed by the chosen
 * element type, and either replaces or extends the editor text with it. ClearText and
 * RotateItemType are editable, raise a refresh only when their value changes, and are persisted
 * through SaveState and LoadState.
 */
using QuaneRen.Globals.TemplatePrintInfo;

using System.ComponentModel;
using System.Drawing;
using QuaneRen.Globals;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    public abstract class ChequeBaseServiceRotatedTemplateItem: BaseRotatedTextTemplateItem, IChequePrintable
    {
        #region IChequePrintable Members

        void IChequePrintable.SetExpressionDataSource(ExpressionDataSource ds)
        {
            expressionDataSource = ds;
        }

        #endregion

        #region Protected

        /// <summary>
        /// New items start with the culture's default text, replace that text at print time, use
        /// ReceiptBonusRest as their element type and are five text cells wide while keeping the
        /// base height.
        /// </summary>
        protected ChequeBaseServiceRotatedTemplateItem() : base(CultureStrings.Text)
        {
            this.clearText = true;
            this.rotateItemType = RotateItemType.ReceiptBonusRest;
            
            this.TextSize = new Size(5, TextSize.Height);
        }

        #region Properties

        [DisplayName("Очистка текста")]
        [Description("true, если указанный в редакторе текст должен очищаться при установки сервисного текста из приложеня")]
        public bool ClearText
        {
            get
            {
                return clearText;
            }
            set
            {
                // Equal values return early, so assigning the current value raises no
                // OnRefreshNeeded.
                if (clearText == value)
                {
                    return;
                }
                clearText = value;
                OnRefreshNeeded(new System.EventArgs());
            }
        }
        [DisplayName("Тип элемента")]
        [Description("Тип сервисного элемента")]
        [TypeConverter(typeof (EnumDescriptionConverter))]
        public RotateItemType RotateItemType
        {
            get
            {
                return rotateItemType;
            }
            set
            {
                // Same early return as ClearText: the refresh only fires on a real change.
                if (rotateItemType == value)
                {
                    return;
                }
                rotateItemType = value;
                OnRefreshNeeded(new System.EventArgs());
            }
        }

        #endregion
        
        /// <summary>
        /// With ClearText true the editor text is replaced by the service string; with false the
        /// string is appended, so a text of "Rest: " followed by data "120" prints "Rest: 120".
        /// </summary>
        public override void PrepareItemForPrint(FontRatio fontRatio)
        {
            if (clearText)
            {
                // ExpressionDataSource throws ChequeTemplateException if no source was set, so the
                // item must be added to a band before printing; ChequeBaseTemplateBand hands its
                // source to each added child.
                Text = ExpressionDataSource.GetStaticData(ServiceType);
            }
            else
            {
                Text += ExpressionDataSource.GetStaticData(ServiceType);
            }
        }

        protected ServiceItem ServiceType
        {
            get
            {
                return ToServiceItem(rotateItemType);
            }
        }
        protected ExpressionDataSource ExpressionDataSource
        {
            get
            {
                if (expressionDataSource == null)
                {
                    throw new ChequeTemplateException();
                }
                return expressionDataSource;
            }
        }

        /// <summary>
        /// The conversion is a plain numeric cast, so every RotateItemType value must share its
        /// number with the matching ServiceItem member.
        /// </summary>
        protected ServiceItem ToServiceItem(RotateItemType rotateItemType)
        {
            return (ServiceItem) rotateItemType;
        }
        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);
            if (file == null)
            {
                throw new System.ArgumentNullException("file");
            }
            // The flag and the enum's integer value are stored under the ClearText and
            // RotateItemType keys, the same keys LoadState reads back.
            file.WriteBool("ClearText", clearText);
            file.WriteInt32("RotateItemType", (int) rotateItemType);
        }
        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);
            if (file == null)
            {
                throw new System.ArgumentNullException("file");
            }
            // Missing keys fall back to ClearText true and element type 11; the fields are
            // assigned directly, so loading raises no refresh.
            clearText = file.ReadBool("ClearText", true);
            rotateItemType = (RotateItemType)file.ReadInt32("RotateItemType", 11);
        }

        #endregion

        #region Private

        private bool clearText;

        private RotateItemType rotateItemType;

        /// <summary>
        /// Set only through IChequePrintable.SetExpressionDataSource and read through the throwing
        /// ExpressionDataSource property.
        /// </summary>
        private ExpressionDataSource expressionDataSource;

        #endregion
    }
}
