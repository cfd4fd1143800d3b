/*
 * Gives the facts a shared setup: create builds input records, hands them to newModel and routes
 * them, measure runs impedance measurements on all groups, and readWord and writeWord send
 * one-parameter commands straight through CP20Com. Everything works on the singleton
 * CLogicFacade.instance and the static CP20Com, so each call changes state that every fact sees;
 * the assembly attribute below turns off parallel runs so facts cannot interleave on it.
 */
using System.Collections.Generic;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LoadModelTool.Tests
{
    /// <summary>
    /// Builds the model the jobs work on through the program's own facades: a new model with two
    /// bands and one cable, every band routed to the cable on channels 0 and 1, and the simulated
    /// amplifier chosen as the device.
    /// </summary>
    internal static class TestModel
    {
        public static CModel create()
        {
            // Input records come from DataContainer, and newModel turns them into the live CModel
            // read back from the facade, so the returned model is not the object built here.
            DataContainer.CModel model = new DataContainer.CModel("Maker", "Speaker", "HOST");
            // LF spans 40 to 900 with sensitivity 98 and power 800, HF 900 to 18000 with 108 and
            // 100, both at impedance 8; RuleTests relies on HF having the higher high frequency.
            model.bandList.Add(band("LF", 40, 900, 98, 8, 800));
            model.bandList.Add(band("HF", 900, 18000, 108, 8, 100));
            DataContainer.CCable cable = new DataContainer.CCable();
            cable.name = "Cable";
            cable.length = 10;
            cable.area = 2.5;
            cable.resistivity = 1.72e-8;
            cable.contactResistance = 0.01;
            model.cableList.Add(cable);
            CLogicFacade.instance.cableBandFacade.newModel(model);

            CModel theModel = CLogicFacade.instance.model;
            List<CConnection> routing = new List<CConnection>();
            // Band c goes to cable 0 on channel c, so band 0 is on channel 0 and band 1 on channel
            // 1.
            for (ushort c = 0; c < theModel.bands.Count; c++)
            {
                routing.Add(new CConnection(theModel.bands[c], theModel.cables[0], c));
            }
            CLogicFacade.instance.cableBandFacade.cableRouting(routing);
            // Selects the first USB device so facts can measure straight after create.
            selectDevice();
            return theModel;
        }

        public static void selectDevice()
        {
            // Takes the first USB device listed, so at least one must be present or the indexing
            // throws.
            CDeviceNode node = CLogicFacade.instance.preferencesFacade.listDevice(ePORT.E_USB)[0];
            CLogicFacade.instance.applicationSettings.setPortDevice(ePORT.E_USB, node);
        }

        public static void measure(int nTimes)
        {
            for (int i = 0; i < nTimes; i++)
            {
                // Each run gets its own serial number, SN0, SN1 and so on; the other arguments are
                // the same every time.
                CLogicFacade.instance.measureFacade.impedanceMeasureFacade.doImpedanceMeasurement(
                    eGROUP.E_ALL_MEASUREMENTS, 22, "user", "SN" + i, "comment", "1.0", true, false);
            }
        }

        public static uint readWord(uint unAddress, out float fValue)
        {
            // Reads exactly one parameter from the start address.
            CCmdParamRead cmd = new CCmdParamRead();
            cmd.startAddress = unAddress;
            cmd.parameterCount = 1;
            // Opens port and device for this single transaction and closes them in reverse order
            // in finally, so a failing transaction does not leave the port open for the next fact.
            CP20Com.openPort(ePORT.E_USB);
            CP20Com.openDevice(new CDeviceNode());
            try
            {
                CP20Com.doTransaction(cmd);
            }
            finally
            {
                CP20Com.closeDevice();
                CP20Com.closePort();
            }
            // Both views of the first parameter come from the same response; the float goes out
            // through fValue and the integer is returned.
            fValue = cmd.response.parameterListFloat[0];
            return cmd.response.parameterListInt[0];
        }

        public static void writeWord(uint unAddress, uint unValue)
        {
            // Writes one integer to the address, with the same open, transact and close pattern as
            // readWord.
            CCmdParamWrite cmd = new CCmdParamWrite();
            cmd.startAddress = unAddress;
            cmd.parameterListInt.Add(unValue);
            CP20Com.openPort(ePORT.E_USB);
            CP20Com.openDevice(new CDeviceNode());
            try
            {
                CP20Com.doTransaction(cmd);
            }
            finally
            {
                CP20Com.closeDevice();
                CP20Com.closePort();
            }
        }

        /// <summary>
        /// Fills only name, frequencies, sensitivity, impedance and AES power; other band fields
        /// keep their defaults.
        /// </summary>
        private static DataContainer.CBand band(string strName, int nLow, int nHigh, int nSensitivity, double fImpedance, int nPower)
        {
            DataContainer.CBand band = new DataContainer.CBand();
            band.name = strName;
            band.lowFrequency = nLow;
            band.highFrequency = nHigh;
            band.sensitivity = nSensitivity;
            band.impedance = fImpedance;
            band.powerAES = nPower;
            return band;
        }
    }
}
