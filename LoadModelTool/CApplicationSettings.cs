using System;

namespace LoadModelTool
{
    /// <summary>
    /// The amplifier the user has chosen: the port and the device on it. Saved to and loaded from
    /// the settings file with the BinaryFormatter, so the choice is kept between runs.
    /// </summary>
    [Serializable]
    public class CApplicationSettings
    {
        private ePORT m_ePort;
        private CDeviceNode m_deviceNode;

        /// <summary>
        /// Raised when a device is needed and none is chosen. The handlers belong to the running
        /// program, so they are not saved with the settings.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> deviceSelectionRequest;

        public CApplicationSettings()
        {
            m_ePort = ePORT.E_CLOSED;
            m_deviceNode = null;
        }

        /// <summary>
        /// With no device chosen, the handlers of deviceSelectionRequest are asked for one first;
        /// if there is still none, CApplicationSettingsException is thrown.
        /// </summary>
        public virtual void getPortDevice(out ePORT ePort, out CDeviceNode deviceNode)
        {
            if (m_deviceNode == null && deviceSelectionRequest != null)
            {
                deviceSelectionRequest(this, EventArgs.Empty);
            }
            if (m_deviceNode == null)
            {
                throw new CApplicationSettingsException(eAPPLICATION_SETTINGS_EXCEPTION.E_PORT_DEVICE_NOT_SELECTED);
            }
            ePort = m_ePort;
            deviceNode = m_deviceNode;
        }

        public virtual void setPortDevice(ePORT ePort, CDeviceNode deviceNode)
        {
            m_ePort = ePort;
            m_deviceNode = deviceNode;
        }
    }
}
