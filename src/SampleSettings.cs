/*
 * Holds the parameters for one sampling run as plain settable properties: count, length range and
 * length type, overlap and spacing, azimuth mode and range, declination, labelling, data view and
 * join options, and layout. The constructor records which Settings.Type the instance belongs to.
 */
using System;
using System.Web;
using System.Xml.Serialization;

namespace TELLAVEL.Tools.RandomSampleGenerator
{
    [Serializable]
    public class SampleSettings
    {
        /// <summary>
        /// Each member has a fixed int value, so a stored number maps to the same member even if
        /// the members are reordered.
        /// </summary>
        public enum enumLengthType : int { Measured = 0, EdgeToEdge = 1 }
        public enum enumOrientationType : int { AllSame = 0, AllRandom = 1, AllSameRandom = 2 }
        public enum enumDataViewAdd : int { AutoAdd = 0, NeverAdd = 1, Prompt = 2 }
        public enum enumLayoutType : int { Random = 0, Parallel = 1, Fishnet = 2, Regular = 3 }

        public int number { get; set; }

        public double minlength { get; set; }
        public double maxlength { get; set; }
        public bool overlap { get; set; }
        public double spacing { get; set; }
        public double edgespacing { get; set; }

        public enumOrientationType azimuthtype { get; set; }

        public double minazimuth { get; set; }
        public double maxazimuth { get; set; }
        public double magneticdeclination { get; set; }
        public bool labelling { get; set; }
        public enumDataViewAdd addtodataview { get; set; }
        public bool spatialjoin { get; set; }

        public enumLayoutType layouttype { get; set; }
        public enumLengthType lengthtype { get; set; }
        public Settings.Type type { get; set; }


        /// <summary>
        /// Only type is set here, so every other property starts at its default: zero, false, or
        /// the zero-valued enum member.
        /// </summary>
        public SampleSettings(Settings.Type SettingType)
        {
            type = SettingType;
        }
    }
}
