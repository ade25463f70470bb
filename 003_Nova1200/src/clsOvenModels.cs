/*
 * Keeps the list of oven models and stores it as OvenModels.xml in a given folder. LoadOvenModels
 * reads that file if it exists. Otherwise it builds the three base models, writes them to the file
 * and returns them, so later loads read the file. SaveOvens writes the same format with the same
 * root name. GetOvenModel looks up a loaded model by its Model name.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Nova1200
{
    public class clsOvenModels
    {
        /// <summary>
        /// Serialized with the list, so the file records the version that wrote it. On load, the
        /// value from the file replaces the current version.
        /// </summary>
        public string ProgramVersion = System.Windows.Forms.Application.ProductVersion;
        [XmlArray(ElementName = "OvenModels"), XmlArrayItem(ElementName = "OvenModel")]
        public List<clsOvenModel> OvenModels = new List<clsOvenModel>();
        public clsOvenModels() { }

        /// <summary>
        /// Overwrites any existing file. It returns true whenever it completes, and I/O or
        /// serialization errors reach the caller as exceptions.
        /// </summary>
        public Boolean SaveOvens(string pFilePath)
        {
            string sFileName;

            // pFilePath is the folder, as for LoadOvenModels, which reads this file.
            sFileName = pFilePath + "\\OvenModels.xml";

            using (TextWriter tw = new StreamWriter(sFileName))
            {
                XmlSerializer ser = new XmlSerializer(typeof(clsOvenModels), new XmlRootAttribute("OvenModels"));
                ser.Serialize(tw, this);
            }
            return true;
        }
        public static clsOvenModels LoadOvenModels(string pFilePath)
        {
            clsOvenModels ovenModels;
            string sFileName;

            XmlSerializer ser;
            try
            {
                sFileName = pFilePath + "\\OvenModels.xml";
                // A missing file is not an error: the defaults are created and saved in its place,
                // which needs write access to the folder.
                if (File.Exists(sFileName))
                {
                    ser = new XmlSerializer(typeof(clsOvenModels), new XmlRootAttribute("OvenModels"));
                    using (TextReader tr = new StreamReader(sFileName))
                    {
                        ovenModels = (clsOvenModels)ser.Deserialize(tr);
                    }

                }
                else
                {
                    ovenModels = new clsOvenModels();
                    clsOvenModel oven01 = new clsOvenModel();
                    oven01.SetBaseOven01Model();
                    ovenModels.OvenModels.Add(oven01);
                    clsOvenModel oven02 = new clsOvenModel();
                    oven02.SetBaseOven02Model();
                    ovenModels.OvenModels.Add(oven02);
                    clsOvenModel oven03 = new clsOvenModel();
                    oven03.SetBaseOven03Model();
                    ovenModels.OvenModels.Add(oven03);
                    using (TextWriter tw = new StreamWriter(sFileName))
                    {
                        ser = new XmlSerializer(typeof(clsOvenModels), new XmlRootAttribute("OvenModels"));
                        ser.Serialize(tw, ovenModels);
                    }
                }
                return ovenModels;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public clsOvenModel GetOvenModel(string pOvenModel)
        {
            foreach(clsOvenModel oven in OvenModels)
            {
                // The match uses ordinal, case-sensitive string equality. The first matching model
                // is returned, and null is returned when none matches.
                if (oven.Model == pOvenModel)
                    return oven;
            }
            return null;

        }
    
    }
}
