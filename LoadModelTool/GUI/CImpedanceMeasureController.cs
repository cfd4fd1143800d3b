/*
 * Passes impedance measurement, channel muting and result checks from the GUI to the measure
 * facade, and reports check results as warning dialogs. The two doImpedanceMeasurement overloads
 * differ only in whether a notification flag is passed through, and both add the program version.
 * Mute and unmute open and close the amplifier connection around each call. checkMeasurements runs
 * the facade's checks on a finished measurement set and picks which warnings to show.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace LoadModelTool.GUI
{
    public class CImpedanceMeasureController
    {
        //
        // Operations
        //
        public CImpedanceMeasureController()
        {
        }

        public virtual IList<CImpedanceMeasure> doImpedanceMeasurement(eGROUP eGroup, Int32 nAmbientTemperature, String strUser, String strSerialNumber, String strComment, bool bPerformRdcMeasurement)
        {
            // This overload always passes false for the notify flag.
            return CLogicFacade.instance.measureFacade.impedanceMeasureFacade.doImpedanceMeasurement(eGroup, nAmbientTemperature, strUser, strSerialNumber, strComment, CVersion.version, bPerformRdcMeasurement, false);
        }

        public virtual IList<CImpedanceMeasure> doImpedanceMeasurement(eGROUP eGroup, Int32 nAmbientTemperature, String strUser, String strSerialNumber, String strComment, bool bNotify, bool bPerformRdcMeasurement)
        {
            // The caller gives notify before Rdc, but the facade takes Rdc before notify, so the
            // two flags are reordered here.
            return CLogicFacade.instance.measureFacade.impedanceMeasureFacade.doImpedanceMeasurement(eGroup, nAmbientTemperature, strUser, strSerialNumber, strComment, CVersion.version, bPerformRdcMeasurement, bNotify);
        }

        public virtual void sendImpedanceSampleAddedNotification()
        {
            CLogicFacade.instance.modelPublisher.notifyImpedanceMeasurementAdded();
        }

        public virtual void checkP20SoftwareVersion()
        {
            CLogicFacade.instance.measureFacade.checkP20SoftwareVersion();
        }

        public virtual void muteAllChannels()
        {
            // The finally block closes the connection even if opening it or muting throws, and the
            // exception still reaches the caller.
            try
            {
                CLogicFacade.instance.measureFacade.openCommunication();
                CLogicFacade.instance.measureFacade.muteAllChannels();
            }
            finally
            {
                CLogicFacade.instance.measureFacade.closeCommunication();
            }
        }

        public virtual void unmuteAllChannels()
        {
            try
            {
                CLogicFacade.instance.measureFacade.openCommunication();
                CLogicFacade.instance.measureFacade.unmuteAllChannels();
            }
            finally
            {
                CLogicFacade.instance.measureFacade.closeCommunication();
            }
        }

        public virtual void checkMeasurements(IList<CImpedanceMeasure> iMeasurements)
        {
            // Both checks run up front, but at most one of their two warnings is shown.
            ICollection<CBand> failedPassiveFilterMeasurementCheck = CLogicFacade.instance.measureFacade.impedanceMeasureFacade.detectIfSpeakerHasPassiveFilter(iMeasurements);
            ICollection<CBand> failedNegativeDCResistanceCheck = CLogicFacade.instance.measureFacade.impedanceMeasureFacade.isRdcNegative(iMeasurements);

            // A passive filter warning takes priority, and the code then goes on to the
            // bad-measurement check. A negative DC resistance warning is shown only when no
            // passive filter was found, and it returns early, so the bad-measurement check is
            // skipped in that case.
            if (failedPassiveFilterMeasurementCheck.Count > 0)
            {
                String strBandNames = buildBandString(failedPassiveFilterMeasurementCheck);
                MessageBox.Show(new StringBuilder().AppendFormat(Resources.Strings.PassiveFilterWarning, strBandNames).ToString(), Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (failedNegativeDCResistanceCheck.Count > 0)
            {
                String strBandNames = buildBandString(failedNegativeDCResistanceCheck);
                MessageBox.Show(new StringBuilder().AppendFormat(Resources.Strings.NegativeDCResistanceWarning, strBandNames).ToString(), Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //check Measurements; could be bad due to measurement failure.
            ICollection<CBand> failedMeasurementCheck = CLogicFacade.instance.measureFacade.impedanceMeasureFacade.isMeasurementBad(iMeasurements);
            if (failedMeasurementCheck.Count > 0)
            {
                String strBandNames = buildBandString(failedMeasurementCheck);
                MessageBox.Show(new StringBuilder().AppendFormat(Resources.Strings.BadMeasurementWarning, strBandNames).ToString(), Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


        }

        private String buildBandString(ICollection<CBand> iBands)
        {
            StringBuilder strBandBuilder = new StringBuilder();
            // The enumerator is advanced by hand once per index, so the loop runs exactly Count
            // times; names are joined as "A, B And C", with no comma before the localized And
            // text.
            IEnumerator<CBand> bandEnumerator = iBands.GetEnumerator();
            for (int i = 0; i < iBands.Count; ++i)
            {
                bandEnumerator.MoveNext();
                if (iBands.Count > 1 && i == iBands.Count - 1)
                {
                    strBandBuilder.Append(" ");
                    strBandBuilder.Append(Resources.Strings.And);
                    strBandBuilder.Append(" ");
                }
                else if (iBands.Count > 1 && i > 0)
                {
                    strBandBuilder.Append(", ");
                }
                strBandBuilder.Append(bandEnumerator.Current.name);
            }
            return strBandBuilder.ToString();
        }


    }
}
