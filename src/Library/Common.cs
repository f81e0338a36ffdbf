/*
 * Gives the add-in a small error log and an ini reader. Both resolve their files against the
 * folder of the assembly that holds Common. The ini reader scans the whole file on each call and
 * keeps no cache.
 */
using System;
using System.IO;

namespace Library
{
    public static class Common
    {
        static readonly string Dir = Path.GetDirectoryName(typeof(Common).Assembly.Location);

        public static class Log
        {
            // Appends the error to Log.txt beside the add-in.
            public static void Err(Exception ex, bool trace = false)
            {
                // The time is local and has no time zone. The stack trace is added only when trace
                // is true.
                var text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex.Message + Environment.NewLine;
                if (trace)
                {
                    text += ex.StackTrace + Environment.NewLine;
                }
                File.AppendAllText(Path.Combine(Dir, "Log.txt"), text);
            }
        }

        public static class Ini
        {
            // Reads key in [section] of the file (Config.ini beside the add-in when file and dir are empty); def when it is missing.
            public static string Gets(string section, string key, string def, string file, string dir)
            {
                // An empty dir or an empty file falls back to its own default on its own, so
                // Gets("S", "k", "d", "other.ini", "") reads other.ini beside the add-in.
                var path = Path.Combine(string.IsNullOrEmpty(dir) ? Dir : dir, string.IsNullOrEmpty(file) ? "Config.ini" : file);
                if (!File.Exists(path))
                {
                    return def;
                }
                // This is null until the first [section] line, so keys above any header never
                // match a non-null section.
                string current = null;
                foreach (var line in File.ReadAllLines(path))
                {
                    var text = line.Trim();
                    int equals = text.IndexOf('=');
                    // Headers are tested before '=', so "[a=b]" starts the section "a=b". A line
                    // that starts with '=' has equals 0 and is skipped.
                    if (text.StartsWith("[") && text.EndsWith("]"))
                    {
                        current = text.Substring(1, text.Length - 2).Trim();
                    }
                    else if (equals > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(text.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        // The first match wins, and section and key compare case-insensitively.
                        // For example, " Pane = Panes " in [ribbon] gives "Panes" for ("Ribbon",
                        // "pane").
                        return text.Substring(equals + 1).Trim();
                    }
                }
                return def;
            }
        }
    }
}
