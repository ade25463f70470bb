/*
 * Holds one bridge calibration record: who ran it, when, comments, the rated and read values for a
 * low and a high reference block, and the resulting offset and gain. The numeric values carry
 * XmlAttribute, so XmlSerializer writes them as attributes of the record's element, while the text
 * and date properties become child elements.
 */
using System;
using System.Xml.Serialization;

namespace Nova1200
{
    public class clsCalibrationBridge
    {
        //Private instance variables
        private string _Examination = "None";
        /// <summary>
        /// Defaults to the moment the object is created, so a record read from XML without a
        /// Completed element keeps its load time.
        /// </summary>
        private DateTime _Completed = DateTime.Now;
        private string _Comments;
        private string _Technician;
        /// <summary>
        /// Each rating starts equal to its internal reading, 0.1 and 0.5, and Offset 0 with Gain 1
        /// match the identity defaults of clsBridgeSettings.
        /// </summary>
        private decimal _LowBlockRating = 0.1m;
        private decimal _LowBlockReadingInternal = 0.1m;
        private decimal _HighBlockRating = 0.5m;
        private decimal _HighBlockReadingInternal = 0.5m;
        private decimal _Offset;
        private decimal _Gain = 1;

        //Public member variables
        public string Examination
        {
            get { return _Examination; }
            set { _Examination = value; }

        }
        public DateTime Completed
        {
            get { return _Completed; }
            set { _Completed = value; }
        }
        public string Comments
        {
            get { return _Comments; }
            set { _Comments = value; }
        }
        public string Technician
        {
            get { return _Technician; }
            set { _Technician = value; }
        }
        [XmlAttribute("LowBlockRating")]
        public decimal LowBlockRating
        {
            get { return _LowBlockRating; }
            set { _LowBlockRating = value; }
        }
        [XmlAttribute("LowBlockReadingInternal")]
        public decimal LowBlockReadingInternal
        {
            get { return _LowBlockReadingInternal; }
            set { _LowBlockReadingInternal = value; }
        }
        [XmlAttribute("HighBlockRating")]
        public decimal HighBlockRating
        {
            get { return _HighBlockRating; }
            set { _HighBlockRating = value; }
        }
        [XmlAttribute("HighBlockReadingInternal")]
        public decimal HighBlockReadingInternal
        {
            get { return _HighBlockReadingInternal; }
            set { _HighBlockReadingInternal = value; }
        }
        [XmlAttribute("Offset")]
        public decimal Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }
        [XmlAttribute("Gain")]
        public decimal Gain
        {
            get { return _Gain; }
            set { _Gain = value; }
        }
    }
}
