using System;

namespace Simulator
{
    /// <summary>
    /// Holds the configuration and last-seen state of one latch: an enable port and a latch port,
    /// each with its target value.
    /// </summary>
    public class EncoderLatch
    {
        /// <summary>
        /// Hold latch enable port.
        /// </summary>
        public LatchPortInfo EnablePort
        {
            get;
            set;
        }


        /// <summary>
        /// Hold latch enable value.
        /// </summary>
        public Boolean EnableValue
        {
            get;
            set;
        }


        /// <summary>
        /// Hold latch enable port last value.
        /// </summary>
        public Boolean EnablePortLastValue
        {
            get;
            set;
        }


        /// <summary>
        /// Hold latch port.
        /// </summary>
        public LatchPortInfo LatchPort
        {
            get;
            set;
        }


        /// <summary>
        /// Hold latch value.
        /// </summary>
        public Boolean LatchValue
        {
            get;
            set;
        }


        /// <summary>
        /// Hold latch port last value.
        /// </summary>
        public Boolean LatchPortLastValue
        {
            get;
            set;
        }


        /// <summary>
        /// Hold latch mode.
        /// </summary>
        public LatchMode LatchMode
        {
            get;
            set;
        }
    }
}
