/*
 * Asks for a one-key confirmation, reads three install locations from the local machine registry,
 * then runs msbuild once per sample project folder. The C# folders are built before the VB
 * folders. Each build runs hidden, and one build finishes before the next starts. The three static
 * fields hold the lookup results, and the build step reads the examples path from its field. An
 * empty string from any lookup stops the run with a message.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;

namespace ExampleBuilder
{
    class Program
    {
        static private string m_compilerDirectory;
        static private string m_examplesDirectory;
        static private string m_daqFlexInstallDirectory;

        static void Main(string[] args)
        {
            try
            {
                Console.Write("This will compile the DAQFlex example programs. Continue? (Y/N) ");
                // Console.Read returns only the first typed character, so typing "yes" counts as a
                // yes. At end of input Read returns -1, Convert.ToChar throws, and the catch below
                // prints the message.
                string response = Convert.ToChar(Console.Read()).ToString();

                if (response.ToUpper().Contains("Y"))
                {
                    m_compilerDirectory = GetCompilerDirectory();

                    // Each lookup returns an empty string when it finds nothing, so the checks are
                    // nested and stop at the first missing location.
                    if (m_compilerDirectory == string.Empty)
                    {
                        Console.WriteLine("Compiler not found!");
                    }
                    else
                    {
                        m_examplesDirectory = GetExamplesDirectory();
                        if (m_examplesDirectory == string.Empty)
                        {
                            Console.WriteLine("Examples directory not found");
                        }
                        else
                        {
                            m_daqFlexInstallDirectory = GetDAQFlexDirectory();

                            if (m_daqFlexInstallDirectory == string.Empty)
                            {
                                Console.WriteLine("DAQFlex directory not found");
                            }
                            else
                            {
                                // An exception inside the C# pass goes straight to the catch, so
                                // the VB pass is then skipped.
                                BuildExamples(m_compilerDirectory, "CSharp");
                                BuildExamples(m_compilerDirectory, "VB");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            // The confirming Read leaves the rest of the line buffered, for example "\r\n" after
            // "Y", so the first two Reads take those characters and the third waits for new input.
            Console.Write("Press any key to exit");
            Console.Read();
            Console.Read();
            Console.Read();
        }

        /// <summary>
        /// Takes the framework install root from the registry and returns the first subfolder whose
        /// last path segment starts with "V2", ignoring case. Returns an empty string when no
        /// subfolder matches.
        /// </summary>
        private static string GetCompilerDirectory()
        {
            RegistryKey netFrameworkKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\.NETFramework");

            string installDirectory = netFrameworkKey.GetValue("InstallRoot").ToString();

            string[] directories = Directory.GetDirectories(installDirectory);

            string compilerDirectory = string.Empty;
            foreach (string directory in directories)
            {
                string[] tokens = directory.Split('\\', '/');

                if (tokens[tokens.Length - 1].ToUpper().StartsWith("V2"))
                {
                    compilerDirectory = directory;
                    break;
                }
            }

            return compilerDirectory;
        }

        private static string GetExamplesDirectory()
        {
            RegistryKey daqFlexSoftwareKey = Registry.LocalMachine.OpenSubKey(@"Software\RentaZa\DAQFlex");

            string examplesDirectory = string.Empty;

            // A missing key, or a missing value that makes ToString throw, leaves the result empty
            // and does not raise an error.
            if (daqFlexSoftwareKey != null)
            {
                try
                {
                    examplesDirectory = daqFlexSoftwareKey.GetValue("ExamplesDir").ToString();
                }
                catch (Exception) { }
            }

            return examplesDirectory;
        }

        private static string GetDAQFlexDirectory()
        {
            RegistryKey daqFlexSoftwareKey = Registry.LocalMachine.OpenSubKey(@"Software\RentaZa\DAQFlex");

            string daqflexInstallDirectory = string.Empty;

            if (daqFlexSoftwareKey != null)
            {
                try
                {
                    daqflexInstallDirectory = daqFlexSoftwareKey.GetValue("Path").ToString();
                }
                catch (Exception) { }
            }

            return daqflexInstallDirectory;
        }

        /// <summary>
        /// Each subfolder of the language folder is one project whose file is named after the
        /// folder. For example, a folder "...\CSharp\Scan" builds "Scan.csproj" in the Debug
        /// configuration. A missing language folder makes GetDirectories throw.
        /// </summary>
        private static void BuildExamples(string compilerDirectory, string language)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.FileName = compilerDirectory + '\\' + "msbuild.exe";

            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            string[] examples = Directory.GetDirectories(m_examplesDirectory + '\\' + language);

            foreach (string exampleName in examples)
            {
                string[] tokens = exampleName.Split('\\', '/');
                // The project file name is relative, so the working directory must be the project
                // folder. The one startInfo is reused, and only this value and Arguments change on
                // each pass.
                startInfo.WorkingDirectory = exampleName;

                Console.Write("Compiling {0}({1})...", exampleName, language);

                if (language == "VB")
                {
                    startInfo.Arguments = string.Format("{0}.vbproj /property:Configuration=Debug", tokens[tokens.Length - 1]);
                }
                else
                {
                    startInfo.Arguments = string.Format("{0}.csproj /property:Configuration=Debug", tokens[tokens.Length - 1]);
                }

                Process p = Process.Start(startInfo);

                // Waiting here runs the builds one after another. The exit code is read only after
                // the process has ended, and zero is reported as success.
                p.WaitForExit();

                if (p.ExitCode == 0)
                {
                    Console.WriteLine("Done");
                }
                else
                {
                    Console.WriteLine("Failed");
                }
            }
        }
    }
}
