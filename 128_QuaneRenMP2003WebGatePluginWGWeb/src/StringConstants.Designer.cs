namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk {
	/// <summary>
	///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
	/// </summary>
	// Этот класс создан автоматически классом StronglyTypedResourceBuilder
	// с помощью такого средства, как ResGen или Visual Studio.
	// Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
	// с параметром /str или перестройте свой проект VS.
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class StringConstants {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal StringConstants() {
		}
		
		/// <summary>
		///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.StringConstants", typeof(StringConstants).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Для всех данных ресурса, использующих этот класс ресурса со строгой типизацией,
		///   переопределяет свойство CurrentCulture текущего потока.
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
		
		/// <summary>
		///   Ищет локализованную строку, похожую на &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-16&quot;?&gt;
		///&lt;xs:schema attributeFormDefault=&quot;unqualified&quot; elementFormDefault=&quot;qualified&quot; xmlns:xs=&quot;http://www.w3.org/2001/XMLSchema&quot;&gt;
		///  &lt;xs:element name=&quot;RECEIPTID&quot;&gt;
		///    &lt;xs:complexType&gt;
		///      &lt;xs:sequence&gt;
		///        &lt;xs:element type=&quot;xs:integer&quot; name=&quot;CASHPROFILEID&quot; /&gt;
		///        &lt;xs:element type=&quot;xs:decimal&quot; name=&quot;PRICE&quot; /&gt;
		///        &lt;xs:element type=&quot;xs:decimal&quot; name=&quot;PRICE1&quot; /&gt;
		///        &lt;xs:element type=&quot;xs:decimal&quot; name=&quot;DISCOUNTSUM&quot; /&gt;
		///      &lt;/xs:sequence&gt;
		///    &lt;/xs:complexType&gt;
		///  &lt;/xs:element&gt;
		///  &lt;xs:element name=&quot;WG_EXCEPTION&quot;&gt;
		///    &lt;xs:complexType&gt;
		///      &lt;xs:choice maxOccurs=&quot;unbounded&quot;&gt;
		///        &lt;xs:element type=&quot;xs:byte&quot; name=&quot;MESSAGEID&quot; /&gt;
		///        &lt;xs:element type=&quot;xs:string&quot; name=&quot;MESSAGE&quot; [rest of string was truncated]&quot;;.
		/// </summary>
		internal static string AIRXmlSchema {
			get {
				return ResourceManager.GetString("AIRXmlSchema", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-16&quot;?&gt;
		///&lt;xs:schema attributeFormDefault=&quot;unqualified&quot; elementFormDefault=&quot;qualified&quot; xmlns:xs=&quot;http://www.w3.org/2001/XMLSchema&quot;&gt;
		///  &lt;xs:element name=&quot;dsr&quot;&gt;
		///    &lt;xs:complexType&gt;
		///      &lt;xs:sequence&gt;
		///        &lt;xs:element type=&quot;xs:byte&quot; name=&quot;max_row&quot; /&gt;
		///        &lt;xs:element type=&quot;xs:byte&quot; name=&quot;min_row&quot; /&gt;
		///        &lt;xs:element name=&quot;group_id&quot;&gt;
		///          &lt;xs:complexType&gt;
		///            &lt;xs:sequence&gt;
		///              &lt;xs:element type=&quot;xs:byte&quot; name=&quot;max&quot; /&gt;
		///              &lt;xs:element type=&quot;xs:byte&quot; name=&quot;min&quot; /&gt;
		///              &lt;xs:element name=&quot;values&quot;&gt;
		///                &lt;xs:complexType&gt;
		///                  &lt;xs:sequence maxOccurs=&quot;unbounded&quot;&gt;
		///            [rest of string was truncated]&quot;;.
		/// </summary>
		internal static string DSRXmlSchema {
			get {
				return ResourceManager.GetString("DSRXmlSchema", resourceCulture);
			}
		}
	}
}
