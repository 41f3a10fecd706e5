using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Obremex.CommonLib.App
{
    /// <summary>
    /// Settings file config.ini beside the executable: plain key=value lines in UTF-8.
    /// </summary>
    public class Config
    {
        private readonly object _lock = new object();
        private readonly List<string> _keys = new List<string>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string FilePath
        {
            get { return Application.StartupPath + "\\config.ini"; }
        }

        /// <summary>
        /// Reads the file; a missing file leaves the settings empty.
        /// </summary>
        public void loadConfig()
        {
            lock (_lock)
            {
                _keys.Clear();
                _values.Clear();
                if (!System.IO.File.Exists(FilePath))
                {
                    return;
                }
                foreach (string line in System.IO.File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    int pos = line.IndexOf('=');
                    if (pos <= 0)
                    {
                        continue;
                    }
                    string key = line.Substring(0, pos).Trim();
                    if (!_values.ContainsKey(key))
                    {
                        _keys.Add(key);
                    }
                    _values[key] = line.Substring(pos + 1);
                }
            }
        }

        /// <summary>
        /// The stored value, or "" when the key is not set.
        /// </summary>
        public string getValue(string key)
        {
            lock (_lock)
            {
                string value;
                return _values.TryGetValue(key, out value) ? value : "";
            }
        }

        /// <summary>
        /// Sets the value in memory and, when save is true, writes the whole file.
        /// </summary>
        public void setValue(string key, string value, bool save)
        {
            lock (_lock)
            {
                if (!_values.ContainsKey(key))
                {
                    _keys.Add(key);
                }
                // One line per key: line breaks in the value would split it.
                _values[key] = (value ?? "").Replace("\r", "").Replace("\n", "");
                if (save)
                {
                    saveConfig();
                }
            }
        }

        /// <summary>
        /// "1" or "true" read as true, "0" or "false" as false; anything else gives defaultValue.
        /// </summary>
        public bool getBoolValue(string key, bool defaultValue)
        {
            string value = getValue(key).Trim();
            if (value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (value == "0" || value.Equals("false", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            return defaultValue;
        }

        public void setBoolValue(string key, bool value, bool save = true)
        {
            setValue(key, value ? "1" : "0", save);
        }

        private void saveConfig()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in _keys)
            {
                sb.Append(key).Append('=').Append(_values[key]).Append("\r\n");
            }
            try
            {
                System.IO.File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
            }
        }
    }
}
