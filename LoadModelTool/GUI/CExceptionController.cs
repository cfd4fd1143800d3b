/*
 * Turns exceptions from the logic layer into modal error dialogs, choosing the localized text by
 * exception kind and its details. Communication faults map to fixed messages by fault code, and
 * only unrecognized codes are logged through the serialization facade. General exceptions are
 * always logged before the dialog. Firmware version errors are classed as too old or too new, and
 * impedance measurement failures list the failed band names in the message.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace LoadModelTool.GUI
{
    public class CExceptionController
    {
        //
        // Operations
        //
        public CExceptionController()
        {
        }
        
        public virtual void handleCommunicationException(CCommunicationException exception)
        {
            // The two timeouts share one message and the two session errors share another; any
            // fault code not listed falls to default, the only branch that writes a log entry
            // before the dialog.
            switch((exception.getFault()).getValue())
            {
                case eFAULT.E_PKT_RESPONSE_TIMEOUT:
                case eFAULT.E_AMPLIFIER_RESPOND_TIME_OUT:
                 MessageBox.Show(Resources.Strings.NoAnswerFromAmplifier, Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 break;
                case eFAULT.E_AMPLIFIER_ABORT:
                 MessageBox.Show(Resources.Strings.MeasurementAbortedByAmplifier, Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 break;
                case eFAULT.E_AMPLIFIER_USER_ABORT:
                 MessageBox.Show(Resources.Strings.MeasurementAbortedByUser, Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 break;
                case eFAULT.E_PORT_CLOSED:
                 MessageBox.Show(Resources.Strings.NoConnectionToAmplifier, Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 break;
                case eFAULT.E_SESSION_INTERPRET_ERR:
                case eFAULT.E_SESSION_RS232_LOST_BYTES:
                 MessageBox.Show(Resources.Strings.SessionInterpretationError, Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 break;
                default:
                 logCommunicationException(exception);
                 MessageBox.Show(Resources.Strings.UnexpectedCommunicationException, Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 break;
            }
        }
        /// <summary>
        /// Logs first, then shows a message formatted with the exception's type name only, not its
        /// message text.
        /// </summary>
        public virtual void handleGeneralExceptions(Exception exception)
        {
            logGeneralExceptions(exception);
            MessageBox.Show(new StringBuilder().AppendFormat(Resources.Strings.UnexpectedException, exception.GetType().Name).ToString(), Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public virtual void handleP20SoftwareException(CP20SoftwareVersionException exception)
        {
            // Display missing/incomptible versions.
            string strMissingOrIncompatibleFW = null;
            bool bOldFWDetected = false;

            // A version type not listed here leaves the name null and bOldFWDetected false, so the
            // message for newer firmware is shown.
            switch (exception.versionType)
            {
                case eVERSION_TYPE.E_DEVICE_INFO_FORMAT:
                    strMissingOrIncompatibleFW = Resources.Strings.DeviceInfoFormat;
                    // The amplifier is judged too old when its reported version is below the one
                    // this program supports; for example an unsupportedVersion of 2 against a
                    // supported 3 counts as old, while 4 against 3 counts as new.
                    bOldFWDetected = exception.unsupportedVersion < exception.supportedDeviceInfoFormat;
                    break;
                case eVERSION_TYPE.E_SWFID:
                    strMissingOrIncompatibleFW = Resources.Strings.SWFID;
                    bOldFWDetected = exception.unsupportedVersion < exception.supportedSWFID;
                    break;
                case eVERSION_TYPE.E_LOAD_MONITOR_MODEL_FORMAT:
                    strMissingOrIncompatibleFW = Resources.Strings.LoadMonitorModelFormat;
                    bOldFWDetected = exception.unsupportedVersion < exception.supportedLoadMonitorModelFormat;
                    break;
            }
            StringBuilder strMsg = new StringBuilder();
            if (bOldFWDetected == true)
            {
                // The old-firmware message lists all three supported versions whichever type
                // failed, while the other branch names only the failing type and the amplifier's
                // version.
                strMsg.AppendFormat(Resources.Strings.UnsupportedOldAmplifierFW, exception.supportedDeviceInfoFormat, exception.supportedSWFID, exception.supportedLoadMonitorModelFormat);
            }
            else
            {
                strMsg.AppendFormat(Resources.Strings.UnsupportedNewAmplifierFW, strMissingOrIncompatibleFW, exception.unsupportedVersion);
            }



            MessageBox.Show(strMsg.ToString(), Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public virtual void handleImpedanceMeasureException(CImpedanceMeasureException exception)
        {
            //list the failed bands
            StringBuilder strFailedBands = new StringBuilder();
            // Joins band names into a readable list, with the localized And text before the last
            // name: one band gives just its name, three give "A, B And C". A null or empty list
            // puts an empty string into the message.
            if (exception.bandlist != null && exception.bandlist.Count > 0)
            {
                for (int i = 0; i < exception.bandlist.Count; ++i)
                {
                    if (exception.bandlist.Count > 1 && i == exception.bandlist.Count - 1)
                    {
                        strFailedBands.Append(" ");
                        strFailedBands.Append(Resources.Strings.And);
                        strFailedBands.Append(" ");
                    }
                    else if (exception.bandlist.Count > 1 && i > 0)
                    {
                        strFailedBands.Append(", ");
                    }
                    strFailedBands.Append(exception.bandlist[i].name);
                }
            }
            else
            {
                strFailedBands.Append("");
            }
            MessageBox.Show(new StringBuilder().AppendFormat(Resources.Strings.BandMeasurementFailed, strFailedBands).ToString(), Resources.Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        //
        // Log exception to file.
        //
        protected virtual void logCommunicationException(CCommunicationException exception)
        {
            StringBuilder strArgument = new StringBuilder();

                // A null or empty message is skipped, so the log text then starts directly with
                // the driver error code.
                if (exception.Message != null && exception.Message.Length > 0)
                {
                    strArgument.Append(exception.Message);
                    strArgument.Append(" ");
                }
                strArgument.Append("Error code from driver: ");
                strArgument.Append(exception.getFault().ToString());
                // Hands a fixed type label, the combined text and the stack trace to the
                // serialization facade.
                CLogicFacade.instance.serializationFacade.logException("CCommunicationException", strArgument.ToString(), exception.StackTrace);
        }

        //
        // Log exception to file.
        //
        protected virtual void logGeneralExceptions(Exception exception)
        {
            // Uses the runtime type name as the label, so subclasses are logged under their own
            // names.
            CLogicFacade.instance.serializationFacade.logException(exception.GetType().Name, exception.Message, exception.StackTrace); 
        }
    }
}
