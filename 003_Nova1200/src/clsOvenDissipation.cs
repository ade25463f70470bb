/*
 * Holds one row of an oven model's dissipation table: a temperature with one dissipation figure
 * per block, serialized as XML attributes. clsOvenModel.GetDissipation searches and interpolates a
 * list of these rows by Temperature.
 */
using System.Xml.Serialization;

namespace Nova1200
{
    public class clsOvenDissipation
    {
        #region "Constructors"
        public clsOvenDissipation() { }
        public clsOvenDissipation(int pTemperature, double pPrimaryBlockDissipation, double pSecondaryBlockDissipation)
        {
            Temperature = pTemperature;
            PrimaryBlockDissipation = pPrimaryBlockDissipation;
            SecondaryBlockDissipation = pSecondaryBlockDissipation;
        }
        #endregion

        #region "Attributes"
        private int _Temperature;
        private double _PrimaryBlockDissipation;
        private double _SecondaryBlockDissipation;
        #endregion

        #region "Properties"
        [XmlAttribute("Temperature")]
        public int Temperature
        {
            get { return _Temperature; }
            set { _Temperature = value; }
        }
        [XmlAttribute("PrimaryBlockDissipation")]
        public double PrimaryBlockDissipation
        {
            get { return _PrimaryBlockDissipation; }
            set { _PrimaryBlockDissipation = value; }
        }
        [XmlAttribute("SecondaryBlockDissipation")]
        public double SecondaryBlockDissipation
        {
            get { return _SecondaryBlockDissipation; }
            set { _SecondaryBlockDissipation = value; }
        }

        #endregion

         /// <summary>
         /// Only eBlock.Primary selects the primary figure. Every other block value returns the
         /// secondary figure.
         /// </summary>
         public double Dissipation(eBlock block)
        {
            switch(block)
            {
                case eBlock.Primary:
                    return PrimaryBlockDissipation;
                default:
                    return SecondaryBlockDissipation;
            }
        }

    }
}
