/*
 * Immutable pair of a channel number and the RDC0 value for it, both set in the constructor and
 * only read afterwards.
 */
namespace LoadModelTool
{
	public class CRdc0Measure
	{
		public CRdc0Measure( ushort unChannel, double fRdc0 )
		{
			m_unChannel = unChannel;
			m_fRdc0 = fRdc0;
		}
		
		public virtual ushort channel
		{
			get
			{
				return m_unChannel;
			}
		}
		
		public virtual double Rdc0
		{
			get
			{
				return m_fRdc0;
			}
		}
		
		//					private definitions												//
		// *************************************************************************************
		private ushort m_unChannel;
		private double m_fRdc0;
	}
}
