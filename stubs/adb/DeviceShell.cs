/*
 * Stand-in for the phone's shell behind "adb shell" (the phone is not rebuilt): the commands that
 * the parts send, answered from the device folder (see AndroidDevice.cs), and "| grep" filters
 * after them. No app runs on the stand-in phone: the phone app's own server is not rebuilt, so
 * nothing shows as running or focused, and the log holds no lines. Any other command is one this
 * shell does not have.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Adb
{
    class DeviceShell
    {
        readonly AndroidDevice _device;

        public DeviceShell(AndroidDevice device)
        {
            _device = device;
        }

        /// <summary>
        /// Runs one command line as the phone's shell would and gives the lines it prints.
        /// </summary>
        public List<string> Run(string commandLine)
        {
            List<List<string>> pipeline = Split(commandLine);
            List<string> lines = Command(pipeline[0]);
            foreach (List<string> filter in pipeline.Skip(1))
            {
                lines = filter.Count > 0 && filter[0] == "grep" ? Grep(filter, lines) : NotFound(filter);
            }
            return lines;
        }

        /// <summary>
        /// Words of the command line, split into the commands of a pipeline at each unquoted '|';
        /// quotes group words and are dropped.
        /// </summary>
        static List<List<string>> Split(string commandLine)
        {
            var pipeline = new List<List<string>> { new List<string>() };
            var word = new StringBuilder();
            bool inWord = false;
            char quote = '\0';
            foreach (char c in commandLine + " ")
            {
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                    else
                        word.Append(c);
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                    inWord = true;
                }
                else if (c == '|' || char.IsWhiteSpace(c))
                {
                    if (inWord)
                    {
                        pipeline[pipeline.Count - 1].Add(word.ToString());
                        word.Clear();
                        inWord = false;
                    }
                    if (c == '|')
                        pipeline.Add(new List<string>());
                }
                else
                {
                    word.Append(c);
                    inWord = true;
                }
            }
            return pipeline;
        }

        List<string> Command(List<string> words)
        {
            var lines = new List<string>();
            if (words.Count == 0)
            {
                return lines;
            }
            string[] args = words.Skip(1).ToArray();
            switch (words[0])
            {
                case "getprop":
                    if (args.Length > 0)
                        lines.Add(_device.GetProperty(args[0]));
                    else
                        lines.AddRange(_device.Properties.Select(p => string.Format("[{0}]: [{1}]", p.Key, p.Value)));
                    return lines;
                case "ls":
                    return List(args);
                case "pm":
                    if (args.Length >= 2 && args[0] == "list" && args[1] == "packages")
                    {
                        string filter = args.Skip(2).LastOrDefault(a => !a.StartsWith("-")) ?? "";
                        lines.AddRange(_device.InstalledPackages().Where(p => p.Contains(filter)).Select(p => "package:" + p));
                        return lines;
                    }
                    break;
                case "dumpsys":
                    if (args.Length >= 2 && args[0] == "package" && _device.IsInstalled(args[1]))
                    {
                        // Sections of the package service come before its "Packages:" list.
                        string package, versionName;
                        AndroidDevice.ReadManifest(_device.PackageApk(args[1]), out package, out versionName);
                        lines.Add("Key Set Manager:");
                        lines.Add(string.Format("  [{0}]", args[1]));
                        lines.Add("");
                        lines.Add("Packages:");
                        lines.Add(string.Format("  Package [{0}]:", args[1]));
                        lines.Add(string.Format("    codePath=/data/app/{0}", args[1]));
                        if (versionName != null)
                            lines.Add("    versionName=" + versionName);
                    }
                    else if (args.Length >= 1 && args[0] == "power")
                    {
                        // The stand-in phone's screen is on.
                        lines.Add("Display Power: state=ON");
                    }
                    return lines;
                case "am":
                    if (args.Length >= 1 && args[0] == "start")
                        return StartActivity(args);
                    if (args.Length >= 1 && args[0] == "force-stop")
                        return lines;
                    break;
                case "input":
                case "pidof":
                    return lines;
                case "ps":
                    lines.Add("USER     PID   PPID  VSIZE  RSS     WCHAN    PC        NAME");
                    return lines;
                case "logcat":
                    return lines;
            }
            return NotFound(words);
        }

        static List<string> NotFound(List<string> words)
        {
            return new List<string> { string.Format("/system/bin/sh: {0}: not found", words.Count > 0 ? words[0] : "") };
        }

        /// <summary>
        /// "am start -n package/activity [-d data] [extras]": an activity of an app that is not
        /// installed does not exist.
        /// </summary>
        List<string> StartActivity(string[] args)
        {
            string component = null, data = null;
            bool extras = false;
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "-n" && i + 1 < args.Length)
                    component = args[++i];
                else if (args[i] == "-d" && i + 1 < args.Length)
                    data = args[++i];
                else if (args[i].StartsWith("--e"))
                    extras = true;
            }
            var lines = new List<string>
            {
                string.Format("Starting: Intent {{ {0}cmp={1}{2} }}", data != null ? "dat=" + data + " " : "", component, extras ? " (has extras)" : "")
            };
            string package = component != null ? component.Split('/')[0] : null;
            if (!_device.IsInstalled(package))
            {
                lines.Add("Error type 3");
                lines.Add(string.Format("Error: Activity class {{{0}}} does not exist.", component));
            }
            return lines;
        }

        /// <summary>
        /// "ls [-a] path...": the names in a folder (sorted, hidden ones only with -a), a file's path
        /// as given.
        /// </summary>
        List<string> List(string[] args)
        {
            bool all = args.Any(a => a.StartsWith("-") && a.Contains("a"));
            string[] paths = args.Where(a => !a.StartsWith("-")).ToArray();
            if (paths.Length == 0)
            {
                paths = new[] { "/" };
            }
            var lines = new List<string>();
            foreach (string path in paths)
            {
                string local = _device.LocalPath(path);
                if (File.Exists(local))
                {
                    lines.Add(path);
                }
                else if (Directory.Exists(local))
                {
                    if (paths.Length > 1)
                        lines.Add(path + ":");
                    lines.AddRange(Directory.GetFileSystemEntries(local).Select(Path.GetFileName)
                        .Where(n => all || !n.StartsWith(".")).OrderBy(n => n, StringComparer.Ordinal));
                }
                else
                {
                    lines.Add(string.Format("ls: {0}: No such file or directory", path));
                }
            }
            return lines;
        }

        /// <summary>
        /// "grep [-E] [-i] [-v] pattern": the lines that match.
        /// </summary>
        static List<string> Grep(List<string> words, List<string> lines)
        {
            var options = RegexOptions.None;
            bool invert = false;
            string pattern = null;
            foreach (string word in words.Skip(1))
            {
                if (word.StartsWith("-") && pattern == null)
                {
                    if (word.Contains("i"))
                        options |= RegexOptions.IgnoreCase;
                    invert |= word.Contains("v");
                }
                else
                {
                    pattern = word;
                }
            }
            var regex = new Regex(pattern ?? "", options);
            return lines.Where(l => regex.IsMatch(l) != invert).ToList();
        }
    }
}
