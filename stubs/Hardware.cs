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

        // Minimises every open form.
        public void ShowTodayScreen()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            foreach (Form form in forms)
                form.WindowState = FormWindowState.Minimized;
        }
    }
}
