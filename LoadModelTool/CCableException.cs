/*
 * Exception for cable-resistance errors that carries an eCABLE_EXCEPTION code and, depending on
 * the constructor used, the values involved. The two-double constructor records a given and a
 * newly calculated resistance. The four-double constructor records length, area, resistivity and
 * resistance for an internal error. The string constructors keep only a message. Fields that a
 * constructor does not set stay at 0.0, so callers should read the value properties that fit
 * errorCode.
 */
using System;

namespace LoadModelTool
{
	public class CCableException : System.Exception
	{
		
		public CCableException( eCABLE_EXCEPTION eCableException, string message ) : base( message )
		{
            m_eCableException = eCableException;
        }
		
		/// <summary>
		/// Without an explicit code, this overload sets E_UNABLE_TO_CALCULATE_CABLE_RESISTANCE.
		/// </summary>
		public CCableException( string message ) : base( message )
		{
            m_eCableException = eCABLE_EXCEPTION.E_UNABLE_TO_CALCULATE_CABLE_RESISTANCE;
        }

        /// <summary>
        /// With a culture that uses a dot, a given 2.5 and a calculated 3.1 produce "Given
        /// resistance: 2.5, calculated: 3.1." followed by the note that a zero or negative given
        /// value is accepted when the resistance is to be calculated.
        /// </summary>
        public CCableException(double fGivenResistance, double fNewCalculatedResistance)
            : base("Given resistance and calculated resistance differ to much. Given resistance: " + fGivenResistance.ToString()
					+ ", calculated: " + fNewCalculatedResistance.ToString()
					+ ". If resistance should be calculated a given resistance value of zero or negative resistance value is legal.")
        {
            m_eCableException = eCABLE_EXCEPTION.E_CABLE_RESISTANCE_CALCULATION_ERROR;
            m_fGivenResistance = fGivenResistance;
            m_fNewCalculatedResistance = fNewCalculatedResistance;
        }

		/// <summary>
		/// This overload differs from the two-double one only in parameter count; all four values
		/// go into both the message and the matching properties.
		/// </summary>
		public CCableException(double fInternalLength, double fInternalArea, double fInternalResistivity, double fInternalResistance)
            : base("Internal error. Length: " + fInternalLength.ToString()
					+ ", Area: " + fInternalArea.ToString()
					+ ", Resistivity: " + fInternalResistivity.ToString()
					+ ", Resistance: " + fInternalResistance.ToString() + ".")
		{
			m_eCableException = eCABLE_EXCEPTION.E_CABLE_INTERNAL_ERROR;
			m_fInternalLength = fInternalLength;
			m_fInternalArea = fInternalArea;
			m_fInternalResistivity = fInternalResistivity;
			m_fInternalResistance = fInternalResistance;
		}
		
		public eCABLE_EXCEPTION errorCode
		{
			get
			{
				return m_eCableException;
			}
		}

        /// <summary>
        /// Reads 0 unless the two-double constructor set it.
        /// </summary>
        public double givenResistance
        {
            get
            {
                return m_fGivenResistance;
            }
        }

        public double newCalculatedResistance
        {
            get
            {
                return m_fNewCalculatedResistance;
            }
        }

		/// <summary>
		/// This and the next three properties read 0 unless the four-double constructor set them.
		/// </summary>
		public double internalLength
		{
			get
			{
				return m_fInternalLength;
			}
		}

		public double internalArea
		{
			get
			{
				return m_fInternalArea;
			}
		}

		public double internalResistivity
		{
			get
			{
				return m_fInternalResistivity;
			}
		}

		public double internalResistance
		{
			get
			{
				return m_fInternalResistance;
			}
		}
		
		//					private definitions												//
		// *************************************************************************************

		private eCABLE_EXCEPTION m_eCableException;

        private double m_fGivenResistance;
        private double m_fNewCalculatedResistance;

		private double m_fInternalLength;
		private double m_fInternalArea;
		private double m_fInternalResistivity;
		private double m_fInternalResistance;
	}
}
