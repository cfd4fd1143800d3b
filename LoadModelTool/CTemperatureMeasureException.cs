/*
 * Exception for a temperature-measurement failure that carries a cause code. It names the bands
 * involved in one of three ways: a band object (with its name copied when the band is not null), a
 * list of band names, or a single band name. The trailing bool parameters are never read; they
 * only make the overloads differ by signature. No message is passed to the base exception.
 */
using System;
using System.Collections.Generic;

namespace LoadModelTool
{
	public class CTemperatureMeasureException : System.Exception
	{
		public CTemperatureMeasureException( CBand band, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE eTemperatureMeasureExceptionCause )
		{
			m_band = band;
			// With a null band, m_strBandName is never assigned, so bandName returns null rather
			// than an empty string.
			if( band != null )
			{
				m_strBandName = band.name;
			}
			m_eTemperatureMeasureExceptionCause = eTemperatureMeasureExceptionCause;
			m_bandnames = new List<string>();
		}
		
		public CTemperatureMeasureException( IList<string> bandnames, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE eTemperatureMeasureExceptionCause, bool bNotUsed )
		{
			m_band = null;
			m_strBandName = "";
			m_eTemperatureMeasureExceptionCause = eTemperatureMeasureExceptionCause;
			// The caller's list is kept by reference, not copied; the other two constructors set
			// an empty list instead.
			m_bandnames = bandnames;
		}

		public CTemperatureMeasureException( string strBandName, eTEMPERATURE_MEASURE_EXCEPTION_CAUSE eTemperatureMeasureExceptionCause, bool bNotUsed, bool bNotUsed2 )
		{
			m_band = null;
			m_strBandName = strBandName;
			m_eTemperatureMeasureExceptionCause = eTemperatureMeasureExceptionCause;
			m_bandnames = new List<string>();
		}


		public CBand band
		{
			get
			{
				return m_band;
			}
		}
		
		public eTEMPERATURE_MEASURE_EXCEPTION_CAUSE temperatureMeasureExceptionCause
		{
			get
			{
				return m_eTemperatureMeasureExceptionCause;
			}
		}

		public IList<string> bandnameList
		{
			get
			{
				return m_bandnames;
			}
		}
		
		public string bandName
		{
			get
			{
				return m_strBandName;
			}
		}
		

		private CBand m_band;
		private string m_strBandName;
		private eTEMPERATURE_MEASURE_EXCEPTION_CAUSE m_eTemperatureMeasureExceptionCause;
		private IList<string> m_bandnames;
	}
}
