using System;

namespace LoadModelTool {
    [Serializable]
	public class CComplex {

		#region member variables

		private double m_fReal;
        private double m_fImaginary;
        private double m_fMagnitude;
        private double m_fPhase;
		#endregion

		#region class functions

		/// <summary>
		/// Constructor
		/// </summary>
		public CComplex() {
            m_fReal = 0.0;
            // The default value is 0 + 1i, so the magnitude is 1 and the phase is π/2.
            m_fImaginary = 1.0;
			calculateMagnitudeAndPhase();
		}

		/// <summary>
		/// Constructor starting with real and imaginary part
		/// </summary>
		/// <param name="fReal">Real part</param>
		/// <param name="fImaginary">Imaginary part</param>
		public CComplex(double fReal, double fImaginary) {
            m_fReal = fReal;
            m_fImaginary = fImaginary;
			calculateMagnitudeAndPhase();
		}

		/// <summary>
		/// Constructor starting with magnitude and phase
		/// </summary>
		/// <param name="fMagnitude">magnitude</param>
		/// <param name="fPhase">phase</param>
		/// <param name="eComplexType">Indicate type of phase, radians or degrees</param>
		public CComplex(double fMagnitude, double fPhase, eCOMPLEX_TYPE eComplexType) {
            // The phase is taken as radians by Math.Cos and Math.Sin, whatever eComplexType says.
            m_fMagnitude = fMagnitude;
            m_fPhase = fPhase;
			calculateRealAndImaginary();
		}


		#region properties
		/// <summary>
		/// Get real part of complex
		/// </summary>
		public virtual double real {
			get { return m_fReal; }
		}


		/// <summary>
		/// Get imaginary part of comples
		/// </summary>
		public virtual double imaginary {
			get { return m_fImaginary; }
		}

		/// <summary>
		/// Get magnitude
		/// </summary>
		public virtual double magnitude {
			get { return m_fMagnitude; }
		}

		/// <summary>
		/// Get phase
		/// </summary>
		public virtual double phase {
			get { return m_fPhase; }
		}
		#endregion


		protected virtual void calculateMagnitudeAndPhase() {
            m_fMagnitude = Math.Sqrt(m_fReal * m_fReal + m_fImaginary * m_fImaginary);
            // Works out the angle quadrant by quadrant, with a result in (-π, π]. Example: (-1, 1)
            // gives atan(-1) + π = 3π/4. The value 0 + 0i has magnitude 0 and phase NaN.
            if (m_fReal > 0.0) {
                m_fPhase = Math.Atan(m_fImaginary / m_fReal);
			}
            else if (m_fReal < 0.0) {
                if (m_fImaginary >= 0.0) {
                    m_fPhase = Math.Atan(m_fImaginary / m_fReal) + Math.PI;
				}
				else {
                    m_fPhase = Math.Atan(m_fImaginary / m_fReal) - Math.PI;
				}
			}
			else {
                if (m_fImaginary > 0.0) {
                    m_fPhase = Math.PI / 2.0;
				}
                else if (m_fImaginary < 0.0) {
                    m_fPhase = -(Math.PI / 2.0);
				}
				else {
                    m_fPhase = Double.NaN;
				}
			}
		}

		protected virtual void calculateRealAndImaginary() {
            // A NaN phase stands for 0 + 0i (see calculateMagnitudeAndPhase).
            if (Double.IsNaN(m_fPhase)) {
                m_fImaginary = 0.0;
                m_fReal = 0.0;
                return;
			}
            m_fReal = Math.Cos(m_fPhase) * m_fMagnitude;
            m_fImaginary = Math.Sin(m_fPhase) * m_fMagnitude;
		}

		#endregion
	}
}
