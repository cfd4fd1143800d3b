/*
 * Mutable state for one temperature calculation. It holds three lists of doubles, an index, a
 * timestamp and three flags, all filled and changed by callers through the properties. The lists
 * are created empty and handed out by reference, so callers add to them in place. The index starts
 * at -1, the flags at false, and the timestamp at DateTime.MinValue until callers set them.
 */
using System;
using System.Collections.Generic;

namespace LoadModelTool
{
	public class CTemperatureCalculationState
	{
		public CTemperatureCalculationState()
		{
			m_ilFilteredMeasure = new List<double>();
			m_ilOriginalMeasure = new List<double>();
			m_ilCurveSlope = new List<double>();
			// -1 lies below every valid list index, so it shows that no index has been stored yet.
			m_nFirstIndexOfLastSample = -1;
			m_bCurveSlopeZeroFirstTime = false;
			// new DateTime() is DateTime.MinValue.
			m_curveSlopeZeroFirstTimeDateTime = new DateTime();
			m_bMeasureFinnished = false;
			m_bEnoughTemperatureRiseChecked = false;
		}
		
		
		/// <summary>
		/// Returns the live list rather than a copy, so additions made through it show in later
		/// reads; the same holds for the next two lists.
		/// </summary>
		public IList<double> filteredMeasure
		{
			get
			{
				return m_ilFilteredMeasure;
			}
		}
		
		public IList<double> originalMeasure
		{
			get
			{
				return m_ilOriginalMeasure;
			}
		}		

		public IList<double> curveSlope
		{
			get
			{
				return m_ilCurveSlope;
			}
		}
		
		public int firstIndexOfLastSample
		{
			get
			{
				return m_nFirstIndexOfLastSample;
			}
			set
			{
				m_nFirstIndexOfLastSample = value;
			}
		}
		
		public bool curveSlopeZeroFirstTime
		{
			get
			{
				return m_bCurveSlopeZeroFirstTime;
			}
			set
			{
				m_bCurveSlopeZeroFirstTime = value;
			}
		}
		
		public DateTime curveSlopeZeroFirstTimeDateTime
		{
			get
			{
				return m_curveSlopeZeroFirstTimeDateTime;
			}
			set
			{
				m_curveSlopeZeroFirstTimeDateTime = value;
			}
		}

		public bool measureFinnished
		{
			get
			{
				return m_bMeasureFinnished;
			}
			set
			{
				m_bMeasureFinnished = value;
			}
		}		

		public bool enoughTemperatureRiseChecked
		{
			get
			{
				return m_bEnoughTemperatureRiseChecked;
			}
			set
			{
				m_bEnoughTemperatureRiseChecked = value;
			}
		}
		
		private IList<double> m_ilFilteredMeasure;
		private IList<double> m_ilOriginalMeasure;
		private IList<double> m_ilCurveSlope;
		private int m_nFirstIndexOfLastSample;
		private bool m_bCurveSlopeZeroFirstTime;
		private DateTime m_curveSlopeZeroFirstTimeDateTime;
		private bool m_bMeasureFinnished;
		private bool m_bEnoughTemperatureRiseChecked;
	}
}
