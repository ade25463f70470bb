using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace Nova1200 {
    /// <summary>
    /// Class that stores the number of tests performed.
    /// </summary>
    /// <remarks></remarks>
    public class clsTestsPerformed
    {
        #region Class variables

        // Class variables.
        private ulong _TestsPerformed = 0;

        #endregion


        #region Properties

        /// <summary>
        /// Unsigned 64-bit, so the count cannot go negative.
        /// </summary>
        public UInt64 TestsPerformed
        {
            get { return this._TestsPerformed; }
            set { this._TestsPerformed = value; }
        }
        #endregion

        public bool SaveTestsPerformed(string pFilePath)
        {
            // Serialize and save the file.
            // There can also be issues caused by leaving a file reference open after an error, requiring a reboot.  Attempt to close it (avoid
            // trying to open another reference to the file) if there's an error.
            string fileName = pFilePath + "\\TestsPerformed.xml";
            try
            {
                // The file name is fixed, so every folder holds a single counter. The root
                // "Nova1200" must match the one in LoadTestsPerformed.
                using (TextWriter testWriter = new StreamWriter(fileName)) {

                    XmlSerializer serializer = new XmlSerializer(typeof(clsTestsPerformed), new XmlRootAttribute("Nova1200"));
                    serializer.Serialize(testWriter, this);

                }
            } catch (Exception) {
                return false;
            }

            return true;

        }

        public static clsTestsPerformed LoadTestsPerformed(string pFilePath)
        {

            try
            {
                string fileName = pFilePath + "\\TestsPerformed.xml";

                // The first load in a new folder writes a counter file starting at zero. Later
                // loads then find the file.
                if (File.Exists(fileName))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(clsTestsPerformed), new XmlRootAttribute("Nova1200"));

                    using (TextReader testReader = new StreamReader(fileName))
                    {
                        return (clsTestsPerformed)serializer.Deserialize(testReader);
                    }

                }
                else
                {
                    // Create the file so that the test count is starting at 0, and the file exists.
                    clsTestsPerformed testsPerformed = new clsTestsPerformed();
                    using (TextWriter testWriter = new StreamWriter(fileName))
                    {

                        XmlSerializer serializer = new XmlSerializer(typeof(clsTestsPerformed), new XmlRootAttribute("Nova1200"));
                        serializer.Serialize(testWriter, testsPerformed);

                    }

                    return testsPerformed;

                }
            } catch (Exception x) {
                // Any error while reading or creating the file is passed on to the caller.
                throw x;
            }

        }

    }
}
