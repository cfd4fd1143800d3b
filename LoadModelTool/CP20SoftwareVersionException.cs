/*
 * Exception for a version mismatch with the amplifier. It records which check failed, the value
 * read from the device, and the three supported values to show next to it. All five values are
 * fixed in the constructor and only read afterwards. No message is passed to the base exception,
 * so Message is the default exception text.
 */
using System;

namespace LoadModelTool
{
	public class CP20SoftwareVersionException : System.Exception
	{
		public CP20SoftwareVersionException( eVERSION_TYPE eVersionType,
			uint unUnsupportedVersion,
			uint unSupportedDeviceInfoFormat,
			uint unSWFID,
			uint unSupportedLoadMonitorModelFormat)
		{
			m_eVersionType = eVersionType;
			m_unUnsupportedVersion = unUnsupportedVersion;
			m_unSupportedDeviceInfoFormat = unSupportedDeviceInfoFormat;
			m_unSWFID = unSWFID;
			m_unSupportedLoadMonitorModelFormat = unSupportedLoadMonitorModelFormat;
		}

		public virtual eVERSION_TYPE versionType
		{
			get
			{
				return m_eVersionType;
			}
		}
		public virtual uint unsupportedVersion
		{
			get
			{
				return m_unUnsupportedVersion;
			}
		}

		public virtual uint supportedDeviceInfoFormat
		{
			get
			{
				return m_unSupportedDeviceInfoFormat;
			}
		}

		/// <summary>
		/// Holds the one software ID given to the constructor; checkP20SoftwareVersion passes the
		/// first entry of its accepted list, even though any entry in that list passes the check.
		/// </summary>
		public virtual uint supportedSWFID
		{
			get
			{
				return m_unSWFID;
			}
		}

		public virtual uint supportedLoadMonitorModelFormat
		{
			get
			{
				return m_unSupportedLoadMonitorModelFormat;
			}
		}
		
		//					private definitions												//
		// *************************************************************************************

		private uint m_unUnsupportedVersion;
		private uint m_unSupportedDeviceInfoFormat;
		private uint m_unSWFID;
		private uint m_unSupportedLoadMonitorModelFormat;
		private eVERSION_TYPE m_eVersionType;

	}
}
