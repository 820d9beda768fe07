// Stand-in for the logging program's audio gain helper: keeps one front panel's AF gain and headphone mono choice (no sound device here).
using System;

namespace AudioHelper
{
    public class AFgainConsolidator
    {
        /// <summary>
        /// 0 to 100.
        /// </summary>
        public int Gain { get; private set; }
        public int Mono { get; private set; }

        /// <summary>
        /// The gain is the encoder's center plus its count, kept within 0 to 100.
        /// </summary>
        public void UpdateGain(short count, uint center)
        {
            Gain = Math.Max(0, Math.Min(100, (int)center + count));
        }

        public void SetMono(int ifMono)
        {
            Mono = ifMono;
        }
    }
}
