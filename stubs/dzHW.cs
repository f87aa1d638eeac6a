// Stand-in for the dzHW library: tick count and power status (read from /sys/class/power_supply on Linux).
using System;
using System.IO;

namespace dzHW
{
    public class dzHW
    {
        private const string PowerSupplies = "/sys/class/power_supply";

        public int GetTickCount()
        {
            return Environment.TickCount;
        }

        // 1 on mains power, 0 on battery; 1 when it cannot be told.
        public int GetACLineStatus()
        {
            bool found = false;
            foreach (string dir in Supplies())
            {
                bool mains = Read(Path.Combine(dir, "type")) == "Mains" || Path.GetFileName(dir).StartsWith("AC");
                string online = mains ? Read(Path.Combine(dir, "online")) : null;
                if (online == null)
                    continue;
                if (online == "1")
                    return 1;
                found = true;
            }
            return found ? 0 : 1;
        }

        // The first battery's charge in percent; 100 when there is none.
        public int GetBatteryLifePercent()
        {
            foreach (string dir in Supplies())
            {
                if (!Path.GetFileName(dir).StartsWith("BAT"))
                    continue;
                int percent;
                if (int.TryParse(Read(Path.Combine(dir, "capacity")), out percent))
                    return percent;
            }
            return 100;
        }

        private static string[] Supplies()
        {
            try
            {
                string[] dirs = Directory.GetDirectories(PowerSupplies);
                Array.Sort(dirs);
                return dirs;
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        private static string Read(string file)
        {
            try
            {
                return File.ReadAllText(file).Trim();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
