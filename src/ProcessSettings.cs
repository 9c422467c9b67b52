/*
 * Holds the limits on seed and transect attempts, a sample-count warning threshold, the layer to
 * sample and the names of the fields to copy from it.
 */
using System;

namespace TELLAVEL.Tools.RandomSampleGenerator
{
    using System.Collections;
    using ESRI.ArcGIS.Carto;

    [Serializable]
    public class ProcessSettings
    {
        public int maxseedstartpoints { get; set; }
        public int maxseedendpoints { get; set; }
        public int maxtransecttries { get; set; }

        public int samplecountwarningthreshold { get; set; }

        public IFeatureLayer layertoprocess { get; set; }
        public ArrayList fieldstostore { get; set; }
    }
}
