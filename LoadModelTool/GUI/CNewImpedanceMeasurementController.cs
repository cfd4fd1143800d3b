/*
 * Prepares the channel routing table for a new impedance measurement and writes the user's choices
 * back. getChannelRouting turns the facade's routed connections into table rows, pairing each with
 * the channel object at that index and with the band's speaker count and measure flag.
 * setChannelRouting reverses this, copying those two values back onto each band and routing only
 * rows whose channel is a real channel.
 */
using System;
using System.Collections.Generic;

namespace LoadModelTool.GUI
{
    public class CNewImpedanceMeasurementController
    {
        //
        // Attributes
        //
        private IList<CChannel_X> m_iChannels;

        //
        // Operations
        //
        public CNewImpedanceMeasurementController()
        {
            //Creates the channels to be displayed
            m_iChannels = new List<CChannel_X>();
            for (int i = 0; i < CLogicFacade.instance.currentAmplifier.channelCount; i++)
            {
                // Uses the same one-based labels as the routing controller, fixed at the channel
                // count when this controller is built.
                m_iChannels.Add(new CChannel_X(Convert.ToString(i + 1),Convert.ToUInt16(i)));
            }
        }
        
        public virtual IList<CCable> getCableList()
        {
            return CLogicFacade.instance.model.cables;
        }
        
        public virtual IList<CBand> getBandList()
        {
            return CLogicFacade.instance.model.bands;
        }

        public virtual IList<CChannel_X> getChannels()
        {
            return m_iChannels;
        }

        public virtual IList<CChannelRoutingImpedanceMeasurement> getChannelRouting()
        {
            IList<CChannelRoutingImpedanceMeasurement> iChannelRouting = new List<CChannelRoutingImpedanceMeasurement>();

            IList<CConnection> iConnections = CLogicFacade.instance.cableBandFacade.getRoutedChannels();

            foreach (CConnection crChannelRouting in iConnections)
            {
                CBand routedBandChannelRouting = crChannelRouting.band;
                // The connection's channel number is used as an index into m_iChannels, so it must
                // be below the channel count read at construction.
                iChannelRouting.Add(new CChannelRoutingImpedanceMeasurement(routedBandChannelRouting, crChannelRouting.cable, m_iChannels[(int)crChannelRouting.channel], routedBandChannelRouting.numberOfSpeakersInParallel, routedBandChannelRouting.doMeasure));                
            }

            return iChannelRouting;
        }

        public virtual void setChannelRouting(IList<CChannelRoutingImpedanceMeasurement> iChannelRouting)
        {
            IList<CConnection> iConnection = new List<CConnection>();
            
            //Liste ist in der richtigen Reihenfolge
            foreach (CChannelRoutingImpedanceMeasurement crChannelRouting in iChannelRouting)
            {
                // Rows without a real channel are left out of the routing, and their band settings
                // are not written.
                if (crChannelRouting.channel.isChannel)
                {
                    crChannelRouting.band.numberOfSpeakersInParallel = crChannelRouting.numberOfSpeakersInParallel;
                    crChannelRouting.band.doMeasure = crChannelRouting.measure;
                    iConnection.Add(new CConnection(crChannelRouting.band, crChannelRouting.cable, crChannelRouting.channel.channel));
                }
            }
            CLogicFacade.instance.cableBandFacade.cableRouting(iConnection);
        }
    }
}
