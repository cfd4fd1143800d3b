/*
 * Converts lengths, areas and temperatures between the metric values used by the logic layer and
 * the units shown in the GUI, and chooses the device port for measurement. The constructor sets
 * all three unit choices from the logic facade's metric setting and starts with the port closed.
 * Each convert method passes values through for a metric unit and otherwise calls the matching
 * preferences facade conversion in the given direction. listDevice picks the port from a product
 * name, and selectDevice then selects, stores and saves the device on that port.
 */
using System;
using System.Runtime.CompilerServices;

namespace LoadModelTool.GUI
{
    public class CPreferencesController
    {
        private eISO_SELECTION m_eTemperatureUnit;
        private eISO_SELECTION m_eLengthUnit;
        private eISO_SELECTION m_eAreaUnit;
        private ePORT m_ePort;

        public CPreferencesController()
        {
            setIsoUnit();
            m_ePort = ePORT.E_CLOSED;
        }

        public virtual double convertLength(double fLength, eISO_CONVERT eIsoConvert)
        {
            // Stays 0.0 if the unit or direction matches no case below, so such input yields zero
            // rather than the value passed in.
            double fConvertedLength = 0.0;

            // This method converts a value from m to ft (controller) or from ft to m (logic).
            switch (m_eLengthUnit)
            {
                // Metric is the logic layer's unit, so no conversion is needed in either
                // direction.
                case eISO_SELECTION.E_ISO:
                    fConvertedLength = fLength;
                    break;
                case eISO_SELECTION.E_NON_ISO:
                    switch (eIsoConvert)
                    {
                        case eISO_CONVERT.E_CONVERT_TO_GUI:
                            fConvertedLength = CLogicFacade.instance.preferencesFacade.meterToFeet(fLength);
                            break;
                        case eISO_CONVERT.E_CONVERT_TO_LOGIC:
                            fConvertedLength = CLogicFacade.instance.preferencesFacade.feetToMeter(fLength);
                            break;
                    }
                    break;
            }

            return fConvertedLength;
        }

        public virtual double convertArea(double fArea, eISO_CONVERT eIsoConvert)
        {
            double fConvertedArea = 0.0;

            // This method converts a value from mm² to AWG (controller) or from AWG to mm² (logic).
            switch (m_eAreaUnit)
            {
                case eISO_SELECTION.E_ISO:
                    fConvertedArea = fArea;
                    break;
                case eISO_SELECTION.E_NON_ISO:
                    // Non-metric area goes through a wire diameter: to the GUI the area becomes a
                    // diameter and then a gauge, to the logic the gauge becomes a diameter and
                    // then a circular area.
                    double fDiameter = 0.0;

                    switch (eIsoConvert)
                    {
                        case eISO_CONVERT.E_CONVERT_TO_GUI:
                            fDiameter = CLogicFacade.instance.preferencesFacade.calculateDiameter(fArea);
                            fConvertedArea = CLogicFacade.instance.preferencesFacade.mmToAWG(fDiameter);
                            break;
                        case eISO_CONVERT.E_CONVERT_TO_LOGIC:
                            fDiameter = CLogicFacade.instance.preferencesFacade.AWGToMm(fArea);
                            fConvertedArea = CLogicFacade.instance.preferencesFacade.calculateCircularArea(fDiameter);
                            break;
                    }
                    break;
            }

            return fConvertedArea;
        }

        public virtual double convertTemperature(double fTemperature, eISO_CONVERT eIsoConvert)
        {
            // As with length and area, 0.0 is returned if no case matches.
            double fConvertedTemperature = 0.0;

            // This method converts a value from °C to °F (controller) or from °F to °C (logic).
            switch (m_eTemperatureUnit)
            {
                case eISO_SELECTION.E_ISO:
                    fConvertedTemperature = fTemperature;
                    break;
                case eISO_SELECTION.E_NON_ISO:
                    switch (eIsoConvert)
                    {
                        case eISO_CONVERT.E_CONVERT_TO_GUI:
                            fConvertedTemperature = CLogicFacade.instance.preferencesFacade.celciusToFarenheit(fTemperature);
                            break;
                        case eISO_CONVERT.E_CONVERT_TO_LOGIC:
                            fConvertedTemperature = CLogicFacade.instance.preferencesFacade.farenheitToCelcius(fTemperature);
                            break;
                    }
                    break;
            }

            return fConvertedTemperature;
        }

        public CDeviceNode[] listDevice(string strProduct)
        {
            // The product text is matched exactly after lowering case; any other product returns
            // null and leaves the stored port unchanged.
            if (strProduct.ToLower().CompareTo("plm+/plm series") == 0)
            {
                m_ePort = ePORT.E_USB;
            }
            else if (strProduct.ToLower().CompareTo("rs232") == 0)
            {
                m_ePort = ePORT.E_RS232;
            }
            else return null;

            // The chosen port is kept for selectDevice, so listDevice must run first or
            // selectDevice uses the closed port set by the constructor.
            return CLogicFacade.instance.preferencesFacade.listDevice(m_ePort);
        }

        public void selectDevice(CDeviceNode device)
        {
            // Device selection, saving it as the port's last device, writing the settings file and
            // the version check run in this order, and a throw stops the later steps.
            CLogicFacade.instance.preferencesFacade.selectDevice(m_ePort, device);

            // Store last selected device as last available device.
            CLogicFacade.instance.applicationSettings.setPortDevice(m_ePort, device);

            // Store PLM-settings file.
            CController.instance.formController.saveApplicationSettingsFile();

            // Check P20 software version.
            CLogicFacade.instance.measureFacade.checkP20SoftwareVersion();
        }

        /// <summary>
        /// Each unit property changes only its own conversion, so units can differ after the
        /// constructor set them all alike.
        /// </summary>
        public eISO_SELECTION temperatureUnit
        {
            get { return this.m_eTemperatureUnit; }
            set { m_eTemperatureUnit = value; }
        }

        public eISO_SELECTION lengthUnit
        {
            get { return this.m_eLengthUnit; }
            set { m_eLengthUnit = value; }
        }

        public eISO_SELECTION areaUnit
        {
            get { return this.m_eAreaUnit; }
            set { m_eAreaUnit = value; }
        }

        private void setIsoUnit()
        {
            // One metric flag sets all three units together.
            if (CLogicFacade.instance.preferencesFacade.isMetric())
            {
                this.m_eTemperatureUnit = eISO_SELECTION.E_ISO;
                this.m_eLengthUnit = eISO_SELECTION.E_ISO;
                this.m_eAreaUnit = eISO_SELECTION.E_ISO;
            }
            else
            {
                this.m_eTemperatureUnit = eISO_SELECTION.E_NON_ISO;
                this.m_eLengthUnit = eISO_SELECTION.E_NON_ISO;
                this.m_eAreaUnit = eISO_SELECTION.E_NON_ISO;
            }
        }
    }
}
