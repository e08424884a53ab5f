using System;

namespace QuaneRen.Devices.Kiosks.KioskTerm
{
    /// <summary>
    /// Class for using the pause escape type.
    /// </summary>
    internal class PauseEscapeData : EscapeData
    {
        /// <summary>
        /// Pause length in half seconds, 0 to 255; for example 6 gives { 2, 6 } and three seconds,
        /// and 255 gives 127.5 seconds.
        /// </summary>
        private byte pause;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="pause">Pause in 1/2 seconds.</param>
        public PauseEscapeData( byte pause ) : base( EscapeType.Pause )
        {
            this.pause = pause;
        }

        /// <summary>
        /// Gets the pause in 1/2 seconds.
        /// </summary>
        public byte Pause
        {
            get
            {
                return pause;
            }
        } // Pause

        /// <summary>
        /// Converts the data into an array to place into the recordset.
        /// </summary>
        /// <returns>Byte array representing the information.</returns>
        public override byte[] GetBytes()
        {
            // Same escape code 2 as EscapeData, but the second byte carries this pause instead of
            // the fixed 1.
            return new byte[] { 2, this.pause };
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

            PauseEscapeData temp = (PauseEscapeData)obj;

            // EscapeData.Equals has already matched the escape type, so only the pause length is
            // left to compare.
            if( this.Pause != temp.Pause )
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
        public static bool operator ==( PauseEscapeData obj1, PauseEscapeData obj2 )
        {
            // object.Equals handles null operands, and two nulls compare equal.
            return object.Equals( obj1, obj2 );
        } // operator ==

        /// <summary>
        /// Determines if two escape data references are equal.
        /// </summary>
        /// <param name="obj1">Object 1.</param>
        /// <param name="obj2">Object 2.</param>
        /// <returns>True if the objects are the same.</returns>
        public static bool operator !=( PauseEscapeData obj1, PauseEscapeData obj2 )
        {
            return !( obj1 == obj2 );
        } // operator !=

        /// <summary>
        /// Gets a hashcode representing this class.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            // The pause is not mixed into the hash, so instances that differ only in pause share a
            // hash code.
            return base.GetHashCode();
        } // GetHashCode

        #endregion

    } // class PauseEscapeData
} // QuaneRen.Devices.Kiosks.KioskTerm
