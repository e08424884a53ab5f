/*
 * Serializable holder for one bonus. Only the id is fixed at construction; the name, value,
 * condition, time and date are free-form strings set afterwards, and their contents are not parsed
 * or checked.
 */
using System;


namespace QuaneRen.MP2003.Entities
{
    [Serializable]
    public class Bonus
    {
        private int bonusID;

        private string bonusName;

        private string bonusVal;

        private string bonusCond;

        private string bonusTime;

        private string bonusDate;

        /// <summary>
        /// All string fields start as null until they are assigned.
        /// </summary>
        public Bonus(int bonusID)
        {
            this.bonusID = bonusID;
        }

        public string BonusDate
        {
            get { return this.bonusDate; }
            set { this.bonusDate = value; }
        }

        public string BonusTime
        {
            get { return this.bonusTime; }
            set { this.bonusTime = value; }
        }

        public string BonusCond
        {
            get { return this.bonusCond; }
            set { this.bonusCond = value; }
        }

        public string BonusVal
        {
            get { return this.bonusVal; }
            set { this.bonusVal = value; }
        }

        public string BonusName
        {
            get { return this.bonusName; }
            set { this.bonusName = value; }
        }

        public int BonusID
        {
            get { return this.bonusID; }
        }
    }
}
