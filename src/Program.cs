/*
 * Console tool that finds the batch folder of an installation through the registry, writes an
 * ActiveX registration batch matching the OS bitness into it from the embedded resources, and runs
 * it. It then runs Installation.bat from the same folder if that file exists. GetInstallPath must
 * run before any batch work, because it alone fills VxsBatchPath, which Main then uses for every
 * path.
 */
using System;
using System.Diagnostics;
using System.IO;
using VCSCompReg.Properties;
using Microsoft.Win32;

namespace VCSCompReg
{
    class Program
    {

        /// <summary>
        /// Stays null unless both TargetDir and its Install\Batch subfolder exist; when set it ends
        /// with a backslash.
        /// </summary>
        static String VxsBatchPath;

        static void Main(string[] args)
        {

            Console.BackgroundColor = ConsoleColor.Blue;
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine("++++++++++++++++++++++++++++++++++++++++++++++");
            Console.WriteLine("+++ SYRATO Komponenten Neuregistrierungs Tool +++");
            Console.WriteLine("++++++++++++++++++++++++++++++++++++++++++++++\n");

            // Prüfen ob unter C:\Windows installiert ist
            if (!Directory.Exists("C:\\Windows"))
            {
                Console.WriteLine("FEHLER: Windows Verzeichnis nicht auf Laufwerk C:");
                Console.ReadLine();
                return;
            }


            Console.Write("Drücken Sie 'N' für Abbruch 'J' zum Starten: ");

            // Any answer other than "j" or "J" cancels, as does the end of input (ReadLine returns null).
            if (Console.ReadLine()?.ToLower() != "j")
            {
                return;
            }

            // Batch verzeichnis direkt aus RegDb holen
            GetInstallPath();
            // Null here covers a missing key, a missing value, a missing folder or a read
            // exception.
            if (String.IsNullOrWhiteSpace(VxsBatchPath))
            {
                Console.WriteLine("Konnte VXS Installationspfad nicht finden!");
                Console.ReadLine();
                return;
            }

            // Passendes Batch erstellen
            File.WriteAllText(Path.Combine(VxsBatchPath, "RegisterActiveX.bat"), Environment.Is64BitOperatingSystem ? Resources.RegisterActiveX_x64 : Resources.RegisterActiveX_x86);

            Console.WriteLine("Registriere ActiveX Komponemten\nBitte warten...");
            // ActiveX Komponenten registrieren
            var exitCode = ExecuteBatch(Path.Combine(VxsBatchPath, "RegisterActiveX.bat"));
            // The exit code is only printed; a failing ActiveX batch does not stop the .NET step.
            Console.WriteLine("Exitcode: " + exitCode);

            // .net komponenten installieren
            if (File.Exists(Path.Combine(VxsBatchPath, "Installation.bat")))
            {
                Console.WriteLine("Registriere .Net Komponemten\nBitte warten...");
                exitCode = ExecuteBatch(Path.Combine(VxsBatchPath, "Installation.bat"));
                Console.WriteLine("Exitcode: " + exitCode);
            }
            else
            {
                Console.WriteLine("FEHLER:\nKonnte '" + Path.Combine(VxsBatchPath, "Installation.bat") + "' nicht finden");
            }
            Console.WriteLine("Aktion beendet drücken Sie Return zum beenden!");
            Console.ReadLine();

        }

        /// <summary>
        /// Starts the batch without a window, blocks until it ends and returns its exit code.
        /// </summary>
        static int ExecuteBatch(string fileName)
        {

            ProcessStartInfo procInfo = new ProcessStartInfo(fileName);
            procInfo.CreateNoWindow = true;
            procInfo.UseShellExecute = false;

            using (Process proc = Process.Start(procInfo))
            {
                // ExitCode can only be read after the process has exited, so the wait must come
                // first.
                proc.WaitForExit();
                var ret = proc.ExitCode;
                proc.Close();
                return ret;
            }
        }

        private static void GetInstallPath()
        {
            // On 64-bit Windows the key is read under WOW6432Node, where 32-bit setups write their
            // HKLM\SOFTWARE entries.
            RegistryKey syratoKey = Registry.LocalMachine.OpenSubKey(
                Environment.Is64BitOperatingSystem ? "SOFTWARE\\WOW6432Node\\SYRATO\\9000\\$ksrsetup$" : "SOFTWARE\\SYRATO\\9000\\$ksrsetup$");

            if (syratoKey == null)
            {
                return;
            }

            try
            {
                // A missing value yields null, and Directory.Exists(null) is false; a non-string
                // value throws InvalidCastException, which the catch handles.
                var targetDir = (String)syratoKey.GetValue("TargetDir");
                if (Directory.Exists(targetDir))
                {
                    // For example, TargetDir "D:\App" becomes "D:\App\Install\Batch\".
                    targetDir += "\\Install\\Batch\\";
                    if (Directory.Exists(targetDir))
                    {
                        VxsBatchPath = targetDir;
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Fehler beim lesen des VXS Installationspfads!");
            }
            finally
            {
                // The key is closed on success and after an exception; the null case returned
                // earlier, before the try.
                syratoKey.Close();
            }
        }
    }
}
