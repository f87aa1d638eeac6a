// Stand-in for the DecodeGPS library: gathers NMEA text and decodes each $GPRMC sentence with a good checksum.
using System;
using System.Globalization;
using System.Text;

namespace DecodeGPS
{
    public class GPS
    {
        private readonly StringBuilder pending = new StringBuilder();

        public string Status { get; private set; }
        public string Latitude { get; private set; }
        public string LatitudeHemisphere { get; private set; }
        public string Longitude { get; private set; }
        public string LongitudeHemisphere { get; private set; }

        public event EventHandler GPSDecoded;

        public GPS()
        {
            Status = "V";
            Latitude = "";
            LatitudeHemisphere = "";
            Longitude = "";
            LongitudeHemisphere = "";
        }

        public void GPSStream(string text)
        {
            pending.Append(text);
            while (true)
            {
                string all = pending.ToString();
                int end = all.IndexOf('\n');
                if (end < 0)
                    break;
                string line = all.Substring(0, end).TrimEnd('\r');
                pending.Remove(0, end + 1);
                int start = line.LastIndexOf('$');
                if (start >= 0)
                    Decode(line.Substring(start));
            }
            // Never keep more than one unfinished sentence.
            if (pending.Length > 1024)
                pending.Remove(0, pending.Length - 1024);
        }

        private void Decode(string sentence)
        {
            int star = sentence.IndexOf('*');
            if (star < 0 || star + 3 > sentence.Length)
                return;
            int sum = 0;
            for (int i = 1; i < star; i++)
                sum ^= sentence[i];
            int given;
            if (!int.TryParse(sentence.Substring(star + 1, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out given) || given != sum)
                return;
            string[] fields = sentence.Substring(0, star).Split(',');
            if (fields[0] != "$GPRMC" || fields.Length < 7)
                return;
            Status = fields[2];
            Latitude = fields[3];
            LatitudeHemisphere = fields[4];
            Longitude = fields[5];
            LongitudeHemisphere = fields[6];
            if (GPSDecoded != null)
                GPSDecoded(this, EventArgs.Empty);
        }
    }
}
