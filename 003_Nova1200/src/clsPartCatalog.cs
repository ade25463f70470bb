/*
 * Defines the wire part record and the catalog that saves, loads and finds parts through a single
 * PartCatalog.xml file. clsPart setters clamp or replace out-of-range values. Several boolean
 * setters store false while TestMethod is DF, so TestMethod must be assigned before those flags.
 * Paired Specified properties decide which attributes XmlSerializer writes, based on Shape,
 * TestMethod and the guide flags. clsPartCatalog sorts Parts by part number after loading so that
 * GetPart can binary-search it; parts added later must be sorted again before lookups.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Nova1200
{

    /// <summary>
    /// Ordered by PartNumber alone, so List.Sort and List.BinarySearch in clsPartCatalog can locate
    /// a part from its number; no other field affects ordering.
    /// </summary>
    public class clsPart : IComparable<clsPart>
    {
        private string _PartNumber;
        private string _Description;
        private eWireShape _Shape;
        private decimal _Diameter;
        private decimal _Width;
        private decimal _Thickness;
        private bool _IsActive = true;
        private int _TemperatureMax = 300;
        /// <summary>
        /// Kept as text because the setter lets non-numeric values through unchanged.
        /// </summary>
        private string _TemperatureMin = "50";
        private eWireMaterial _Material = eWireMaterial.Copper;
        private int _DwellTime = 60;
        private decimal _TgDMax = 0.11M;
        private decimal _TgDMin;
        private eTestMethod _TestMethod;
        private decimal _HelpLineMin = 0.008M;
        private decimal _HelpLineMid = 0.008M;
        private decimal _HelpLineMax = 0.1M;
        private bool _SetSolventGuide;
        private bool _HighAccuracy;
        private bool _SetPassFailTemperature;
        private List<clsPassFailTemperature> _PassTemperatureRanges;
        private int _PassTemperatureMax = -1;
        private int _PassTemperatureMin = -1;
        private bool _ShowGuide;
        private int _ShowGuideTemperature = Constants.cMinimumTemperature;

        [XmlAttribute("PartNumber")]
        public string PartNumber
        {
            get { return _PartNumber; }
            // Trimming makes a number such as " A12 " become "A12", so it matches the trimmed key
            // GetPart searches with. A null number stays null, and CompareTo then throws when it
            // is called on this part.
            set {
                if (value == null)
                {
                    _PartNumber = value;
                }
                else
                {
                _PartNumber = value.Trim(); }
            }
        }

        [XmlAttribute("IsActive")]
        public bool IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        [XmlAttribute("Description")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [XmlAttribute("Shape")]
        public eWireShape Shape
        {
            get { return _Shape; }
            set { _Shape = value; }
        }

        [XmlAttribute("Diameter")]
        public decimal Diameter
        {
            get { return _Diameter; }
            set { _Diameter = value; }
        }

        // Required only if eWireShape=Round
        public bool DiameterSpecified
        {
            // XmlSerializer pairs this flag with Diameter by its name and writes the Diameter
            // attribute only while this returns true.
            get { return _Shape == eWireShape.Round; }
        }

        [XmlAttribute("Width")]
        public decimal Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        // Required only if eWireShape=Rectangular.
        public bool WidthSpecified
        {
            get { return _Shape == eWireShape.Rectangular; }
        }

        [XmlAttribute("Thickness")]
        public decimal Thickness
        {
            get { return _Thickness; }
            set { _Thickness = value; }
        }

        // Required only if eWireShape=Rectangular.
        public bool ThicknessSpecified
        {
            get { return _Shape == eWireShape.Rectangular; }
        }

        [XmlAttribute("TemperatureMax")]
        public int TemperatureMax
        {
            get { return _TemperatureMax; }
            set
            {
                // Out-of-range values are replaced rather than rejected, and they always become
                // cMaximumTemperature, even when the value given was too low.
                if (value >= Constants.cMinimumTemperature && value <= Constants.cMaximumTemperature)
                {
                    _TemperatureMax = value;
                }
                else
                {
                    _TemperatureMax = Constants.cMaximumTemperature;
                }
            }
        }

        // Required unless eTestMethod=DF
        public bool TemperatureMaxSpecified
        {
            get { return _TestMethod != eTestMethod.DF; }
        }

        [XmlAttribute("TemperatureMin")]
        public string TemperatureMin
        {
            get { return _TemperatureMin; }
            set
            {
                int temperature;

                // An integer outside the allowed range is replaced by cMinimumTemperature as text.
                // Text that is not an integer, such as "abc", is stored unchanged, so readers of
                // this property must parse it themselves and handle failure.
                if (int.TryParse(value, out temperature))
                {
                    if ((temperature >= Constants.cMinimumTemperature) && (temperature <= Constants.cMaximumTemperature))
                    {
                        _TemperatureMin = value;
                    }
                    else
                    {
                        _TemperatureMin = Constants.cMinimumTemperature.ToString();
                    }
                }
                else
                {
                    _TemperatureMin = value;
                }
            }
        }

        // Written for every test method; DF heats the empty oven to it before the test
        public bool TemperatureMinSpecified
        {
            get { return true; }
        }

        [XmlAttribute("Material")]
        public eWireMaterial Material
        {
            get { return _Material; }
            set { _Material = value; }
        }

        [XmlAttribute("DwellTime")]
        public int DwellTime
        {
            get { return _DwellTime; }
            set
            {
                // Zero or a negative value falls back to 60; for example, 0 becomes 60. The 4 that
                // SetDefaults assigns is positive and is kept.
                if (value > 0)
                {
                    _DwellTime = value;
                }
                else
                {
                    _DwellTime = 60;
                }
            }
        }

        // Required only if eTestMethod=DF
        public bool DwellTimeSpecified
        {
            get { return _TestMethod == eTestMethod.DF; }
        }

        [XmlAttribute("TgDMax")]
        public decimal TgDMax
        {
            get { return _TgDMax; }
            set { _TgDMax = value; }
        }

        [XmlAttribute("TgDMin")]
        public decimal TgDMin
        {
            get { return _TgDMin; }
            set { _TgDMin = value; }
        }

        [XmlAttribute("TestMethod")]
        public eTestMethod TestMethod
        {
            get { return _TestMethod; }
            set { _TestMethod = value; }
        }

        [XmlAttribute("HelpLineMin")]
        public decimal HelpLineMin
        {
            get { return _HelpLineMin; }
            set { _HelpLineMin = value; }
        }

        [XmlAttribute("HelpLineMid")]
        public decimal HelpLineMid
        {
            get { return _HelpLineMid; }
            set { _HelpLineMid = value; }
        }

        // Only specified in the Danfoss Test Method
        public bool HelpLineMidSpecified
        {
            get { return _TestMethod == eTestMethod.Danfoss; }
        }

        [XmlAttribute("HelpLineMax")]
        public decimal HelpLineMax
        {
            get { return _HelpLineMax; }
            set { _HelpLineMax = value; }
        }

        [XmlAttribute("SetSolventGuide")]
        public bool SetSolventGuide
        {
            get { return _SetSolventGuide; }
            set
            {
                // The check reads TestMethod at the moment of assignment. Switching TestMethod to
                // DF later does not clear a flag that is already true, so assign TestMethod first.
                if (_TestMethod == eTestMethod.DF)
                {
                    _SetSolventGuide = false;
                }
                else
                {
                    _SetSolventGuide = value;
                }
            }
        }

        /// <summary>
        /// Not written for DF, where the setter also keeps the flag false.
        /// </summary>
        public bool SetSolventGuideSpecified
        {
            get { return _TestMethod != eTestMethod.DF; }
        }

        [XmlAttribute("SolventGuide")]
        public decimal SolventGuide
        {
            get { return _SolventGuide; }
            set { _SolventGuide = value; }
        }

        // Only written when SetSolventGuide is set
        public bool SolventGuideSpecified
        {
            get { return _SetSolventGuide; }
        }

        private decimal _SolventGuide = 0.0M;

        /// <summary>
        /// Has no matching Specified property, so XmlSerializer writes it for every test method.
        /// </summary>
        [XmlAttribute("HighAccuracy")]
        public bool HighAccuracy
        {
            get { return _HighAccuracy; }
            set
            {
                // Like SetSolventGuide, this depends on TestMethod already being set.
                if (_TestMethod == eTestMethod.DF)
                {
                    _HighAccuracy = false;
                }
                else
                {
                    _HighAccuracy = value;
                }
            }
        }

        [XmlAttribute("SetPassFailTemperature")]
        public bool SetPassFailTemperature
        {
            get { return _SetPassFailTemperature; }
            set
            {
                // Like SetSolventGuide, this depends on TestMethod already being set.
                if (_TestMethod == eTestMethod.DF)
                {
                    _SetPassFailTemperature = false;
                }
                else
                {
                    _SetPassFailTemperature = value;
                }
            }
        }

        /// <summary>
        /// Has no Xml attribute, so XmlSerializer writes it as a nested list element. It is null
        /// until the first range is added.
        /// </summary>
        public List<clsPassFailTemperature> PassTemperatureRanges
        {
            get { return _PassTemperatureRanges; }
            set { _PassTemperatureRanges = value; }
        }

        [XmlAttribute("PassTemperatureMax")]
        public int PassTemperatureMax
        {
            get { return _PassTemperatureMax; }
            set {
                // Stores into the range list rather than the backing field, so the getter keeps
                // returning -1. With exactly one range, that range's maximum is overwritten. With
                // none or several, a new range with minimum 0 is appended, and its setter swaps
                // that 0 for cMinimumTemperature unless 0 is within range. Out-of-range values are
                // ignored.
                if (value >= Constants.cMinimumTemperature && value <= Constants.cMaximumTemperature)
                {
                    if (_PassTemperatureRanges != null && _PassTemperatureRanges.Count == 1) {
                        _PassTemperatureRanges[0].PassTemperatureMax = value;
                    }
                    else {
                        AddPassFailRange(new clsPassFailTemperature(0, value));
                    }
                }
            }
        }

        /// <summary>
        /// Always false, so the attribute is only read on load and never written; ranges are saved
        /// through PassTemperatureRanges.
        /// </summary>
        public bool PassTemperatureMaxSpecified
        {
            get { return false; }
        }

        [XmlAttribute("PassTemperatureMin")]
        public int PassTemperatureMin
        {
            get { return _PassTemperatureMin; }
            set
            {
                // Combined with PassTemperatureMax, a Min/Max pair becomes one range. Given
                // Min=100, then Max=250, both in range and no list yet: the first call appends a
                // range starting at 100, and the second finds exactly one range and sets its
                // maximum to 250.
                if (value >= Constants.cMinimumTemperature && value <= Constants.cMaximumTemperature)
                {
                    if (_PassTemperatureRanges != null && _PassTemperatureRanges.Count == 1) {
                        _PassTemperatureRanges[0].PassTemperatureMin = value;
                    }
                    else {
                        AddPassFailRange(new clsPassFailTemperature(value, 0));
                    }
                }
            }
        }

        public bool PassTemperatureMinSpecified
        {
            get { return false; }
        }

        [XmlAttribute("ShowGuide")]
        public bool ShowGuide
        {
            get { return _ShowGuide; }
            set
            {
                // Depends on TestMethod already being set, as with the other guarded flags.
                if (_TestMethod == eTestMethod.DF)
                {
                    _ShowGuide = false;
                }
                else
                {
                    _ShowGuide = value;
                }
            }
        }

        [XmlAttribute("ShowGuideTemperature")]
        public int ShowGuideTemperature
        {
            get { return _ShowGuideTemperature; }
            set
            {
                // Out-of-range values fall back to cMinimumTemperature, the same value as the
                // field's initializer.
                if (value >= Constants.cMinimumTemperature && value <= Constants.cMaximumTemperature)
                {
                    _ShowGuideTemperature = value;
                }
                else
                {
                    _ShowGuideTemperature = Constants.cMinimumTemperature;
                }
            }
        }

        /// <summary>
        /// ShowGuideTemperature is written only while ShowGuide is true.
        /// </summary>
        public bool ShowGuideTemperatureSpecified
        {
            get { return _ShowGuide; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; the field initializers supply
        /// the starting values.
        /// </summary>
        public clsPart()
        {

        }

        /// <summary>
        /// Assigns through the property setters, so their clamping applies, and TestMethod is set
        /// before the guarded flags. HelpLineMid, SetSolventGuide, SolventGuide,
        /// ShowGuideTemperature and PassTemperatureRanges keep whatever values they had.
        /// </summary>
        public void SetDefaults()
        {
            this.PartNumber = "";
            this.IsActive = true;
            this.Description = "";
            this.Shape = eWireShape.Round;
            this.Diameter = 0.0M;
            this.Thickness = 0.0M;
            this.Width = 0.0M;
            this.Material = eWireMaterial.Copper;
            this.DwellTime = 4;
            this.TemperatureMax = 300;
            this.TemperatureMin = "50";
            this.TgDMax = 0.11M;
            this.TgDMin = 0.0M;
            this.HelpLineMin = 0.008M;
            this.HelpLineMax = 0.1M;
            this.TestMethod = eTestMethod.Linear;
            this.HighAccuracy = false;
            this.ShowGuide = false;
            this.SetPassFailTemperature = false;
        }

        /// <summary>
        /// Uses culture-sensitive string comparison. A null pPart sorts before this part, while a
        /// null PartNumber on this part throws.
        /// </summary>
        public int CompareTo(clsPart pPart)
        {
            return this.PartNumber.CompareTo(pPart.PartNumber);
        }

        /// <summary>
        /// Appends without checking order, overlap or duplicates, and returns true in every case.
        /// Call SortPassTemperatureRanges afterwards when order matters.
        /// </summary>
        public bool AddPassFailRange(clsPassFailTemperature pPassFail)
        {
            // Initialize if null
            if (_PassTemperatureRanges == null)
            {
                _PassTemperatureRanges = new List<clsPassFailTemperature>();
            }

            // Add the new range to the collection
            _PassTemperatureRanges.Add(pPassFail);

            return true;
        }

        /// <summary>
        /// Bubble sort on PassTemperatureMin that repeats until a pass makes no swap. Equal
        /// minimums are never swapped, so their order is kept. Example: minimums 200,100,150 become
        /// 100,200,150 and then 100,150,200, and a second pass with no swaps ends the loop. A null,
        /// empty or single-entry list is left as is.
        /// </summary>
        public void SortPassTemperatureRanges()
        {
            if (_PassTemperatureRanges != null)
            {
                clsPassFailTemperature temp;

                bool pass;

                do
                {
                    pass = false;

                    for (int i = 0; i < _PassTemperatureRanges.Count - 1; i++)
                    {
                        if (_PassTemperatureRanges[i].PassTemperatureMin > _PassTemperatureRanges[i + 1].PassTemperatureMin)
                        {
                            temp = _PassTemperatureRanges[i];
                            _PassTemperatureRanges[i] = _PassTemperatureRanges[i + 1];
                            _PassTemperatureRanges[i + 1] = temp;
                            pass = true;
                        }
                    }
                } while (pass);
            }
        }

    }

    public class clsPartCatalog
    {
        /// <summary>
        /// Filled from the running application at construction. On load, XmlSerializer overwrites
        /// it afterwards with the file's value when one is present, so a catalog that is loaded and
        /// then saved keeps the version read from the file.
        /// </summary>
        public string ProgramVersion = System.Windows.Forms.Application.ProductVersion;

        /// <summary>
        /// Written as a Parts element with one Part element per entry. It must be sorted by
        /// PartNumber before GetPart is called.
        /// </summary>
        [XmlArray(ElementName = "Parts"), XmlArrayItem(ElementName = "Part")]
        public List<clsPart> Parts = new List<clsPart>();

        /// <summary>
        /// A serializer made with a root attribute is not cached by the framework, so one is kept
        /// for every save and load.
        /// </summary>
        private static XmlSerializer serializer = new XmlSerializer(typeof(clsPartCatalog), new XmlRootAttribute("PartCatalog"));

        public clsPartCatalog()
        {
            // Default Xml Constructor
        }

        /// <summary>
        /// The file name is appended directly to pDataPath, so the path must end with a directory
        /// separator. An existing file is overwritten. The method returns true whenever it
        /// finishes; I/O and serialization errors propagate to the caller.
        /// </summary>
        public bool SaveParts(string pDataPath)
        {
            using (TextWriter writer = new StreamWriter(pDataPath + "PartCatalog.xml"))
            {
                // The same serializer as in LoadParts, so the saved file can be read back.
                serializer.Serialize(writer, this);
            }
            return true;
        }

        public static clsPartCatalog LoadParts(string pDataPath)
        {
            // Creates the directory so that a later SaveParts to the same path can succeed even
            // when no catalog exists yet.
            if (!Directory.Exists(pDataPath))
            {
                Directory.CreateDirectory(pDataPath);
            }

            string fileName = pDataPath + "PartCatalog.xml";
            if (File.Exists(fileName))
            {
                using (TextReader reader = new StreamReader(fileName))
                {
                    clsPartCatalog partCatalog = (clsPartCatalog)serializer.Deserialize(reader);
                    // This sort is what makes the BinarySearch in GetPart valid.
                    partCatalog.Parts.Sort();
                    return partCatalog;
                }
            }
            else
            {
                // No file yields null, not an empty catalog, so callers must handle null.
                return null;
            }
        }

        public clsPart GetPart(string pPartNumber)
        {
            // A throwaway part carries the key because BinarySearch compares clsPart objects. The
            // setter trims the key the same way stored numbers were trimmed. When part numbers are
            // duplicated, any one of the matches may be returned.
            clsPart tmpPart = new clsPart();
            tmpPart.PartNumber = pPartNumber;

            int findInCollection = Parts.BinarySearch(tmpPart);
            if (findInCollection >= 0)
            {
                return Parts[findInCollection];
            }
            else
            {
                return null;
            }
        }

    }
}
