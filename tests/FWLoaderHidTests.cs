/*
 * Each fact names one HID-loader device in DAQFLEX_DEVICES, writes Intel HEX images
 * (FWLoaderTests.Hex plus an end record) into FirmwareImages/, runs FWLoaderTests.Update, and then
 * reads the simulated device's memory, Pid or the device list. The FWLoaderTests instance serves
 * only for its constructor and Dispose, which switch into a temporary current directory and later
 * remove it and unset the device list.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using MeasurementComputing.DAQFlex;
using Xunit;

// The updates through the HID boot loaders (FS-Plus mcPIC, USB-711x TI BSL), driven through
// MainForm with the helpers of FWLoaderTests, whose constructor sets up FirmwareImages/.
public class FWLoaderHidTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each fact, so each fact gets its own temporary directory.
    /// </summary>
    readonly FWLoaderTests m_images = new FWLoaderTests();

    public void Dispose()
    {
        m_images.Dispose();
    }

    /// <summary>
    /// A fixed seed makes each image repeatable from run to run.
    /// </summary>
    static byte[] Bytes(int count, int seed)
    {
        byte[] data = new byte[count];
        new Random(seed).NextBytes(data);
        return data;
    }

    static void WriteImage(string name, uint address, byte[] data)
    {
        // The path is relative: it lands in the temporary current directory that m_images set.
        File.WriteAllText(Path.Combine("FirmwareImages", name), FWLoaderTests.Hex(address, data) + ":00000001FF\n");
    }

    [Fact]
    public void UpdatesAUsb1608FSPlusRunningItsApplication()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-1608FS-Plus:01AA");
        byte[] image = Bytes(300, 1);
        WriteImage("USB-1608FS-Plus.hex", 0x9D000000, image);

        // Devices are listed as PRODUCT::SERIAL.
        Assert.Equal("Firmware update completed.", FWLoaderTests.Update("USB-1608FS-Plus::01AA", 0));
        SimulatedDevice sim = SimulatedDevice.Find("01AA");
        // The image loaded at 0x9D000000 is read at Memory offset 0; the next fact's 0x9D000200 is
        // read at 0x200.
        Assert.Equal(image, sim.Memory.Take(300));
        // Back under the application Pid 0x00EA, not 0x80EA (0x00EA with the boot-loader bit
        // 0x8000).
        Assert.Equal(0x00EA, sim.Pid);
    }

    [Fact]
    public void RecoversAnFSPlusBoardLeftInItsBootLoader()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB1208FSPLUSFWLOADER:01BB");
        // Looked up before the update; the object stays the same for as long as the list names the
        // device.
        SimulatedDevice sim = SimulatedDevice.Find("01BB");
        byte[] image = Bytes(100, 2);
        WriteImage("USB-1208FS-Plus.hex", 0x9D000200, image);

        // In its boot loader the board is listed under the loader's name alone, with no serial.
        Assert.Equal("Firmware update completed.", FWLoaderTests.Update("USB1208FSPLUSFWLOADER", 0));
        Assert.Equal(image, sim.Memory.Skip(0x200).Take(100));
        // After the update it is listed under its product name.
        Assert.Equal(new[] { "USB-1208FS-Plus" }, DaqDeviceManager.GetDeviceNames());
    }

    [Fact]
    public void UpdatesAUsb7110ThroughItsRamLoader()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-7110:02CC");
        byte[] ramLoader = Bytes(40, 3), image = Bytes(600, 4);
        WriteImage("USB-711x-RAM.hex", 0x2500, ramLoader);
        WriteImage("USB-711x.hex", 0x8000, image);

        Assert.Equal("Firmware update completed.", FWLoaderTests.Update("USB-7110::02CC", 0));
        SimulatedDevice sim = SimulatedDevice.Find("02CC");
        // The RAM loader and the application sit in Memory at their load addresses, 0x2500 and
        // 0x8000.
        Assert.Equal(ramLoader, sim.Memory.Skip(0x2500).Take(40));
        Assert.Equal(image, sim.Memory.Skip(0x8000).Take(600));
        Assert.Equal(0x0116, sim.Pid);
    }

    [Fact]
    public void AUsb7112WhoseBootLoaderNeverAppearsLeavesTheWindowUnlocked()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-7112:02DD");
        WriteImage("USB-711x-RAM.hex", 0x2500, Bytes(40, 5));
        WriteImage("USB-711x.hex", 0x8000, Bytes(64, 6));
        SimulatedDevice sim = SimulatedDevice.Find("02DD");
        // The board is unplugged as it resets into its boot loader.
        Thread unplug = new Thread(() =>
        {
            while (sim.Pid != 0x8116) Thread.Sleep(5);
            Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "");
        }) { IsBackground = true };
        unplug.Start();
        // Timed so the assertion below can tell a reported failure from Update giving up at its
        // limit.
        Stopwatch watch = Stopwatch.StartNew();

        Assert.Equal("Unable to detect the device in boot loader mode!", FWLoaderTests.Update("USB-7112::02DD", 0));
        // Update waits 90 s for the controls to be enabled again.
        Assert.True(watch.Elapsed.TotalSeconds < 60);
    }
}
