// Stand-in for the ControlsExDevice library: an input dialog, a notification window and an icon list.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ControlsExDevice
{
    public class InputBox
    {
        // Shows a modal dialog; returns the text on OK and "" on Cancel. x or y below 0 centres it.
        public string Show(string prompt, string title, string defaultText, int x, int y)
        {
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(240, 120);

                Label label = new Label();
                label.Text = prompt;
                label.SetBounds(8, 8, 224, 40);
                TextBox box = new TextBox();
                box.Text = defaultText;
                box.SetBounds(8, 52, 224, 20);
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(76, 86, 75, 25);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(157, 86, 75, 25);

                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (x >= 0 && y >= 0)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(x, y);
                }
                else
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                }
                if (form.ShowDialog() == DialogResult.OK)
                    return box.Text;
                return "";
            }
        }
    }

    public class Notification
    {
        private Form window;
        private Label body;
        private Timer timer;
        private string caption = "";
        private string text = "";

        public Icon Icon { get; set; }
        public int InitialDuration { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; if (window != null) window.Text = caption; }
        }

        // HTML; shown as plain text with the tags taken out.
        public string Text
        {
            get { return text; }
            set { text = value ?? ""; if (body != null) body.Text = PlainText(text); }
        }

        public bool Visible
        {
            get { return window != null && window.Visible; }
            set
            {
                if (value)
                    ShowWindow();
                else if (window != null)
                    window.Hide();
            }
        }

        private void ShowWindow()
        {
            if (window == null)
            {
                window = new Form();
                window.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                window.ShowInTaskbar = false;
                window.TopMost = true;
                window.StartPosition = FormStartPosition.Manual;
                window.ClientSize = new Size(240, 120);
                body = new Label();
                body.Dock = DockStyle.Fill;
                body.Padding = new Padding(4);
                window.Controls.Add(body);
                window.FormClosing += delegate(object sender, FormClosingEventArgs e)
                {
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        e.Cancel = true;
                        window.Hide();
                    }
                };
                timer = new Timer();
                timer.Tick += delegate(object sender, EventArgs e)
                {
                    timer.Stop();
                    window.Hide();
                };
            }
            window.Text = caption;
            body.Text = PlainText(text);
            if (Icon != null)
                window.Icon = Icon;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            window.Location = new Point(area.Right - window.Width - 8, area.Top + 8);
            window.Show();
            window.BringToFront();
            timer.Stop();
            if (InitialDuration > 0)
            {
                timer.Interval = InitialDuration * 1000;
                timer.Start();
            }
        }

        private static string PlainText(string html)
        {
            string s = Regex.Replace(html, @"\r?\n", " ");
            s = Regex.Replace(s, @"<\s*(br|hr|p|/p|div|/div)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", "");
            s = WebUtility.HtmlDecode(s);
            return s.Trim().Replace("\n", Environment.NewLine);
        }
    }

    public class IconList
    {
        private readonly List<Icon> icons = new List<Icon>();

        // Loads an icon or an image; an empty or unreadable stream adds a blank 16x16 icon.
        public void Add(Stream stream)
        {
            MemoryStream memory = new MemoryStream();
            stream.CopyTo(memory);
            Icon icon = null;
            try
            {
                memory.Position = 0;
                icon = new Icon(memory);
            }
            catch (Exception)
            {
                try
                {
                    memory.Position = 0;
                    using (Image image = Image.FromStream(memory))
                        icon = IconFromImage(image, 32);
                }
                catch (Exception)
                {
                    using (Bitmap blank = new Bitmap(16, 16))
                        icon = IconFromImage(blank, 16);
                }
            }
            icons.Add(icon);
        }

        public Icon Item(int index)
        {
            return icons[index];
        }

        // Builds a one-image .ico (32-bit pixels, empty mask) of the given size in memory.
        private static Icon IconFromImage(Image image, int size)
        {
            using (Bitmap bitmap = new Bitmap(size, size, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.DrawImage(image, 0, 0, size, size);
                int maskRow = ((size + 31) / 32) * 4;
                int pixelBytes = size * size * 4;
                int imageBytes = 40 + pixelBytes + maskRow * size;
                MemoryStream ico = new MemoryStream();
                BinaryWriter w = new BinaryWriter(ico);
                w.Write((short)0); w.Write((short)1); w.Write((short)1);
                w.Write((byte)size); w.Write((byte)size); w.Write((byte)0); w.Write((byte)0);
                w.Write((short)1); w.Write((short)32); w.Write(imageBytes); w.Write(22);
                w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
                w.Write(0); w.Write(pixelBytes); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                for (int y = size - 1; y >= 0; y--)
                {
                    for (int x = 0; x < size; x++)
                        w.Write(bitmap.GetPixel(x, y).ToArgb());
                }
                w.Write(new byte[maskRow * size]);
                w.Flush();
                ico.Position = 0;
                return new Icon(ico);
            }
        }
    }
}
