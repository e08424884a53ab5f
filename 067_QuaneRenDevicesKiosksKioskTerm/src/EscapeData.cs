using System;

namespace QuaneRen.Devices.Kiosks.KioskTerm
{
    /// <summary>
    /// Allows sending commands to the device through the StartPromo method.
    /// </summary>
    internal class EscapeData : PromoData
    {
        private EscapeType escapeType;

        /// <summary>
        /// Constructor for the escape data class.
        /// </summary>
        /// <param name="escapeType">The type of escape to perform.</param>
        public EscapeData( EscapeType escapeType ) : base ( PromoDataType.Escape )
        {
            this.escapeType = escapeType;
        }

        /// <summary>
        /// Gets the escape type.
        /// </summary>
        public EscapeType EscapeType
        {
            get
            {
                return escapeType;
            }
        } // EscapeType

        /// <summary>
        /// Converts the data into an array to place into the recordset.
        /// </summary>
        /// <returns>Byte array representing the information.</returns>
        public override byte[] GetBytes()
        {
            // The first byte is the escape code: 0 ends the promotion, 1 clears the display, 2
            // pauses.
            switch( escapeType )
            {
                case EscapeType.PromoEnd:
                    // A new one-byte array holds zero, so this equals { 0 }.
                    return new byte[1];
                case EscapeType.DisplayClear:
                    return new byte[] { 1 };
                case EscapeType.Pause:
                    // The second byte is a fixed pause value of 1; PauseEscapeData overrides this
                    // method to write its own length.
                    return new byte[] { 2, 1 };
                default:
                    // Reached for any value outside the three cases, such as an integer cast to
                    // EscapeType.
                    throw new DeviceException( string.Format( 
                        CultureStrings.UnknownEscapeType, escapeType ) );
            }
        } // GetBytes

        #region Override System.Object

        /// <summary>
        /// Checks to see if the object contained the same contents as this object.
        /// </summary>
        /// <param name="obj">Object to check.</param>
        /// <returns>True if the object are the same.</returns>
        public override bool Equals( object obj )
        {
            if( !base.Equals( obj ) )
            {
                return false;
            }

            // The cast assumes base.Equals returned true only for an object of this type.
            EscapeData temp = (EscapeData)obj;

            if( this.EscapeType != temp.EscapeType )
            {
                return false;
            }

            return true;
        } // Equals

        /// <summary>
        /// Determines if two escape data references are equal.
        /// </summary>
        /// <param name="obj1">Object 1.</param>
        /// <param name="obj2">Object 2.</param>
        /// <returns>True if the objects are the same.</returns>
        public static bool operator ==( EscapeData obj1, EscapeData obj2 )
        {
            // object.Equals treats two nulls as equal and one null as unequal, and does not
            // recurse into this operator.
            return object.Equals( obj1, obj2 );
        } // operator ==

        /// <summary>
        /// Determines if two escape data references are equal.
        /// </summary>
        /// <param name="obj1">Object 1.</param>
        /// <param name="obj2">Object 2.</param>
        /// <returns>True if the objects are the same.</returns>
        public static bool operator !=( EscapeData obj1, EscapeData obj2 )
        {
            // Defined through == so the two operators never disagree.
            return !( obj1 == obj2 );
        } // operator !=

        /// <summary>
        /// Gets a hashcode representing this class.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // GetHashCode

        #endregion

    } // class EscapeData
} // QuaneRen.Devices.Kiosks.KioskTerm
