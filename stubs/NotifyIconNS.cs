// Stand-in for the NotifyIconNS library: the program's icon in the system tray, with a Click event.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NotifyIconNS
{
    public class NotifyIcon
    {
        private System.Windows.Forms.NotifyIcon trayIcon;

        // Raised with this object as the sender when the tray icon is clicked.
        public event EventHandler Click;

        // Puts the icon in the tray; where there is no tray the object just keeps its state.
        public void Add()
        {
            if (trayIcon != null)
                return;
            try
            {
                trayIcon = new System.Windows.Forms.NotifyIcon();
                trayIcon.Icon = SystemIcons.Application;
                trayIcon.Text = Application.ProductName;
                trayIcon.Click += delegate(object sender, EventArgs e)
                {
                    if (Click != null)
                        Click(this, EventArgs.Empty);
                };
                trayIcon.Visible = true;
                Application.ApplicationExit += delegate(object sender, EventArgs e)
                {
                    trayIcon.Visible = false;
                    trayIcon.Dispose();
                };
            }
            catch (Exception)
            {
                trayIcon = null;
            }
        }
    }
}
