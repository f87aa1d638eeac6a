// Stand-in for the Hardware library (class System.Hardware): runtime version, special folders, backlight and the Today screen.
using System.Collections.Generic;
using System.Windows.Forms;

namespace System
{
    public class Hardware
    {
        // True while the backlight is held on.
        public bool BackLight { get; private set; }

        public string NetVersion
        {
            get { return Environment.Version.ToString(); }
        }

        public void GCCollect()
        {
            GC.Collect();
        }

        // The folder numbered n (Environment.SpecialFolder); the setting PNSC_SPECIAL_FOLDER replaces it when set.
        public string GetSpecialFolder(int n)
        {
            string folder = Environment.GetEnvironmentVariable("PNSC_SPECIAL_FOLDER");
            if (!string.IsNullOrEmpty(folder))
                return folder;
            return Environment.GetFolderPath((Environment.SpecialFolder)n);
        }

        public void BackLightOn()
        {
            BackLight = true;
        }

        public void BackLightNormal()
        {
            BackLight = false;
        }

        // Minimises the program's windows (those in the taskbar) and hides them, as an X server without a window manager ignores minimising.
        public void ShowTodayScreen()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            foreach (Form form in forms)
            {
                if (!form.ShowInTaskbar)
                    continue;
                form.WindowState = FormWindowState.Minimized;
                form.Hide();
            }
        }
    }
}
