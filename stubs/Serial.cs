// Stand-in for the Serial library: a serial port that reads and writes the device path named by the environment setting COM<n>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Serial
{
    public class Serial
    {
        private FileStream stream;
        private FileStream output;
        private Thread reader;
        private volatile bool running;
        private readonly List<byte> received = new List<byte>();

        public int CommPort { get; set; }
        /// <summary>
        /// BitRate, Parity and StopBits are only stored: Open never applies them to the device, so
        /// the line runs at whatever settings the device already has, unlike a real serial port,
        /// which sets the line's speed and framing from them.
        /// </summary>
        public int BitRate { get; set; }
        public string Parity { get; set; }
        public int StopBits { get; set; }

        public Serial()
        {
            CommPort = 1;
            BitRate = 9600;
            Parity = "N";
            StopBits = 1;
        }

        public bool PortOpen
        {
            get { return stream != null; }
            set
            {
                if (value && stream == null)
                    Open();
                else if (!value && stream != null)
                    Close();
            }
        }

        public int InBufferCount
        {
            get { lock (received) { return received.Count; } }
        }

        public string InputString()
        {
            byte[] bytes = InputArray();
            StringBuilder text = new StringBuilder(bytes.Length);
            foreach (byte b in bytes)
                text.Append((char)b);
            return text.ToString();
        }

        public byte[] InputArray()
        {
            lock (received)
            {
                byte[] bytes = received.ToArray();
                received.Clear();
                return bytes;
            }
        }

        public void Output(byte[] data)
        {
            if (stream == null)
                throw new InvalidOperationException("The port is not open.");
            output.Write(data, 0, data.Length);
            output.Flush();
        }

        private void Open()
        {
            string name = "COM" + CommPort;
            string path = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(path))
                throw new IOException("The port " + name + " does not exist.");
            stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            lock (received)
                received.Clear();
            running = true;
            reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Start(stream);
        }

        private void Close()
        {
            running = false;
            if (reader != null && reader != Thread.CurrentThread)
                reader.Join(1000);
            reader = null;
            stream.Close();
            output.Close();
            stream = null;
        }

        // Waits for bytes with poll() so that closing never leaves a read pending on the device.
        private void ReadLoop(object state)
        {
            FileStream input = (FileStream)state;
            byte[] chunk = new byte[4096];
            try
            {
                while (running)
                {
                    if (!WaitForInput(input, 100))
                        continue;
                    int n = input.Read(chunk, 0, chunk.Length);
                    if (n <= 0)
                        break;
                    lock (received)
                    {
                        for (int i = 0; i < n; i++)
                            received.Add(chunk[i]);
                    }
                }
            }
            catch (Exception)
            {
                // The device went away: keep what has arrived.
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int poll(ref PollFd fds, uint count, int timeout);

        private static bool WaitForInput(FileStream input, int milliseconds)
        {
            PollFd p = new PollFd();
            p.fd = input.SafeFileHandle.DangerousGetHandle().ToInt32();
            p.events = 1; // POLLIN
            return poll(ref p, 1, milliseconds) > 0;
        }
    }
}
