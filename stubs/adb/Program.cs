/*
 * Stand-in for adb.exe, the Android Debug Bridge client that the parts run from the program's
 * folder (AdbHelper, ShellCmd, ServiceManager, USBConnectService, ADBTool), which cannot be had
 * here. It is no adb server ("nodaemon server" only holds adb's port) and reaches no phone: it
 * answers the commands that the parts send for the one device that AndroidDevice.cs describes (none
 * by default), and prints as adb on Windows prints for a phone without the shell protocol, since
 * the parts parse that text: adb's own lines end in CR LF, lines from the phone's shell in CR CR LF
 * (the phone's terminal adds a CR, Windows a CR LF). Errors go to standard error with exit code 1.
 *
 * Commands: devices [-l], get-state, get-serialno, wait-for-device [command...], start-server,
 * kill-server, nodaemon server, usb, forward, install, uninstall, push, pull, logcat, shell
 * (DeviceShell.cs); global option -s serial. "forward" succeeds as adb's does, but no server holds
 * the port: the phone app's own server behind it is not rebuilt, so connecting to it fails.
 * "logcat" ends at once, since nothing on the stand-in phone writes to the log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Adb
{
    static class Program
    {
        const string AdbLine = "\r\n";
        const string ShellLine = "\r\r\n";

        static int Main(string[] args)
        {
            string serial = null;
            int next = 0;
            while (next + 1 < args.Length && args[next] == "-s")
            {
                serial = args[next + 1];
                next += 2;
            }
            if (next >= args.Length)
            {
                return Error("adb: usage: no command specified");
            }
            string command = args[next];
            string[] rest = args.Skip(next + 1).ToArray();
            AndroidDevice device = AndroidDevice.Find();

            if (command.StartsWith("wait-for-"))
            {
                // Waits, as adb does, until the device is there; a command after it then runs.
                while (device == null || serial != null && serial != device.SerialNumber)
                {
                    Thread.Sleep(500);
                    device = AndroidDevice.Find();
                }
                if (rest.Length == 0)
                {
                    return 0;
                }
                command = rest[0];
                rest = rest.Skip(1).ToArray();
            }

            switch (command)
            {
                case "devices":
                    Console.Out.Write("List of devices attached" + AdbLine);
                    if (device != null)
                    {
                        if (rest.Contains("-l"))
                            Console.Out.Write(string.Format("{0,-22} device product:{1} model:{2} device:{3}", device.SerialNumber,
                                device.GetProperty("ro.product.name"), device.GetProperty("ro.product.model").Replace(' ', '_'), device.GetProperty("ro.product.device")) + AdbLine);
                        else
                            Console.Out.Write(device.SerialNumber + "\tdevice" + AdbLine);
                    }
                    Console.Out.Write(AdbLine);
                    return 0;
                case "start-server":
                case "kill-server":
                    return 0;
                case "nodaemon":
                    return Serve();
            }

            if (device == null)
            {
                return Error("error: no devices/emulators found");
            }
            if (serial != null && serial != device.SerialNumber)
            {
                return Error(string.Format("error: device '{0}' not found", serial));
            }
            switch (command)
            {
                case "get-state":
                    Console.Out.Write("device" + AdbLine);
                    return 0;
                case "get-serialno":
                    Console.Out.Write(device.SerialNumber + AdbLine);
                    return 0;
                case "usb":
                    Console.Out.Write("restarting in USB mode" + AdbLine);
                    return 0;
                case "forward":
                    return rest.Length == 2 && rest[0].StartsWith("tcp:") && rest[1].StartsWith("tcp:")
                        || rest.Length == 1 && (rest[0] == "--remove-all" || rest[0] == "--list")
                        || rest.Length == 2 && rest[0] == "--remove"
                        ? 0 : Error("error: malformed forward spec");
                case "install":
                    return Install(device, rest);
                case "uninstall":
                    return Uninstall(device, rest.LastOrDefault());
                case "push":
                    return Push(device, rest.Where(a => !a.StartsWith("-")).ToArray());
                case "pull":
                    return Pull(device, rest.Where(a => !a.StartsWith("-")).ToArray());
                case "logcat":
                    return 0;
                case "shell":
                    foreach (string line in new DeviceShell(device).Run(string.Join(" ", rest)))
                    {
                        Console.Out.Write(line + ShellLine);
                    }
                    return 0;
            }
            return Error("adb: unknown command " + command);
        }

        static int Error(string message)
        {
            Console.Error.Write(message + AdbLine);
            return 1;
        }

        /// <summary>
        /// "nodaemon server": adb's server in the foreground. It takes adb's port
        /// (ANDROID_ADB_SERVER_PORT, else 5037) on this machine and holds it until it is ended;
        /// when the port is taken it says so as adb does and ends.
        /// </summary>
        static int Serve()
        {
            string port = Environment.GetEnvironmentVariable("ANDROID_ADB_SERVER_PORT") ?? "5037";
            try
            {
                new TcpListener(IPAddress.Loopback, int.Parse(port)).Start();
            }
            catch (SocketException)
            {
                return Error("cannot bind 'tcp:" + port + "'");
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// "install [-r] [-s] ... file.apk": pushes the APK to the phone, whose package manager
        /// installs it under /data/app/&lt;package&gt;/ and answers Success or Failure [reason].
        /// </summary>
        static int Install(AndroidDevice device, string[] args)
        {
            string apk = args.LastOrDefault(a => !a.StartsWith("-"));
            if (apk == null || !File.Exists(apk))
            {
                return Error(string.Format("adb: failed to stat {0}: No such file or directory", apk));
            }
            Console.Out.Write("\tpkg: /data/local/tmp/" + Path.GetFileName(apk) + ShellLine);
            string package, versionName;
            if (!AndroidDevice.ReadManifest(apk, out package, out versionName))
            {
                Console.Out.Write("Failure [INSTALL_PARSE_FAILED_NOT_APK]" + ShellLine);
            }
            else if (device.IsInstalled(package) && !args.Contains("-r"))
            {
                Console.Out.Write("Failure [INSTALL_FAILED_ALREADY_EXISTS]" + ShellLine);
            }
            else
            {
                Directory.CreateDirectory(device.PackageFolder(package));
                File.Copy(apk, device.PackageApk(package), true);
                Console.Out.Write("Success" + ShellLine);
            }
            return 0;
        }

        static int Uninstall(AndroidDevice device, string package)
        {
            if (device.IsInstalled(package))
            {
                Directory.Delete(device.PackageFolder(package), true);
                Console.Out.Write("Success" + ShellLine);
            }
            else
            {
                Console.Out.Write("Failure [DELETE_FAILED_INTERNAL_ERROR]" + ShellLine);
            }
            return 0;
        }

        /// <summary>
        /// "push local... remote": files and folders onto the phone; into remote when it is a folder.
        /// </summary>
        static int Push(AndroidDevice device, string[] args)
        {
            if (args.Length < 2)
            {
                return Error("adb: usage: push requires an argument");
            }
            string remote = args[args.Length - 1];
            foreach (string local in args.Take(args.Length - 1))
            {
                if (!File.Exists(local) && !Directory.Exists(local))
                {
                    return Error(string.Format("adb: error: cannot stat '{0}': No such file or directory", local));
                }
                string target = device.LocalPath(remote);
                if (Directory.Exists(target) || remote.EndsWith("/") || args.Length > 2)
                {
                    target = Path.Combine(target, Path.GetFileName(local.TrimEnd('/', '\\')));
                }
                Transfer(local, local, target, "pushed");
            }
            return 0;
        }

        /// <summary>
        /// "pull remote... [local]": files and folders from the phone; into local when it is a
        /// folder (the current folder when none is given).
        /// </summary>
        static int Pull(AndroidDevice device, string[] args)
        {
            if (args.Length == 0)
            {
                return Error("adb: usage: pull requires an argument");
            }
            string local = args.Length > 1 ? args[args.Length - 1] : ".";
            foreach (string remote in args.Length > 1 ? args.Take(args.Length - 1) : args)
            {
                string source = device.LocalPath(remote);
                if (!File.Exists(source) && !Directory.Exists(source))
                {
                    return Error(string.Format("adb: error: remote object '{0}' does not exist", remote));
                }
                string target = local;
                if (Directory.Exists(local) || args.Length > 2)
                {
                    target = Path.Combine(local, Path.GetFileName(source));
                }
                Transfer(remote, source, target, "pulled");
            }
            return 0;
        }

        /// <summary>
        /// Copies a file or a folder tree and reports it as adb does:
        /// "name: 2 files pushed. 0.1 MB/s (1234 bytes in 0.010s)".
        /// </summary>
        static void Transfer(string name, string source, string target, string verb)
        {
            var watch = Stopwatch.StartNew();
            var files = new List<string>();
            if (File.Exists(source))
            {
                files.Add(source);
            }
            else
            {
                files.AddRange(Directory.GetFiles(source, "*", SearchOption.AllDirectories));
                Directory.CreateDirectory(target);
                foreach (string folder in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
                {
                    Directory.CreateDirectory(Path.Combine(target, folder.Substring(source.Length).TrimStart('/', '\\')));
                }
            }
            long bytes = 0;
            foreach (string file in files)
            {
                string to = File.Exists(source) ? target : Path.Combine(target, file.Substring(source.Length).TrimStart('/', '\\'));
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(to)));
                File.Copy(file, to, true);
                bytes += new FileInfo(file).Length;
            }
            double seconds = Math.Max(watch.Elapsed.TotalSeconds, 0.001);
            Console.Out.Write(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: {1} file{2} {3}. {4:0.0} MB/s ({5} bytes in {6:0.000}s)",
                name, files.Count, files.Count == 1 ? "" : "s", verb, bytes / seconds / 1048576, bytes, seconds) + AdbLine);
        }
    }
}
