// Stand-in for the HardKeys library (class System.HardKeys): the device's direction and action keys, taken from a form's arrow and Enter keys.
using System.Windows.Forms;

namespace System
{
    public class HardKeys : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private readonly Form form;

        // The key that raised the last HardKeyPressed (a Keys code).
        public int KeyPressed { get; private set; }

        public int KeyUp { get { return (int)Keys.Up; } }
        public int KeyDown { get { return (int)Keys.Down; } }
        public int KeyLeft { get { return (int)Keys.Left; } }
        public int KeyRight { get { return (int)Keys.Right; } }
        public int KeyEnter { get { return (int)Keys.Enter; } }

        // Raised with this object as the sender for each arrow or Enter key pressed on the form.
        public event EventHandler HardKeyPressed;

        // The three flags of the device library are accepted and not used.
        public HardKeys(Form form, bool flag1, bool flag2, bool flag3)
        {
            this.form = form;
            form.KeyPreview = true;
            form.KeyDown += OnKeyDown;
            // Arrow keys on a button move the focus before any KeyDown is raised, so they are
            // also taken from the message loop.
            Application.AddMessageFilter(this);
            form.Disposed += delegate(object sender, EventArgs e) { Application.RemoveMessageFilter(this); };
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN)
                return false;
            Control target = Control.FromChildHandle(m.HWnd);
            if (target == null || target.FindForm() != form)
                return false;
            return Raise((int)m.WParam.ToInt64() & (int)Keys.KeyCode);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (Raise((int)e.KeyCode))
                e.Handled = true;
        }

        private bool Raise(int code)
        {
            if (code != KeyUp && code != KeyDown && code != KeyLeft && code != KeyRight && code != KeyEnter)
                return false;
            KeyPressed = code;
            if (HardKeyPressed != null)
                HardKeyPressed(this, EventArgs.Empty);
            return true;
        }
    }
}
