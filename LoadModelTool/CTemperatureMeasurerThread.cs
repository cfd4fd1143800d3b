/*
 * Polls the amplifier on its own high-priority thread and feeds channel readings into
 * CTemperatureMeasureFacade. start chooses either the hardware loop or a debug loop that makes
 * synthetic readings for four channels, and both run doMeasure. doMeasure loops until the facade's
 * state becomes E_ABORT, the amplifier reports an abort, or, in debug mode, the set count is
 * reached. The thread reports back through isRunning, progress and exception, and its finally
 * returns the facade to E_IDLE.
 */
using LoadModelTool.AmplifierFactory;
using System;
using System.Threading;

namespace LoadModelTool {
    public class CTemperatureMeasurerThread {
        /// <summary>
        /// Replaced on each start, so terminateThread reaches only the latest run.
        /// </summary>
        private Thread m_thread;
        private bool m_bRunning;
        private Exception m_exception;
        /// <summary>
        /// Set to 1 at start, incremented as the loop works, -1 after a normal end and -2 after an
        /// exception; it stays 1 if the state wasn't E_MEASURE when the thread began.
        /// </summary>
        private int m_nMeasurementProgress;
        //---------------Debug---------------------------------
        private bool m_bDEBUG = false;
        //Count the Number of DEBUG-Measurements before finishing
        private uint m_unDEBUG_NrOfMeasurements;
		//-------------------End Debug--------------------------

        public CTemperatureMeasurerThread(bool bDEBUG, uint unDEBUG_NrOfMeasurements) {
            m_bDEBUG = bDEBUG;
            m_unDEBUG_NrOfMeasurements = unDEBUG_NrOfMeasurements;
        }

        /// <summary>
        /// Creates a new foreground Thread on each call (IsBackground stays false), so an
        /// unfinished run keeps the process alive; calling while a run is active starts a second
        /// thread.
        /// </summary>
        public virtual void start() {
            if (m_bDEBUG) {
                m_thread = new Thread(new ThreadStart(doMeasure_DEBUG));
            } else {
                m_thread = new Thread(new ThreadStart(doMeasure));
            }
            m_thread.Priority = ThreadPriority.Highest;
            m_thread.Start();
        }

        protected virtual void doMeasure() {
            doMeasure(false);
        }

        protected virtual void doMeasure_DEBUG() {
            doMeasure(true);
        }

        public bool isRunning {
            get {
                return m_bRunning;
            }
        }

        public void terminateThread() {
            m_thread.Abort();
        }

        public Exception exception {
            get {
                return m_exception;
            }
        }

        public int progress {
            get {
                return m_nMeasurementProgress;
            }
        }

        /// <summary>
        /// The two amplifier return codes that isAmplifierStatusAbort treats as an abort.
        /// </summary>
        private const uint m_C_ABORT = 0x00000002;
        private const uint m_C_USER_ABORT = 0x00000003;

        /// <summary>
        /// Read by the debug loop on every pass, so changing it during a run moves the run's end.
        /// </summary>
        public uint nrOfMeasurements {
            get {
                return m_unDEBUG_NrOfMeasurements;
            }
            set {
                m_unDEBUG_NrOfMeasurements = value;
            }
        }

        protected virtual void doMeasure(bool bDebug) {
            m_nMeasurementProgress = 1;
            m_bRunning = true;
            this.m_exception = null;
            try {
                // startMeasurement sets E_MEASURE before calling start, so this is normally true;
                // otherwise the thread ends without sampling.
                if (CLogicFacade.instance.measureFacade.temperatureMeasureFacade.measurementState == eTEMPERATURE_MEASUREMENT_STATE.E_MEASURE) {
                    m_nMeasurementProgress++;
                    bool bExit = false;
                    eTEMPERATURE_MEASUREMENT_STATE state = eTEMPERATURE_MEASUREMENT_STATE.E_MEASURE;

                    uint unPreviouseCounter = 0;
                    bool bFirstMeasure = true;

                    CTemperatureSample[] arTemperatureSample = null;
                    CTemperatureSample temperatureSample = null;
                    uint unDEBUG_nWaitTime = 0;
                    uint unDEBUG_nMeasurementCounter = 0;
                    // One factor per synthetic channel; only the first four are used.
                    double[] arDEBUG_Factors = new double[10] { 2, 1.8, 2.2, 1.9, 2, 1.8, 2.2, 1.9, 2, 1.8 };
                    int nCheckCounter = 0;

                    // The port and device opened here stay open after the loop;
                    // CTemperatureMeasureFacade.closeAmplifierPort closes them when the state is
                    // idle.
                    if (!bDebug) {
                        ePORT port;
                        CDeviceNode node = null;
                        CLogicFacade.instance.applicationSettings.getPortDevice(out port, out node);

                        CP20Com.openPort(port);
                        CP20Com.openDevice(node);
                    }

                    do {
                        if (!bDebug) {
                            arTemperatureSample = readMeasurementFromAmplifier();

                            temperatureSample = arTemperatureSample[0];

                            // Channel 0's counter shows whether the amplifier has a new reading.
                            // The first batch is forwarded once the counter is above 0, and later
                            // ones only when it has grown, so re-reading the same values every 30
                            // ms queues nothing. If the counter falls back to a lower value,
                            // nothing is forwarded until it passes the last accepted one.
                            if (bFirstMeasure) {
                                if ((temperatureSample.counter) > 0) {
                                    CLogicFacade.instance.measureFacade.temperatureMeasureFacade.newSample(arTemperatureSample);
                                    unPreviouseCounter = temperatureSample.counter;
                                    bFirstMeasure = false;
                                }
                            } else {
                                if ((temperatureSample.counter) > unPreviouseCounter) {
                                    CLogicFacade.instance.measureFacade.temperatureMeasureFacade.newSample(arTemperatureSample);
                                    unPreviouseCounter = temperatureSample.counter;
                                }
                            }
                            Thread.Sleep(30);
                        } else {
                            double fTemperature0 = 20;

                            m_nMeasurementProgress++;
                            for (int b = 0; b < 3; b++) {
                                Thread.Sleep(30);
                            }
                            // Each debug pass sleeps 90 ms and makes four samples with the same
                            // counter, a fixed Irms of 1 and a resistance taken from the debug
                            // curve.
                            arTemperatureSample = new CTemperatureSample[4];

                            m_nMeasurementProgress++;
                            for (int a = 0; a < 4; a++) {
                                temperatureSample = new CTemperatureSample(Convert.ToUInt16(a),
                                                                            unDEBUG_nMeasurementCounter,
                                                                            DEBUG_calculateIrms(unDEBUG_nMeasurementCounter),
                                                                            DEBUG_calculateUrms(unDEBUG_nMeasurementCounter, fTemperature0, arDEBUG_Factors[a]),
                                                                            DEBUG_calculateResistance(unDEBUG_nMeasurementCounter, fTemperature0, arDEBUG_Factors[a]));
                                arTemperatureSample[a] = temperatureSample;
                            }
                            unDEBUG_nMeasurementCounter++;

                            m_nMeasurementProgress++;
                            CLogicFacade.instance.measureFacade.temperatureMeasureFacade.newSample(arTemperatureSample);
                        }

                        if (bDebug) {
                            // The wait count starts at 0 and is tested before it is incremented,
                            // so the loop exits after sample N+1; N 3 gives 4 samples.
                            if (unDEBUG_nWaitTime >= m_unDEBUG_NrOfMeasurements) {
                                bExit = true;
                                CLogicFacade.instance.measureFacade.temperatureMeasureFacade.measurementFinnished();
                            }
                            unDEBUG_nWaitTime++;
                        }
                        m_nMeasurementProgress++;
                        state = CLogicFacade.instance.measureFacade.temperatureMeasureFacade.measurementState;

                        if (state == eTEMPERATURE_MEASUREMENT_STATE.E_ABORT) {
                            bExit = true;
                        }

                        if (!bDebug) {
                            // The amplifier status is read on the 22nd pass and then on every 21st
                            // pass after that.
                            if (nCheckCounter > 20) {
                                nCheckCounter = 0;

                                if (isAmplifierStatusAbort()) {
                                    bExit = true;
                                    CLogicFacade.instance.measureFacade.temperatureMeasureFacade.measurementAborted();
                                }

                            }
                            nCheckCounter++;
                        }
                    } while (!bExit);
                    m_nMeasurementProgress = -1;
                }
            } catch (Exception x) {
                // Any exception ends the run and is kept for the exception property, with progress
                // set to -2.
                m_exception = x;
                m_nMeasurementProgress = -2;
            } finally {
                // In a finally, because a ThreadAbortException is raised again at the end of the
                // catch.
                CLogicFacade.instance.measureFacade.temperatureMeasureFacade.measurementFinnished();
                m_bRunning = false;
            }
        }

        /// <summary>
        /// Reads channelCount * 4 consecutive parameters starting at channel 0's counter address
        /// and splits them into blocks of four per channel: counter, Urms, Irms, resistance.
        /// Channel 2, for example, uses indexes 8 to 11. The int and float lists of the response
        /// are read at the same positions, the int view for the counter and the float view for the
        /// measured values.
        /// </summary>
        protected CTemperatureSample[] readMeasurementFromAmplifier() {
            uint unCounter = 0;
            double fUrms = 0.0d;
            double fIrms = 0.0d;
            double fResistance = 0;
            CTemperatureSample sample = null;
            CTemperatureSample[] arSample = new CTemperatureSample[CLogicFacade.instance.currentAmplifier.channelCount];
            double fRdc0 = 0;

            CCmdParamRead cmd = new CCmdParamRead();

            cmd.startAddress = CLogicFacade.instance.currentAmplifier.getChannelAt(0).temperatureMeasure.addressCounter;
            cmd.parameterCount = Convert.ToUInt32(CLogicFacade.instance.currentAmplifier.channelCount * 4);
            CP20Com.doTransaction(cmd);

            for (int a = 0; a < CLogicFacade.instance.currentAmplifier.channelCount; a++) {
                unCounter = cmd.response.parameterListInt[(a * 4)];
                fUrms = cmd.response.parameterListFloat[(a * 4) + 1];
                fIrms = cmd.response.parameterListFloat[(a * 4) + 2];

                fRdc0 = cmd.response.parameterListFloat[(a * 4) + 3];
                sample = new CTemperatureSample(Convert.ToUInt16(a), unCounter, fIrms, fUrms, fRdc0);
                arSample[a] = sample;
            }

            return arSample;
        }

        /// <summary>
        /// Reads the stage load-monitor return code once and returns true for either abort code.
        /// </summary>
        protected bool isAmplifierStatusAbort() {
            CCmdParamRead cmd1 = new CCmdParamRead();
            cmd1.startAddress = CLogicFacade.instance.currentAmplifier.addressStageLoadMonitorFunctionReturnCode;
            cmd1.parameterCount = Convert.ToUInt32(1);
            CP20Com.doTransaction(cmd1);

            uint unReturnCode = cmd1.response.parameterListInt[(0)];

            return (unReturnCode == m_C_ABORT || unReturnCode == m_C_USER_ABORT);
        }

        /// <summary>
        /// Debug heating curve T = (1 - 1/(n/1800 + 1))^f * 130 + T0. n 0 gives T0, n 1800 with f 2
        /// gives 0.25 * 130 + 20 = 52.5, and T tends to T0 + 130 as n grows.
        /// </summary>
        protected double DEBUG_calculateTemperature(uint nSampleIndex, double fTemperature0, double fFactor) {
            return Math.Pow(((1) - (1) / ((Convert.ToDouble(nSampleIndex) / 1800) + 1)), (fFactor)) * 130 + fTemperature0;
        }

        protected double DEBUG_calculateResistance(uint nSampleIndex, double fTemperature0, double fFactor) {

            // Resistance from the debug temperature: rise * 3.9/1000 * 4 + 4, so n 0 gives 4 and a
            // rise of 32.5 gives about 4.507.
            return ((DEBUG_calculateTemperature(nSampleIndex, fTemperature0, fFactor) - fTemperature0) * 3.9 / 1000) * 4 + 4;
        }

        /// <summary>
        /// Fixed at 1, so the debug Urms equals the debug resistance.
        /// </summary>
        protected double DEBUG_calculateIrms(uint nSampleIndex) {
            return 1;
        }

        protected double DEBUG_calculateUrms(uint nSampleIndex, double fTemperature0, double fFactor) {
            return DEBUG_calculateIrms(nSampleIndex) * DEBUG_calculateResistance(nSampleIndex, fTemperature0, fFactor);
        }

    }
}
