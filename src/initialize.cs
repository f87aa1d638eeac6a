/*
 * Creates the program's forms, controls, menus, timers and lists, registers each under its field
 * name in htControls and CEnhancedObject.htShemotAzamim, and joins every sub named
 * __main_<control>_<event> to that control's event. A Pocket PC screen: 240 wide.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using Dbasic.EnhancedControls;

namespace Dbasic {
	public partial class b4p {

		/// <summary>
		/// Builds every form, control, menu, timer and list of the program through small factory
		/// helpers. Each helper creates one object, applies what it needs (parent, bounds, text,
		/// range, items or interval), passes it to register and returns it typed, so the caller can
		/// store it in its field and keep setting properties. register is the single point that
		/// fills both lookup tables: name to object in htControls, and object back to name in
		/// htShemotAzamim. initialize calls the helpers form by form, always creating a parent
		/// before anything added to it. Only after every object is registered does it scan the
		/// class's methods and bind event subs by name, since that binding finds controls through
		/// htControls.
		/// </summary>
		private void register(string name, object o) {
			htControls.Add(name, o);
			CEnhancedObject.htShemotAzamim.Add(o, name);
		}

		/// <summary>
		/// The form gets this as its owner object and the caption as its text; no bounds are set
		/// here, unlike in ctl.
		/// </summary>
		private CEnhancedForm form(string name, string text) {
			CEnhancedForm f = new CEnhancedForm(this, text);
			register(name, f);
			return f;
		}

		/// <summary>
		/// Generic so the caller keeps the concrete type: ctl(new CEnhancedLabel(), ...) returns a
		/// CEnhancedLabel, so __main_laboptic.BackColor can be set right after. The parent may be a
		/// form or a panel, and coordinates are relative to it, so a child of __main_pantest at y 5
		/// sits at y 120 on the form (115 + 5).
		/// </summary>
		private T ctl<T>(T c, string name, Control parent, int x, int y, int w, int h, string text) where T : Control {
			c.SetBounds(x, y, w, h);
			c.Text = text;
			parent.Controls.Add(c);
			register(name, c);
			return c;
		}

		/// <summary>
		/// parent is a Menu: either a form's Menu for a top-level entry, or an earlier
		/// CEnhancedMenu for a sub-item. Items appear in the order these calls run, because
		/// MenuItems.Add appends.
		/// </summary>
		private CEnhancedMenu mnu(string name, Menu parent, string text) {
			CEnhancedMenu m = new CEnhancedMenu(text);
			parent.MenuItems.Add(m);
			register(name, m);
			return m;
		}

		/// <summary>
		/// Every numeric box is 20 high and gets the text "0" first; only then are Minimum and
		/// Maximum assigned from the given integers.
		/// </summary>
		private CEnhancedNumUpDown num(string name, Control parent, int x, int y, int w, int min, int max) {
			CEnhancedNumUpDown n = ctl(new CEnhancedNumUpDown(), name, parent, x, y, w, 20, "0");
			n.Minimum = min;
			n.Maximum = max;
			return n;
		}

		/// <summary>
		/// items is a params array, so callers pass either separate strings ("N", "S") or a whole
		/// array (coms). With no items the box starts empty, as __main_cmbobjgroup does.
		/// </summary>
		private CEnhancedCombo combo(string name, Control parent, int x, int y, int w, params string[] items) {
			CEnhancedCombo c = ctl(new CEnhancedCombo(), name, parent, x, y, w, 20, "");
			c.Items.AddRange(items);
			return c;
		}

		/// <summary>
		/// The lists are plain ArrayLists registered by name like controls. ArrayList does not
		/// implement IEnhancedControl, so the event scan at the end never binds a sub to them.
		/// </summary>
		private ArrayList list(string name) {
			ArrayList a = new ArrayList();
			register(name, a);
			return a;
		}

		/// <summary>
		/// Only the interval is set, and the timer gets no parent or bounds. The value is assigned
		/// unchanged, so __main_timerreg's 300000 is 300 times __main_timer1's 1000.
		/// </summary>
		private CEnhancedTimer timer(string name, int interval) {
			CEnhancedTimer t = new CEnhancedTimer();
			t.Interval = interval;
			register(name, t);
			return t;
		}

		/// <summary>
		/// The method-name scan at the end must stay after every register call, because the scan
		/// finds controls only through htControls.
		/// </summary>
		private void initialize() {
			// Port names for the two COM combo boxes. i runs 0 to 11 and the +1 makes the names
			// start at 1, so i = 0 gives "COM1" and i = 11 gives "COM12". The same array is passed
			// to both __main_cmbgpsport and __main_cmbscopeport.
			string[] coms = new string[12];
			for(int i = 0; i < coms.Length; i++) {
				coms[i] = "COM" + (i + 1).ToString(cul);
			}

			// This form gets no controls in this method.
			__main_frmbinary = form("__main_frmbinary", "Binary Star");

			__main_frmmoon = form("__main_frmmoon", "Moon");
			__main_labmoon = ctl(new CEnhancedLabel(), "__main_labmoon", __main_frmmoon, 5, 30, 122, 200, "");
			__main_labfullmoon = ctl(new CEnhancedLabel(), "__main_labfullmoon", __main_frmmoon, 5, 235, 230, 18, "");
			__main_labnewmoon = ctl(new CEnhancedLabel(), "__main_labnewmoon", __main_frmmoon, 5, 255, 230, 18, "");
			__main_imagebutton128 = ctl(new CEnhancedImageButton(), "__main_imagebutton128", __main_frmmoon, 5, 5, 120, 22, "Moon");
			__main_imagelist1 = list("__main_imagelist1");

			__main_frmscancomports = form("__main_frmscancomports", "COM Ports");
			__main_lbcom = ctl(new CEnhancedListBox(), "__main_lbcom", __main_frmscancomports, 0, 25, 240, 255, "");
			// A 240-wide, 22-high button carrying the form's caption recurs on several forms: at y
			// 0 here and on the objects form, and at y 276 on the others, ending at 298.
			__main_imagebutton127 = ctl(new CEnhancedImageButton(), "__main_imagebutton127", __main_frmscancomports, 0, 0, 240, 22, "COM Ports");
			__main_al1 = list("__main_al1");

			__main_frmabout = form("__main_frmabout", "About");
			__main_lababout = ctl(new CEnhancedLabel(), "__main_lababout", __main_frmabout, 5, 80, 230, 215, "");

			__main_frmgalilean = form("__main_frmgalilean", "Jupiter's Moons");
			__main_imagelist3 = list("__main_imagelist3");
			__main_imagelist4 = list("__main_imagelist4");
			__main_imagebutton130 = ctl(new CEnhancedImageButton(), "__main_imagebutton130", __main_frmgalilean, 0, 276, 240, 22, "Jupiter's Moons");
			// Eight 30-wide buttons from x 0 to 210 fill the 240-wide row exactly (8 × 30 = 240).
			__main_buttgmorbit = ctl(new CEnhancedImageButton(), "__main_buttgmorbit", __main_frmgalilean, 0, 248, 30, 22, "Orb");
			__main_buttgmedge = ctl(new CEnhancedImageButton(), "__main_buttgmedge", __main_frmgalilean, 30, 248, 30, 22, "Edg");
			__main_buttgmbin = ctl(new CEnhancedImageButton(), "__main_buttgmbin", __main_frmgalilean, 60, 248, 30, 22, "Bin");
			__main_buttgmnew = ctl(new CEnhancedImageButton(), "__main_buttgmnew", __main_frmgalilean, 90, 248, 30, 22, "New");
			__main_buttgmref = ctl(new CEnhancedImageButton(), "__main_buttgmref", __main_frmgalilean, 120, 248, 30, 22, "Ref");
			__main_buttgmcas = ctl(new CEnhancedImageButton(), "__main_buttgmcas", __main_frmgalilean, 150, 248, 30, 22, "Cas");
			__main_buttgmtilt = ctl(new CEnhancedImageButton(), "__main_buttgmtilt", __main_frmgalilean, 180, 248, 30, 22, "Tilt");
			__main_buttgmnow = ctl(new CEnhancedImageButton(), "__main_buttgmnow", __main_frmgalilean, 210, 248, 30, 22, "Now");
			// A 30 × 4 red bar at y 271 lies in the gap between the button row (248 + 22 = 270)
			// and the caption button at 276, directly under the 30-wide "Orb" button at x 0.
			__main_laboptic = ctl(new CEnhancedLabel(), "__main_laboptic", __main_frmgalilean, 0, 271, 30, 4, "");
			__main_laboptic.BackColor = System.Drawing.Color.Red;
			// Hidden panel whose children are placed inside it: the 60 × 60 stretched image at
			// 2,2, and the label from x 64, which leaves 2 pixels after the image (2 + 60 + 2).
			__main_pangmdata = ctl(new CEnhancedPanel(), "__main_pangmdata", __main_frmgalilean, 10, 140, 220, 100, "");
			__main_pangmdata.Visible = false;
			__main_imggmdata = ctl(new CEnhancedImage(), "__main_imggmdata", __main_pangmdata, 2, 2, 60, 60, "");
			__main_imggmdata.SizeMode = PictureBoxSizeMode.StretchImage;
			__main_labgmdata = ctl(new CEnhancedLabel(), "__main_labgmdata", __main_pangmdata, 64, 2, 154, 96, "");

			__main_frmpolar = form("__main_frmpolar", "Polar Chart");
			// Starts at x -242, a full width to the left of the form's visible 240 pixels, and is
			// 242 wide and 270 high, so it is not seen until its position changes.
			__main_imgpolchart = ctl(new CEnhancedImage(), "__main_imgpolchart", __main_frmpolar, -242, 0, 242, 270, "");
			__main_imagebutton133 = ctl(new CEnhancedImageButton(), "__main_imagebutton133", __main_frmpolar, 0, 276, 240, 22, "Polar Chart");
			__main_buttpoleqt = ctl(new CEnhancedImageButton(), "__main_buttpoleqt", __main_frmpolar, 0, 250, 60, 22, "Chart");
			__main_buttpolhor = ctl(new CEnhancedImageButton(), "__main_buttpolhor", __main_frmpolar, 60, 250, 60, 22, "Finder");
			__main_buttpolflip = ctl(new CEnhancedImageButton(), "__main_buttpolflip", __main_frmpolar, 120, 250, 60, 22, "Flip");
			__main_buttpollabel = ctl(new CEnhancedImageButton(), "__main_buttpollabel", __main_frmpolar, 180, 250, 60, 22, "Label");
			// Table created with this, like the forms, then sized 10 × 10 at the origin and hidden
			// at once; __main_tblloc on the location form is set up the same way.
			__main_tblpol = ctl(new CEnhancedTable(this), "__main_tblpol", __main_frmpolar, 0, 0, 10, 10, "");
			__main_tblpol.Visible = false;
			__main_mnupolchart = mnu("__main_mnupolchart", __main_frmpolar.Menu, "Chart");

			__main_frmlocation = form("__main_frmlocation", "Observation Sites");
			__main_label135 = ctl(new CEnhancedLabel(), "__main_label135", __main_frmlocation, 5, 5, 45, 18, "Name");
			__main_loctxtname = ctl(new CEnhancedTextBox(), "__main_loctxtname", __main_frmlocation, 50, 3, 185, 20, "");
			__main_label141 = ctl(new CEnhancedLabel(), "__main_label141", __main_frmlocation, 80, 28, 50, 16, "deg");
			__main_label142 = ctl(new CEnhancedLabel(), "__main_label142", __main_frmlocation, 135, 28, 50, 16, "min");
			__main_label143 = ctl(new CEnhancedLabel(), "__main_label143", __main_frmlocation, 190, 28, 45, 16, "sec");
			__main_label136 = ctl(new CEnhancedLabel(), "__main_label136", __main_frmlocation, 5, 48, 30, 18, "Lat");
			// The hemisphere is chosen in its own box, so the degree boxes hold unsigned values:
			// latitude 0 to 90, longitude 0 to 180, and minutes and seconds 0 to 59.
			__main_loccmbhemlat = combo("__main_loccmbhemlat", __main_frmlocation, 35, 46, 42, "N", "S");
			__main_locnumlatdeg = num("__main_locnumlatdeg", __main_frmlocation, 80, 46, 50, 0, 90);
			__main_locnumlatmin = num("__main_locnumlatmin", __main_frmlocation, 135, 46, 50, 0, 59);
			__main_locnumlatsec = num("__main_locnumlatsec", __main_frmlocation, 190, 46, 45, 0, 59);
			__main_label137 = ctl(new CEnhancedLabel(), "__main_label137", __main_frmlocation, 5, 72, 30, 18, "Lon");
			__main_loccmbhemlon = combo("__main_loccmbhemlon", __main_frmlocation, 35, 70, 42, "E", "W");
			__main_locnumlondeg = num("__main_locnumlondeg", __main_frmlocation, 80, 70, 50, 0, 180);
			__main_locnumlonmin = num("__main_locnumlonmin", __main_frmlocation, 135, 70, 50, 0, 59);
			__main_locnumlonsec = num("__main_locnumlonsec", __main_frmlocation, 190, 70, 45, 0, 59);
			__main_label138 = ctl(new CEnhancedLabel(), "__main_label138", __main_frmlocation, 5, 96, 40, 18, "Zone");
			// The zone is split across two boxes with a "." label between them: 0 to 14 before the
			// dot and 0 to 75 after it.
			__main_locnumzt = num("__main_locnumzt", __main_frmlocation, 50, 94, 45, 0, 14);
			__main_label144 = ctl(new CEnhancedLabel(), "__main_label144", __main_frmlocation, 97, 96, 8, 18, ".");
			__main_locnumztdec = num("__main_locnumztdec", __main_frmlocation, 105, 94, 45, 0, 75);
			__main_label145 = ctl(new CEnhancedLabel(), "__main_label145", __main_frmlocation, 155, 96, 35, 18, "DST");
			// The DST box allows only 0 or 1.
			__main_locnumsv = num("__main_locnumsv", __main_frmlocation, 190, 94, 45, 0, 1);
			__main_locbuttprev = ctl(new CEnhancedImageButton(), "__main_locbuttprev", __main_frmlocation, 5, 120, 40, 24, "<");
			__main_locbuttnext = ctl(new CEnhancedImageButton(), "__main_locbuttnext", __main_frmlocation, 48, 120, 40, 24, ">");
			__main_locbuttadd = ctl(new CEnhancedImageButton(), "__main_locbuttadd", __main_frmlocation, 91, 120, 45, 24, "Add");
			__main_locbuttsave = ctl(new CEnhancedImageButton(), "__main_locbuttsave", __main_frmlocation, 139, 120, 45, 24, "Save");
			__main_locbuttdelete = ctl(new CEnhancedImageButton(), "__main_locbuttdelete", __main_frmlocation, 187, 120, 48, 24, "Delete");
			__main_locbuttkml = ctl(new CEnhancedImageButton(), "__main_locbuttkml", __main_frmlocation, 5, 148, 70, 24, "KML");
			__main_locbuttscope = ctl(new CEnhancedImageButton(), "__main_locbuttscope", __main_frmlocation, 80, 148, 75, 24, "To HC");
			__main_label139 = ctl(new CEnhancedLabel(), "__main_label139", __main_frmlocation, 5, 178, 60, 18, "GPS port");
			__main_cmbgpsport = combo("__main_cmbgpsport", __main_frmlocation, 70, 176, 80, coms);
			// Hidden 24 × 24 button with no text, in the same row as the GPS port box.
			__main_locbuttsat = ctl(new CEnhancedImageButton(), "__main_locbuttsat", __main_frmlocation, 155, 174, 24, 24, "");
			__main_locbuttsat.Visible = false;
			__main_label140 = ctl(new CEnhancedLabel(), "__main_label140", __main_frmlocation, 5, 202, 60, 18, "GPS rate");
			// Baud rates are stored as text items, not as numbers.
			__main_cmbgpsrate = combo("__main_cmbgpsrate", __main_frmlocation, 70, 200, 80, "4800", "9600", "19200", "38400", "57600", "115200");
			__main_buttopengps = ctl(new CEnhancedImageButton(), "__main_buttopengps", __main_frmlocation, 155, 200, 80, 24, "GPS");
			__main_buttsearchgpsport = ctl(new CEnhancedImageButton(), "__main_buttsearchgpsport", __main_frmlocation, 155, 226, 80, 24, "Find GPS");
			__main_label146 = ctl(new CEnhancedLabel(), "__main_label146", __main_frmlocation, 5, 228, 145, 18, "");
			__main_label171 = ctl(new CEnhancedLabel(), "__main_label171", __main_frmlocation, 5, 250, 145, 18, "");
			__main_imagebutton126 = ctl(new CEnhancedImageButton(), "__main_imagebutton126", __main_frmlocation, 0, 276, 240, 22, "Observation Sites");
			__main_tblloc = ctl(new CEnhancedTable(this), "__main_tblloc", __main_frmlocation, 0, 0, 10, 10, "");
			__main_tblloc.Visible = false;
			__main_timer1 = timer("__main_timer1", 1000);

			__main_frmnexstar = form("__main_frmnexstar", "PNSC");
			// Hidden panel 240 wide spanning y 115 to 300. It covers the rate boxes, arrow pad,
			// GoTo/Sites/Setup row and caption button placed on the form below.
			__main_pantest = ctl(new CEnhancedPanel(), "__main_pantest", __main_frmnexstar, 0, 115, 240, 185, "");
			__main_pantest.Visible = false;
			__main_label195 = ctl(new CEnhancedLabel(), "__main_label195", __main_pantest, 5, 5, 70, 18, "Scope port");
			__main_cmbscopeport = combo("__main_cmbscopeport", __main_pantest, 80, 3, 80, coms);
			__main_buttopenscope = ctl(new CEnhancedImageButton(), "__main_buttopenscope", __main_pantest, 165, 2, 70, 22, "Open");
			__main_label196 = ctl(new CEnhancedLabel(), "__main_label196", __main_pantest, 5, 30, 70, 18, "Tracking");
			__main_cmbtrackmode = combo("__main_cmbtrackmode", __main_pantest, 80, 28, 155, "Off", "Alt-Az", "EQ North", "EQ South");
			__main_label198 = ctl(new CEnhancedLabel(), "__main_label198", __main_pantest, 5, 55, 70, 18, "Test");
			__main_cmbtestbox = combo("__main_cmbtestbox", __main_pantest, 80, 53, 80, "K7", "m", "V", "P", "J", "t", "e", "z", "w", "h");
			__main_butttestexec = ctl(new CEnhancedImageButton(), "__main_butttestexec", __main_pantest, 165, 52, 70, 22, "Exec");
			__main_labtestcmd = ctl(new CEnhancedTextBox(), "__main_labtestcmd", __main_pantest, 80, 78, 155, 20, "");
			__main_label199 = ctl(new CEnhancedLabel(), "__main_label199", __main_pantest, 5, 105, 70, 18, "Read");
			__main_buttreadeqt = ctl(new CEnhancedImageButton(), "__main_buttreadeqt", __main_pantest, 5, 125, 45, 24, "RA/Dec");
			__main_buttreadhor = ctl(new CEnhancedImageButton(), "__main_buttreadhor", __main_pantest, 52, 125, 45, 24, "Az/Alt");
			__main_buttreadsid = ctl(new CEnhancedImageButton(), "__main_buttreadsid", __main_pantest, 99, 125, 45, 24, "Sid");
			__main_buttreadgeo = ctl(new CEnhancedImageButton(), "__main_buttreadgeo", __main_pantest, 146, 125, 45, 24, "Loc");
			__main_buttreadtime = ctl(new CEnhancedImageButton(), "__main_buttreadtime", __main_pantest, 193, 125, 45, 24, "Time");
			// These controls are children of the form itself, not of __main_pantest, so showing or
			// hiding the panel does not show or hide them.
			__main_labratev = ctl(new CEnhancedLabel(), "__main_labratev", __main_frmnexstar, 5, 118, 38, 16, "Rate V");
			__main_numratev = num("__main_numratev", __main_frmnexstar, 5, 134, 38, 1, 9);
			__main_labrateh = ctl(new CEnhancedLabel(), "__main_labrateh", __main_frmnexstar, 197, 118, 40, 16, "Rate H");
			__main_numrateh = num("__main_numrateh", __main_frmnexstar, 197, 134, 40, 1, 9);
			// The arrow pad is a cross of 50 × 28 buttons around Stop at x 95, y 150: Up and Down
			// sit 32 above and below it, Left and Right 53 to each side.
			__main_imgbuttup = ctl(new CEnhancedImageButton(), "__main_imgbuttup", __main_frmnexstar, 95, 118, 50, 28, "Up");
			__main_imgbuttleft = ctl(new CEnhancedImageButton(), "__main_imgbuttleft", __main_frmnexstar, 42, 150, 50, 28, "Left");
			__main_imgbuttstop = ctl(new CEnhancedImageButton(), "__main_imgbuttstop", __main_frmnexstar, 95, 150, 50, 28, "Stop");
			__main_imgbuttright = ctl(new CEnhancedImageButton(), "__main_imgbuttright", __main_frmnexstar, 148, 150, 50, 28, "Right");
			__main_imgbuttdown = ctl(new CEnhancedImageButton(), "__main_imgbuttdown", __main_frmnexstar, 95, 182, 50, 28, "Down");
			__main_buttgoto = ctl(new CEnhancedImageButton(), "__main_buttgoto", __main_frmnexstar, 5, 218, 75, 26, "GoTo");
			__main_buttlocation = ctl(new CEnhancedImageButton(), "__main_buttlocation", __main_frmnexstar, 82, 218, 75, 26, "Sites");
			__main_imgbuttsetup = ctl(new CEnhancedImageButton(), "__main_imgbuttsetup", __main_frmnexstar, 160, 218, 75, 26, "Setup");
			__main_label197 = ctl(new CEnhancedLabel(), "__main_label197", __main_frmnexstar, 5, 250, 150, 18, "");
			__main_imagebutton135 = ctl(new CEnhancedImageButton(), "__main_imagebutton135", __main_frmnexstar, 0, 276, 240, 22, "PNSC");
			// Raising the panel after the controls it overlaps were added puts it above them in
			// the z-order, so when made visible it covers them.
			__main_pantest.BringToFront();
			__main_timerreg = timer("__main_timerreg", 300000);
			// The form's menu bar gets two top-level menus, File and Control, each filled by the
			// calls that follow it.
			__main_mnufile = mnu("__main_mnufile", __main_frmnexstar.Menu, "File");
			__main_mnuabout = mnu("__main_mnuabout", __main_mnufile, "About");
			__main_mnuregister = mnu("__main_mnuregister", __main_mnufile, "Register");
			__main_mnuupdate = mnu("__main_mnuupdate", __main_mnufile, "Update");
			// Windows Forms draws a menu item whose text is "-" as a separator line; each
			// separator still gets its own name (sep0 to sep3, sep10) and is registered like other
			// items.
			__main_mnusep0 = mnu("__main_mnusep0", __main_mnufile, "-");
			__main_mnuminimize = mnu("__main_mnuminimize", __main_mnufile, "Minimize");
			__main_mnuexit = mnu("__main_mnuexit", __main_mnufile, "Exit");
			__main_mnucontrol = mnu("__main_mnucontrol", __main_frmnexstar.Menu, "Control");
			__main_mnusettings = mnu("__main_mnusettings", __main_mnucontrol, "Settings");
			__main_mnurepair = mnu("__main_mnurepair", __main_mnucontrol, "Repair");
			__main_mnusep1 = mnu("__main_mnusep1", __main_mnucontrol, "-");
			__main_mnureturn = mnu("__main_mnureturn", __main_mnucontrol, "Return to North");
			__main_mnuslewsouth = mnu("__main_mnuslewsouth", __main_mnucontrol, "Slew South 45°");
			__main_mnusep2 = mnu("__main_mnusep2", __main_mnucontrol, "-");
			__main_mnubacklight = mnu("__main_mnubacklight", __main_mnucontrol, "Backlight");
			__main_mnuscancom = mnu("__main_mnuscancom", __main_mnucontrol, "Scan COM Ports");
			__main_mnusep3 = mnu("__main_mnusep3", __main_mnucontrol, "-");
			__main_mnusystest = mnu("__main_mnusystest", __main_mnucontrol, "System Test");
			__main_mnuwhatsup = mnu("__main_mnuwhatsup", __main_mnucontrol, "What's Up");
			__main_mnumoon = mnu("__main_mnumoon", __main_mnucontrol, "Moon");
			__main_mnupolar = mnu("__main_mnupolar", __main_mnucontrol, "Polar Chart");

			__main_frmobjects = form("__main_frmobjects", "GoTo Objects");
			// The caption text starts with a space, kept as given.
			__main_imgbuttgoto = ctl(new CEnhancedImageButton(), "__main_imgbuttgoto", __main_frmobjects, 0, 0, 240, 22, " GoTo Objects");
			// Both filter combo boxes start with no items.
			__main_cmbobjgroup = combo("__main_cmbobjgroup", __main_frmobjects, 2, 24, 130);
			__main_cmbobjconst = combo("__main_cmbobjconst", __main_frmobjects, 134, 24, 78);
			__main_buttobjfilteroff = ctl(new CEnhancedImageButton(), "__main_buttobjfilteroff", __main_frmobjects, 213, 23, 26, 22, "off");
			__main_labobj = ctl(new CEnhancedLabel(), "__main_labobj", __main_frmobjects, 2, 47, 236, 18, "");
			__main_tblobj = ctl(new CEnhancedTable(this), "__main_tblobj", __main_frmobjects, 2, 66, 236, 150, "");
			// Same bounds as __main_tblobj (2, 66, 236 × 150), so the text box and the table share
			// one area. It is hidden, multiline and read-only with a vertical scroll bar, and
			// BringToFront puts it above the table for when it is shown.
			__main_txtobjinfo = ctl(new CEnhancedTextBox(), "__main_txtobjinfo", __main_frmobjects, 2, 66, 236, 150, "");
			__main_txtobjinfo.Multiline = true;
			__main_txtobjinfo.ReadOnly = true;
			__main_txtobjinfo.ScrollBars = ScrollBars.Vertical;
			__main_txtobjinfo.Visible = false;
			__main_txtobjinfo.BringToFront();
			__main_buttslew = ctl(new CEnhancedImageButton(), "__main_buttslew", __main_frmobjects, 2, 220, 57, 24, "GoTo");
			__main_buttsync = ctl(new CEnhancedImageButton(), "__main_buttsync", __main_frmobjects, 61, 220, 57, 24, "Sync");
			__main_buttabort = ctl(new CEnhancedImageButton(), "__main_buttabort", __main_frmobjects, 120, 220, 57, 24, "Abort");
			__main_buttobjinfo = ctl(new CEnhancedImageButton(), "__main_buttobjinfo", __main_frmobjects, 179, 220, 59, 24, "Info");
			__main_buttspiral = ctl(new CEnhancedImageButton(), "__main_buttspiral", __main_frmobjects, 2, 248, 57, 24, "Spiral");
			__main_buttspiralstop = ctl(new CEnhancedImageButton(), "__main_buttspiralstop", __main_frmobjects, 61, 248, 57, 24, "Stop");
			// The Stop button shares the row with Spiral and starts hidden.
			__main_buttspiralstop.Visible = false;
			__main_label115 = ctl(new CEnhancedLabel(), "__main_label115", __main_frmobjects, 120, 252, 30, 18, "Rate");
			// The spiral rate allows 0 to 9, while the two manual rate boxes on __main_frmnexstar
			// start at 1.
			__main_numspiralrate = num("__main_numspiralrate", __main_frmobjects, 150, 250, 40, 0, 9);
			__main_buttobjsort = ctl(new CEnhancedImageButton(), "__main_buttobjsort", __main_frmobjects, 192, 248, 46, 24, "Sort");
			__main_mnumenu = mnu("__main_mnumenu", __main_frmobjects.Menu, "Menu");
			__main_mnugalilean = mnu("__main_mnugalilean", __main_mnumenu, "Jupiter's Moons");
			__main_mnubingrid = mnu("__main_mnubingrid", __main_mnumenu, "Binary Grid");
			__main_mnusep10 = mnu("__main_mnusep10", __main_mnumenu, "-");
			__main_mnuonlineupdate = mnu("__main_mnuonlineupdate", __main_mnumenu, "Database Update");

			// Every sub named after a control and one of its events is joined to that event.
			foreach(MethodInfo m in typeof(b4p).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)) {
				// The split uses the last underscore, because control names contain underscores
				// themselves. For a sub named __main_buttgoto_Click the prefix is __main_buttgoto
				// and the event is Click, so an event name that contains an underscore cannot be
				// matched.
				int i = m.Name.LastIndexOf('_');
				// i > 0 drops names with no underscore (LastIndexOf gives -1), such as register or
				// initialize, and names whose only underscore comes first. The is check skips
				// prefixes that are not registered enhanced controls, such as the ArrayList
				// entries.
				if(i > 0 && htControls[m.Name.Substring(0, i)] is IEnhancedControl) {
					// Passes the control name, the event name and the full method name, e.g.
					// "__main_buttgoto", "Click", "__main_buttgoto_Click".
					AddRuntimeEvent(m.Name.Substring(0, i), m.Name.Substring(i + 1), m.Name);
				}
			}
		}
	}
}
