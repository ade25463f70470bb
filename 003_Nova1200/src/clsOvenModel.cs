/*
 * Describes one oven model: block material and weights, a temperature ceiling, sample length, and
 * tables of heat rates and dissipation constants, all serialized with XmlSerializer. The
 * SetBaseOven methods fill in the built-in defaults that clsOvenModels writes out when no model
 * file exists. BlockSpecificGravity and BlockSpecificHeat map the material to constants.
 * GetDissipation reads the dissipation table by temperature, interpolating between rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;

namespace Nova1200
{
    public class clsOvenModel
    {
        #region "Attributes"
        private string _Model = "None";
        private eOvenBlockMaterial _BlockMaterial;
        private double _PrimaryBlockWeight;
        private double _SecondaryBlockWeight;
        private int _MaxTemperature;
        private double _SampleLength;
        #endregion

        #region "Properties"
        [XmlAttribute("Model")]
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

        [XmlAttribute("BlockMaterial")]
        public eOvenBlockMaterial BlockMaterial
        {
            get { return _BlockMaterial; }
            set { _BlockMaterial = value; }
        }
        [XmlAttribute("PrimaryBlockWeight")]
        public double PrimaryBlockWeight
        {
            get { return _PrimaryBlockWeight; }
            set { _PrimaryBlockWeight = value; }
        }
        [XmlAttribute("SecondaryBlockWeight")]
        public double SecondaryBlockWeight
        {
            get { return _SecondaryBlockWeight; }
            set { _SecondaryBlockWeight = value; }
        }
        [XmlAttribute("MaxTemperature")]
        public int MaxTemperature
        {
            get { return _MaxTemperature; }
            set
            {
                // The ceiling depends on the material in place at the moment of assignment, so
                // BlockMaterial must be set first, as the SetBaseOven methods do. Example:
                // Aluminum with 450 stores 400, and Brass with 450 stores 450.
                if ((_BlockMaterial == eOvenBlockMaterial.Aluminum) && (value > 400))
                    _MaxTemperature = 400;
                else if ((_BlockMaterial == eOvenBlockMaterial.Brass) && (value > 500))
                    _MaxTemperature = 500;
                else
                    _MaxTemperature = value;
            }
        }
        [XmlAttribute("SampleLength")]
        public double SampleLength
        {
            get { return _SampleLength; }
            set { _SampleLength = value; }
        }
        #endregion
        [XmlArray(ElementName = "HeatRates"), XmlArrayItem(ElementName = "HeatRate")]
        public List<clsOvenHeatRate> HeatRates = new List<clsOvenHeatRate>();

        [XmlArray(ElementName = "DissipationConstants"), XmlArrayItem(ElementName = "DissipationConstant")]
        public List<clsOvenDissipation> DissipationConstants = new List<clsOvenDissipation>();

        #region "Constructors"
        public clsOvenModel() { }
        /// <summary>
        /// The table rows are appended, not replaced, so calling this twice or on a loaded model
        /// duplicates the rows.
        /// </summary>
        public void SetBaseOven01Model()
        {
            this.Model = Constants.cOvenModelDefault;
            this.BlockMaterial = eOvenBlockMaterial.Aluminum;
            this.PrimaryBlockWeight = 65;
            this.SecondaryBlockWeight = 65;
            this.MaxTemperature = 350;
            this.SampleLength = 36;
            // Two heat-rate rows: 0 rate fully off, and 400 rate fully on.
            HeatRates.Add(new clsOvenHeatRate(0, 0, 1000));
            HeatRates.Add(new clsOvenHeatRate(400, 1000, 0));
            DissipationConstants.Add(new clsOvenDissipation(40, 0.15, 0.15));
            DissipationConstants.Add(new clsOvenDissipation(50, 0.20, 0.20));
            DissipationConstants.Add(new clsOvenDissipation(100, 0.30, 0.30));
            DissipationConstants.Add(new clsOvenDissipation(200, 0.35, 0.35));
            DissipationConstants.Add(new clsOvenDissipation(250, 0.43, 0.43));
            DissipationConstants.Add(new clsOvenDissipation(300, 0.50, 0.50));
        }
        public void SetBaseOven02Model()
        {
            this.Model = "Oven02";
            this.BlockMaterial = eOvenBlockMaterial.Aluminum;
            this.PrimaryBlockWeight = 65;
            this.SecondaryBlockWeight = 65;
            // 400 is at the aluminum ceiling, so it is stored unchanged.
            this.MaxTemperature = 400;
            this.SampleLength = 36;
            HeatRates.Add(new clsOvenHeatRate(0, 0, 1000));
            HeatRates.Add(new clsOvenHeatRate(400, 1000, 0));
            DissipationConstants.Add(new clsOvenDissipation(40, 0.15, 0.15));
            DissipationConstants.Add(new clsOvenDissipation(50, 0.20, 0.20));
            DissipationConstants.Add(new clsOvenDissipation(100, 0.30, 0.30));
            DissipationConstants.Add(new clsOvenDissipation(200, 0.35, 0.35));
            DissipationConstants.Add(new clsOvenDissipation(250, 0.43, 0.43));
            DissipationConstants.Add(new clsOvenDissipation(300, 0.50, 0.50));
            DissipationConstants.Add(new clsOvenDissipation(400, 0.70, 0.70));
        }
        public void SetBaseOven03Model()
        {
            this.Model = "Oven03";
            this.BlockMaterial = eOvenBlockMaterial.Brass;
            this.PrimaryBlockWeight = 214;
            this.SecondaryBlockWeight = 214;
            // Brass allows 500, so this value is kept.
            this.MaxTemperature = 500;
            this.SampleLength = 36;
            HeatRates.Add(new clsOvenHeatRate(0, 0, 1000));
            HeatRates.Add(new clsOvenHeatRate(500, 1000, 0));
            DissipationConstants.Add(new clsOvenDissipation(40, 0.15, 0.15));
            DissipationConstants.Add(new clsOvenDissipation(50, 0.20, 0.20));
            DissipationConstants.Add(new clsOvenDissipation(100, 0.30, 0.30));
            DissipationConstants.Add(new clsOvenDissipation(200, 0.35, 0.35));
            DissipationConstants.Add(new clsOvenDissipation(250, 0.43, 0.43));
            DissipationConstants.Add(new clsOvenDissipation(300, 0.50, 0.50));
            DissipationConstants.Add(new clsOvenDissipation(400, 0.60, 0.60));
        }
        #endregion

        /// <summary>
        /// A material other than Aluminum or Brass gives 0.
        /// </summary>
        public Double BlockSpecificGravity()
        {
            switch (_BlockMaterial)
            {
                case eOvenBlockMaterial.Aluminum:
                    return Constants.cSpecificGravityAluminum;
                case eOvenBlockMaterial.Brass:
                    return Constants.cSpecificGravityBrass;
                default:
                    return 0;
            }
        }
        public Double BlockSpecificHeat()
        {
            switch (_BlockMaterial)
            {
                case eOvenBlockMaterial.Aluminum:
                    return Constants.cSpecificHeatAluminum;
                case eOvenBlockMaterial.Brass:
                    return Constants.cSpecificHeatBrass;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Assumes DissipationConstants is sorted ascending by Temperature, because the search
        /// stops at the first row at or above pTemperature. With Oven01 at 75: rows 50 (0.20) and
        /// 100 (0.30), r = (75-50)/(100-50) = 0.5, result 0.25.
        /// </summary>
        public double GetDissipation(eBlock block, int pTemperature)
        {
            double dissipationConstant = 0;
            int i;
            double y1, y2;
            double r;
            bool bFound = false;
            for (i = 0; i < DissipationConstants.Count(); i++)
            {
                if (DissipationConstants[i].Temperature == pTemperature)
                {
                    dissipationConstant = DissipationConstants[i].Dissipation(block);
                    bFound = true;
                    break;
                }
                else if (DissipationConstants[i].Temperature > pTemperature)
                {
                    if (i > 0)
                    {
                        y1 = DissipationConstants[i - 1].Temperature;
                        y2 = DissipationConstants[i].Temperature;
                        // y1 and y2 are doubles, so this ratio is fractional rather than an
                        // integer division.
                        r = (pTemperature - y1) / (y2 - y1);
                        y1 = DissipationConstants[i - 1].Dissipation(block);
                        y2 = DissipationConstants[i].Dissipation(block);
                        dissipationConstant = y1 + ((y2 - y1) * r);
                    }
                    else
                    {
                        // Below the first row, the value is scaled along a line from (0, 0).
                        // Example: 20 with a first row of 40 at 0.15 gives r = 0.5 and a result of
                        // 0.075.
                        y2 = DissipationConstants[i].Temperature;
                        r = pTemperature / y2;
                        y2 = DissipationConstants[i].Dissipation(block);
                        dissipationConstant = (y2 * r);
                    }
                    bFound = true;
                    break;
                }
            }
            // Above the last row, the last row's value is held, so Oven01 at 350 gives 0.50. An
            // empty table returns 0.
            if ((!bFound) && (DissipationConstants.Count() > 0))
                dissipationConstant = DissipationConstants[DissipationConstants.Count() - 1].Dissipation(block);
            return dissipationConstant;
        }
    
    }
}
