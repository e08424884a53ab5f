namespace ValvoRio {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValvoRio.ResourceStrings", typeof(ResourceStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AddElementTransactionToJournalError {
            get {
                return ResourceManager.GetString("AddElementTransactionToJournalError", resourceCulture);
            }
        }

        internal static string CancelBefore {
            get {
                return ResourceManager.GetString("CancelBefore", resourceCulture);
            }
        }

        internal static string CanNotCloseSession {
            get {
                return ResourceManager.GetString("CanNotCloseSession", resourceCulture);
            }
        }

        internal static string CheckCanceled {
            get {
                return ResourceManager.GetString("CheckCanceled", resourceCulture);
            }
        }

        internal static string ErrorProcessingTransaction {
            get {
                return ResourceManager.GetString("ErrorProcessingTransaction", resourceCulture);
            }
        }

        internal static string FileReportNotFound {
            get {
                return ResourceManager.GetString("FileReportNotFound", resourceCulture);
            }
        }

        internal static string LoadElementTransactionFromJournalError {
            get {
                return ResourceManager.GetString("LoadElementTransactionFromJournalError", resourceCulture);
            }
        }

        internal static string OnPrintMessage {
            get {
                return ResourceManager.GetString("OnPrintMessage", resourceCulture);
            }
        }

        internal static string OperationStopedCanceling {
            get {
                return ResourceManager.GetString("OperationStopedCanceling", resourceCulture);
            }
        }

        internal static string OperationTerminated {
            get {
                return ResourceManager.GetString("OperationTerminated", resourceCulture);
            }
        }

        internal static string OperationTerminatedAndCanceled {
            get {
                return ResourceManager.GetString("OperationTerminatedAndCanceled", resourceCulture);
            }
        }

        internal static string PaymentBefore {
            get {
                return ResourceManager.GetString("PaymentBefore", resourceCulture);
            }
        }

        internal static string RefundBefore {
            get {
                return ResourceManager.GetString("RefundBefore", resourceCulture);
            }
        }

        internal static string SeccionClosed {
            get {
                return ResourceManager.GetString("SeccionClosed", resourceCulture);
            }
        }

        internal static string TransactionTypeDoesNotSupport {
            get {
                return ResourceManager.GetString("TransactionTypeDoesNotSupport", resourceCulture);
            }
        }

        internal static string UserCommandReportError {
            get {
                return ResourceManager.GetString("UserCommandReportError", resourceCulture);
            }
        }

        internal static string UserCommandShortReportInfo {
            get {
                return ResourceManager.GetString("UserCommandShortReportInfo", resourceCulture);
            }
        }

        internal static string UserCommandTestConnectionInfo {
            get {
                return ResourceManager.GetString("UserCommandTestConnectionInfo", resourceCulture);
            }
        }
    }
}
