/*
 * Holds the font, style, size, colour and mask settings for sample labels as a serializable set of
 * plain properties.
 */
using System;

namespace TELLAVEL.Tools.RandomSampleGenerator
{
    [Serializable]
    public class LabelSettings
    {
        public string font { get; set; }
        public bool bold { get; set; }
        public bool italic { get; set; }
        public bool underline { get; set; }
        public int size { get; set; }
        public string colour { get; set; }

        public int masksize { get; set; }
        public string maskcolour { get; set; }
    }
}
