/*
 * Each fact sets DAQFLEX_DEVICES, writes firmware images into FirmwareImages/, opens MainForm,
 * finds its controls by name, and checks the status text and the simulated device's memory. The
 * constructor and Dispose bracket every fact: they create a temporary directory and make it
 * current, then restore the old directory, delete the temporary one and unset the device variable,
 * so each fact starts with no devices and no images. Hex and Update are internal static and shared
 * with FWLoaderHidTests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DAQFlexFWLoader;
using MeasurementComputing.DAQFlex;
using Xunit;

// Drives the firmware loader's MainForm and its real loaders against the simulated devices of the
// DAQFlex stand-in (stubs/DAQFlex), with small images in FirmwareImages/ of a temporary current
// directory.
public class FWLoaderTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this captures the directory before it
    /// is changed.
    /// </summary>
    readonly string m_oldDir = Directory.GetCurrentDirectory();
    /// <summary>
    /// The "N" format gives 32 hex digits without hyphens, one fresh name per instance.
    /// </summary>
    readonly string m_dir = Path.Combine(Path.GetTempPath(), "fwloader-" + Guid.NewGuid().ToString("N"));

    public FWLoaderTests()
    {
        Directory.CreateDirectory(Path.Combine(m_dir, "FirmwareImages"));
        Directory.SetCurrentDirectory(m_dir);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(m_oldDir);
        Directory.Delete(m_dir, true);
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, null);
    }

    static byte[] Bytes(int count, int seed)
    {
        byte[] data = new byte[count];
        new Random(seed).NextBytes(data);
        return data;
    }

    // Intel HEX: an extended address record, 16-byte data records from address, an end record.
    internal static string Hex(uint address, byte[] data)
    {
        // The type-4 record carries the upper 16 bits of the address, e.g. 0x9D000000 gives the
        // bytes 9D 00 and 0x300000 gives 00 30. No end record is written: callers append
        // ":00000001FF".
        StringBuilder text = new StringBuilder(Record(0, 4, new[] { (byte)(address >> 24), (byte)(address >> 16) }));
        for (int i = 0; i < data.Length; i += 16)
            text.Append(Record((ushort)(address + i), 0, data.Skip(i).Take(16).ToArray()));
        return text.ToString();
    }

    static string Record(ushort address, byte type, byte[] data)
    {
        byte[] bytes = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, type }.Concat(data).ToArray();
        // The checksum is the two's complement of the byte sum; for the end record the bytes 00 00
        // 00 01 sum to 1, which gives FF.
        return ":" + BitConverter.ToString(bytes).Replace("-", "") + ((byte)-bytes.Sum(b => b)).ToString("X2") + "\n";
    }

    void WriteImage(string name, string text)
    {
        File.WriteAllText(Path.Combine(m_dir, "FirmwareImages", name), text);
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        // The indexer searches only the form's direct children by Name and gives null when none
        // matches.
        return (T)form.Controls[name];
    }

    // Opens MainForm, picks the device and the microcontroller, presses Update and pumps messages
    // until the loader gives the controls back with a status; returns that status.
    internal static string Update(string device, int microcontroller)
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            ComboBox devices = Find<ComboBox>(form, "m_deviceList");
            // A device that is not listed gives IndexOf -1, which leaves nothing selected.
            devices.SelectedIndex = devices.Items.IndexOf(device);
            // 0 keeps the microcontroller the form chose itself.
            if (microcontroller > 0)
                Find<ComboBox>(form, "m_microcontrollerList").SelectedIndex = microcontroller;
            Button update = Find<Button>(form, "m_updateButton");
            Label status = Find<Label>(form, "m_status");
            update.PerformClick();
            Stopwatch watch = Stopwatch.StartNew();
            // Ends once Update is enabled again with a non-empty status, or after 90 s; DoEvents
            // keeps the form's messages flowing so the loader's updates reach the controls. On
            // timeout, whatever status shows is returned.
            while (!(update.Enabled && status.Text != "") && watch.Elapsed.TotalSeconds < 90)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return status.Text;
        }
    }

    [Fact]
    public void ListsDevicesAndShowsTheChosenMicrocontrollersVersion()
    {
        // The third field sets the firmware version that each device reports.
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-1608G:0001:1.02,USB-2408:01A2B3C4:1.05");
        using (MainForm form = new MainForm())
        {
            form.Show();
            ComboBox devices = Find<ComboBox>(form, "m_deviceList");
            Assert.Equal(new object[] { "USB-1608G::0001", "USB-2408::01A2B3C4" }, devices.Items.Cast<object>().ToArray());
            devices.SelectedIndex = 0;
            Assert.Equal("1.02", Find<Label>(form, "m_firmwareVersion").Text);
            devices.SelectedIndex = 1;
            Assert.Equal("1.05", Find<Label>(form, "m_firmwareVersion").Text);
            // Microcontroller 0 picks the _usb image and 1 the _iso image; the version shown stays
            // the device's.
            Assert.Equal("USB-2408_usb.hex", Find<Label>(form, "m_imageFileName").Text);
            Find<ComboBox>(form, "m_microcontrollerList").SelectedIndex = 1;
            Assert.Equal("1.05", Find<Label>(form, "m_firmwareVersion").Text);
            Assert.Equal("USB-2408_iso.hex", Find<Label>(form, "m_imageFileName").Text);
        }
    }

    [Fact]
    public void UpdatesAUsb7204()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-7204:00AB");
        byte[] program = Bytes(200, 1), config = Bytes(14, 2);
        // Program and configuration come from one file, each block with its own extended address
        // record.
        WriteImage("USB-7204.hex", Hex(0x0100, program) + Hex(0x300000, config) + ":00000001FF\n");

        Assert.Equal("Firmware update completed.", Update("USB-7204::00AB", 0));
        SimUsb720x sim = (SimUsb720x)SimulatedDevice.Find("00AB");
        Assert.Equal(program, sim.Memory.Skip(0x0100).Take(200));
        // The configuration bytes go to Config, not to Memory.
        Assert.Equal(config, sim.Config.Take(14));
    }

    [Fact]
    public void AUsb7204UnpluggedDuringTheUpdateShowsTheError()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-7204:00AC");
        // The image is all zeros, so Memory[0] reading 0 marks the first block as written.
        WriteImage("USB-7204.hex", Hex(0x0000, new byte[2048]) + ":00000001FF\n");
        SimulatedDevice sim = SimulatedDevice.Find("00AC");
        // Unplugged after its first block, and back (a new enumeration) before the loader would look for it.
        Thread unplug = new Thread(() =>
        {
            while (sim.Memory[0] != 0) Thread.Sleep(1);
            Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "");
            Thread.Sleep(500);
            Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-7204:00AC");
        }) { IsBackground = true };
        unplug.Start();

        Assert.Equal("The device is not connected or its handle is no longer valid.", Update("USB-7204::00AC", 0));
        // Joined so the thread has put the device back before Dispose unsets the variable.
        unplug.Join();
    }

    [Fact]
    public void UpdatesAUsb1608GX()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-1608GX:00CD");
        byte[] image = Bytes(300, 3);
        // The .iic image is written as raw bytes, not as HEX.
        File.WriteAllBytes(Path.Combine(m_dir, "FirmwareImages", "USB-1608GX.iic"), image);

        Assert.Equal("Firmware update completed.", Update("USB-1608GX::00CD", 0));
        Assert.Equal(image, SimulatedDevice.Find("00CD").Memory.Take(300));
    }

    [Fact]
    public void UpdatesTheIsolatedMicrocontrollerOfAUsb2408()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-2408:01A2B3C4");
        // The isolated image passes 64 KiB.
        byte[] image = Bytes(512, 4);
        WriteImage("USB-2408_iso.hex", Hex(0xFF00, image.Take(256).ToArray()) + Hex(0x10000, image.Skip(256).ToArray()));
        WriteImage("USB-2408_usb.hex", Hex(0x0200, Bytes(256, 5)));

        Assert.Equal("Firmware update completed.", Update("USB-2408::01A2B3C4", 1));
        SimUsb24xx sim = (SimUsb24xx)SimulatedDevice.Find("01A2B3C4");
        Assert.Equal(image, sim.IsoMemory.Skip(0xFF00).Take(512));
        // The USB microcontroller's Memory is untouched: every byte still reads 0xFF.
        Assert.All(sim.Memory, b => Assert.Equal(0xFF, b));
    }

    [Fact]
    public void AMissingImageIsReportedAndNothingIsWritten()
    {
        Environment.SetEnvironmentVariable(SimulatedDevice.DevicesVariable, "USB-2408:01A2B3C5");

        // No image file is written at all.
        Assert.Equal("Firmware image file not found.", Update("USB-2408::01A2B3C5", 0));
        Assert.All(SimulatedDevice.Find("01A2B3C5").Memory, b => Assert.Equal(0xFF, b));
    }
}
