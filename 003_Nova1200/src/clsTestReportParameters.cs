namespace Nova1200 {
    /// <summary>
    /// Class that holds the test and file name needed to generate a test report.
    /// </summary>
    /// <remarks></remarks>
    public class clsTestReportParameters
    {

        /// <summary>The test in XML format.</summary>
        /// <remarks></remarks>
        public clsTest test;

        /// <summary>The path and filename to the report to generate.</summary>
        /// <remarks></remarks>
        public string filename;

        /// <summary>
        /// The constructor always overwrites this default.
        /// </summary>
        public eCurveType testType = eCurveType.ActiveTest;

        /// <summary>
        /// Constructor to create a test report object with the required fields.
        /// </summary>
        /// <param name="pTest"></param>
        /// <param name="pFileName"></param>
        /// <remarks></remarks>
        public clsTestReportParameters(clsTest pTest, string pFileName, eCurveType pTestType)
        {
            // Keeps a reference to the caller's test, not a copy. Changes made to the test later
            // show up in the report.
            test = pTest;
            filename = pFileName;
            this.testType = pTestType;
        }
    }
}
