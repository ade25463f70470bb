/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): a simulated USB-2001-TC thermocouple
 * module. It takes AI{0}:SENSOR=TC/K and DEV:FlashLED/n and answers ?AI{0}:VALUE/DEGC with the
 * temperature of its settings, read at every reading from the environment: USB2001TC_DEGC (°C,
 * default 25) plus USB2001TC_DEGC_PER_S (°C a second, default 0) times the seconds since the
 * sensor was last set, so a run can heat up to a part's maximum.
 */
using System;
using System.Globalization;

namespace MeasurementComputing.DAQFlex
{
    public class SimUsb2001Tc : SimulatedDevice
    {
        private DateTime m_sensorSet = DateTime.Now;

        public SimUsb2001Tc(int pid) : base(pid)
        {
        }

        private static double Setting(string name, double defaultValue)
        {
            double value;
            string text = Environment.GetEnvironmentVariable(name);
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        protected internal override string OnMessage(string message)
        {
            string upper = message.ToUpperInvariant();
            if (upper == "AI{0}:SENSOR=TC/K")
            {
                m_sensorSet = DateTime.Now;
                return "AI{0}:SENSOR";
            }
            if (upper.StartsWith("DEV:FLASHLED/"))
            {
                return "DEV:FLASHLED";
            }
            if (upper == "?AI{0}:VALUE/DEGC")
            {
                double degrees = Setting("USB2001TC_DEGC", 25) + Setting("USB2001TC_DEGC_PER_S", 0) * (DateTime.Now - m_sensorSet).TotalSeconds;
                return "AI{0}:VALUE=" + degrees.ToString("0.0", CultureInfo.InvariantCulture);
            }
            return base.OnMessage(message);
        }
    }
}
