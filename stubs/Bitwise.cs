// Stand-in for the Bitwise library: hexadecimal conversions and bytes to text.
using System;
using System.Globalization;
using System.Text;

namespace Bitwise
{
    public class Bitwise
    {
        public string DecToHex(int value)
        {
            return value.ToString("X", CultureInfo.InvariantCulture);
        }

        public int HexToDec(string hex)
        {
            return int.Parse(hex.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
        }

        public string BytesToString(byte[] bytes, int start, int count)
        {
            return Encoding.ASCII.GetString(bytes, start, count);
        }
    }
}
