/*
 * Console entry point that, when started with a required argument, checks an installed version
 * number read from the registry and then either applies a staged update or reports the failure. On
 * the update path RunUpdate waits for four named processes to end, killing them after about a
 * minute. It then copies every file from an update subfolder into the parent of the executable's
 * folder, deletes that subfolder when every copy succeeded, and runs a final command. On the
 * failure path ReportFailure gathers command output, hardware text and a MAC address into the
 * shared report buffer and passes it to ApiCall, saving it to a local file if that fails. Main
 * must set report and logDirectory first, because AppendReport and WriteLog depend on both.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using UpdateLmpService;

internal sealed class UpdateRunner
{
    /// <summary>
    /// Set in Main to a folder next to the executable, and set again in RunUpdate to the same-named
    /// folder under the target directory; WriteLog combines it with the log file name on every
    /// call.
    /// </summary>
    private static string logDirectory;
    private static object logLock = new object();
    /// <summary>
    /// Default version text, replaced in Main when the second argument starts with a digit; it
    /// appears only in the log line that announces the update.
    /// </summary>
    private static string version = StringTable.cg(691227016);
    /// <summary>
    /// Created at the top of Main; AppendReport adds to it, and ReportFailure sends or saves its
    /// whole text.
    /// </summary>
    private static StringBuilder report;

    private static void Main(string[] args)
    {
        report = new StringBuilder();
        List<string> arguments = new List<string>(args);
        // The required argument may sit at any position; without it the program prints a message
        // and exits before any log folder exists.
        if (!arguments.Contains(StringTable.cg(691227004)))
        {
            Console.WriteLine(StringTable.cg(691226984));
            return;
        }
        // args[1] is read by position, whatever position the required argument has: "3.2" starting
        // with a digit replaces version, while "beta" prints a message and exits.
        if (arguments.Count > 1)
        {
            char firstChar = arguments[1].Trim().Substring(0, 1)[0];
            if (Char.IsNumber(firstChar))
            {
                version = arguments[1];
            }
            else
            {
                Console.WriteLine(StringTable.cg(691226951));
                return;
            }
        }
        try
        {
            string location = Assembly.GetExecutingAssembly().Location;
            string parentDirectory = Directory.GetParent(location).FullName;
            // Must exist before CheckVersion, because CheckVersion and everything after it log
            // through WriteLog.
            logDirectory = Path.Combine(parentDirectory, StringTable.cg(691226901));
            if (!Directory.Exists(logDirectory))
            {
                Directory.CreateDirectory(logDirectory);
            }
            // An unsupported version never reaches RunUpdate, so no process is stopped and no file
            // copied, but the final command still runs.
            bool versionSupported = CheckVersion();
            if (versionSupported)
            {
                WriteLog(StringTable.cg(691226883));
                RunUpdate(arguments);
            }
            else
            {
                ReportFailure();
                RunFinalCommand();
            }
        }
        catch (Exception ex)
        {
            // RunUpdate catches its own exceptions, so this mainly catches failures while setting
            // up the log folder, in the version check, or while writing the failure report.
            WriteLog(StringTable.cg(691228371) + ex.ToString());
        }
    }

    private static void RunUpdate(List<string> args)
    {
        try
        {
            bool processesStopped = false;
            bool allCopied = true;
            // Expected layout: the executable sits in a folder B, the update files in a subfolder
            // of B, and the installation is B's parent; for example B = C:\App\Updater gives the
            // target C:\App.
            string baseDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string updateDirectory = Path.Combine(baseDirectory, StringTable.cg(691228343));
            string targetDirectory = Directory.GetParent(baseDirectory).FullName;
            string mainExecutable = Path.Combine(targetDirectory, StringTable.cg(691228322));
            string[] processNames = {
                StringTable.cg(691228311), StringTable.cg(691228292), StringTable.cg(691228276),
                StringTable.cg(691228260)
            };
            // From here on, log lines go under the target directory instead of B; this folder is
            // not created here, so if it is absent WriteLog only prints to the console.
            logDirectory = Path.Combine(targetDirectory, StringTable.cg(691226901));
            // GetFiles without a search option counts only top-level files, so a folder holding
            // only subfolders counts as empty.
            if (!Directory.Exists(updateDirectory) || Directory.GetFiles(updateDirectory).Length == 0)
            {
                WriteLog($"{StringTable.cg(691228242)}{updateDirectory}{StringTable.cg(691228255)}");
            }
            else
            {
                WriteLog($"{Environment.NewLine}{StringTable.cg(691228192)}{version}{StringTable.cg(691228163)}");
                // StopProcesses is tried once after 5 seconds, then up to 10 more times 1 second
                // apart; each try can itself take about 63 seconds, so this phase can last around
                // 11 minutes.
                Thread.Sleep(5000);
                processesStopped = StopProcesses(targetDirectory, processNames);
                int attempts = 0;
                while (!processesStopped && attempts < 10)
                {
                    Thread.Sleep(1000);
                    processesStopped = StopProcesses(targetDirectory, processNames);
                    attempts++;
                }
                if (!processesStopped)
                {
                    WriteLog(StringTable.cg(691228175));
                    // This return leaves the method at once, skipping the folder deletion, the
                    // final command, and the closing log line and pause below.
                    return;
                }
            }
            if (processesStopped)
            {
                WriteLog(StringTable.cg(691228600));
                // Directories are created first so that File.Copy below always finds an existing
                // target folder.
                foreach (string directory in Directory.GetDirectories(updateDirectory, StringTable.cg(691228528), SearchOption.AllDirectories))
                {
                    // Replace swaps every occurrence of the update path, so C:\App\Updater\U\lib
                    // maps to C:\App\lib.
                    string targetPath = directory.Replace(updateDirectory, targetDirectory);
                    if (!Directory.Exists(targetPath))
                    {
                        Directory.CreateDirectory(targetPath);
                        WriteLog($"{StringTable.cg(691228536)}{targetPath}");
                    }
                }
                WriteLog(StringTable.cg(691228498));
                string[] files = Directory.GetFiles(updateDirectory, StringTable.cg(691228478), SearchOption.AllDirectories);
                WriteLog(StringTable.cg(691228452));
                foreach (string file in files)
                {
                    // One file name is skipped wherever it appears in the tree; the comparison is
                    // case-sensitive.
                    if (Path.GetFileName(file) != StringTable.cg(691228422))
                    {
                        string targetFile = file.Replace(updateDirectory, targetDirectory);
                        bool copied = false;
                        int copyAttempts = 0;
                        // Only IOException is retried, up to 5 tries with 2 seconds between them;
                        // any other exception ends the whole copy loop through the outer catch,
                        // leaving later files uncopied and the update folder in place.
                        while (!copied && copyAttempts < 5)
                        {
                            try
                            {
                                File.Copy(file, targetFile, true);
                                WriteLog($"{StringTable.cg(691227896)}{file}{StringTable.cg(691227885)}{targetFile}{StringTable.cg(691227842)}");
                                copied = true;
                            }
                            catch (IOException copyError)
                            {
                                copyAttempts++;
                                WriteLog(string.Format(StringTable.cg(691227851), copyAttempts, file, targetFile, copyError.Message));
                                Thread.Sleep(2000);
                            }
                        }
                        // A file that failed all 5 tries is logged and keeps the update folder,
                        // and the loop continues with the next file.
                        if (!copied)
                        {
                            allCopied = false;
                            WriteLog($"{StringTable.cg(691227746)}{file}{StringTable.cg(691227885)}{targetFile}{StringTable.cg(691227701)}");
                        }
                    }
                }
                WriteLog(StringTable.cg(691227674));
                // GetVersionInfo throws if the main executable is missing, which also lands in the
                // outer catch and skips both the deletion and the final command.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(mainExecutable);
                WriteLog($"{StringTable.cg(691228158)}{versionInfo.FileVersion}");
            }
            // Runs even when nothing was copied because the update folder was missing or empty,
            // but not when a file failed to copy.
            if (allCopied)
            {
                DeleteDirectory(updateDirectory);
            }
            WriteLog(StringTable.cg(691228121));
            RunFinalCommand();
        }
        catch (Exception ex)
        {
            WriteLog($"{StringTable.cg(691228071)}{ex.ToString()}");
        }
        // Reached after a finished update or a caught exception, but not after the early return
        // taken when the processes could not be stopped.
        WriteLog(StringTable.cg(691228045));
        // Either of two arguments keeps the console open until Enter is pressed.
        if (args.Contains(StringTable.cg(691228006)) || args.Contains(StringTable.cg(691228015)))
        {
            Console.WriteLine(StringTable.cg(691227988));
            Console.ReadLine();
        }
    }

    private static bool IsVersionSupported(int installedVersion)
    {
        // Inclusive threshold: 528040 passes and 528039 fails.
        return installedVersion >= 528040;
    }

    private static bool CheckVersion()
    {
        bool supported = false;
        // Its output goes only into the report, through RunCommandLogged; the decision below does
        // not use it.
        RunQueryCommand();
        object registryValue = ReadRegistryVersion();
        int installedVersion = 0;
        // ReadRegistryVersion returns a boxed int, which is 0 when the value is missing or
        // unparsable, and returns null only when reading threw; so a missing value leads to the
        // upgrade attempt, while a thrown error lands in the else branch.
        if (registryValue != null && int.TryParse(registryValue.ToString(), out installedVersion))
        {
            if (IsVersionSupported(installedVersion))
            {
                WriteLog(StringTable.cg(691227964));
                supported = true;
            }
            else
            {
                WriteLog(StringTable.cg(691227928));
                // When the upgrade command reports failure, supported stays false, and the only
                // new report lines are those RunUpgradeCommand added.
                if (RunUpgradeCommand())
                {
                    WriteLog(StringTable.cg(691225319));
                    object upgradedValue = ReadRegistryVersion();
                    if (upgradedValue != null)
                    {
                        // If the second read is null or fails to parse, installedVersion keeps the
                        // first value, which was below the threshold, so supported stays false.
                        int.TryParse(upgradedValue.ToString(), out installedVersion);
                    }
                    supported = IsVersionSupported(installedVersion);
                    if (!supported)
                    {
                        AppendReport($"{StringTable.cg(691225279)}{installedVersion}");
                    }
                }
            }
        }
        else
        {
            AppendReport(StringTable.cg(691225138));
        }
        return supported;
    }

    private static void RunFinalCommand()
    {
        string errors;
        // Output and errors go only to the log and console, not to the report; both are null when
        // the process could not be started, and empty strings are still logged as blank messages.
        string output = RunCommand(StringTable.cg(691225092), StringTable.cg(691225585), out errors);
        if (output != null)
        {
            WriteLog(output);
        }
        if (errors != null)
        {
            WriteLog(errors);
        }
    }

    private static void RunDiagnosticCommand()
    {
        RunCommandLogged(StringTable.cg(691225576), StringTable.cg(691225562));
    }

    private static bool RunUpgradeCommand()
    {
        WriteLog(StringTable.cg(691225550));
        bool succeeded;
        try
        {
            // Removing the file first keeps a copy left by an earlier run out of the report; a
            // failed delete is only logged, and the command still runs.
            if (File.Exists(StringTable.cg(691225497)))
            {
                File.Delete(StringTable.cg(691225497));
            }
        }
        catch (Exception ex)
        {
            WriteLog($"{StringTable.cg(691225484)}{ex.StackTrace}");
        }
        string errors;
        string output = RunCommand(StringTable.cg(691225421), StringTable.cg(691225377), out errors);
        if (File.Exists(StringTable.cg(691225497)))
        {
            string content = File.ReadAllText(StringTable.cg(691225497));
            AppendReport(StringTable.cg(691225357));
            AppendReport(content);
        }
        // Success means both streams came back null or empty; any standard output text counts as
        // failure, while null from both, which RunCommand returns when it could not start the
        // process, counts as success.
        if (!String.IsNullOrEmpty(output))
        {
            AppendReport(output);
            succeeded = false;
        }
        else if (!String.IsNullOrEmpty(errors))
        {
            AppendReport(errors);
            succeeded = false;
        }
        else
        {
            succeeded = true;
        }
        return succeeded;
    }

    private static string RunQueryCommand()
    {
        string output = RunCommandLogged(StringTable.cg(691225576), StringTable.cg(691224796));
        return output;
    }

    private static string RunCommandLogged(string fileName, string arguments)
    {
        string errors;
        string output = RunCommand(fileName, arguments, out errors);
        // Each non-empty stream becomes its own report entry, prefixed with the file name and
        // arguments; the output is returned unchanged and may be null.
        if (!String.IsNullOrEmpty(output))
        {
            AppendReport($"{StringTable.cg(691224777)}{fileName}{StringTable.cg(691224767)}{arguments}{output}");
        }
        if (!String.IsNullOrEmpty(errors))
        {
            AppendReport($"{StringTable.cg(691224743)}{fileName}{StringTable.cg(691224767)}{arguments}{errors}");
        }
        return output;
    }

    private static void ReportFailure()
    {
        // Sections are appended in a fixed order (diagnostic command, hardware text, MAC address)
        // before sending, so the sent text also holds everything Main and CheckVersion added
        // earlier.
        AppendReport(StringTable.cg(691224726));
        RunDiagnosticCommand();
        AppendReport(StringTable.cg(691224696));
        LogHardwareInfo();
        bool reportFailed;
        string error = String.Empty;
        try
        {
            string macAddress = MacAddressReader.GetFirstMacAddress();
            AppendReport($"{StringTable.cg(691224647)}{macAddress}");
            // A false result and any exception both mark the report as failed, including one from
            // reading the MAC address or an AggregateException from the waited task.
            reportFailed = !SendToBlacklist(macAddress, report.ToString());
        }
        catch (Exception ex)
        {
            reportFailed = true;
            error = ex.ToString();
        }
        if (reportFailed)
        {
            // error stays empty when the send simply returned false; the report, now including
            // this line, is written to a file, replacing any earlier content.
            AppendReport($"{StringTable.cg(691224594)}{error}");
            File.WriteAllText(StringTable.cg(691225055), report.ToString());
        }
    }

    private static void LogHardwareInfo()
    {
        AppendReport(StringTable.cg(691225016));
        string hardwareInfo = LicenseSettings.DescribeHardware();
        AppendReport(hardwareInfo);
    }

    private static bool SendToBlacklist(string macAddress, string log)
    {
        InfoComputador computerInfo = new InfoComputador
        {
            macAddress = macAddress,
            log = log
        };
        string settingsText;
        LicenseSettings.ReadCloudPortal(out settingsText);
        // Removing the handler before adding it keeps exactly one subscription of OnApiLog, even
        // if this method runs more than once.
        ApiCall.Log -= OnApiLog;
        ApiCall.Log += OnApiLog;
        Task<bool> task = ApiCall.AdicionaNaBlackListAsync(computerInfo);
        // Blocks until the call finishes; a faulted task rethrows here as an AggregateException,
        // which ReportFailure catches.
        task.Wait();
        return task.Result;
    }

    private static void OnApiLog(object sender, string message)
    {
        AppendReport(message);
    }

    private static void AppendReport(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            // Null or empty messages are replaced, so every entry has a body.
            message = StringTable.cg(691224969);
        }
        WriteLog(message);
        // Each entry is a block: a header with the current time, a line, a 70-dash rule, the
        // message, a blank line and the closing line; WriteLog receives the message first.
        report.Append(StringTable.cg(691224954));
        report.Append(DateTime.Now.ToString());
        report.Append(StringTable.cg(691224929));
        report.AppendLine(StringTable.cg(691224940));
        report.AppendLine(new String('-', 70));
        report.AppendLine(message);
        report.AppendLine(String.Empty);
        report.AppendLine(StringTable.cg(691224940));
    }

    private static object ReadRegistryVersion()
    {
        RegistryKey key;
        string valueName = StringTable.cg(691224923);
        string keyPath = StringTable.cg(691224901);
        object value, result;
        try
        {
            int parsedVersion = 0;
            key = Registry.LocalMachine;
            if (key != null)
            {
                // OpenSubKey returns null for a missing key, and GetValue then throws; the catch
                // reports that and returns null.
                key = key.OpenSubKey(keyPath);
                value = key.GetValue(valueName, null);
                if (value != null)
                {
                    int.TryParse(value.ToString(), out parsedVersion);
                }
                key.Close();
            }
            // Boxed as an int, so a missing or unparsable value yields 0 rather than null.
            result = parsedVersion;
        }
        catch (Exception ex)
        {
            string message = $"{StringTable.cg(691224834)}{valueName}{StringTable.cg(691226334)}{keyPath}{StringTable.cg(691226299)}{ex.Message}{StringTable.cg(691226259)}";
            AppendReport(message);
            result = null;
        }
        return result;
    }

    private static string RunCommand(string fileName, string arguments, out string errors)
    {
        // errors is set only after the process runs, so it stays null when building or starting
        // the process throws.
        errors = null;
        try
        {
            using (Process process = new Process())
            {
                string output;
                if (String.IsNullOrEmpty(arguments))
                {
                    process.StartInfo = new ProcessStartInfo(fileName);
                }
                else
                {
                    process.StartInfo = new ProcessStartInfo(fileName, arguments);
                }
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // Standard output is read to the end before standard error, and only then does the
                // method wait for exit.
                output = process.StandardOutput.ReadToEnd();
                errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                process.Close();
                return output;
            }
        }
        catch (Exception ex)
        {
            AppendReport($"{StringTable.cg(691226264)}{fileName}{StringTable.cg(691224767)}{arguments}{StringTable.cg(691226255)}{ex.Message}");
            // Callers get null output with null errors for a failure; the exception message goes
            // into the report.
            return null;
        }
    }

    private static void DeleteDirectory(string path)
    {
        try
        {
            if (Directory.Exists(path))
            {
                WriteLog($"{StringTable.cg(691226228)}{path}");
                // Recursive delete; a failure, such as a locked file, is only logged, so the
                // update folder may remain.
                Directory.Delete(path, true);
            }
        }
        catch (Exception ex)
        {
            WriteLog($"{StringTable.cg(691226202)}{ex.ToString()}");
        }
    }

    private static bool StopProcesses(string directory, string[] processNames)
    {
        bool stopped = true;
        string firstPath = Path.Combine(directory, $"{processNames[0]}{StringTable.cg(691226131)}");
        Stopwatch stopwatch;
        string secondPath = Path.Combine(directory, $"{processNames[1]}{StringTable.cg(691226131)}");
        string thirdPath = Path.Combine(directory, $"{processNames[2]}{StringTable.cg(691226131)}");
        string fourthPath = Path.Combine(directory, $"{processNames[3]}{StringTable.cg(691226131)}");
        // Returns true at once when none of the four executables exists in the directory, even if
        // processes with those names are running elsewhere.
        if (File.Exists(firstPath) || File.Exists(secondPath) || File.Exists(thirdPath) || File.Exists(fourthPath))
        {
            // The version is read from the first file only when that file exists.
            if (File.Exists(firstPath))
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(firstPath);
                WriteLog($"{StringTable.cg(691226142)}{versionInfo.FileVersion}");
            }
            stopwatch = new Stopwatch();
            stopwatch.Restart();
            // Processes are matched by name only, not by path; the loop polls every second for up
            // to about 60 seconds for them to exit by themselves.
            while ((Process.GetProcessesByName(processNames[0]).Length > 0 || Process.GetProcessesByName(processNames[1]).Length > 0 ||
                Process.GetProcessesByName(processNames[2]).Length > 0 || Process.GetProcessesByName(processNames[3]).Length > 0) &&
                stopwatch.Elapsed.TotalSeconds <= 60)
            {
                WriteLog(StringTable.cg(691226614));
                Thread.Sleep(1000);
            }
            if (Process.GetProcessesByName(processNames[0]).Length > 0 || Process.GetProcessesByName(processNames[1]).Length > 0 ||
                Process.GetProcessesByName(processNames[2]).Length > 0 || Process.GetProcessesByName(processNames[3]).Length > 0)
            {
                // Only the first process found for each name is killed; any extra instances remain
                // and make the recheck below return false, so RunUpdate tries again.
                if (Process.GetProcessesByName(processNames[0]).Length > 0)
                {
                    Process.GetProcessesByName(processNames[0])[0].Kill();
                }
                if (Process.GetProcessesByName(processNames[1]).Length > 0)
                {
                    Process.GetProcessesByName(processNames[1])[0].Kill();
                }
                if (Process.GetProcessesByName(processNames[2]).Length > 0)
                {
                    Process.GetProcessesByName(processNames[2])[0].Kill();
                }
                if (Process.GetProcessesByName(processNames[3]).Length > 0)
                {
                    Process.GetProcessesByName(processNames[3])[0].Kill();
                }
                WriteLog(
                    $"{StringTable.cg(691226560)}{processNames[0]}{StringTable.cg(691226548)}{processNames[1]}{StringTable.cg(691226548)}{processNames[2]}{StringTable.cg(691226557)}{processNames[3]}{StringTable.cg(691226539)}");
                // After the kills, 3 seconds pass before a last check decides the result.
                Thread.Sleep(3000);
                if (Process.GetProcessesByName(processNames[0]).Length > 0 || Process.GetProcessesByName(processNames[1]).Length > 0 ||
                    Process.GetProcessesByName(processNames[2]).Length > 0 || Process.GetProcessesByName(processNames[3]).Length > 0)
                {
                    WriteLog(
                        $"{StringTable.cg(691226487)}{processNames[0]}{StringTable.cg(691226548)}{processNames[1]}{StringTable.cg(691226548)}{processNames[2]}{StringTable.cg(691226479)}{processNames[3]}{StringTable.cg(691226458)}");
                    stopped = false;
                }
            }
        }
        return stopped;
    }

    private static void WriteLog(string message)
    {
        // The lock serializes writers so each line is appended whole.
        lock (logLock)
        {
            try
            {
                string line = $"{DateTime.Now.ToString(StringTable.cg(691226408))}{StringTable.cg(691226378)}{message}{Environment.NewLine}";
                string logFile = Path.Combine(logDirectory, StringTable.cg(691225846));
                File.AppendAllText(logFile, line);
                Console.WriteLine(message);
            }
            catch (Exception ex)
            {
                // Failures are swallowed after the exception is printed, so logging never throws
                // to callers; in that case the message itself does not reach the console.
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
