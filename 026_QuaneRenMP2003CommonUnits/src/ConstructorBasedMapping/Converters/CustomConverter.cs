namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters
{
	/// <summary>
	/// Turns a raw database value into the value a constructor parameter gets. Convert returns
	/// true when it "fired", that is handled the value and wrote convertedValue.
	/// </summary>
	public abstract class CustomConverter
	{
		bool needToContinueAfterFiring;
		bool needToThrowExceptionInCaseOfFail;

		protected CustomConverter()
			: this(false, false)
		{
		}

		protected CustomConverter(bool needToContinueAfterFiring, bool needToThrowExceptionInCaseOfFail)
		{
			this.needToContinueAfterFiring = needToContinueAfterFiring;
			this.needToThrowExceptionInCaseOfFail = needToThrowExceptionInCaseOfFail;
		}

		/// <summary>
		/// True: after firing, the converted value still goes through the common type conversion.
		/// </summary>
		public bool NeedToContinueAfterFiring
		{
			get { return needToContinueAfterFiring; }
		}

		/// <summary>
		/// True: a value that the converter does not handle is an error.
		/// </summary>
		public bool NeedToThrowExceptionInCaseOfFail
		{
			get { return needToThrowExceptionInCaseOfFail; }
		}

		public abstract bool Convert(object dbValue, ref object convertedValue);
	}
}
