/*
 * Runs a temperature measurement on the amplifier and owns the state that the measuring thread and
 * its consumer share. startMeasurement prepares the device, moves the state from E_IDLE to
 * E_MEASURE and starts a CTemperatureMeasurerThread. That thread hands each batch of channel
 * readings to newSample, and the consumer drains them with hasSample and getSample.
 * stopMeasurement moves E_MEASURE to E_ABORT, which the thread polls; the thread calls
 * measurementAborted on an amplifier abort and measurementFinnished when it ends, and both set
 * E_IDLE. The state and sample buffer are guarded by one lock object, entered in each accessor and
 * released after a Pulse.
 */
using LoadModelTool.AmplifierFactory;
using System;
using System.Collections.Generic;
using System.Threading;

namespace LoadModelTool {
    public class CTemperatureMeasureFacade {
        /// <summary>
        /// Guarded by m_threadLock; only startMeasurement leaves E_IDLE, and only stopMeasurement
        /// sets E_ABORT.
        /// </summary>
        private eTEMPERATURE_MEASUREMENT_STATE m_eTemperatureMeasurementState;
        /// <summary>
        /// E_OK after each start and E_AMPLIFIER_ABORT after measurementAborted; the getter reads
        /// it without the lock.
        /// </summary>
        private eTEMPERATURE_THREAD_ABORT_STATUS m_eTemperatureThreadAbortStatus;
        /// <summary>
        /// One thread object reused for every run; its start creates a new Thread each time.
        /// </summary>
        CTemperatureMeasurerThread m_TemperatureMeasurerThread;
        /// <summary>
        /// Unbounded queue of per-poll sample arrays, appended by the measuring thread and emptied
        /// by getSample.
        /// </summary>
        private IList<CTemperatureSample[]> m_samplebuffer;
        /// <summary>
        /// Created in initialize, so both constructors have it before any Monitor call.
        /// </summary>
        Object m_threadLock = null;
        //---------------Debug----------------------------------
        private bool m_bDEBUG = false;
		//--------------------End debug-------------------

        public CTemperatureMeasureFacade() {
            initialize(false, 0);
        }

        public CTemperatureMeasureFacade(bool bDEBUG, uint unDEBUG_NrOfMeasurements) {
            initialize(bDEBUG, unDEBUG_NrOfMeasurements);
        }

        /// <summary>
        /// Outside debug mode the order is fixed: the version check, port and device open, Rdc0
        /// read per band, then gain and frequency before the temperature operation starts. The port
        /// is closed again because the measuring thread opens it itself. A call while a run is
        /// active does nothing.
        /// </summary>
        public virtual void startMeasurement() {
            // This unlocked check only skips the hardware set-up; the locked check below decides
            // whether a run starts, so two racing callers start at most one thread.
            if (measurementState != eTEMPERATURE_MEASUREMENT_STATE.E_IDLE) {
                return;
            }
            if (!m_bDEBUG) {
                CLogicFacade.instance.measureFacade.checkP20SoftwareVersion();
            }
            if (!m_bDEBUG) {
                ePORT port;
                CDeviceNode node = null;
                CLogicFacade.instance.applicationSettings.getPortDevice(out port, out node);

                try {
                    CP20Com.openPort(port);
                    CP20Com.openDevice(node);

                    CLogicFacade.instance.measureFacade.enableChannels(false);
                    CLogicFacade.instance.measureFacade.startMeasurement(eMEASUREMENT_OPERATION.E_RDC0);
                    // Tracks bands already handled, so a band wired to several channels gets Rdc0
                    // from its lowest-numbered connected channel only and has its samples cleared
                    // once.
                    List<CBand> measuredBands = new List<CBand>();
                    for (ushort a = 0; a < CLogicFacade.instance.currentAmplifier.channelCount; a++) {
                        if (CLogicFacade.instance.model.connector.isChannelConnected(a)) {
                            CBand band = CLogicFacade.instance.model.connector.getBand(a);
                            if (!measuredBands.Contains(band)) {
                                if (band.doMeasure) {
                                    if (m_bDEBUG) {
                                        band.selectedTemperatureMeasurement.resistance0 = 0;
                                    } else {
                                        band.selectedTemperatureMeasurement.resistance0 = CLogicFacade.instance.measureFacade.readRdc0(a);
                                    }

                                    // Emptying the stored samples makes the next
                                    // calculateTemperatureSample use the first new reading as its
                                    // reference resistance.
                                    band.selectedTemperatureMeasurement.sample.Clear();
                                }

                                measuredBands.Add(band);
                            }
                        }
                    }

                    // Blocks the calling thread for five seconds before gain and frequency are
                    // written.
                    Thread.Sleep(5000);

                    startTemperatureMeasurement();
                } finally {
                    CP20Com.closeDevice();
                    CP20Com.closePort();
                }
            }
            try {
                Monitor.Enter(m_threadLock);
                // Rechecked under the lock. The buffer is cleared and the abort status reset
                // before the thread starts, and the state is already E_MEASURE when the thread
                // first reads it.
                if (m_eTemperatureMeasurementState == eTEMPERATURE_MEASUREMENT_STATE.E_IDLE) {
                    m_eTemperatureMeasurementState = eTEMPERATURE_MEASUREMENT_STATE.E_MEASURE;
                    m_samplebuffer.Clear();
                    m_eTemperatureThreadAbortStatus = eTEMPERATURE_THREAD_ABORT_STATUS.E_OK;
                    m_TemperatureMeasurerThread.start();
                }
            } finally {
                // Pulse and Exit throw SynchronizationLockException when the lock isn't held, for
                // example if Monitor.Enter failed; swallowing it lets the original exception leave
                // the method.
                try {
                    Monitor.Pulse(m_threadLock);
                    Monitor.Exit(m_threadLock);
                } catch (System.Threading.SynchronizationLockException) { }
            }
        }

        /// <summary>
        /// Reads the thread object's flag, which the thread sets itself without this lock; before
        /// the first start it is false.
        /// </summary>
        public virtual bool isThreadRunning() {
            bool bRunning = true;
            try {
                Monitor.Enter(m_threadLock);
                bRunning = m_TemperatureMeasurerThread.isRunning;
            } finally {
                try {
                    Monitor.Pulse(m_threadLock);
                    Monitor.Exit(m_threadLock);
                } catch (System.Threading.SynchronizationLockException) { }
            }
            return bRunning;
        }

        /// <summary>
        /// Calls Thread.Abort on the thread of the latest start.
        /// </summary>
        public virtual void termianteThread() {
            m_TemperatureMeasurerThread.terminateThread();
        }

        /// <summary>
        /// The device stop comes first and outside the lock; if it throws, the finally has no lock
        /// to release and that exception is swallowed. Only E_MEASURE moves to E_ABORT, and the
        /// state stays E_ABORT until the thread sees it and calls measurementFinnished.
        /// </summary>
        public virtual void stopMeasurement() {
            try {
                if (!m_bDEBUG) {
                    CLogicFacade.instance.measureFacade.stopMeasurement();
                }
                Monitor.Enter(m_threadLock);
                if (m_eTemperatureMeasurementState == eTEMPERATURE_MEASUREMENT_STATE.E_MEASURE) {
                    m_eTemperatureMeasurementState = eTEMPERATURE_MEASUREMENT_STATE.E_ABORT;
                }

            } finally {
                try {
                    Monitor.Pulse(m_threadLock);
                    Monitor.Exit(m_threadLock);
                } catch (System.Threading.SynchronizationLockException) { }
            }
        }

        /// <summary>
        /// Closes only while idle, so a running thread keeps the port it opened.
        /// </summary>
        public virtual void closeAmplifierPort() {
            if (measurementState == eTEMPERATURE_MEASUREMENT_STATE.E_IDLE) {
                CP20Com.closeDevice();
                CP20Com.closePort();
            }
        }

        /// <summary>
        /// Called by the measuring thread when the amplifier reports an abort; the status stays
        /// E_AMPLIFIER_ABORT until the next start resets it.
        /// </summary>
        public virtual void measurementAborted() {
            try {
                Monitor.Enter(m_threadLock);
                m_eTemperatureMeasurementState = eTEMPERATURE_MEASUREMENT_STATE.E_IDLE;
                m_eTemperatureThreadAbortStatus = eTEMPERATURE_THREAD_ABORT_STATUS.E_AMPLIFIER_ABORT;
            } finally {
                try {
                    Monitor.Pulse(m_threadLock);
                    Monitor.Exit(m_threadLock);
                } catch (System.Threading.SynchronizationLockException) { }
            }
        }

        public virtual eTEMPERATURE_THREAD_ABORT_STATUS temperatureThreadAbortStatus {
            get {
                return m_eTemperatureThreadAbortStatus;
            }
        }

        /// <summary>
        /// A snapshot taken under the lock; it may change right after it is returned.
        /// </summary>
        public virtual eTEMPERATURE_MEASUREMENT_STATE measurementState {
            get {
                eTEMPERATURE_MEASUREMENT_STATE state = eTEMPERATURE_MEASUREMENT_STATE.E_IDLE;
                try {
                    Monitor.Enter(m_threadLock);
                    state = m_eTemperatureMeasurementState;
                } finally {
                    try {
                        Monitor.Pulse(m_threadLock);
                        Monitor.Exit(m_threadLock);
                    } catch (System.Threading.SynchronizationLockException) { }
                }
                return state;
            }
        }

        /// <summary>
        /// Called from the thread's finally after every run, whether normal, aborted or failed, and
        /// by the debug loop when its count is reached, so it can run twice for one run.
        /// </summary>
        public virtual void measurementFinnished() {
            try {
                Monitor.Enter(m_threadLock);
                m_eTemperatureMeasurementState = eTEMPERATURE_MEASUREMENT_STATE.E_IDLE;
            } finally {
                try {
                    Monitor.Pulse(m_threadLock);
                    Monitor.Exit(m_threadLock);
                } catch (System.Threading.SynchronizationLockException) { }
            }
        }

        /// <summary>
        /// Stores the array reference, not a copy, in arrival order.
        /// </summary>
        public virtual void newSample(CTemperatureSample[] arTemperatureSample) {
            try {
                Monitor.Enter(m_threadLock);
                m_samplebuffer.Add(arTemperatureSample);
            } finally {
                try {
                    Monitor.Pulse(m_threadLock);
                    Monitor.Exit(m_threadLock);
                } catch (System.Threading.SynchronizationLockException) { }
            }
        }

        public virtual bool hasSample() {
            bool bhasSample = false;
            try {
                Monitor.Enter(m_threadLock);
                bhasSample = m_samplebuffer.Count > 0;
            } finally {
                try {
                    Monitor.Pulse(m_threadLock);
                    Monitor.Exit(m_threadLock);
                } catch (System.Threading.SynchronizationLockException) { }
            }
            return bhasSample;
        }

        /// <summary>
        /// Returns null when nothing is queued. Otherwise it moves every queued array, oldest
        /// first, into a new list and empties the buffer in the same locked step, so no batch is
        /// returned twice or lost between the copy and the clear.
        /// </summary>
        public virtual IList<CTemperatureSample[]> getSample() {
            IList<CTemperatureSample[]> ilSample = null;
            try {
                Monitor.Enter(m_threadLock);
                if (m_samplebuffer.Count > 0) {
                    ilSample = new List<CTemperatureSample[]>();
                    for (int a = 0; a < m_samplebuffer.Count; a++) {
                        ilSample.Add(m_samplebuffer[a]);
                    }
                    m_samplebuffer.Clear();
                }
            } finally {
                try {
                    Monitor.Pulse(m_threadLock);
                    Monitor.Exit(m_threadLock);
                } catch (System.Threading.SynchronizationLockException) { }
            }
            return ilSample;
        }

        protected virtual Exception threadException {
            get {
                return m_TemperatureMeasurerThread.exception;
            }
        }

        protected virtual int threadProgress {
            get {
                return m_TemperatureMeasurerThread.progress;
            }
        }

        /// <summary>
        /// Debug sample count of the thread object; the debug loop reads it on every pass.
        /// </summary>
        protected virtual uint nrOfMeasurements {
            get {
                return m_TemperatureMeasurerThread.nrOfMeasurements;
            }
            set {
                m_TemperatureMeasurerThread.nrOfMeasurements = value;
            }
        }

        /// <summary>
        /// The thread object gets the debug flag and count here, so debug mode is fixed for the
        /// life of this facade.
        /// </summary>
        protected virtual void initialize(bool bDEBUG, uint unDEBUG_NrOfMeasurements) {
            m_eTemperatureMeasurementState = eTEMPERATURE_MEASUREMENT_STATE.E_IDLE;
            m_TemperatureMeasurerThread = new LoadModelTool.CTemperatureMeasurerThread(bDEBUG, unDEBUG_NrOfMeasurements);
            m_samplebuffer = new List<CTemperatureSample[]>();
            m_threadLock = new Object();
            m_bDEBUG = bDEBUG;
        }

        /// <summary>
        /// Gain and frequency go to the device before the E_TEMPERATURE operation is started.
        /// </summary>
        protected virtual void startTemperatureMeasurement() {
            //Send gain and frequenzy
            setGainAndFrequency();

            CLogicFacade.instance.measureFacade.startMeasurement(eMEASUREMENT_OPERATION.E_TEMPERATURE);
        }

        /// <summary>
        /// Writes two one-value parameters per channel index, gain then frequency, with one reused
        /// command; for example, 4 channels make 8 transactions. A channel gets its band's selected
        /// gain and frequency only if it is connected and that band is measured; every other
        /// channel gets C_GAIN_ZERO and C_FREQUENCY_DEFAULT.
        /// </summary>
        protected virtual void setGainAndFrequency() {
            CCmdParamWrite cmd = new CCmdParamWrite();

            cmd.parameterListInt.Clear();
            cmd.parameterListInt.Add(0);

            CBand band = null;
            uint unGain = 0;
            uint unFrequency = 0;
            bool bFound = false;

            for (int a = 0; a < CLogicFacade.instance.currentAmplifier.channelCount; a++) {
                bFound = false;
                if (CLogicFacade.instance.model.connector.isChannelConnected(Convert.ToUInt16(a))) {
                    band = CLogicFacade.instance.model.connector.getBand(Convert.ToUInt16(a));

                    if (band.doMeasure) {
                        bFound = true;
                    }
                }

                if (bFound) {
                    unGain = band.selectedTemperatureMeasurement.gain;
                    unFrequency = band.selectedTemperatureMeasurement.frequency;
                } else {
                    unGain = Convert.ToUInt32(CMeasureFacade.C_GAIN_ZERO);
                    unFrequency = Convert.ToUInt32(CMeasureFacade.C_FREQUENCY_DEFAULT);
                }

                IAmplifierChannel channel = CLogicFacade.instance.currentAmplifier.getChannelAt(a);
                cmd.startAddress = channel.temperatureMeasure.addressGain;

                // Overwrites the single slot, so each transaction sends exactly one value.
                cmd.parameterListInt[0] = unGain;
                CP20Com.doTransaction(cmd);

                cmd.startAddress = channel.temperatureMeasure.addressFrequency;

                cmd.parameterListInt[0] = unFrequency;

                CP20Com.doTransaction(cmd);
            }
        }
    }
}
