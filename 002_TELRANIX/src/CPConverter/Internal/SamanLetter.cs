namespace TELRANIX.CPConverter.Internal
{
    /// <summary>
    /// Defines Saman letter character with four forms.
    /// </summary>
    public class SamanLetter
    {
        #region Members

        private byte _initial;
        private byte _medial;
        private byte _final;
        private byte _isolated;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialize a new instance of SamanLetter class.
        /// </summary>
        /// <param name="initial">Initial shape of character.</param>
        /// <param name="medial">Medial shape of character.</param>
        /// <param name="final">Final shape of character.</param>
        /// <param name="isolated">Isolated shape of character.</param>
        public SamanLetter(byte initial, byte medial, byte final, byte isolated)
        {
            _initial = initial;
            _medial = medial;
            _final = final;
            _isolated = isolated;
        }

        #endregion

        #region Properites

        /// <summary>
        /// Gets initial shape of character.
        /// </summary>
        public byte Initial
        {
            get
            {
                return _initial;
            }
        }

        /// <summary>
        /// Gets medial shape of character.
        /// </summary>
        public byte Medial
        {
            get
            {
                return _medial;
            }
        }

        /// <summary>
        /// Gets final shape of character.
        /// </summary>
        public byte Final
        {
            get
            {
                return _final;
            }
        }

        /// <summary>
        /// Gets isolated shape of character.
        /// </summary>
        public byte Isolated
        {
            get
            {
                return _isolated;
            }
        }

        #endregion
    }
}
