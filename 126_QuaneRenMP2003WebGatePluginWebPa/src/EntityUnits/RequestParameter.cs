using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits {
	/// <summary>
	/// Параметр запроса модуля: имя, строковое значение, обязательность, место (URL или тело) и
	/// набор, к которому он относится. Типизированные наследники разбирают значение при присвоении.
	/// </summary>
	public class RequestParameter {
		private string name;
		private string value;
		private RequestSet set;
		private bool isMandatory;
		private bool isUrlParameter;
		private bool isExist;

		/// <summary>Обязательный параметр URL из набора All.</summary>
		public RequestParameter(string eName)
			: this(eName, RequestSet.All, true, true) {
		}

		public RequestParameter(string eName, RequestSet eSet, bool eIsMandatory, bool eIsUrlParameter) {
			name = eName;
			set = eSet;
			isMandatory = eIsMandatory;
			isUrlParameter = eIsUrlParameter;
		}

		public string Name {
			get { return name; }
		}

		/// <summary>Значение; наследники разбирают его и бросают ParameterParsingException.</summary>
		public string Value {
			get { return value; }
			set {
				Parse(value);
				this.value = value;
				isExist = true;
			}
		}

		/// <summary>Передан ли параметр в запросе.</summary>
		public bool IsExist {
			get { return isExist; }
		}

		public RequestSet Set {
			get { return set; }
		}

		public bool IsMandatory {
			get { return isMandatory; }
		}

		public bool IsUrlParameter {
			get { return isUrlParameter; }
		}

		public IntegerParameter AsInteger {
			get { return (IntegerParameter)this; }
		}

		public BooleanParameter AsBoolean {
			get { return (BooleanParameter)this; }
		}

		public DateTimeParameter AsDateTime {
			get { return (DateTimeParameter)this; }
		}

		/// <summary>Разбирает входящее значение.</summary>
		protected virtual void Parse(string incomingValue) {
		}
	}

	/// <summary>Целочисленный параметр.</summary>
	public class IntegerParameter : RequestParameter {
		private int intValue;

		public IntegerParameter(string eName)
			: base(eName) {
		}

		public IntegerParameter(string eName, RequestSet eSet, bool eIsMandatory, bool eIsUrlParameter)
			: base(eName, eSet, eIsMandatory, eIsUrlParameter) {
		}

		public int IntValue {
			get { return intValue; }
		}

		protected override void Parse(string incomingValue) {
			if(!int.TryParse(incomingValue, out intValue)) {
				throw new ParameterParsingException(this, incomingValue);
			}
		}
	}

	/// <summary>Логический параметр (true/false или 1/0).</summary>
	public class BooleanParameter : RequestParameter {
		private bool boolValue;

		public BooleanParameter(string eName)
			: base(eName) {
		}

		public BooleanParameter(string eName, RequestSet eSet, bool eIsMandatory, bool eIsUrlParameter)
			: base(eName, eSet, eIsMandatory, eIsUrlParameter) {
		}

		public bool BooleanValue {
			get { return boolValue; }
		}

		protected override void Parse(string incomingValue) {
			int number;
			if(int.TryParse(incomingValue, out number)) {
				boolValue = number != 0;
			}
			else if(!bool.TryParse(incomingValue, out boolValue)) {
				throw new ParameterParsingException(this, incomingValue);
			}
		}
	}

	/// <summary>Параметр даты и времени.</summary>
	public class DateTimeParameter : RequestParameter {
		private DateTime dateTimeValue;

		public DateTimeParameter(string eName)
			: base(eName) {
		}

		public DateTimeParameter(string eName, RequestSet eSet, bool eIsMandatory, bool eIsUrlParameter)
			: base(eName, eSet, eIsMandatory, eIsUrlParameter) {
		}

		public DateTime DateTimeValue {
			get { return dateTimeValue; }
		}

		protected override void Parse(string incomingValue) {
			if(!DateTime.TryParse(incomingValue, System.Globalization.CultureInfo.InvariantCulture,
				System.Globalization.DateTimeStyles.None, out dateTimeValue)) {
				throw new ParameterParsingException(this, incomingValue);
			}
		}
	}

	/// <summary>Кодировка ответа (необязательный параметр; по умолчанию UTF-8).</summary>
	public class EncodingParameter : RequestParameter {
		public static readonly string CodingParameterName = @"Encoding";

		private System.Text.Encoding encoding = System.Text.Encoding.UTF8;

		public EncodingParameter(bool eIsUrlParameter)
			: base(CodingParameterName, RequestSet.All, false, eIsUrlParameter) {
		}

		public System.Text.Encoding Encoding {
			get { return encoding; }
		}

		protected override void Parse(string incomingValue) {
			try {
				encoding = System.Text.Encoding.GetEncoding(incomingValue);
			}
			catch(ArgumentException) {
				throw new ParameterParsingException(this, incomingValue);
			}
		}
	}

	/// <summary>Набор параметров, который вернуть в GET-ответе (по умолчанию All).</summary>
	public class SetParameter : RequestParameter {
		public static readonly string SetParameterName = @"Set";

		private RequestSet requestSet = RequestSet.All;

		public SetParameter()
			: base(SetParameterName, RequestSet.All, false, true) {
		}

		public RequestSet Set {
			get { return requestSet; }
		}

		protected override void Parse(string incomingValue) {
			try {
				requestSet = (RequestSet)Enum.Parse(typeof(RequestSet), incomingValue, true);
			}
			catch(ArgumentException) {
				throw new ParameterParsingException(this, incomingValue);
			}
		}
	}

	/// <summary>Порядок строк GET-ответа (имя колонки).</summary>
	public class OrderParameter : RequestParameter {
		public static readonly string OrderParameterName = @"Order";

		public OrderParameter()
			: base(OrderParameterName, RequestSet.All, false, true) {
		}
	}
}
