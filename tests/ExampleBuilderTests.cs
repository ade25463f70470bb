/*
 * Each test builds a temporary tree holding a file-backed registry with two keys and three example
 * projects, runs ExampleBuilder.exe once, writes one answer line to its standard input and checks
 * the console output. Run does all the setup and teardown and returns the whole output. The facts
 * check the order and outcome of the compile lines, that answering N starts no compile, and that a
 * missing registry value stops the run before any compile.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Runs the real ExampleBuilder.exe under Mono against a registry of its own (MONO_REGISTRY_PATH)
// and a folder of small example projects, with the msbuild.exe stand-in from stubs/msbuild.
public class ExampleBuilderTests
{
    /// <summary>
    /// Walks up from the test binaries' folder to the first ancestor holding stubs/msbuild; if no
    /// ancestor has it, GetDirectoryName of the root gives null and Path.Combine throws.
    /// </summary>
    static string Root()
    {
        string dir = System.AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "msbuild")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>
    /// Lays a key out the way Mono's file-backed registry reads it:
    /// LocalMachine/&lt;key&gt;/values.xml, with the value elements inside one values element.
    /// </summary>
    static void WriteKey(string registry, string key, string values)
    {
        string folder = Path.Combine(registry, "LocalMachine", key);
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "values.xml"), "<values>" + values + "</values>");
    }

    /// <summary>
    /// The data goes in verbatim, e.g. Value("Path", "/tmp/x") gives &lt;value name="Path"
    /// type="string"&gt;/tmp/x&lt;/value&gt;.
    /// </summary>
    static string Value(string name, string data)
    {
        return "<value name=\"" + name + "\" type=\"string\">" + data + "</value>";
    }

    /// <summary>
    /// A minimal project that compiles Program.cs into bin/ through Microsoft.CSharp.targets found
    /// under MSBuildToolsPath.
    /// </summary>
    static void WriteProject(string folder, string name, string source)
    {
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, name + ".csproj"),
            "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\" DefaultTargets=\"Build\">" +
            "<PropertyGroup><OutputType>Exe</OutputType><AssemblyName>" + name + "</AssemblyName><OutputPath>bin/</OutputPath></PropertyGroup>" +
            "<ItemGroup><Compile Include=\"Program.cs\" /></ItemGroup>" +
            "<Import Project=\"$(MSBuildToolsPath)/Microsoft.CSharp.targets\" /></Project>");
        File.WriteAllText(Path.Combine(folder, "Program.cs"), source);
    }

    // Lays out the registry and the examples; the keys named in leaveOut get no value.
    static string Run(string answer, string leaveOut = "")
    {
        string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string registry = Path.Combine(temp, "registry");
        string examples = Path.Combine(temp, "examples");
        WriteProject(Path.Combine(examples, "CSharp", "Hello"), "Hello", "class P { static void Main() { } }");
        // Assigning a string to an int is a compile error, so this build has to fail: the C#
        // examples give one Done and one Failed.
        WriteProject(Path.Combine(examples, "CSharp", "Broken"), "Broken", "class P { static void Main() { int x = \"no\"; } }");
        // This machine has no VB compiler: the VB example is a project whose Build target only prints.
        Directory.CreateDirectory(Path.Combine(examples, "VB", "Basic"));
        File.WriteAllText(Path.Combine(examples, "VB", "Basic", "Basic.vbproj"),
            "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><Target Name=\"Build\"><Message Text=\"built\" /></Target></Project>");
        WriteKey(registry, "software/microsoft/.netframework", Value("InstallRoot", Path.Combine(Root(), "stubs", "msbuild")));
        // leaveOut "ExamplesDir" or "Path" drops that value; any other string keeps both. Path is
        // the temp folder itself.
        WriteKey(registry, "software/rentaza/daqflex",
            (leaveOut == "ExamplesDir" ? "" : Value("ExamplesDir", examples)) + (leaveOut == "Path" ? "" : Value("Path", temp)));

        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ExampleBuilder.exe") + "\"");
        info.UseShellExecute = false;
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        // MONO_IOMAP=all lets Mono match file paths case-insensitively and accept backslashes.
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process p = Process.Start(info))
        {
            p.StandardInput.Write(answer + "\n");
            // Closing standard input makes any further read see end of input instead of blocking.
            p.StandardInput.Close();
            // The output is read to the end before WaitForExit, so a full output pipe cannot stall
            // the child.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Directory.Delete(temp, true);
            return output;
        }
    }

    [Fact]
    public void CompilesEachExampleCSharpBeforeVB()
    {
        string output = Run("Y");
        // Each match is one compile: group 1 is the word before the parenthesis (the project),
        // group 2 the word inside it (the language), group 3 the first later line that is exactly
        // Done or Failed; e.g. a line ending in Basic(VB)... followed later by Done gives Basic,
        // VB, Done.
        MatchCollection results = Regex.Matches(output, @"Compiling .*[\\/](\w+)\((\w+)\)\.\.\.[\s\S]*?^(Done|Failed)\r?$", RegexOptions.Multiline);

        Assert.Equal(3, results.Count);
        Assert.Equal("VB Basic Done", results[2].Groups[2].Value + " " + results[2].Groups[1].Value + " " + results[2].Groups[3].Value);
        // The order of Hello and Broken is not fixed: only the language and each project's outcome
        // are checked.
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal("CSharp", results[i].Groups[2].Value);
            Assert.Equal(results[i].Groups[1].Value == "Hello" ? "Done" : "Failed", results[i].Groups[3].Value);
        }
    }

    [Fact]
    public void NoBuildsWhenTheAnswerIsNo()
    {
        Assert.DoesNotContain("Compiling", Run("N"));
    }

    [Theory]
    [InlineData("ExamplesDir", "Examples directory not found")]
    [InlineData("Path", "DAQFlex directory not found")]
    public void StopsAtAMissingLocation(string leaveOut, string message)
    {
        string output = Run("Y", leaveOut);

        Assert.Contains(message, output);
        Assert.DoesNotContain("Compiling", output);
    }
}
