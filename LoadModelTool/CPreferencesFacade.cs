using System;
using System.Globalization;

namespace LoadModelTool
{
    /// <summary>
    /// Unit conversions between the logic's units (m, mm², °C) and the imperial ones (ft, wire
    /// gauge, °F), and the listing and selection of the amplifier through its driver.
    /// </summary>
    public class CPreferencesFacade
    {
        private const double C_FEET_PER_METER = 1.0 / 0.3048;

        public virtual bool isMetric()
        {
            return RegionInfo.CurrentRegion.IsMetric;
        }

        public virtual double meterToFeet(double fMeter)
        {
            return fMeter * C_FEET_PER_METER;
        }

        public virtual double feetToMeter(double fFeet)
        {
            return fFeet / C_FEET_PER_METER;
        }

        /// <summary>
        /// Diameter in mm of a round wire with the given area in mm².
        /// </summary>
        public virtual double calculateDiameter(double fArea)
        {
            return 2.0 * Math.Sqrt(fArea / Math.PI);
        }

        /// <summary>
        /// Area in mm² of a round wire with the given diameter in mm.
        /// </summary>
        public virtual double calculateCircularArea(double fDiameter)
        {
            return Math.PI * fDiameter * fDiameter / 4.0;
        }

        /// <summary>
        /// Wire gauge of a diameter in mm: gauge 36 is 0.127 mm and gauge 0000 (-3) is 11.684 mm,
        /// with 39 steps between them in a geometric series.
        /// </summary>
        public virtual double mmToAWG(double fDiameterMm)
        {
            return 36.0 - 39.0 * Math.Log(fDiameterMm / 0.127, 92.0);
        }

        public virtual double AWGToMm(double fGauge)
        {
            return 0.127 * Math.Pow(92.0, (36.0 - fGauge) / 39.0);
        }

        public virtual double celciusToFarenheit(double fCelcius)
        {
            return fCelcius * 9.0 / 5.0 + 32.0;
        }

        public virtual double farenheitToCelcius(double fFarenheit)
        {
            return (fFarenheit - 32.0) * 5.0 / 9.0;
        }

        public virtual CDeviceNode[] listDevice(ePORT ePort)
        {
            return CP20Com.listDevice(ePort);
        }

        /// <summary>
        /// Opens the chosen device once, so that a device that does not answer is reported when it
        /// is chosen.
        /// </summary>
        public virtual void selectDevice(ePORT ePort, CDeviceNode device)
        {
            try
            {
                CP20Com.openPort(ePort);
                CP20Com.openDevice(device);
            }
            finally
            {
                CP20Com.closeDevice();
                CP20Com.closePort();
            }
        }
    }
}
