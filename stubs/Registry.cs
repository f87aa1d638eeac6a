// Stand-in for the Registry library: reads and writes the system registry through Microsoft.Win32.Registry (Mono keeps it in files).
using System;
using Microsoft.Win32;

namespace Registry
{
    public class Registry
    {
        private RegistryKey root = Microsoft.Win32.Registry.CurrentUser;

        // 0x80000001 selects the current user's keys, 0x80000002 the local machine's.
        public void RootKey(uint key)
        {
            if (key == 0x80000001u)
                root = Microsoft.Win32.Registry.CurrentUser;
            else if (key == 0x80000002u)
                root = Microsoft.Win32.Registry.LocalMachine;
            else
                throw new ArgumentException("Unknown root key: 0x" + key.ToString("X8"));
        }

        public object GetValue(string key, string name)
        {
            using (RegistryKey k = root.OpenSubKey(key))
            {
                if (k == null)
                    return null;
                return k.GetValue(name);
            }
        }

        public void SetStringValue(string key, string name, string value)
        {
            using (RegistryKey k = root.CreateSubKey(key))
            {
                k.SetValue(name, value, RegistryValueKind.String);
            }
        }

        public void CreateSubKey(string parent, string key)
        {
            string path = parent == "" ? key : parent + "\\" + key;
            using (RegistryKey k = root.CreateSubKey(path))
            {
            }
        }

        public string[] GetSubKeyNames(string key)
        {
            using (RegistryKey k = root.OpenSubKey(key))
            {
                if (k == null)
                    return new string[0];
                return k.GetSubKeyNames();
            }
        }

        public string[] GetValueNames(string key)
        {
            using (RegistryKey k = root.OpenSubKey(key))
            {
                if (k == null)
                    return new string[0];
                return k.GetValueNames();
            }
        }
    }
}
