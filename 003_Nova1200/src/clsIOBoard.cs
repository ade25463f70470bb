/*
 * Drives an oven block's heater and cooling outputs through a Phidgets InterfaceKit, or through a
 * no-op path when the settings select no board. BlockSettings chooses the board model, serial
 * number and pin numbers, and OvenModel supplies the heat-rate table. OpenBoard must succeed
 * before WritePin or ReadPin touch hardware, because both do nothing while the board is closed.
 * SetHeatRate turns a wattage into on and off times in milliseconds, exposed through heatTimeOn
 * and heatTimeOff. StartCooling and StopCooling switch between the heat and cooling outputs and
 * set amHeating.
 */
using Phidgets;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova1200
{
    public class clsIOBoard
    {
        private InterfaceKit ifKit = null;
        private bool boardOpen = false;
        private int heatRate = 0;
        /// <summary>
        /// These two flags mirror the last value written through WritePin to the heat and cooling
        /// pins. They change only while the board is open.
        /// </summary>
        private bool heatPinOn = false;
        private bool coolingPinOn = false;
        private int _heatTimeOff = 1000;

        private clsBlockSettings _BlockSettings = null;
        private clsOvenModel _OvenModel = null;

        private bool _amHeating = false;
        private int _heatTimeOn = 0;

        public clsBlockSettings BlockSettings
        {
            get
            {
                return _BlockSettings;
            }
            set
            {
                // CloseBoard runs before the assignment, so it closes the board using the old
                // settings' model.
                if(ifKit!=null) { CloseBoard(); }
                
                _BlockSettings = value;
            }
        }

        public clsOvenModel OvenModel { get => _OvenModel; set => _OvenModel = value; }
        public bool amHeating { get => _amHeating; set => _amHeating = value; }
        public int heatTimeOn { get => _heatTimeOn; set => _heatTimeOn = value; }
        public int heatTimeOff { get => _heatTimeOff; set => _heatTimeOff = value; }

        public clsIOBoard()
        {

        }
        ~clsIOBoard()
        {

        }

        /// <summary>
        /// HeatRates is scanned in list order and the scan stops at the first row at or above the
        /// request, so interpolation assumes rows sorted by ascending JouleHeatRate. Example with
        /// rows 500 W at 200/800 ms and 1000 W at 400/600 ms: a 750 W request gives averageRate
        /// 0.5, so 300 ms on and 700 ms off. A 250 W request falls below the first row and is
        /// scaled by 0.5, giving 100 ms on and 400 ms off.
        /// </summary>
        public void SetHeatRate(double pWatts)
        {
            bool subLevelFound = false;

            if (BlockSettings != null)
            {
                
                // The cooling output is switched off first so heating and cooling are not driven
                // together.
                if (coolingPinOn)
                {
                    WritePin(BlockSettings.CoolingPin, false);
                }
                if(pWatts>32000)
                {
                    pWatts = 32000;
                }
                heatTimeOn = 0;
                heatTimeOff = 0;

                // A negative request means fully off: 0 ms on, 1000 ms off. heatRate still takes
                // the negative value later, because subLevelFound is true.
                if (pWatts<0)
                {
                    heatTimeOn = 0;
                    heatTimeOff = 1000;
                    subLevelFound = true;
                }
                else
                {
                    for (int i = 0; i < OvenModel.HeatRates.Count(); i++)
                    {
                        if (OvenModel.HeatRates[i].JouleHeatRate == pWatts)
                        {
                            heatTimeOn = OvenModel.HeatRates[i].MilliSecondsTimeOn;
                            heatTimeOff = OvenModel.HeatRates[i].MilliSecondsTimeOff;
                            subLevelFound = true;
                            break;
                        }
                        else if (OvenModel.HeatRates[i].JouleHeatRate > pWatts)
                        {
                            if (i > 0)
                            {
                                double lowerJoules;
                                double higherJoules;
                                double lowerMS;
                                double higherMS;
                                double averageRate;

                                lowerJoules = OvenModel.HeatRates[i - 1].JouleHeatRate;
                                higherJoules = OvenModel.HeatRates[i].JouleHeatRate;
                                averageRate = (pWatts - lowerJoules) / (higherJoules - lowerJoules);
                                lowerMS = OvenModel.HeatRates[i - 1].MilliSecondsTimeOn;
                                higherMS = OvenModel.HeatRates[i].MilliSecondsTimeOn;
                                heatTimeOn = Convert.ToInt32(lowerMS + (higherMS - lowerMS) * averageRate);

                                lowerMS = OvenModel.HeatRates[i - 1].MilliSecondsTimeOff;
                                higherMS = OvenModel.HeatRates[i].MilliSecondsTimeOff;
                                heatTimeOff = Convert.ToInt32(lowerMS + (higherMS - lowerMS) * averageRate);
                                subLevelFound = true;
                                break;
                            }
                            else
                            {   // Less than first amount
                                double scale;
                                double higherJoules;
                                double higherMS;

                                higherJoules = OvenModel.HeatRates[i].JouleHeatRate;
                                scale = pWatts / higherJoules;
                                higherMS = OvenModel.HeatRates[i].MilliSecondsTimeOn;
                                heatTimeOn = Convert.ToInt32(higherMS * scale);
                                higherMS = OvenModel.HeatRates[i].MilliSecondsTimeOff;
                                heatTimeOff = Convert.ToInt32(higherMS * scale);
                                subLevelFound = true;
                                break;
                            }
                        }
                    }
                }
                
                // A request above every row uses the last row's timings and wattage. If HeatRates
                // is empty and the request is not negative, both times stay 0 and heatRate takes
                // the requested value.
                if((!subLevelFound)&&(OvenModel.HeatRates.Count()>0))
                {
                    heatTimeOn = OvenModel.HeatRates[OvenModel.HeatRates.Count() - 1].MilliSecondsTimeOn;
                    heatTimeOff = OvenModel.HeatRates[OvenModel.HeatRates.Count() - 1].MilliSecondsTimeOff;
                    heatRate = OvenModel.HeatRates[OvenModel.HeatRates.Count() - 1].JouleHeatRate;
                }
                else
                {
                    heatRate = Convert.ToInt32(pWatts);
                }
                amHeating = true;
                // The heat pin is only ever forced off here, never on.
                if (heatTimeOn == 0)
                {
                    WritePin(BlockSettings.HeatPin, false);
                }
            }
            else
            {
                // With no settings loaded, the heater is treated as fully off.
                heatRate = 0;
                heatTimeOn = 0;
                heatTimeOff = 1000;
            }
        }

        public bool OpenBoard(int pWaitTime=1000)
        {
            // BlockSettings must be set before this call, because it is dereferenced without a
            // null check.
            switch (BlockSettings.IOBoardModel)
            {
                case eIOBoardModel.None:
                    boardOpen = true;
                    break;
                case eIOBoardModel.Phidget1018:
                    ifKit = new InterfaceKit();
                    // A non-blank serial number must parse as an integer, or Convert.ToInt32
                    // throws before the device is opened. A blank serial number opens whatever
                    // device attaches first.
                    if (!(string.IsNullOrWhiteSpace(BlockSettings.SerialNumber)))
                    {
                        int sn = Convert.ToInt32(BlockSettings.SerialNumber);
                        ifKit.open(sn);
                    }
                    else
                    {
                        ifKit.open();
                    }

                    try
                    {
                        ifKit.waitForAttachment(pWaitTime);
                        // Only an exactly empty serial number is filled in from the attached
                        // device. A whitespace-only one opens any device but is left unchanged.
                        if (BlockSettings.SerialNumber == "")
                        {
                            BlockSettings.SerialNumber = ifKit.SerialNumber.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The board is closed again. Only an attach timeout maps to false; any
                        // other error is rethrown.
                        ifKit.close();
                        if(ex.Message=="PhidgetException 13 (Given timeout has been exceeded.)") { return false; }
                        else { throw; }
                    }
                    // boardOpen is set first so CloseBoard really closes the device before the
                    // exception is thrown.
                    if (ifKit.Name != "Phidget InterfaceKit 8/8/8")
                    {
                        boardOpen = true;
                        CloseBoard();
                        throw new Exception("Invalid Phidget board model specified.");
                    }
                    boardOpen = true;
                    break;
            }

            return boardOpen;
        }

        public bool CloseBoard()
        {
            // For the None model, closing only clears the flag. The return value is true whenever
            // the board ends up closed, including when it was never open.
            if ((boardOpen)&&(BlockSettings!=null))
            {
                switch (BlockSettings.IOBoardModel)
                {
                    case eIOBoardModel.None:
                        boardOpen = false;
                        break;
                    case eIOBoardModel.Phidget1018:
                        ifKit.close();
                        boardOpen = false;
                        break;
                }
            }
            return !boardOpen;
        }

        /// <summary>
        /// Returns false while the board is closed, and no output or flag changes then. If the heat
        /// and cooling pins share a number, only heatPinOn is updated.
        /// </summary>
        public bool WritePin(int PinNumber, bool TurnOn)
        {
            bool retVal = false;

            if(boardOpen)
            {
                switch(BlockSettings.IOBoardModel)
                {
                    case eIOBoardModel.None:
                        retVal = true;
                        break;
                    case eIOBoardModel.Phidget1018:
                        ifKit.outputs[PinNumber] = TurnOn;
                        retVal = true;
                        break;
                }
                if(PinNumber==BlockSettings.HeatPin) { heatPinOn = TurnOn; }
                else if (PinNumber == BlockSettings.CoolingPin) { coolingPinOn = TurnOn; }
            }
            return retVal;
        }

        public bool ReadPin(int PinNumber)
        {
            bool sensorData = false;

            // With the None model, every pin reads as true. A closed board reads every pin as
            // false.
            if (boardOpen)
            {
                switch (BlockSettings.IOBoardModel)
                {
                    case eIOBoardModel.None:
                        sensorData = true;
                        break;
                    case eIOBoardModel.Phidget1018:
                        sensorData = ifKit.inputs[PinNumber];
                        break;
                }
            }
            return sensorData;
        }

        /// <summary>
        /// Returns the serial numbers of all attached devices as strings. The initial one-second
        /// sleep gives the manager time to report attachments. For example, with pTimeoutSeconds 3
        /// and no devices, the wait is about three seconds and the list comes back empty.
        /// </summary>
        public List<string> GetIOBoardList(int pTimeoutSeconds)
        {
            List<string> retVal = new List<string>();
            Manager manager = new Manager();
            try
            {
                manager.open();
                System.Threading.Thread.Sleep(1000);

                // After the first second, polling continues once per second until at least one
                // device appears or loop reaches pTimeoutSeconds. The body always runs once. If
                // none appears, the list stays empty.
                int loop = 1;
                do
                {
                    if (manager.Devices.Count < 1)
                    {
                        System.Threading.Thread.Sleep(1000);
                        loop++;
                    }
                    else
                    {
                        foreach(Phidget board in manager.Devices)
                        {
                            retVal.Add(board.SerialNumber.ToString());
                        }
                        break;
                    }
                } while (loop < pTimeoutSeconds);
                manager.close();
            }
            catch(PhidgetException)
            {
                manager.close();
            }
            manager = null;
            return retVal;
        }

        /// <summary>
        /// Heat goes off before cooling comes on. The pins are written only if the board is open,
        /// but amHeating changes either way.
        /// </summary>
        public void StartCooling()
        {
            amHeating = false;
            WritePin(BlockSettings.HeatPin, false);
            WritePin(BlockSettings.CoolingPin, true);
        }

        /// <summary>
        /// This marks heating as active again but leaves the heat pin as it is. The next
        /// SetHeatRate call decides the heater timings.
        /// </summary>
        public void StopCooling()
        {
            amHeating = true;
            WritePin(BlockSettings.CoolingPin, false);
            
        }
    }
}
