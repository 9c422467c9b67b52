/*
 * Shared base for the sample generators: holds the settings and map a run reads, and one static
 * random source that every generator draws from.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using TELLAVEL.Tools.RandomSampleGenerator.Internal;

namespace TELLAVEL.Tools.RandomSampleGenerator.Classes
{
    public abstract class Generator
    {
        private static Random random = new Random();

        #region Public Properties

        public Settings Settings { internal get; set; }

        public IMap Map { internal get; set; }

        #endregion Public Properties

        #region Destructor

        ~Generator()
        {
        }

        #endregion Destructor

        #region Internal Methods

        internal static double RandomNumber(double min, double max)
        {
            // Maps a draw in [0, 1) onto [min, max); e.g. min 10, max 30 and a draw of 0.25 give
            // 20 * 0.25 + 10 = 15.
            return (max - min) * rnd() + min;
        }

        #endregion Internal Methods

        #region Private Methods

        private static double rnd()
        {
            return random.NextDouble();
        }

        #endregion Private Methods
    }
}
