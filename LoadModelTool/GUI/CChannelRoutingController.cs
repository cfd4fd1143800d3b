/*
 * Builds a fixed list of selectable amplifier channels and passes cable routing between the GUI
 * and the logic facade. The channel list is filled once in the constructor from the current
 * amplifier's channel count, so CLogicFacade.instance.currentAmplifier must be set before this
 * controller is created. Bands, cables and routed connections are read from the facade on every
 * call.
 */
using System;
using System.Collections.Generic;

namespace LoadModelTool.GUI
{
    public class CChannelRoutingController
    {
        //
        // Attributes
        //
        private IList<CChannel_X> m_iChannel;
        
        //
        // Operations
        //
        public CChannelRoutingController()
        {
            // With a channel count of zero the list stays empty.
            this.m_iChannel = new List<CChannel_X>();
            
            //Creates the channels to be displayed in cable selection bars
            for (int i = 0; i < CLogicFacade.instance.currentAmplifier.channelCount; i++)
            {
                // Channel labels start at 1: channel index 0 is shown as "1", index 9 as "10".
                this.m_iChannel.Add(new CChannel_X(Convert.ToString(i + 1), Convert.ToUInt16(i)));
            }
        }
        
        public virtual IList<CChannel_X> getChannels()
        {
            return this.m_iChannel;
        }

        public virtual IList<CBand> getBands()
        {
            return CLogicFacade.instance.model.bands;
        }

        public virtual IList<CCable> getCables()
        {
            return CLogicFacade.instance.model.cables; 
        }

        public virtual void routeChannels(IList<CConnection> iConnection)
        {
            CLogicFacade.instance.cableBandFacade.cableRouting(iConnection);
        }

        public virtual IList<CConnection> getRoutedChannels()
        {
            return CLogicFacade.instance.cableBandFacade.getRoutedChannels();
        }

}

}
