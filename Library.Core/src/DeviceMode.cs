/*
 * Keeps one shared record of the measurement mode of four channels, CH1 to CH4, as small integer
 * codes. The single object is built on the first read of Instance; its constructor sets every
 * channel to NONE and calls SubscribeFor with three response ids. Callback then updates the fields
 * according to the response id: a channel list resets all four and gives each listed channel a
 * default mode, a single-mode response changes one channel, and a device-mode response overwrites
 * all four. Callers read CH1 to CH4 directly.
 */
using System;

namespace Library.Core
{
    public class DeviceMode : ISubscriber
    {
        /// <summary>
        /// Mode codes stored in CH1 to CH4. They have the same values as the constants in
        /// DeviceModeResponseData, which lets the GET_DEVMODE branch copy that object's fields
        /// unchanged.
        /// </summary>
        public const int NONE = 0x00;
        public const int PH = 0x01;
        public const int MV = 0x02;
        public const int ION = 0x03;
        public const int DO = 0x04;
        public const int BOD = 0x05;
        public const int OUR = 0x06;
        public const int SOUR = 0x07;
        public const int CONDUCTIVITY = 0x08;
        public const int RESISTIVITY = 0x09;
        public const int TDS = 0x0A;
        public const int SALINITY = 0x0B;
        public const int MAX_MODE = 0x0C;

        #region "Singleton"

        private static DeviceMode singletonObject;

        private DeviceMode()
        {
            // Initialize this to NONE
            CH1 = CH2 = CH3 = CH4 = NONE;

            // From server.
            SubscribeFor((int)Configuration.GET_CHANNEL);
            SubscribeFor((int)Configuration.GET_MODE);
            SubscribeFor((int)Configuration.GET_DEVMODE);
        }

        public static DeviceMode Instance
        {
            get
            {
                // The object is built on the first read and reused afterwards, so the
                // subscriptions in the constructor are set up by that first read.
                if (singletonObject == null)
                {
                    singletonObject = new DeviceMode();
                }

                return singletonObject;
            }
        }
        #endregion

        /// <summary>
        /// Branches on respId and casts responseData to the type that id carries; an object of
        /// another type makes the cast throw InvalidCastException. Any other id changes nothing.
        /// </summary>
        public override void Callback(int respId, IResponseData responseData)
        {
            if (respId == (int)Configuration.GET_CHANNEL)
            {
                ChannelResponseData response = (ChannelResponseData)responseData;

                // Because all four channels are reset first, a channel missing from the list ends
                // as NONE. Example: channels {1, 3} give CH1 = PH, CH2 = NONE, CH3 = DO, CH4 =
                // NONE.
                int noChannels = response.m_noChannel;
                int[] channelNo = response.m_nChannels;

                // Initialize the modes.
                CH1 = CH2 = CH3 = CH4 = NONE;

                for (int i = 0; i < noChannels; i++)
                {
                    int n = channelNo[i];
                    switch (n)
                    {
                        case 1:
                            {
                                // After the reset this test fails only when a channel number
                                // repeats, and the value it would write is then the same, so a
                                // duplicate changes nothing.
                                if (CH1 == NONE)
                                {
                                    CH1 = PH;
                                }
                            }
                            break;
                        case 2:
                            {
                                if (CH2 == NONE)
                                {
                                    CH2 = PH;
                                }
                            }
                            break;
                        case 3:
                            {
                                if (CH3 == NONE)
                                {
                                    CH3 = DO;
                                }
                            }
                            break;
                        case 4:
                            {
                                if (CH4 == NONE)
                                {
                                    CH4 = CONDUCTIVITY;
                                }
                            }
                            break;
                        // Channel numbers outside 1 to 4 are ignored.
                        default:
                            break;
                    }
                }
            }
            else if (respId == (int)Configuration.GET_MODE)
            {
                // The parameter is compared case-sensitively with CompareTo, so PH matches but pH
                // does not. A name that is not recognised, or that does not belong to the
                // channel's group, leaves that channel's previous mode in place.
                ModeResponseData response = (ModeResponseData)responseData;
                string strParameter = response.m_strParameter;
                int n = response.m_nChannel;
                // Each channel accepts only its own group: 1 and 2 take PH, MV or ION; 3 takes DO,
                // BOD, OUR or SOUR; 4 takes COND, RESISTIVITY, TDS or SALINITY.
                switch (n)
                {
                    case 1:
                        {
                            if (strParameter.CompareTo("PH") == 0)
                            {
                                CH1 = PH;
                            }
                            else if (strParameter.CompareTo("MV") == 0)
                            {
                                CH1 = MV;
                            }
                            else if (strParameter.CompareTo("ION") == 0)
                            {
                                CH1 = ION;
                            }
                        }
                        break;
                    case 2:
                        {
                            if (strParameter.CompareTo("PH") == 0)
                            {
                                CH2 = PH;
                            }
                            else if (strParameter.CompareTo("MV") == 0)
                            {
                                CH2 = MV;
                            }
                            else if (strParameter.CompareTo("ION") == 0)
                            {
                                CH2 = ION;
                            }
                        }
                        break;
                    case 3:
                        {
                            if (strParameter.CompareTo("DO") == 0)
                            {
                                CH3 = DO;
                            }
                            else if (strParameter.CompareTo("BOD") == 0)
                            {
                                CH3 = BOD;
                            }
                            else if (strParameter.CompareTo("OUR") == 0)
                            {
                                CH3 = OUR;
                            }
                            else if (strParameter.CompareTo("SOUR") == 0)
                            {
                                CH3 = SOUR;
                            }
                        }
                        break;
                    case 4:
                        {
                            if (strParameter.CompareTo("COND") == 0)
                            {
                                CH4 = CONDUCTIVITY;
                            }
                            else if (strParameter.CompareTo("RESISTIVITY") == 0)
                            {
                                CH4 = RESISTIVITY;
                            }
                            else if (strParameter.CompareTo("TDS") == 0)
                            {
                                CH4 = TDS;
                            }
                            else if (strParameter.CompareTo("SALINITY") == 0)
                            {
                                CH4 = SALINITY;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            else if ((int)Configuration.GET_DEVMODE == respId)
            {
                // All four fields are replaced, including channels that the response left as NONE.
                DeviceModeResponseData response = (DeviceModeResponseData)responseData;

                CH1 = response.CH1;
                CH2 = response.CH2;
                CH3 = response.CH3;
                CH4 = response.CH4;
            }
        }

        /// <summary>
        /// Public mode code for each channel, holding one of the constants above; NONE until a
        /// response sets it.
        /// </summary>
        public int CH1, CH2, CH3, CH4;
    }
}
