/*
 * Drives the amplifier through CP20Com by writing and reading parameter registers; the register
 * addresses come from the current amplifier and its channels. The model's connector decides which
 * channels have a band to measure. Callers open port and device with openCommunication, enable
 * channels, set cable resistance and output voltage, then start a measurement. Starting writes an
 * operation code and polls a return-code register until the amplifier answers, the time runs out
 * or it aborts. Impedance and temperature work is handed to two sub-facades created in the
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using LoadModelTool.Utility;
using LoadModelTool.AmplifierFactory;

namespace LoadModelTool
{
	public class CMeasureFacade
	{
		/// <summary>
		/// Pause in milliseconds after each return-code read in the poll loop of startMeasurement.
		/// </summary>
		public static int C_MEASUREMENT_POLL_TIME = 50;

		public static uint C_MEASURE_RESPONSE_TIME_OUT = 40;
		
		/// <summary>
		/// startMeasurement rewrites the start command after an amplifier abort until this many
		/// aborts are counted; with 3, the start command is written at most three times.
		/// </summary>
		public static uint C_MEASURE_AMPLIFIER_ABORT_COUNTER = 3;

		public static uint C_STOP_MEASURE = 0;
		public static uint C_START_MEASURE_RDC0 = 2;
		public static uint C_START_MEASURE_IMPEDANCE = 3;
		public static uint C_START_MEASURE_TEMPERATURE = 4;
		
		/// <summary>
		/// Return codes read back by startMeasurement: NONE keeps RDC0 and impedance polling, ABORT
		/// triggers a retry, and USER_ABORT throws for every operation except stop.
		/// </summary>
		public static uint C_MEASURE_RESPONSE_NONE = 0; // aktuell nichts
		public static uint C_MEASURE_RESPONSE_OK = 1; // alles OK
		public static uint C_MEASURE_RESPONSE_ABORT = 2;
		public static uint C_MEASURE_RESPONSE_USER_ABORT = 3;

		/// <summary>
		/// Output voltage that enableAllChannels writes to every channel, sent as a float.
		/// </summary>
		public static float C_VOLTAGE_OUT = 1;
		public static int C_GAIN_ZERO = 0;
		public static int C_FREQUENCY_DEFAULT = 200;

		// *************************************************************************************
		//					construction													//

		public CMeasureFacade()
		{
			// Both sub-facades are created here; only the temperature one can be replaced later,
			// through its setter.
			m_impedanceMeasureFacade = new CImpedanceMeasureFacade();
			m_temperatureMeasureFacade = new CTemperatureMeasureFacade();
			
		}

		/// <summary>
		/// Opens port and device, then reads three version registers and throws on the first
		/// mismatch. The device and port are closed again either way.
		/// </summary>
		public void checkP20SoftwareVersion()
		{
			ePORT ePort;
			CDeviceNode deviceNode = null;
			// Port and device come from application settings. Opening happens inside the try, so
			// closeDevice and closePort run even if opening fails partway.
			CLogicFacade.instance.applicationSettings.getPortDevice(out ePort, out deviceNode);
			try
			{
				CP20Com.openPort(ePort);
				CP20Com.openDevice(deviceNode);

				// DeviceInfoFormat read
				CCmdParamRead p20Cmd = new CCmdParamRead();
				// One read command serves all three one-value reads; only its start address
				// changes between them.
				p20Cmd.startAddress = CLogicFacade.instance.currentAmplifier.addressModelFormat;
				p20Cmd.parameterCount = 1;
				CP20Com.doTransaction(p20Cmd);

				// maximal version
				uint unVersion = p20Cmd.response.parameterListInt[ 0 ];
				if ( unVersion != CUtilityFacade.instance.constantsFacade.version.deviceInfoFormat )
				{
					throw new CP20SoftwareVersionException( eVERSION_TYPE.E_DEVICE_INFO_FORMAT,
						unVersion,
						CUtilityFacade.instance.constantsFacade.version.deviceInfoFormat,
						CUtilityFacade.instance.constantsFacade.version.SWFID[ 0 ],
						CUtilityFacade.instance.constantsFacade.version.loadMonitorModelFormat);
				}

				// SWFID
				p20Cmd.startAddress = CLogicFacade.instance.currentAmplifier.addressSoftwareId;
				p20Cmd.parameterCount = 1;
				CP20Com.doTransaction( p20Cmd );
			
				uint unSWFID = p20Cmd.response.parameterListInt[ 0 ];
				// Unlike the other two checks, the software ID only has to appear in the accepted
				// list, not equal one value.
				if ( !CUtilityFacade.instance.constantsFacade.version.SWFID.Contains( unSWFID ) )
				{
					throw new CP20SoftwareVersionException( eVERSION_TYPE.E_SWFID,
						unSWFID,
						CUtilityFacade.instance.constantsFacade.version.deviceInfoFormat,
						CUtilityFacade.instance.constantsFacade.version.SWFID[ 0 ],
						CUtilityFacade.instance.constantsFacade.version.loadMonitorModelFormat);
				}

				// LoadMonitorModelFormat
				p20Cmd.startAddress = CLogicFacade.instance.currentAmplifier.addressLoadMonitorModelFormat;
				p20Cmd.parameterCount = 1;
				CP20Com.doTransaction( p20Cmd );

				uint unLoadMonitorModelFormat = p20Cmd.response.parameterListInt[ 0 ];
				if ( unLoadMonitorModelFormat != CUtilityFacade.instance.constantsFacade.version.loadMonitorModelFormat )
				{
					throw new CP20SoftwareVersionException( eVERSION_TYPE.E_LOAD_MONITOR_MODEL_FORMAT,
						unLoadMonitorModelFormat,
						CUtilityFacade.instance.constantsFacade.version.deviceInfoFormat,
						CUtilityFacade.instance.constantsFacade.version.SWFID[ 0 ],
						CUtilityFacade.instance.constantsFacade.version.loadMonitorModelFormat);
				}
			}
			finally
			{
				CP20Com.closeDevice();
				CP20Com.closePort();
			}
		}
		
		/// <summary>
		/// Writes to one reused command object, so each write clears both lists before it adds
		/// its value.
		/// </summary>
		public void enableAllChannels()
		{
			// Every channel is enabled, connected or not. Port and device must already be open,
			// because this method does not open them.
			CCmdParamWrite cmdParamWrite = new CCmdParamWrite();
			IAmplifierChannel channel = null;
			
			for( int nChannel = 0;
				nChannel < CLogicFacade.instance.currentAmplifier.channelCount;
				nChannel++ )
			{
				channel = CLogicFacade.instance.currentAmplifier.getChannelAt(nChannel);
				
				cmdParamWrite.startAddress = channel.loadMonitor.addressLoadMonitorFunction;
				// Only the float list is cleared here. The int list is already empty, either
				// because the command is new or because the previous iteration's voltage write
				// cleared it.
				cmdParamWrite.parameterListFloat.Clear();
				cmdParamWrite.parameterListInt.Add(channel.loadMonitor.valueLoadMonitorFunctionEnable);
				CP20Com.doTransaction(cmdParamWrite);
				
				cmdParamWrite.startAddress = channel.loadMonitor.addressVoltageOut;
				cmdParamWrite.parameterListInt.Clear();
				cmdParamWrite.parameterListFloat.Clear();
				cmdParamWrite.parameterListFloat.Add(C_VOLTAGE_OUT);
				CP20Com.doTransaction(cmdParamWrite);
			}
		}
		
		/// <summary>
		/// Leaves port and device open; closeCommunication closes them again, device first.
		/// </summary>
		public void openCommunication()
		{
			ePORT ePort;
			CDeviceNode deviceNode = null;
			
            CLogicFacade.instance.applicationSettings.getPortDevice( out ePort, out deviceNode );
            CP20Com.openPort( ePort );
            CP20Com.openDevice( deviceNode );			
		}
		
		public void closeCommunication()
		{
            CP20Com.closeDevice();
            CP20Com.closePort();						
		}

        /// <summary>
        /// Writes the mute-enable value to every channel's mute register, one new command per
        /// channel, whether or not the channel is connected.
        /// </summary>
        public void muteAllChannels()
        {
            IAmplifierChannel channel = null;
            for (int i = 0; i < CLogicFacade.instance.currentAmplifier.channelCount; i++ )
            {
                channel = CLogicFacade.instance.currentAmplifier.getChannelAt(i);
                CCmdParamWrite p20Cmd = new CCmdParamWrite();
                p20Cmd.startAddress = channel.user.addressMute;
                p20Cmd.parameterListInt.Add(channel.user.valueMuteEnable);
                CP20Com.doTransaction(p20Cmd);
            }
        }

        /// <summary>
        /// Mirror of muteAllChannels; it writes the mute-disable value to every channel.
        /// </summary>
        public void unmuteAllChannels()
        {
            IAmplifierChannel channel = null;
            for (int i = 0; i < CLogicFacade.instance.currentAmplifier.channelCount; i++)
            {
                channel = CLogicFacade.instance.currentAmplifier.getChannelAt(i);
                CCmdParamWrite p20Cmd = new CCmdParamWrite();
                p20Cmd.startAddress = channel.user.addressMute;
                p20Cmd.parameterListInt.Add(channel.user.valueMuteDisable);
                CP20Com.doTransaction(p20Cmd);
            }
        }

		// #####################################################################################################
		public void enableChannels( bool bSequencedMeasurement )
		{
			// Sequenzierte Messung an allen angeschlossenen Kanälen
			// Sorted from the highest high frequency down, so the highest band gets rank 1. Bands
			// with an equal high frequency keep their model order, each with a rank of its own.
			List<CBand> bandsByHighFrequency = CLogicFacade.instance.model.bands.OrderByDescending( sortedBand => sortedBand.highFrequency ).ToList();

			// A channel is enabled only if the connector reports it connected and its band has
			// doMeasure set; every other channel gets the disable value, so earlier enables are
			// undone.
			for( int nChannel = 0;
				nChannel < CLogicFacade.instance.currentAmplifier.channelCount;
				nChannel++ )
			{
				CBand band = null;
				bool bEnableChannel = false;
				IAmplifierChannel channel = CLogicFacade.instance.currentAmplifier.getChannelAt(nChannel);
				if( CLogicFacade.instance.model.connector.isChannelConnected(Convert.ToUInt16(nChannel)) )
				{
					band = CLogicFacade.instance.model.connector.getBand( Convert.ToUInt16(nChannel) );
					if( band.doMeasure )
					{
						bEnableChannel = true;
					}
				}

				CCmdParamWrite cmdParamWrite = new CCmdParamWrite();
				cmdParamWrite.startAddress = channel.loadMonitor.addressLoadMonitorFunction;
				if( bEnableChannel )
				{
				    if (bSequencedMeasurement)
				    {
                        // Writes the band's 1-based rank. For bands with high frequencies 8000,
                        // 2000 and 500, a channel on the 2000 band gets 2. A band not found in the
                        // list gives IndexOf -1, and so a value of 0.
                        cmdParamWrite.parameterListInt.Add( Convert.ToUInt32(bandsByHighFrequency.IndexOf( band ) + 1));
				    }
				    else
				    {
                        cmdParamWrite.parameterListInt.Add( channel.loadMonitor.valueLoadMonitorFunctionEnable);
				    }
				}
				else
				{
					cmdParamWrite.parameterListInt.Add( channel.loadMonitor.valueLoadMonitorFunctionDisable);
				}
				CP20Com.doTransaction(cmdParamWrite);
			}
		}
		// #####################################################################################################
				
		public void setRCableAndOutputVoltage()
		{			
			// Only connected channels whose band has doMeasure get writes; the amplifier keeps its
			// current values for all other channels. Voltage is written before cable resistance,
			// each as one float converted from the model's double.
			for( int nChannel = 0;
				nChannel < CLogicFacade.instance.currentAmplifier.channelCount;
				nChannel++ )
			{
				IAmplifierChannel channel = CLogicFacade.instance.currentAmplifier.getChannelAt(nChannel);
				if( CLogicFacade.instance.model.connector.isChannelConnected(Convert.ToUInt16(nChannel)) )
				{
					CBand band = CLogicFacade.instance.model.connector.getBand( Convert.ToUInt16(nChannel) );
					if( band.doMeasure )
					{
						// Spannung einstellen
						CCmdParamWrite cmdParamWriteVoltageOut = new CCmdParamWrite();
						cmdParamWriteVoltageOut.startAddress = channel.loadMonitor.addressVoltageOut;
						cmdParamWriteVoltageOut.parameterListFloat.Add(Convert.ToSingle(band.voltageOut));
						CP20Com.doTransaction(cmdParamWriteVoltageOut);

						// R Kabel einstellen
						CCable cable = CLogicFacade.instance.model.connector.getCable( Convert.ToUInt16(nChannel) );
						CCmdParamWrite cmdParamWriteCableResistace = new CCmdParamWrite();
						cmdParamWriteCableResistace.startAddress = channel.loadMonitor.addressCableResistace;
						cmdParamWriteCableResistace.parameterListFloat.Add(Convert.ToSingle(cable.resistance));
						CP20Com.doTransaction(cmdParamWriteCableResistace);
					}
				}
			}
		}

		/// <summary>
		/// Writes the operation code, then polls the return-code register until the answer ends
		/// polling or 15 seconds pass. This whole cycle repeats after each amplifier abort, up to
		/// C_MEASURE_AMPLIFIER_ABORT_COUNTER times, and then the outcome is turned into an
		/// exception or a normal return.
		/// </summary>
		public virtual void startMeasurement( eMEASUREMENT_OPERATION eMeasureOperation )
		{
			// start Command
			CCmdParamWrite cmdParameterWrite = new CCmdParamWrite();
			cmdParameterWrite.startAddress = CLogicFacade.instance.currentAmplifier.addressStageLoadMonitorFunctionOperation;
			// An operation not listed here leaves the int list empty, so the write carries no
			// value.
			switch( eMeasureOperation )
			{
				case eMEASUREMENT_OPERATION.E_RDC0:
					cmdParameterWrite.parameterListInt.Add( C_START_MEASURE_RDC0 );
					break;
				case eMEASUREMENT_OPERATION.E_IMPEDANCE:
					cmdParameterWrite.parameterListInt.Add( C_START_MEASURE_IMPEDANCE );
					break;
				case eMEASUREMENT_OPERATION.E_TEMPERATURE:
					cmdParameterWrite.parameterListInt.Add( C_START_MEASURE_TEMPERATURE );
					break;
				case eMEASUREMENT_OPERATION.E_STOP_MEASURE:
					cmdParameterWrite.parameterListInt.Add( C_STOP_MEASURE );
					break;
			}

			//response Command
			CCmdParamRead cmdParameterRead = new CCmdParamRead();
			cmdParameterRead.startAddress = CLogicFacade.instance.currentAmplifier.addressStageLoadMonitorFunctionReturnCode;
			cmdParameterRead.parameterCount = 1;
           
			bool bTimeOut = false;
			uint unNumberOfAmplifierAborts = 0;
			bool bAmplifierError = false;
			bool bPollMeasurement = false;
			do
			{
				CP20Com.doTransaction(cmdParameterWrite);

				// The timeout happens if there is no matching response within 15 seconds.
				bTimeOut = false;
				// The 15-second window restarts each time the start command is written again after
				// an abort.
				DateTime dateTimeStart = DateTime.Now;
				do
                {
					CP20Com.doTransaction(cmdParameterRead);
					Thread.Sleep(C_MEASUREMENT_POLL_TIME);

                    // The time check comes after a read and a sleep, so at least one read happens
                    // per cycle, and polling stops about 15 s plus one poll interval after the
                    // start.
                    if (dateTimeStart.AddSeconds(15) < DateTime.Now)
                    {
				        bTimeOut = true;
                    }

					// A missing or empty response counts as "not finished", so polling goes on
					// until a value arrives or the time runs out.
					if( (cmdParameterRead.response == null)
						|| (cmdParameterRead.response.parameterListInt.Count == 0) )
					{
						bPollMeasurement = true;
					}
					else
					{
						switch (eMeasureOperation)
						{
							case eMEASUREMENT_OPERATION.E_IMPEDANCE:
								bPollMeasurement = (cmdParameterRead.response.parameterListInt[0] == C_MEASURE_RESPONSE_NONE);
								break;
							case eMEASUREMENT_OPERATION.E_RDC0:
								bPollMeasurement = (cmdParameterRead.response.parameterListInt[0] == C_MEASURE_RESPONSE_NONE);
								break;
							// For temperature and stop, any answered read ends polling at once,
							// whatever its value.
							case eMEASUREMENT_OPERATION.E_TEMPERATURE:	// no response (C_MEASURE_RESPONSE_NONE)
								bPollMeasurement = false;
								break;
							case eMEASUREMENT_OPERATION.E_STOP_MEASURE:
								bPollMeasurement = false;
								break;
							default:
								break;
						}
					}
					
					// poll falls Measurement activ, kein TimeOut und letzte Antwort entspricht nicht Endbedingung
				} while( bPollMeasurement && !bTimeOut );

				// Falls Endbedingung aufgrund eines Fehler im Verstärker, dann neue Messung
				if( (cmdParameterRead.response != null)
					&& (cmdParameterRead.response.parameterListInt.Count > 0)
					&& (cmdParameterRead.response.parameterListInt[ 0 ] == C_MEASURE_RESPONSE_ABORT) )
				{
					// Only ABORT counts here. For example, with a limit of 3, aborts on three
					// tries in a row end the outer loop with bAmplifierError still set.
					unNumberOfAmplifierAborts++;
					bAmplifierError = true;
				}
				else
				{
					bAmplifierError = false;
				}
			} while( bAmplifierError
				&& (unNumberOfAmplifierAborts < C_MEASURE_AMPLIFIER_ABORT_COUNTER) );
			
			// Fehlerbehandlung
			if( bTimeOut )
			{
				throw new CCommunicationException( eFAULT.E_AMPLIFIER_RESPOND_TIME_OUT );
			}

			// Messung fehlgeschlagen im Verstärker
			if( bAmplifierError )
			{
				throw new CCommunicationException( eFAULT.E_AMPLIFIER_ABORT );
			}

			// User hat Messung abgebrochen
			if( (eMeasureOperation != eMEASUREMENT_OPERATION.E_STOP_MEASURE)
				&& (cmdParameterRead.response.parameterListInt[ 0 ] == C_MEASURE_RESPONSE_USER_ABORT) )
			{
				throw new CCommunicationException( eFAULT.E_AMPLIFIER_USER_ABORT );
			}
		}



		/// <summary>
		/// Starts RDC0 and, once startMeasurement returns without throwing, reads RDC0 for each
		/// connected channel whose band has doMeasure set. Each value goes into the existing entry
		/// of iMeasurements, so the dictionary must already hold an entry for every such channel,
		/// or the indexer throws KeyNotFoundException.
		/// </summary>
		public virtual void doRdc0Measurement( IDictionary<ushort, CImpedanceMeasurementData> iMeasurements )
		{
			startMeasurement( eMEASUREMENT_OPERATION.E_RDC0 );
			double fRdc0;
			IMeasure measure = null;
			for( ushort channel = 0;
				channel < CLogicFacade.instance.currentAmplifier.channelCount;
				channel++ )
			{
				if( CLogicFacade.instance.model.connector.isChannelConnected( channel )
					&& CLogicFacade.instance.model.connector.getBand( channel ).doMeasure )
				{
					measure = CLogicFacade.instance.currentAmplifier.getChannelAt( channel ).measure;
					fRdc0 = readRdc0( measure );
					iMeasurements[ channel ].rdc0 = fRdc0;
				}
			}
		}

		/// <summary>
		/// Reads the stored RDC0 register only; it does not start a measurement.
		/// </summary>
		public virtual double readRdc0( ushort unChannel )
		{
			return readRdc0( CLogicFacade.instance.currentAmplifier.getChannelAt( unChannel ).measure );
		}
		
		public virtual double measureCableResistance( ushort unChannel )
		{
			return m_impedanceMeasureFacade.measureCableResistance( unChannel );
		}

		/// <summary>
		/// Stop goes through the same write-and-poll cycle with code 0, so it can still throw for a
		/// timeout or an amplifier abort, but not for a user abort.
		/// </summary>
		public virtual void stopMeasurement()
		{
			startMeasurement( eMEASUREMENT_OPERATION.E_STOP_MEASURE );
		}

		/// <summary>
		/// Throws E_PARSE_FAILED unless exactly one int comes back.
		/// </summary>
		public virtual uint readAplifierSerialNumber()
		{
			CCmdParamRead p20Cmd = new CCmdParamRead();
			p20Cmd.startAddress = CLogicFacade.instance.currentAmplifier.addressSerialNumber;
			p20Cmd.parameterCount = 1;
			
			CP20Com.doTransaction( p20Cmd );
			
			if( (p20Cmd.response == null)
				|| (p20Cmd.response.parameterListInt.Count != p20Cmd.parameterCount))
			{
				throw new CCommunicationException( eFAULT.E_PARSE_FAILED );
			}
			
			return p20Cmd.response.parameterListInt[0];
		}

		/// <summary>
		/// Reads five ints from the major-version address. The first three form "a.b.c", and a
		/// nonzero fourth is appended as a character followed by the fifth: 2, 1, 0, 98, 3 gives
		/// "2.1.0b3", while 2, 1, 0, 0, 3 gives "2.1.0".
		/// </summary>
		public virtual string readDICOVersion()
		{
			CCmdParamRead p20Cmd = new CCmdParamRead();
			p20Cmd.startAddress = CLogicFacade.instance.currentAmplifier.addressVersionMajor;
			p20Cmd.parameterCount = 5;
			
			CP20Com.doTransaction( p20Cmd );
			
			if( (p20Cmd.response == null)
				|| (p20Cmd.response.parameterListInt.Count != p20Cmd.parameterCount))
			{
				throw new CCommunicationException( eFAULT.E_PARSE_FAILED );
			}
			
			string strDICOVersion = p20Cmd.response.parameterListInt[0].ToString() + "."
				+ p20Cmd.response.parameterListInt[1].ToString() + "."
				+ p20Cmd.response.parameterListInt[2].ToString();
			
			if (p20Cmd.response.parameterListInt[3] != 0)
			{
				strDICOVersion = strDICOVersion + Convert.ToChar( p20Cmd.response.parameterListInt[3] ).ToString()
					+ p20Cmd.response.parameterListInt[4].ToString();
			}
			
			return strDICOVersion;
		}

		/// <summary>
		/// Returns the first float from a one-value read at the RDC0 address of the given measure
		/// interface.
		/// </summary>
		protected double readRdc0( IMeasure imeasure )
		{
			CCmdParamRead p20Cmd = new CCmdParamRead();
			p20Cmd.startAddress = imeasure.addressRdc0;
			p20Cmd.parameterCount = 1;
			CP20Com.doTransaction( p20Cmd );

			return p20Cmd.response.parameterListFloat[ 0 ];
		}

		public virtual CImpedanceMeasureFacade impedanceMeasureFacade
		{
			get
			{
				return m_impedanceMeasureFacade;
			}
		}
		
		/// <summary>
		/// Settable, so the temperature sub-facade can be swapped after construction; the impedance
		/// one stays as the constructor made it.
		/// </summary>
		public virtual CTemperatureMeasureFacade temperatureMeasureFacade
		{
			get
			{
				return m_temperatureMeasureFacade;
			}
			set
			{
				m_temperatureMeasureFacade = value;
			}
		}

		private CImpedanceMeasureFacade m_impedanceMeasureFacade;
		private CTemperatureMeasureFacade m_temperatureMeasureFacade;

	}
}
