/*
 * Builds and wires the shared model held by CLogicFacade from container data. newModel replaces
 * the model, adds every band and cable through addBand and addCable, and only then notifies the
 * model publisher. cableRouting and getRoutedChannels write and read that model's
 * channel-to-cable-to-band connections. calcualteBandVoltageOut sets each band's output voltage as
 * addBand creates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LoadModelTool
{
    public class CCableBandFacade
    {
        /// <summary>
        /// These constants feed calcualteBandVoltageOut: the value sensitivity is subtracted from,
        /// the factor applied to power and to the voltage floor, and the cap on the result.
        /// </summary>
        private static double C_fMAX_SENSITIVITY = 100;
        private static double C_fPOWER_FACTOR = 0.1;
        private static double C_fMaxLevelOut = 2.0;

        public virtual void addBand(DataContainer.CBand dataContainerBand)
        {
            CBand band = new CBand();
            band.name = dataContainerBand.name;
            band.highFrequency = dataContainerBand.highFrequency;
            band.lowFrequency = dataContainerBand.lowFrequency;
            band.sensitivity = dataContainerBand.sensitivity;
            band.bandImpedance = dataContainerBand.impedance;
            band.voltageOut = this.calcualteBandVoltageOut(Convert.ToDouble(dataContainerBand.powerAES), Convert.ToDouble(dataContainerBand.sensitivity), dataContainerBand.impedance);
            band.powerAES = dataContainerBand.powerAES;

            CLogicFacade.instance.model.addBand(band);
        }

        public virtual void addCable(DataContainer.CCable dataContainerCable)
        {
            CCable cable = new CCable(dataContainerCable.length, dataContainerCable.area, dataContainerCable.resistivity, dataContainerCable.resistance, dataContainerCable.contactResistance);
            cable.name = dataContainerCable.name;
            CLogicFacade.instance.model.cables.Add(cable);
        }

        public virtual void newModel(DataContainer.CModel dataContainerModel)
        {
            CLogicFacade.instance.model = new CModel();
            CLogicFacade.instance.model.manufacture = dataContainerModel.manufacture;
            CLogicFacade.instance.model.speakerModel = dataContainerModel.model;
            CLogicFacade.instance.model.hostText = dataContainerModel.hosttext;

            for (int i = 0; i < dataContainerModel.bandList.Count; i++ )
            {
                this.addBand(dataContainerModel.bandList[i]);
            }

            for (int i = 0; i < dataContainerModel.cableList.Count; i++)
            {
                this.addCable(dataContainerModel.cableList[i]);
            }

            CLogicFacade.instance.modelPublisher.notifyNewModel();
        }

        public virtual void cableRouting(IList<CConnection> iConnection)
        {
            // Existing connections are dropped first, so the given list replaces the whole routing
            // rather than adding to it.
            CLogicFacade.instance.model.connector.clearConnections();

            for (int i = 0; i < iConnection.Count; i++)
            {
                CLogicFacade.instance.model.connector.connect(iConnection[i].channel, iConnection[i].cable, iConnection[i].band);
            }
        }

        public virtual IList<CConnection> getRoutedChannels()
        {
            IList<CConnection> routedChannels = new List<CConnection>();
            CBand band = null;
            CCable cable = null;

            // Checks channels 0 up to the current amplifier's channel count and returns only the
            // connected ones, in channel order.
            for (UInt16 i = 0; i < CLogicFacade.instance.currentAmplifier.channelCount; i++)
            {
                if (CLogicFacade.instance.model.connector.isChannelConnected(i))
                {
                    band = CLogicFacade.instance.model.connector.getBand(i);
                    cable = CLogicFacade.instance.model.connector.getCable(i);
                    routedChannels.Add(new CConnection(band, cable, i));
                }
            }

            return routedChannels;
        }

        /// <summary>
        /// Takes the smaller of sqrt(power * 0.1 * impedance) and sqrt(impedance) * 10^((100 -
        /// sensitivity) / 20), with the second raised to at least 0.1 / sqrt(2). It then multiplies
        /// by sqrt(2) and caps the result at 2.0. Example: power 1, sensitivity 100, impedance 8
        /// gives min(0.894, 2.828) * 1.414 = 1.265.
        /// </summary>
        public virtual double calcualteBandVoltageOut(double fPower, double fSensitivity, double fImpedance)
        {
            double fPowerConverted = fPower * C_fPOWER_FACTOR;
            double fVoltageImpedance = Math.Sqrt(fImpedance);
            double fVoltagePower = Math.Sqrt(fPowerConverted * fImpedance);
            double fVoltageSensitivity = fVoltageImpedance * Math.Pow(10, (C_fMAX_SENSITIVITY - fSensitivity) / 20.0);
            double fVoltageZero = C_fPOWER_FACTOR / Math.Sqrt(2);
            double fVoltageLimited = Math.Min(fVoltagePower, Math.Max(fVoltageSensitivity, fVoltageZero)) * Math.Sqrt(2);

            return Math.Min(C_fMaxLevelOut, fVoltageLimited);
        }

    }
}
