namespace LoadModelTool
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using LoadModelTool.GUI;
    using LoadModelTool.Utility;

    /// <summary>
    /// Progress of a sequenced impedance measurement: the measurements done so far and the wait
    /// until the next one.
    /// </summary>
    public class SequencedImpedanceMeasurementProgressChangedEventArgs : EventArgs
    {
        private int m_nNumberOfMeasurements;
        private TimeSpan m_timeToNextMeasurement;

        public SequencedImpedanceMeasurementProgressChangedEventArgs(int nNumberOfMeasurements, TimeSpan timeToNextMeasurement)
        {
            m_nNumberOfMeasurements = nNumberOfMeasurements;
            m_timeToNextMeasurement = timeToNextMeasurement;
        }

        public int numberOfMeasurements
        {
            get { return m_nNumberOfMeasurements; }
        }

        public TimeSpan timeToNextMeasurement
        {
            get { return m_timeToNextMeasurement; }
        }
    }

    /// <summary>
    /// End of a sequenced impedance measurement; Error holds the exception that ended it, if any.
    /// </summary>
    public class SequencedImpedanceMeasurementCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SequencedImpedanceMeasurementCompletedEventArgs(Exception error, bool bCancelled, object userState)
            : base(error, bCancelled, userState)
        {
        }
    }

    /// <summary>
    /// Repeats the impedance measurement on a worker thread until it is cancelled. The wait after
    /// the n-th measurement is ExponentialDelayFactor_ms * ExponentialDelayBase^(n-1), so with the
    /// defaults 1 s, 2 s, 4 s and so on. Progress and completion are raised on the thread that
    /// started the sequence.
    /// </summary>
    public class SequencedImpedanceMeasurement
    {
        public event ProgressChangedEventHandler ProgressChanged;
        public event SequencedImpedanceMeasurementCompletedEventHandler SequencedImpedanceMeasurementCompleted;

        private AsyncOperation m_asyncOperation;
        private ManualResetEvent m_cancel = new ManualResetEvent(false);

        public void BeginSequencedImpedanceMeasurementAsync(eGROUP eGroup, string strUser, string strSerialNumber,
            string strComment, int nAmbientTemperature, bool bPerformRdcMeasurement, object userState)
        {
            m_cancel.Reset();
            m_asyncOperation = AsyncOperationManager.CreateOperation(userState);
            Thread worker = new Thread(delegate()
            {
                measure(eGroup, strUser, strSerialNumber, strComment, nAmbientTemperature, bPerformRdcMeasurement);
            });
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// A measurement under way is finished first; then the sequence completes.
        /// </summary>
        public void CancelSequencedImpedanceMeasurementAsync()
        {
            m_cancel.Set();
        }

        private void measure(eGROUP eGroup, string strUser, string strSerialNumber, string strComment,
            int nAmbientTemperature, bool bPerformRdcMeasurement)
        {
            CConstantsFacade.CSequencedImpedanceMeasurementConstants constants =
                CUtilityFacade.instance.constantsFacade.sequencedImpedanceMeasurement;
            Exception error = null;
            int nMeasurements = 0;
            TimeSpan delay;
            try
            {
                do
                {
                    CController.instance.impedanceMeasureController.doImpedanceMeasurement(eGroup, nAmbientTemperature,
                        strUser, strSerialNumber, strComment, bPerformRdcMeasurement);
                    ++nMeasurements;
                    delay = TimeSpan.FromMilliseconds(constants.exponentialDelayFactor * Math.Pow(constants.exponentialDelayBase, nMeasurements - 1));
                    m_asyncOperation.Post(onProgressChanged, new SequencedImpedanceMeasurementProgressChangedEventArgs(nMeasurements, delay));
                }
                while (!m_cancel.WaitOne(delay));
            }
            catch (Exception ex)
            {
                error = ex;
            }
            m_asyncOperation.PostOperationCompleted(onCompleted, new SequencedImpedanceMeasurementCompletedEventArgs(
                error, m_cancel.WaitOne(0), m_asyncOperation.UserSuppliedState));
        }

        private void onProgressChanged(object eventArgs)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged((SequencedImpedanceMeasurementProgressChangedEventArgs)eventArgs);
            }
        }

        private void onCompleted(object eventArgs)
        {
            if (SequencedImpedanceMeasurementCompleted != null)
            {
                SequencedImpedanceMeasurementCompleted(this, (SequencedImpedanceMeasurementCompletedEventArgs)eventArgs);
            }
        }
    }
}
