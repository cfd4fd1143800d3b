// Stand-in for the amplifier driver CP20Com and the amplifier behind it, which can't be had.
// It simulates the amplifier in memory: parameter words by address (ints and floats share the
// same 32 bits), the version registers the version check reads, and the operation register that
// runs an impedance measurement (a simple speaker model per channel with slight noise), the DC
// resistance measurement, and a temperature run whose coil resistance rises over time.
using System;
using System.Collections.Generic;

namespace LoadModelTool
{
    public static class CP20Com
    {
        private const uint C_OPERATION = 393216;
        private const uint C_RETURN_CODE = 393221;
        private const uint C_RDC0 = 263680;
        private const uint C_IMPEDANCE = 263684;
        private const uint C_TEMPERATURE = 264868;
        private const int C_CHANNELS = 4;
        private const int C_BINS = 148;

        // Per channel: DC resistance, voice-coil inductance (H), resonance (Hz), resonance peak (ohm), Q
        private static readonly double[,] s_speaker = {
            { 5.6, 1.0e-3, 45, 25, 3 }, { 6.0, 0.3e-3, 150, 15, 2 },
            { 4.8, 0.05e-3, 900, 6, 1.5 }, { 7.2, 0.5e-3, 70, 20, 2.5 } };

        private static readonly object s_lock = new object();
        private static readonly Dictionary<uint, uint> s_memory = new Dictionary<uint, uint>();
        private static readonly Random s_random = new Random();
        private static bool s_bPortOpen;
        private static bool s_bDeviceOpen;
        private static DateTime? s_temperatureStart;
        private static uint s_unTemperatureCounter;

        static CP20Com()
        {
            s_memory[0] = 2;        // device info format
            s_memory[4] = 33;       // software id
            s_memory[5] = 1;        // version 1.4.2b3
            s_memory[6] = 4;
            s_memory[7] = 2;
            s_memory[8] = 'b';
            s_memory[9] = 3;
            s_memory[13] = 4;       // load monitor model format
            s_memory[14] = 1234567; // serial number
        }

        public static CDeviceNode[] listDevice(ePORT port)
        {
            if (port == ePORT.E_CLOSED)
            {
                return new CDeviceNode[0];
            }
            return new CDeviceNode[] { new CDeviceNode(port, 1u, 0u, 0, "simulated amplifier") };
        }

        public static void openPort(ePORT port)
        {
            lock (s_lock)
            {
                if (port == ePORT.E_CLOSED)
                {
                    throw new CCommunicationException(eFAULT.E_PORT_CLOSED);
                }
                s_bPortOpen = true;
            }
        }

        public static void openDevice(CDeviceNode node)
        {
            lock (s_lock)
            {
                if (!s_bPortOpen || node == null)
                {
                    throw new CCommunicationException(eFAULT.E_PORT_CLOSED);
                }
                s_bDeviceOpen = true;
            }
        }

        public static void closeDevice()
        {
            lock (s_lock)
            {
                s_bDeviceOpen = false;
            }
        }

        public static void closePort()
        {
            lock (s_lock)
            {
                s_bDeviceOpen = false;
                s_bPortOpen = false;
            }
        }

        public static void doTransaction(CCmdParamWrite cmd)
        {
            lock (s_lock)
            {
                checkOpen();
                // A command may carry both lists; the ints win when present.
                if (cmd.parameterListInt.Count > 0)
                {
                    for (int i = 0; i < cmd.parameterListInt.Count; i++)
                    {
                        s_memory[cmd.startAddress + (uint)i] = cmd.parameterListInt[i];
                    }
                }
                else
                {
                    for (int i = 0; i < cmd.parameterListFloat.Count; i++)
                    {
                        setFloat(cmd.startAddress + (uint)i, cmd.parameterListFloat[i]);
                    }
                }
                if (cmd.startAddress == C_OPERATION)
                {
                    runOperation(getWord(C_OPERATION));
                }
                cmd.response = new CCmdParamWriteResponse();
                cmd.response.startAddress = cmd.startAddress;
                cmd.response.returnCode = ePARAMETER_ERROR.E_OK;
            }
        }

        public static void doTransaction(CCmdParamRead cmd)
        {
            lock (s_lock)
            {
                checkOpen();
                if (s_temperatureStart.HasValue && cmd.startAddress == C_TEMPERATURE)
                {
                    updateTemperature();
                }
                CCmdParamReadResponse response = new CCmdParamReadResponse();
                response.startAddress = cmd.startAddress;
                response.returnCode = ePARAMETER_ERROR.E_OK;
                for (uint i = 0; i < cmd.parameterCount; i++)
                {
                    uint unWord = getWord(cmd.startAddress + i);
                    response.parameterListInt.Add(unWord);
                    response.parameterListFloat.Add(BitConverter.ToSingle(BitConverter.GetBytes(unWord), 0));
                }
                cmd.response = response;
            }
        }

        private static void checkOpen()
        {
            if (!s_bPortOpen || !s_bDeviceOpen)
            {
                throw new CCommunicationException(eFAULT.E_PORT_CLOSED);
            }
        }

        private static uint getWord(uint unAddress)
        {
            uint unWord;
            return s_memory.TryGetValue(unAddress, out unWord) ? unWord : 0u;
        }

        private static void setFloat(uint unAddress, double fValue)
        {
            s_memory[unAddress] = BitConverter.ToUInt32(BitConverter.GetBytes((float)fValue), 0);
        }

        private static double noise()
        {
            return 1.0 + (s_random.NextDouble() - 0.5) * 0.002;
        }

        private static void runOperation(uint unOperation)
        {
            switch (unOperation)
            {
                case 2: // Rdc0
                    for (uint c = 0; c < C_CHANNELS; c++)
                    {
                        setFloat(C_RDC0 + c, s_speaker[c, 0] * noise());
                    }
                    s_memory[C_RETURN_CODE] = 1;
                    break;
                case 3: // impedance
                    for (uint c = 0; c < C_CHANNELS; c++)
                    {
                        for (uint i = 0; i < C_BINS; i++)
                        {
                            double f = CFrequencyTable.binToFrequency(i);
                            double fs = s_speaker[c, 2];
                            double x = s_speaker[c, 4] * (f / fs - fs / f);
                            double d = 1 + x * x;
                            setFloat(C_IMPEDANCE + 296 * c + i, (s_speaker[c, 0] + s_speaker[c, 3] / d) * noise());
                            setFloat(C_IMPEDANCE + 296 * c + C_BINS + i, (2 * Math.PI * f * s_speaker[c, 1] - s_speaker[c, 3] * x / d) * noise());
                        }
                    }
                    s_memory[C_RETURN_CODE] = 1;
                    break;
                case 4: // temperature
                    s_temperatureStart = DateTime.Now;
                    s_unTemperatureCounter = 0;
                    s_memory[C_RETURN_CODE] = 0;
                    break;
                default: // stop
                    s_temperatureStart = null;
                    s_memory[C_RETURN_CODE] = 0;
                    break;
            }
        }

        // The coil warms towards 60 °C above ambient with a time constant of 30 s.
        private static void updateTemperature()
        {
            double t = (DateTime.Now - s_temperatureStart.Value).TotalSeconds;
            double fRise = 60 * (1 - Math.Exp(-t / 30));
            s_unTemperatureCounter++;
            for (uint c = 0; c < C_CHANNELS; c++)
            {
                double fResistance = s_speaker[c, 0] * (1 + 0.0039 * fRise);
                s_memory[C_TEMPERATURE + 4 * c] = s_unTemperatureCounter;
                setFloat(C_TEMPERATURE + 4 * c + 1, 10.0);
                setFloat(C_TEMPERATURE + 4 * c + 2, 10.0 / fResistance);
                setFloat(C_TEMPERATURE + 4 * c + 3, fResistance);
            }
        }
    }
}
