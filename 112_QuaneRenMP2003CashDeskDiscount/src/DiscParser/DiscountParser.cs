/*
 * Turns the stored DiscountDBData of a discount set into a DiscInfoCollection and back. Parse
 * splits each field on ';' and builds one single-discount DiscountDBData per value entry, which
 * DiscInfo then parses. The DiscountDBData getter walks the list and appends each part with the
 * Add methods, so the entries stay in list order.
 */
using System;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	public class DiscountParser
	{
        bool isManualInput = false;

		private DiscInfoCollection discountList = new DiscInfoCollection();

		public DiscountParser(DiscountDBData discountDBData)
		{
            this.isManualInput = discountDBData.IsManualInput;

			// The flag is copied before Parse because Parse passes it into every entry.
			Parse(discountDBData);
		}

        public DiscountParser()
        {
            
        }


        public bool IsManualInput
        {
            get { return isManualInput; }
            set { isManualInput = value; }
        }

		public DiscInfoCollection DiscountList
		{
			get{ return this.discountList;}
		}

        public DiscountDBData DiscountDBData
        {
            get
            {
                DiscountDBData discountDBData = new DiscountDBData();
                discountDBData.IsManualInput = this.IsManualInput;
                
                foreach (DiscInfo discInfo in this.DiscountList)
                {
                    discountDBData.AddConditional(discInfo.Condition.DBData);

                    discountDBData.AddDate(discInfo.Date.DBData);

                    discountDBData.AddTime(discInfo.Time.DBData);

                    discountDBData.AddValue(discInfo.Value.DBData);

                    discountDBData.AddName(discInfo.Name);
                }

                return discountDBData;
            }
        }

		private void Parse(DiscountDBData discountDBData)
		{
            // The value field sets the number of discounts. An empty field splits into one empty
            // entry, which DiscValue rejects, so the list stays empty.
            string[] valuesData = discountDBData.Value.Split(DiscountDelimiters.Delimiter);
            
            string[] datesData = discountDBData.Date.Split(DiscountDelimiters.Delimiter);
            
            string[] timesData = discountDBData.Time.Split(DiscountDelimiters.Delimiter);
            
            string[] conditionsData = discountDBData.Condition.Split(DiscountDelimiters.Delimiter);
            
            // Always empty here, so every parsed discount gets a default numbered name; the third
            // entry, for example, ends in 3.
            string[] namesData = new string[] { };

			for (int i=0; i < valuesData.Length; i++)
			{
				 DiscountDBData discDbData = new DiscountDBData(); 

                 discDbData.IsManualInput = this.IsManualInput;

				// Shorter fields leave later entries null, and a null entry reads as empty,
				// meaning no date or time limit.
				if (datesData.Length > i)
					discDbData.Date = datesData[i];

				if (timesData.Length > i)
					discDbData.Time = timesData[i];

				if (conditionsData.Length > i)
					discDbData.Condition = conditionsData[i];

                if (namesData.Length > i && !string.IsNullOrEmpty(namesData[i]))
                    discDbData.Name = namesData[i];
                else
                    discDbData.Name = string.Format("{0} {1}", CultureStrings.DefaultDiscName, (i+1));

				discDbData.Value = valuesData[i];

                try
                {
				    // A corrupt entry is logged and dropped. Later discounts shift down one index,
				    // so the list can be shorter than the value count.
				    this.DiscountList.Add(new DiscInfo(discDbData));
                }
                catch (MPDiscountException e)
                {
                    Log.Write(e, this);
                }
			}
		}
	}
}
