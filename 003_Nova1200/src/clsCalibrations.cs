using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// A class to store the calibrations of the instrument
    /// </summary>
    public class clsCalibrations
    {
        /// <summary>
        /// An array of bridge calibrations
        /// </summary>
        [XmlArray("BridgeCalibrations")]
        [XmlArrayItem("BridgeCalibration")]
        public List<clsCalibrationBridge> BridgeCalibrations;
        /// <summary>
        /// An array of thermocouple calibrations
        /// </summary>
        [XmlArray("ThermocoupleCalibrations")]
        [XmlArrayItem("ThermocoupleCalibration")]
        public List<clsCalibrationThermocouple> ThermocoupleCalibrations;
        /// <summary>
        /// Is the list of bridge calibrations specified (needed for XML output)
        /// </summary>
        public bool BridgeCalibrationsSpecified {
            // XmlSerializer reads a public bool named after a member plus Specified to decide
            // whether to write that member. A null list is therefore left out of the file instead
            // of being written empty.
            get {
                if(BridgeCalibrations == null) {
                    return false;
                } else {
                    return true;
                }
            }
        }
        /// <summary>
        /// Is the list of thermocouple calibrations specified (needed for XML output)
        /// </summary>
        public bool ThermocoupleCalibrationsSpecified {
            get {
                if(ThermocoupleCalibrations == null) {
                    return false;
                } else {
                    return true;
                }
            }
        }

        /// <summary>
        /// Property to get the program version at the time the calibrations are stored
        /// </summary>
        public string ProgramVersion = Application.ProductVersion;
        /// <summary>
        /// Which bridge calibration is currently used
        /// </summary>
        public string CurrentlyUsedBridge {
            get {
                return _CurrentlyUsedBridge;
            }
            set {
                _CurrentlyUsedBridge = value;
            }
        }
        /// <summary>
        /// Has the currently used bridge been specified (needed for XML output)
        /// </summary>
        public bool CurrentlyUsedBridgeSpecified {
            // This is tied to the bridge list rather than to the name, so the current bridge is
            // written only when a bridge list exists.
            get {
                if(BridgeCalibrations == null) {
                    return false;
                } else {
                    return true;
                }
            }
        }
        /// <summary>
        /// Which thermocouple calibration is currently used
        /// </summary>
        public string CurrentlyUsedThermocouple {
            get {
                return _CurrentlyUsedThermocouple;
            }
            set {
                _CurrentlyUsedThermocouple = value;
            }
        }
        /// <summary>
        /// Has the currently used thermocouple been specified (needed for XML output)
        /// </summary>
        public bool CurrentlyUsedThermocoupleSpecified {
            // This is tied to the thermocouple list, so the current thermocouple is written only
            // when that list exists.
            get {
                if(ThermocoupleCalibrations == null) {
                    return false;
                } else {
                    return true;
                }
            }
        }

        /// <summary>
        /// Both stay cCalibrationNone until the first calibration of that kind is added, or until a
        /// loaded file supplies a value.
        /// </summary>
        private string _CurrentlyUsedBridge = Constants.cCalibrationNone;
        private string _CurrentlyUsedThermocouple = Constants.cCalibrationNone;

        /// <summary>
        /// A new calibrations object
        /// </summary>
        public clsCalibrations()
        {
        }

        /// <summary>
        /// Saves all calibrations to XML file
        /// </summary>
        /// <param name="pFilePath">Path of file to save to</param>
        /// <returns>Success</returns>
        public bool SaveCalibrations(string pFilePath)
        {
            // pFilePath is a folder and the file name is always Calibrations.xml, so a save always
            // replaces the single calibration file in that folder.
            using(TextWriter textWriter = new StreamWriter(pFilePath + "\\Calibrations.xml")) {
                // The root name Calibrations must match the one used in LoadCalibrations, or files
                // written here cannot be read back.
                XmlSerializer serializer = new XmlSerializer(typeof(clsCalibrations), new XmlRootAttribute("Calibrations"));
                serializer.Serialize(textWriter, this);
            }
            return true;
        }
        /// <summary>
        /// Loads calibrations from a file, or creates an empty file
        /// </summary>
        /// <param name="pFilePath">File to load from</param>
        /// <param name="pAutoCreate">Should a new, empty file be created if there is none?</param>
        /// <returns>The object stored in the file or created if necessary</returns>
        public static clsCalibrations LoadCalibrations(string pFilePath, bool pAutoCreate = true)
        {
            try {
                string fullPath = pFilePath + "\\Calibrations.xml";
                if(File.Exists(fullPath)) {
                    XmlSerializer serializer = new XmlSerializer(typeof(clsCalibrations), new XmlRootAttribute("Calibrations"));
                    using(TextReader textReader = new StreamReader(fullPath)) {
                        // Lists whose elements are absent from the file stay null, so callers must
                        // expect null lists as well as empty ones.
                        return (clsCalibrations)serializer.Deserialize(textReader);
                    }
                } else {
                    // With pAutoCreate false, a missing file yields null rather than an exception.
                    if(pAutoCreate) {
                        clsCalibrations calibrations = new clsCalibrations();
                        clsCalibrationBridge bridgeCalibration = new clsCalibrationBridge();
                        bridgeCalibration.Examination = Constants.cCalibrationAmpacCertification;
                        bridgeCalibration.Comments = "Added because calibration file was missing";
                        bridgeCalibration.Completed = DateTime.Now;
                        bridgeCalibration.Technician = "Internal";
                        // The examination is passed on, or AddBridgeCalibration would replace it
                        // with the list count. The entry becomes the currently used bridge.
                        calibrations.AddBridgeCalibration(bridgeCalibration, Constants.cCalibrationAmpacCertification);
                        clsCalibrationThermocouple thermocoupleCalibration = new clsCalibrationThermocouple();
                        thermocoupleCalibration.Examination = Constants.cCalibrationAmpacCertification;
                        thermocoupleCalibration.Comments = "Added because calibration file was missing";
                        thermocoupleCalibration.Completed = DateTime.Now;
                        thermocoupleCalibration.Technician = "Internal";
                        // As for the bridge, this entry keeps the certification examination and
                        // becomes the currently used thermocouple.
                        calibrations.AddThermocoupleCalibration(thermocoupleCalibration, Constants.cCalibrationAmpacCertification);
                        // The factory file is written at once, so the next load reads it instead
                        // of creating the defaults again with a new completion time.
                        using(TextWriter textWriter = new StreamWriter(fullPath)) {
                            XmlSerializer serializer = new XmlSerializer(typeof(clsCalibrations), new XmlRootAttribute("Calibrations"));
                            serializer.Serialize(textWriter, calibrations);
                        }
                        return calibrations;
                    } else {
                        return null;
                    }
                }
            } catch(Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the specified bridge calibration
        /// </summary>
        public clsCalibrationBridge GetBridgeCalibration(string pCalibration)
        {
            if(BridgeCalibrations != null) {
                string wantedString = pCalibration;
                // The cCalibrationCurrent name is resolved to the currently used bridge before
                // searching, so callers can ask for the active calibration without knowing its
                // examination.
                if(pCalibration == Constants.cCalibrationCurrent) {
                    wantedString = CurrentlyUsedBridge;
                }
                foreach(clsCalibrationBridge calibration in BridgeCalibrations) {
                    // The search is exact and case-sensitive, and the first match wins. A later
                    // entry with the same examination is never returned.
                    if(calibration.Examination == wantedString) {
                        return calibration;
                    }
                }
            }
            // Null covers both a null list and a name with no match.
            return null;
        }
        /// <summary>
        /// Returns the specified thermocouple calibration
        /// </summary>
        public clsCalibrationThermocouple GetThermocoupleCalibration(string pCalibration)
        {
            if(ThermocoupleCalibrations != null) {
                string wantedString = pCalibration;
                if(pCalibration == Constants.cCalibrationCurrent) {
                    // The cCalibrationCurrent name is resolved to the currently used thermocouple,
                    // in the same way as for bridges.
                    wantedString = CurrentlyUsedThermocouple;
                }
                foreach(clsCalibrationThermocouple calibration in ThermocoupleCalibrations) {
                    // The first match wins, so duplicate examination names shadow later entries.
                    if(calibration.Examination == wantedString) {
                        return calibration;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a bridge calibration to the list
        /// </summary>
        /// <param name="pCalibrationBridge">The calibration to add</param>
        /// <param name="pExamination">The examination the calibration is performed on</param>
        /// <returns>Has the bridge calibration been added successfully?</returns>
        public bool AddBridgeCalibration(clsCalibrationBridge pCalibrationBridge, string pExamination = null)
        {
            if(BridgeCalibrations == null) {
                BridgeCalibrations = new List<clsCalibrationBridge>();
            }
            if(pExamination == null) {
                // The count is read before the add, so automatic names run "0", "1", "2" in
                // insertion order. For example, the third entry added without a name becomes "2".
                // A named entry still takes a count slot, so automatic names can repeat an earlier
                // explicit one.
                pCalibrationBridge.Examination = BridgeCalibrations.Count.ToString();
            } else {
                pCalibrationBridge.Examination = pExamination;
            }
            // Adding always makes the new entry the current bridge, whether or not it was named.
            CurrentlyUsedBridge = pCalibrationBridge.Examination;
            BridgeCalibrations.Add(pCalibrationBridge);
            return true;
        }
        /// <summary>
        /// Adds a thermocouple calibration to the list
        /// </summary>
        /// <param name="pCalibration">The calibration to add</param>
        /// <param name="pExamination">The examination the calibration is performed on</param>
        /// <returns>Has the thermocouple calibration been added successfully?</returns>
        public bool AddThermocoupleCalibration(clsCalibrationThermocouple pCalibration, string pExamination = null)
        {
            if(ThermocoupleCalibrations == null) {
                ThermocoupleCalibrations = new List<clsCalibrationThermocouple>();
            }
            if(pExamination == null) {
                // Automatic names follow the same count rule as bridges. For example, with two
                // entries already present the new one becomes "2".
                pCalibration.Examination = ThermocoupleCalibrations.Count.ToString();
            } else {
                pCalibration.Examination = pExamination;
            }
            // Adding always makes the new entry the current thermocouple.
            CurrentlyUsedThermocouple = pCalibration.Examination;
            ThermocoupleCalibrations.Add(pCalibration);
            return true;
        }

        /// <summary>
        /// Is the specified calibration the last bridge calibration
        /// </summary>
        /// <param name="pCalibrationNumber">The number of the calibration</param>
        /// <returns>Is the specified calibration the last bridge calibration</returns>
        public bool IsLastBridgeCalibration(string pCalibrationNumber)
        {
            bool returnValue = false;
            int curCalibration = 0;
            // The cCalibrationCurrent name is not numeric, so curCalibration becomes the list
            // count and this method returns true. The certification is entry 0, and any other name
            // is parsed as its entry number. BridgeCalibrations must not be null here, or Count
            // throws.
            if(pCalibrationNumber == Constants.cCalibrationCurrent) {
                // On a failed parse TryParse sets curCalibration to 0 before the count replaces
                // it.
                if(!int.TryParse(pCalibrationNumber,out curCalibration)) {
                    curCalibration = BridgeCalibrations.Count();
                }
            } else if(pCalibrationNumber == Constants.cCalibrationAmpacCertification) {
                curCalibration = 0;
            } else {
                int.TryParse(pCalibrationNumber, out curCalibration);
            }
            // Count <= curCalibration + 1: with 3 entries this is true for "2" and for
            // cCalibrationCurrent, and false for "0" and "1".
            if(BridgeCalibrations.Count <= curCalibration + 1) {
                returnValue = true;
            }
            return returnValue;
        }
        /// <summary>
        /// Is the specified calibration the last thermocouple calibration?
        /// </summary>
        /// <param name="pCalibrationNumber">The number of the calibration</param>
        /// <returns>Is the specified calibration the last thermocouple calibration</returns>
        public bool IsLastThermocoupleCalibration(string pCalibrationNumber)
        {
            bool returnValue = false;
            int curCalibration = 0;
            // Same rules as IsLastBridgeCalibration, applied to ThermocoupleCalibrations, which
            // must not be null here.
            if(pCalibrationNumber == Constants.cCalibrationCurrent) {
                if(!int.TryParse(pCalibrationNumber,out curCalibration)) {
                    curCalibration = ThermocoupleCalibrations.Count();
                }
            } else if(pCalibrationNumber == Constants.cCalibrationAmpacCertification) {
                curCalibration = 0;
            } else {
                int.TryParse(pCalibrationNumber, out curCalibration);
            }
            if(ThermocoupleCalibrations.Count <= curCalibration + 1) {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Is the specified calibration the first bridge calibration
        /// </summary>
        /// <param name="pCalibrationNumber">The number of the calibration</param>
        /// <returns>Is the specified calibration the first bridge calibration</returns>
        public bool IsFirstBridgeCalibration(string pCalibrationNumber)
        {
            bool returnValue = false;
            int curCalibration = 0;
            // Names resolve as in IsLastBridgeCalibration. cCalibrationCurrent gives false, and
            // the certification or "0" gives true whenever the list has entries.
            if(pCalibrationNumber == Constants.cCalibrationCurrent) {
                if(!int.TryParse(pCalibrationNumber,out curCalibration)) {
                    curCalibration = BridgeCalibrations.Count();
                }
            } else if(pCalibrationNumber == Constants.cCalibrationAmpacCertification) {
                curCalibration = 0;
            } else {
                int.TryParse(pCalibrationNumber, out curCalibration);
            }
            // With 3 entries this is true for curCalibration 0 only.
            if(BridgeCalibrations.Count > curCalibration && curCalibration == 0) {
                returnValue = true;
            }
            return returnValue;
        }
        /// <summary>
        /// Is the specified calibration the first thermocouple calibration?
        /// </summary>
        /// <param name="pCalibrationNumber">The number of the calibration</param>
        /// <returns>Is the specified calibration the first thermocouple calibration</returns>
        public bool IsFirstThermocoupleCalibration(string pCalibrationNumber)
        {
            bool returnValue = false;
            int curCalibration = 0;
            // Same rules as IsFirstBridgeCalibration, applied to ThermocoupleCalibrations, which
            // must not be null here.
            if(pCalibrationNumber == Constants.cCalibrationCurrent) {
                if(!int.TryParse(pCalibrationNumber,out curCalibration)) {
                    curCalibration = ThermocoupleCalibrations.Count();
                }
            } else if(pCalibrationNumber == Constants.cCalibrationAmpacCertification) {
                curCalibration = 0;
            } else {
                int.TryParse(pCalibrationNumber, out curCalibration);
            }
            if(ThermocoupleCalibrations.Count > curCalibration && curCalibration == 0) {
                returnValue = true;
            }
            return returnValue;
        }
    }

    /// <summary>
    /// A wrapper class to store calibration results for the thermocouple in
    /// </summary>
    public class clsCalibrationThermocouple
    {
        /// <summary>
        /// Gains start at 1.0 and offsets and readings at 0, so a new entry applies no correction
        /// until it is calibrated.
        /// </summary>
        private string _Examination = "None";
        /// <summary>
        /// This defaults to the construction time. When loading, the value from the file replaces
        /// it if the element is present.
        /// </summary>
        private DateTime _Completed = DateTime.Now;
        private string _Comments;
        private string _Technician;
        /// <summary>
        /// A gain of 1.0 leaves a value unchanged. Changing this default changes every entry
        /// created without an explicit gain.
        /// </summary>
        private double _GainPrimary = 1.0;
        private double _GainSecondary = 1.0;
        private decimal _LowTemperatureReadingPrimary;
        private decimal _LowTemperatureReadingSecondary;
        private decimal _LowTemperatureReadingPrimaryExternal;
        private decimal _LowTemperatureReadingSecondaryExternal;
        private decimal _HighTemperatureReadingPrimary;
        private decimal _HighTemperatureReadingSecondary;
        private decimal _HighTemperatureReadingPrimaryExternal;
        private decimal _HighTemperatureReadingSecondaryExternal;
        private double _OffsetPrimary;
        private double _OffsetSecondary;

        /// <summary>
        /// Which Examination has been examined
        /// </summary>
        public string Examination {
            get {
                return _Examination;
            }
            set {
                _Examination = value;
            }
        }
        /// <summary>
        /// Time of completion of calibration
        /// </summary>
        public DateTime Completed {
            get {
                return _Completed;
            }
            set {
                _Completed = value;
            }
        }
        /// <summary>
        /// Comments on this calibration
        /// </summary>
        public string Comments {
            get {
                return _Comments;
            }
            set {
                _Comments = value;
            }
        }
        /// <summary>
        /// The technician performing the calibration
        /// </summary>
        public string Technician {
            get {
                return _Technician;
            }
            set {
                _Technician = value;
            }
        }

        /// <summary>
        /// The primary reading on the lowest temperature setting
        /// </summary>
        [XmlAttribute("LowTemperatureReadingPrimary")]
        public decimal LowTemperatureReadingPrimary {
            get {
                return _LowTemperatureReadingPrimary;
            }
            set {
                _LowTemperatureReadingPrimary = value;
            }
        }
        /// <summary>
        /// The secondary reading on the lowest temperature setting
        /// </summary>
        [XmlAttribute("LowTemperatureReadingSecondary")]
        public decimal LowTemperatureReadingSecondary {
            get {
                return _LowTemperatureReadingSecondary;
            }
            set {
                _LowTemperatureReadingSecondary = value;
            }
        }
        /// <summary>
        /// The reading of the primary sensor of an external calibrator on the lowest temperature setting
        /// </summary>
        [XmlAttribute("LowTemperatureReadingPrimaryExternal")]
        public decimal LowTemperatureReadingPrimaryExternal {
            get {
                return _LowTemperatureReadingPrimaryExternal;
            }
            set {
                _LowTemperatureReadingPrimaryExternal = value;
            }
        }
        /// <summary>
        /// The reading of the secondary sensor of an external calibrator on the lowest temperature setting
        /// </summary>
        [XmlAttribute("LowTemperatureReadingSecondaryExternal")]
        public decimal LowTemperatureReadingSecondaryExternal {
            get {
                return _LowTemperatureReadingSecondaryExternal;
            }
            set {
                _LowTemperatureReadingSecondaryExternal = value;
            }
        }

        /// <summary>
        /// The primary reading on the highest temperature setting
        /// </summary>
        [XmlAttribute("HighTemperatureReadingPrimary")]
        public decimal HighTemperatureReadingPrimary {
            get {
                return _HighTemperatureReadingPrimary;
            }
            set {
                _HighTemperatureReadingPrimary = value;
            }
        }
        /// <summary>
        /// The secondary reading on the highest temperature setting
        /// </summary>
        [XmlAttribute("HighTemperatureReadingSecondary")]
        public decimal HighTemperatureReadingSecondary {
            get {
                return _HighTemperatureReadingSecondary;
            }
            set {
                _HighTemperatureReadingSecondary = value;
            }
        }
        /// <summary>
        /// The reading of the primary sensor of an external calibrator on the highest temperature setting
        /// </summary>
        [XmlAttribute("HighTemperatureReadingPrimaryExternal")]
        public decimal HighTemperatureReadingPrimaryExternal {
            get {
                return _HighTemperatureReadingPrimaryExternal;
            }
            set {
                _HighTemperatureReadingPrimaryExternal = value;
            }
        }
        /// <summary>
        /// The reading of the secondary sensor of an external calibrator on the highest temperature setting
        /// </summary>
        [XmlAttribute("HighTemperatureReadingSecondaryExternal")]
        public decimal HighTemperatureReadingSecondaryExternal {
            get {
                return _HighTemperatureReadingSecondaryExternal;
            }
            set {
                _HighTemperatureReadingSecondaryExternal = value;
            }
        }

        /// <summary>
        /// The offset to apply in internal units for the primary thermocouple
        /// </summary>
        [XmlAttribute("OffsetPrimary")]
        public double OffsetPrimary {
            get {
                return _OffsetPrimary;
            }
            set {
                _OffsetPrimary = value;
            }
        }
        /// <summary>
        /// The offset to apply in internal units for the secondary thermocouple
        /// </summary>
        [XmlAttribute("OffsetSecondary")]
        public double OffsetSecondary {
            get {
                return _OffsetSecondary;
            }
            set {
                _OffsetSecondary = value;
            }
        }
        /// <summary>
        /// The gain factor to apply in internal units for the primary thermocouple
        /// </summary>
        [XmlAttribute("GainPrimary")]
        public double GainPrimary {
            get {
                return _GainPrimary;
            }
            set {
                _GainPrimary = value;
            }
        }
        /// <summary>
        /// The gain factor to apply in internal units for the secondary thermocouple
        /// </summary>
        [XmlAttribute("GainSecondary")]
        public double GainSecondary {
            get {
                return _GainSecondary;
            }
            set {
                _GainSecondary = value;
            }
        }

        /// <summary>
        /// A new thermocouple calibration object.
        /// </summary>
        public clsCalibrationThermocouple()
        {
        }
    }
}
