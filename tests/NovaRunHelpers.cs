using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nova1200;
using Xunit;

// Sets up a Nova1200 run against the stand-ins: the SR715 simulator on a pseudo-terminal, a
// USB-2001-TC whose temperature rises, three Phidget boards, and a temporary DataPath holding one
// short part. The main window runs in the test's thread; Pump lets its threads' callbacks in.
public class NovaRunFixture : IDisposable
{
    public const string Link = "/dev/ttyUSB91";
    public const string Thermocouple = "USB-2001-TC::01ABCDEF";
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "novarun" + Guid.NewGuid().ToString("N"));
    public readonly clsConfiguration Configuration = new clsConfiguration();
    Process m_simulator;
    public frmMainWindow Window;

    public NovaRunFixture()
    {
        Directory.CreateDirectory(Dir);
        Environment.SetEnvironmentVariable("DAQFLEX_DEVICES", "USB-2001-TC:01ABCDEF,USB-2001-TC:01ABCDF0");
        Environment.SetEnvironmentVariable("USB2001TC_DEGC", "25");
        Environment.SetEnvironmentVariable("USB2001TC_DEGC_PER_S", "10");
        Environment.SetEnvironmentVariable("PHIDGETS_BOARDS", "1001,1002,1003");
        Environment.SetEnvironmentVariable("PHIDGETS_INPUTS", null);
        Configuration.SetDefaults();
        Configuration.DataPath = Dir + "/";
        Configuration.OvenModel = Constants.cOvenModelDefault;
        Configuration.BridgeSettings = new clsBridgeSettings(eBridgeModel.StandardRegisterSCM9B5321) { SerialPortName = Link, ReadingDelayMilliSecs = 200, TimeoutMilliSecs = 500 };
        Configuration.ThermocoupleSettings = new clsThermocoupleSettings(eThermocoupleModel.MCUSB2001TC) { DeviceNamePrimary = Thermocouple, ReadingDelay = 50 };
        Configuration.BlockPrimarySettings = new clsBlockSettings(eIOBoardModel.Phidget1018) { SerialNumber = "1001", Block = eBlock.Primary };
        Configuration.BlockSecondarySettings = new clsBlockSettings(eIOBoardModel.Phidget1018) { SerialNumber = "1002", Block = eBlock.Secondary, HeatPin = 0, CoolingPin = 1 };
        Configuration.WatchDogSettings = new clsWatchDogSettings(eIOBoardModel.Phidget1018) { SerialNumber = "1003", SampleSensorPin = 0, Timer = 400 };
        clsPartCatalog catalog = new clsPartCatalog();
        clsPart part = new clsPart();
        part.SetDefaults();
        part.PartNumber = "P1";
        part.TemperatureMax = 50;
        catalog.Parts.Add(part);
        catalog.SaveParts(Configuration.DataPath);
        foreach (string file in new[] { "TestsPerformed.xml", "Calibrations.xml" })
            File.Delete(Path.Combine(Application.StartupPath, file));
    }

    /// <summary>
    /// Starts the SR715 simulator with these settings (NAME=VALUE) and waits for its link.
    /// </summary>
    public void StartSimulator(params string[] settings)
    {
        ProcessStartInfo start = new ProcessStartInfo("python3", Path.Combine(Solution(), "stubs", "SR715", "sr715sim.py")) { UseShellExecute = false, RedirectStandardOutput = true };
        start.EnvironmentVariables["SR715_LINK"] = Link;
        foreach (string setting in settings)
            start.EnvironmentVariables[setting.Split('=')[0]] = setting.Split('=')[1];
        m_simulator = Process.Start(start);
        Assert.Equal(Link, m_simulator.StandardOutput.ReadLine());
    }

    static string Solution()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "DAQFlexTools.slnx")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    public frmMainWindow Open()
    {
        Window = new frmMainWindow(Configuration, null);
        Window.Show();
        Field<ComboBox>(Window, "cmbxPartNumber").SelectedItem = "P1";
        return Window;
    }

    /// <summary>
    /// Changes the part P1 in the catalog.
    /// </summary>
    public void ChangePart(Action<clsPart> change)
    {
        clsPartCatalog catalog = clsPartCatalog.LoadParts(Configuration.DataPath);
        change(catalog.GetPart("P1"));
        catalog.SaveParts(Configuration.DataPath);
    }

    public static readonly Action<Form> Ok = d => d.DialogResult = DialogResult.OK;

    public static string Step(Form window)
    {
        return Field<object>(window, "runStep").ToString();
    }

    /// <summary>
    /// Starts a run, answers its prompts (the test prompt, for DF the warning, and the
    /// insert-sample prompt) with OK and waits until it records.
    /// </summary>
    public static void StartTest(Form window, int prompts = 2)
    {
        WithDialogs(() =>
        {
            Click(window, "mnuitmStart");
            Assert.True(Pump(() => Step(window) == "Testing", 10000), Step(window));
        }, Enumerable.Repeat(Ok, prompts).ToArray());
    }

    public void Dispose()
    {
        if (Window != null)
        {
            if (Field<bool>(Window, "componentsRunning"))
                Invoke(Window, "StopComponents");
            Pump(() => false, 1500);
            Window.Dispose();
        }
        if (m_simulator != null)
        {
            m_simulator.Kill();
            m_simulator.WaitForExit();
            if (File.Exists(Link))
                File.Delete(Link);
        }
        Directory.Delete(Dir, true);
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null;
    }

    public static T Field<T>(object form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    public static void Invoke(object form, string method, params object[] args)
    {
        form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
    }

    public static void Click(Form form, string item)
    {
        Field<ToolStripMenuItem>(form, item).PerformClick();
    }

    /// <summary>
    /// Sends the key to the form's own key handling, as a key press reaches it.
    /// </summary>
    public static void PressKey(Form form, Keys key)
    {
        Message message = Message.Create(form.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        Assert.True((bool)typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { message, key }));
    }

    public static string Status(Form form)
    {
        return Field<Label>(form, "lblCurrentStatus").Text;
    }

    /// <summary>
    /// Lets the window handle its callbacks until the condition holds; false after timeoutMs.
    /// </summary>
    public static bool Pump(Func<bool> until, int timeoutMs)
    {
        DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            if (until())
                return true;
            Thread.Sleep(20);
        }
        return until();
    }

    // The text of a message box (Mono's MessageBoxForm keeps it in msgbox_text) or a form's labels.
    public static string TextOf(Form dialog)
    {
        FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        if (message != null)
            return (string)message.GetValue(dialog);
        return dialog.Text + ": " + string.Join(" ", dialog.Controls.OfType<Control>().Select(c => c.Text));
    }

    /// <summary>
    /// Runs the action; each modal dialog it opens goes to the next handler, then closes.
    /// </summary>
    public static void WithDialogs(Action action, params Action<Form>[] handlers)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
        HashSet<Form> seen = new HashSet<Form>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
            if (dialog == null || queue.Count == 0)
                return;
            seen.Add(dialog);
            queue.Dequeue()(dialog);
            if (dialog.Visible)
                dialog.Close();
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        Assert.Empty(queue);
    }
}
