/*
 * Holds the default feature class name; the constructor leaves it null.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace TELLAVEL.Tools.RandomSampleGenerator
{
    [Serializable]
    public class StorageSettings
    {
        public string defaultfeatureclassname { get; set; }

        public StorageSettings()
        {

        }
            
       
    }
}
