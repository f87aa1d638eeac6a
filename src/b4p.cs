/*
 * Starts the program and holds the runtime state shared by every form and handler of one partial
 * class. Main builds the object, and the constructor sets up helper objects, finds the program
 * folder, runs initialize, _globals and the start routine in that order, then hands the shown form
 * to the message loop. Controls, timers and other objects are found by name in htControls.
 * ShowError walks that table to pause running timers while an error box is open, and CloseProgram
 * walks it to close, stop and dispose everything. Values are held as text, so numbers are parsed
 * with the shared culture, and equality checks treat an empty string as "0". Each event handler
 * catches its own exceptions and passes them to ShowError under its own name.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using Dbasic.EnhancedControls;
using Serial;
using Bitwise;
using DecodeGPS;
using Registry;
using System.Text;
using HTTP;

using BinaryFile;
using System.Windows.Forms;
using System.Drawing;
using ControlsExDevice;
using dzHW;
using NotifyIconNS;

namespace Dbasic {
	public partial class b4p {

		/// <summary>
		/// All work, including the whole message loop, happens inside the constructor, so the
		/// object is not kept once it returns.
		/// </summary>
		static void Main(string[] args) {
			new b4p(args);
		}
		#region Sub Start

		/// <summary>
		/// Form whose closing ends the program. ShowError closes it when the user chooses to stop,
		/// and CloseProgram leaves it out when it closes the other forms.
		/// </summary>
		public Dbasic.EnhancedControls.CEnhancedForm mainForm;
		/// <summary>
		/// Form handed to Application.Run after start-up. If it is still null after the start
		/// routine, the constructor returns without running a message loop. CloseProgram clears it.
		/// </summary>
		public Dbasic.EnhancedControls.CEnhancedForm shownForm;
		public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
		public Color transColor = Color.Violet;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);
		public Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Registry of named controls, timers and helper objects. AddRuntimeEvent, ShowError and
		/// CloseProgram all find their targets here, so an object missing from this table is
		/// neither paused nor disposed.
		/// </summary>
		public Hashtable htControls = new Hashtable();
		public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();

		public System.Collections.CaseInsensitiveComparer caseNotCompare = new System.Collections.CaseInsensitiveComparer(cul);
		public System.Collections.Comparer caseCompare = new System.Collections.Comparer(cul);
		public CCompareNumbers numbersCompare = new CCompareNumbers();
		private Random rnd = new Random();
		/// <summary>
		/// Once set, ShowError returns true at once without showing a dialog, so errors raised
		/// during shutdown do not stack up message boxes.
		/// </summary>
		public bool quitFlag = false;
		private Other Other;
		private string[] localVars;
		public string sender = "";
		public string dateFormat;
		public string timeFormat;
		/// <summary>
		/// Open streams keyed by name. CloseProgram closes each one, casting it to IStream, and
		/// then empties the table.
		/// </summary>
		public Hashtable htStreams = new Hashtable();
		/// <summary>
		/// Folder of the running assembly, with a leading "file:\" removed when present.
		/// </summary>
		public string b4pdir;
		/// <summary>
		/// Holds "true" unless the folder had the file prefix and the platform is not Windows CE.
		/// </summary>
		private string cPPC;
		/// <summary>
		/// Thread that ran the constructor, which is also the thread that runs the message loop.
		/// </summary>
		public Thread tdRunning;
		public Exception lastError;
		/// <summary>
		/// Symmetric equality in which "" and "0" match in either order. Every other pair is
		/// compared as plain strings, so CompareEqual("0", "0.0") is false while CompareEqual("",
		/// "0") and CompareEqual("0", "") are both true.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide) {
			if((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")) {
				return true;
			}
			return (lSide == rSide);
		}
		/// <summary>
		/// One-sided form: only an empty left side matches "0" on the right. LCompareEqual("", "0")
		/// is true, but LCompareEqual("0", "") falls through to plain equality and is false.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide) {
			if(lSide == "" && rSide == "0") {
				return true;
			}
			return (lSide == rSide);
		}
		/// <summary>
		/// Mirror of LCompareEqual: only "0" on the left matches an empty right side.
		/// RCompareEqual("0", "") is true, while RCompareEqual("", "0") is false.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide) {
			if(lSide == "0" && rSide == "") {
				return true;
			}
			return (lSide == rSide);
		}
		#region Error Handling

		/// <summary>
		/// Controls that implement IEnhancedControl register the handler themselves. Any other
		/// object is handed, together with its name, to the shared CEnhancedObject. A name missing
		/// from htControls looks up as null, fails the type test and also takes the second branch.
		/// </summary>
		private void AddRuntimeEvent(string name, string eventName, string subName) {
			if(htControls[name] is IEnhancedControl) {
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
				return;
			}
			else {
				CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
			}

		}
		/// <summary>
		/// Shows an error dialog box
		/// </summary>
		/// <param name="ex">The exception to show</param>
		/// <param name="subName">The sub the error occured in</param>
		/// <returns>true to quit, false to continue</returns>
		public bool ShowError(System.Exception ex, string subName) {
			// Resets the cursor first so a wait cursor set by the failing handler does not stay
			// over the dialog.
			System.Windows.Forms.Cursor.Current = Cursors.Default;
			// During shutdown, true is returned so the caller stops as well.
			if(quitFlag) {
				return true;
			}
			// Enabled timers are switched off so their Tick handlers cannot fire and raise more
			// errors while the modal box waits. Only timers that were running are recorded, so
			// resuming never starts a timer that was already stopped.
			ArrayList disabledTimers = new ArrayList();
			foreach(DictionaryEntry pair in htControls) {
				object o = pair.Value;
				if(o is System.Windows.Forms.Timer) {
					if(((System.Windows.Forms.Timer)o).Enabled) {
						((System.Windows.Forms.Timer)o).Enabled = false;
						disabledTimers.Add(o);
					}
				}
			}

			// "No" ends the program. "Yes", the default button, resumes it and returns false so
			// the caller goes on.
			if(System.Windows.Forms.MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No) {
				// Set before mainForm.Close so any error raised while the form closes returns at
				// once through the check above.
				quitFlag = true;
				if(mainForm != null) {
					mainForm.Close();
				}
				return true;
			}
			else {
				// Restarts exactly the timers paused above and no others.
				foreach(System.Windows.Forms.Timer t in disabledTimers) {
					t.Enabled = true;
				}
				return false;
			}
		}
		#endregion
		/// <summary>
		/// Fires when the forms are closed to cleanup the program.
		/// </summary>
		public void CloseProgram() {

			// Set first so any error raised during cleanup is dropped by ShowError instead of
			// opening a dialog.
			quitFlag = true;
			shownForm = null;
			// The table is cleared only when it exists.
			if(CEnhancedObject.htShemotAzamim != null) {
				CEnhancedObject.htShemotAzamim.Clear();
			}

			// Every stream is closed before the table is emptied, so no entry stays open once it
			// is no longer reachable by name.
			foreach(DictionaryEntry pair in htStreams) {
				((IStream)pair.Value).Close();
			}

			htStreams.Clear();
			object o;
			// Each registered object is handled in turn. Forms other than mainForm are closed and
			// timers are stopped, and then anything IDisposable is disposed, so a closed form is
			// also disposed.
			foreach(DictionaryEntry pair in htControls) {
				o = pair.Value;
				if(o is CEnhancedForm && o != mainForm) {
					((CEnhancedForm)o).Close();
				}
				else if(o is System.Windows.Forms.Timer) {
					((System.Windows.Forms.Timer)o).Enabled = false;
				}
				// Exceptions from Dispose are swallowed so one failing object does not stop
				// cleanup of the rest.
				try {
					if(o != null && o is System.IDisposable) {

						((System.IDisposable)o).Dispose();
					}
				}
				catch {
				}
			}
			// Clears the registry and then forces a collection, so nothing keeps the disposed
			// objects alive.
			htControls.Clear();
			GC.Collect();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}
		
		#endregion



		#region Globals

		/// <summary>
		/// Command-line arguments, stored by the constructor before start-up code runs.
		/// </summary>
		private string[] var__main_args;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmbinary = null;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmmoon = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton128 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labfullmoon = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labnewmoon = null;
		private ArrayList __main_imagelist1;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labmoon = null;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmscancomports = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton127 = null;
		private ArrayList __main_al1;
		private Dbasic.EnhancedControls.CEnhancedListBox __main_lbcom = null;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmabout = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_lababout = null;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmgalilean = null;
		private ArrayList __main_imagelist4;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton130 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_laboptic = null;
		private Dbasic.EnhancedControls.CEnhancedPanel __main_pangmdata = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labgmdata = null;
		private Dbasic.EnhancedControls.CEnhancedImage __main_imggmdata = null;
		private ArrayList __main_imagelist3;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgmnew = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgmcas = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgmref = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgmbin = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgmnow = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgmtilt = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgmedge = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgmorbit = null;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmpolar = null;
		private Dbasic.EnhancedControls.CEnhancedImage __main_imgpolchart = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton133 = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttpollabel = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttpolflip = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttpolhor = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttpoleqt = null;
		private Dbasic.EnhancedControls.CEnhancedTable __main_tblpol = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnupolchart = null;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmlocation = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton126 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label171 = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_locbuttkml = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_locbuttsat = null;
		private Dbasic.EnhancedControls.CEnhancedTimer __main_timer1 = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttsearchgpsport = null;
		private Dbasic.EnhancedControls.CEnhancedTable __main_tblloc = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_locbuttscope = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_locbuttprev = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_locbuttnext = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttopengps = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_locbuttdelete = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_locbuttsave = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_locbuttadd = null;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_loctxtname = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_loccmbhemlat = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumlatdeg = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumlatmin = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumlatsec = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_loccmbhemlon = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumlondeg = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumlonmin = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumlonsec = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumzt = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumztdec = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_locnumsv = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbgpsport = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbgpsrate = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label135 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label136 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label141 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label142 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label143 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label137 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label144 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label145 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label146 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label139 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label140 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label138 = null;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmnexstar = null;
		private Dbasic.EnhancedControls.CEnhancedPanel __main_pantest = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttup = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttsetup = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labratev = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labrateh = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgoto = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label197 = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttlocation = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttopenscope = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbtrackmode = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbscopeport = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_numratev = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_numrateh = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton135 = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttdown = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttright = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttstop = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttleft = null;
		private Dbasic.EnhancedControls.CEnhancedTimer __main_timerreg = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttreadsid = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttreadgeo = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttreadhor = null;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_labtestcmd = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_butttestexec = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbtestbox = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttreadtime = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttreadeqt = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label195 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label196 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label198 = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label199 = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnufile = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuabout = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuregister = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuupdate = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep0 = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuminimize = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuexit = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnucontrol = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusettings = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnurepair = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep1 = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnureturn = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuslewsouth = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep2 = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnubacklight = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuscancom = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep3 = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusystest = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuwhatsup = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnumoon = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnupolar = null;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmobjects = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttspiralstop = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttgoto = null;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_txtobjinfo = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttslew = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttabort = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttsync = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttspiral = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttobjinfo = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttobjsort = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbobjconst = null;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbobjgroup = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labobj = null;
		private Dbasic.EnhancedControls.CEnhancedTable __main_tblobj = null;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label115 = null;
		private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_numspiralrate = null;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttobjfilteroff = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnumenu = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnugalilean = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnubingrid = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep10 = null;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuonlineupdate = null;
		/// <summary>
		/// The two serial port objects are separate fields, so each keeps its own open state and
		/// settings.
		/// </summary>
		private Serial.Serial __main_serial2 = null;
		private Bitwise.Bitwise __main_bit = null;
		private HTTP.WebResponse __main_response = null;
		private ControlsExDevice.Notification __main_notifier = null;
		private dzHW.dzHW __main_dz = null;
		private NotifyIconNS.NotifyIcon __main_ni = null;
		private System.Hardware __main_hard = null;
		private Serial.Serial __main_serial1 = null;
		private ControlsExDevice.InputBox __main_input = null;
		private BinaryFile.BinaryFile __main_bin = null;
		private ControlsExDevice.IconList __main_iconlist = null;
		private DecodeGPS.GPS __main_gps = null;
		private HTTP.WebRequest __main_request = null;
		private System.HardKeys __main_hk = null;
		private Registry.Registry __main_reg = null;
		/// <summary>
		/// Most globals are strings even when they hold numbers or flags, for example
		/// var__main_busy starts as "false". The object-typed fields receive arrays in _globals.
		/// </summary>
		private string var__main_firstshow = "";
		private string var__main_m_scope = "";
		private object var__main_subkeys = null;
		private object var__main_values = null;
		private string var__main_backlight = "";
		private string var__main_raz = "";
		private object var__main_pol = null;
		private string var__main_browser = "";
		private string var__main_geo_l = "";
		private object var__main_cs = null;
		private object var__main_test = null;
		private object var__main_md = null;
		private object var__main_aln = null;
		private string var__main_grs = "";
		private string var__main_l_p = "";
		private object var__main_track = null;
		private object var__main_nex = null;
		private object var__main_hem = null;
		private object var__main_send = null;
		private object var__main_csv = null;
		private object var__main_uj = null;
		private object var__main_rd = null;
		private object var__main_jx = null;
		private object var__main_jy = null;
		private object var__main_ji = null;
		private object var__main_xy = null;
		private object var__main_mparam = null;
		private object var__main_objfile = null;
		private object var__main_flipstext = null;
		private string var__main_ho = "";
		private string var__main_dssres = "";
		private string var__main_xg = "";
		private string var__main_x0 = "";
		private string var__main_flips = "";
		private string var__main_jd = "";
		private string var__main_cometorbit = "";
		private string var__main_b_p = "";
		private string var__main_rad = "";
		private string var__main_eraz = "";
		private string var__main_lnow = "";
		private string var__main_radii = "";
		private string var__main_r_sun = "";
		private string var__main_ras = "";
		private string var__main_dum = "";
		private string var__main_pi2 = "";
		private string var__main_read_d = "";
		private string var__main_cm = "";
		private string var__main_trackmode = "";
		private string var__main_ph = "";
		private string var__main_dssgen = "";
		private string var__main_filtered = "";
		private string var__main_gl = "";
		private string var__main_re = "";
		private string var__main_honyaku = "";
		private string var__main_sd = "";
		private string var__main_sd0 = "";
		private string var__main_pi = "";
		private string var__main_x_sun = "";
		private string var__main_l_moon = "";
		private string var__main_slewspiral = "";
		private string var__main_sorted = "";
		private string var__main_t = "";
		private string var__main_orbit = "";
		private string var__main_orient = "";
		private string var__main_lrt = "";
		private string var__main_mv = "";
		private string var__main_dez = "";
		private string var__main_lastcmd = "";
		private string var__main_az = "";
		private string var__main_sresponse = "";
		private string var__main_des = "";
		private string var__main_z_sun = "";
		private string var__main_read_r = "";
		private string var__main_pnpid = "";
		private string var__main_pollabel = "";
		private string var__main_ep = "";
		private string var__main_busy = "";
		private string var__main_isslewing = "";
		private string var__main_l_sun = "";
		private string var__main_sv = "";
		private string var__main_sl = "";
		private string var__main_yg = "";
		private string var__main_pag = "";
		private string var__main_p_moon = "";
		private string var__main_zt = "";
		private string var__main_sma = "";
		private string var__main_rot = "";
		private string var__main_el = "";
		private string var__main_gb = "";
		private string var__main_lastobject = "";
		private string var__main_slewdir = "";
		private string var__main_lst = "";
		private string var__main_b_moon = "";
		private string var__main_begin = "";
		private string var__main_regkey = "";
		private string var__main_devid = "";
		private string var__main_au = "";
		private string var__main_b_sun = "";
		private string var__main_elapse = "";
		private string var__main_y0 = "";
		private string var__main_geo_b = "";
		private string var__main_currow = "";
		private string var__main_edez = "";
		private string var__main_copol = "";
		private string var__main_mage = "";
		private string var__main_y_sun = "";
		private string var__main_pde = "";
		private string var__main_m_ver = "";
		private string var__main_r_p = "";
		private int err__main_cmbscopeport_selectionchanged;
		private int err__main_buttopenscope_click;
		private int err__main_plotmoonorbits;
		private int err__main_hk_hardkeypressed;
		private int err__main_readscopeport;
		private int err__main_buttopengps_click;
		private int err__main_mnuscancom_click;
		private int err__main_buttobjfilteroff_click;
		private int err__main_updateobjects;
		private int err__main_gps_gpsdecoded;
		private int err__main_cmbgpsport_selectionchanged;
		#endregion

		/// <summary>
		/// Steps run in a fixed order: helpers, formats and folder first, then initialize, _globals
		/// and the start routine, then the message loop.
		/// </summary>
		public b4p(string[] args) {

			// Any exception during start-up or escaping the message loop ends in a single error
			// box. After it the constructor returns and the program exits.
			try {
				CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
				Other = new Other(this);
				dateFormat = "MM/dd/yyyy";
				timeFormat = "HH:mm";
				tdRunning = Thread.CurrentThread;
				// GetDirectoryName on the assembly CodeBase can yield a "file:\"-prefixed path.
				// The six-character removal turns "file:\C:\App" into "C:\App".
				b4pdir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
				if(b4pdir.StartsWith("file:/")) b4pdir = b4pdir.Remove(0, 5);
				// cPPC starts as "true" and becomes "false" only when the prefixed path is seen on
				// a platform other than Windows CE.
				cPPC = "true";
				if(b4pdir.StartsWith("file:\\")) {
					b4pdir = b4pdir.Remove(0, 6);
					if(System.Environment.OSVersion.Platform != PlatformID.WinCE) {
						cPPC = "false";
					}
				}

				var__main_args = args;

				// _globals must run before __main_app_start because it allocates the arrays that
				// later code casts and indexes. Until then those object fields are null.
				initialize();
				_globals();
				__main_app_start();
				// Application.Run blocks until this form closes, so the constructor returns only
				// at program end.
				if(shownForm != null) {
					Application.Run((System.Windows.Forms.Form)shownForm);
				}
			}
			catch(System.Exception ex) {
                MessageBox.Show("Error loading program.\n" + ex.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Culture passed to every Parse and ToString call, so numeric and boolean text is read and
		/// written the same way throughout.
		/// </summary>
		static public System.Globalization.CultureInfo cul = System.Globalization.CultureInfo.InvariantCulture;
		/// <summary>
		/// Sets the shared constants and allocates the working arrays, and returns "" like the
		/// other routines. The arrays go into object-typed fields, and callers cast them back, for
		/// example (string[])var__main_objfile.
		/// </summary>
		string _globals() {
			// Constants are kept as text like the other globals. 57.2957795130824 is 180/pi, the
			// number of degrees in a radian, and 149597870.691 is the astronomical unit in
			// kilometres.
			var__main_pi = "3.14159265358979";
			var__main_pi2 = "6.28318530717958";
			var__main_rad = "57.2957795130824";
			var__main_au = "149597870.691";
			var__main_backlight = "false";
			var__main_busy = "false";
			var__main_honyaku = "4F5E3A71";
			// Registry path under which the program reads and writes its settings.
			var__main_regkey = "Software\\ZalroVia\\PNSC";
			// Subkey and value lists start as empty arrays, not null, so they can be measured or
			// looped over before anything is loaded.
			var__main_subkeys = new string[]{};
			var__main_values = new string[]{};
			var__main_pol = new string[10, 5];
			var__main_cs = new string[88, 3];
			var__main_test = new string[13];
			var__main_md = new string[13];
			var__main_aln = new string[3];
			var__main_track = new string[5];
			// Unlike the other arrays this one is a 20-element byte buffer, so code that reads it
			// must cast to byte[], not string[].
			var__main_nex = new byte[20];
			var__main_hem = new string[2, 2];
			var__main_send = new string[2];
			var__main_csv = new string[20];
			var__main_uj = new string[5];
			var__main_rd = new string[5];
			var__main_jx = new string[5];
			var__main_jy = new string[5];
			var__main_ji = new string[5];
			var__main_xy = new string[10, 10];
			var__main_mparam = new string[5, 4];
			var__main_objfile = new string[15];
			var__main_flipstext = new string[5, 9];
			return "";
		}
		/// <summary>
		/// Asks for confirmation and, if the user agrees, runs the object database update with a
		/// wait cursor shown.
		/// </summary>
		string __main_mnuonlineupdate_click() {
			string _rdr = "";
			string result;
			try {
				// The dialog result is turned into its number as text. DialogResult.No is 7, so
				// "7" means the user declined, and the handler returns without doing anything.
				_rdr = ((int)(MessageBox.Show("Online connection for database update. Continue?", " Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))).ToString(cul);
				if(LCompareEqual(_rdr, "7")) {
					return "";
				}
				// The wait cursor is shown. If the update throws, the reset line is skipped, but
				// ShowError sets the cursor back to default itself.
				Cursor.Current = Cursors.WaitCursor;
				__main_updateobjects();
				Cursor.Current = Cursors.Default;
				result = "";
			}
			catch(System.Exception __localvar__ex) {
				ShowError(__localvar__ex, "__main_mnuonlineupdate_click");
				result = "";
			}
			return result;
		}
		/// <summary>
		/// Only when a scope is connected and passes the "2.3" version check does it set the shared
		/// date and time formats and send command "h" with argument "9".
		/// </summary>
		string __main_buttreadtime_click() {
			string result;
			try {
				// The reply of __main_scopeconnected is compared, ignoring case, with "true",
				// negated, and tested again as text. The net effect is an early return whenever
				// that reply is anything other than "true", including "".
				if(( !(__main_scopeconnected().ToLower(cul) == "true")).ToString(cul).ToLower(cul).ToLower(cul) == "true") {
					return "";
				}
				// __main_versioncheck stops the handler only on an exact "false"; any other reply
				// lets it go on.
				if(__main_versioncheck("2.3") == "false") {
					return "";
				}
				// "dd/mm/yyyy" lowercased with every "m" made "M" gives "dd/MM/yyyy". "HH:mm:ss"
				// has no "M", "S" or "T", so the Replace calls leave it unchanged. These are
				// shared fields, so the new formats hold for all later date and time handling.
				dateFormat = "dd/mm/yyyy".ToLower(cul).Replace("m", "M");
				timeFormat = "HH:mm:ss".Replace("M", "m").Replace("S", "s").Replace("T", "t");
				__main_sendcommand("h", "9");
				result = "";
			}
			catch(System.Exception __localvar__ex) {
				ShowError(__localvar__ex, "__main_buttreadtime_click");
				result = "";
			}
			return result;
		}
		/// <summary>
		/// Reloads the object table from the catalogue file picked by the combo index. It clears
		/// the old rows and filter, resets the filter and sort flags to "1", shows the current
		/// object's name column in the label, sizes the first three columns, hides every later
		/// column and enables the grid menu only for index "5".
		/// </summary>
		string __main_cmbobjgroup_selectionchanged(string var__main_index, string var__main_value) {
			string _column = "";
			string _f = "";
			double _q, _c;
			string result;
			try {
				__main_tblobj.dataTable.Clear();
				__main_tblobj.dataTable.AcceptChanges();
				__main_tblobj.dataTable.DefaultView.RowFilter = "";
				var__main_filtered = "1";
				var__main_sorted = "1";
				__main_buttobjfilteroff.Text = "off";
                // An empty index counts as 0. Otherwise the text is parsed as a double and
                // truncated, so "2" selects var__main_objfile[2]. The array has 15 entries, so an
                // index of 15 or more throws and is reported through ShowError. A null entry is
                // passed on as an empty path.
                int i0 = (int)(var__main_index == "" ? 0d : double.Parse(var__main_index, cul));
                _f = ((string[])var__main_objfile)[i0];
                __main_tblobj.LoadCSV(_f == null ? "" : _f, char.Parse((",").ToLower(cul)), true, true);
				// Reads the third column of whatever row the current cell is on after loading.
				__main_labobj.Text = "> " + __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[2].MappingName, (int)((double)__main_tblobj.CurrentCell.RowNumber), true);
				__main_tblobj.TableStyles[0].GridColumnStyles[__main_tblobj.TableStyles[0].GridColumnStyles[0].MappingName].Width = -2;
				__main_tblobj.TableStyles[0].GridColumnStyles[__main_tblobj.TableStyles[0].GridColumnStyles[1].MappingName].Width = -2;
				// The third column takes the table's width less 25 pixels.
				__main_tblobj.TableStyles[0].GridColumnStyles[__main_tblobj.TableStyles[0].GridColumnStyles[2].MappingName].Width = __main_tblobj.Width - 25;
				// _column is the text form of the column counter, starting at "3". Both _c and
				// _column step up together, and _column picks the column. With 6
				// columns, _q is 5, so columns 3, 4 and 5 get width 0. With 3 or fewer columns the
				// loop does not run.
				_column = "3";
				_q = ((double)(__main_tblobj.dataTable.Columns.Count)) - 1;
				_c = double.Parse(_column, cul);
				while(_c <= _q) {
                    __main_tblobj.TableStyles[0].GridColumnStyles[__main_tblobj.TableStyles[0].GridColumnStyles[(int)(_column == "" ? 0d : double.Parse(_column, cul))].MappingName].Width = 0;
                    _column = (_c = _c+1).ToString(cul);
				};
				// Moves the cursor to row 0 of the third column, found by its ordinal in the data
				// table.
				__main_tblobj.CurrentCell = new DataGridCell(0, __main_tblobj.dataTable.Columns[__main_tblobj.TableStyles[0].GridColumnStyles[2].MappingName].Ordinal);
				// The grid menu is first disabled and then re-enabled only when the index is
				// exactly "5", so any other group leaves it off.
				__main_mnubingrid.Enabled = false;
				if(LCompareEqual(var__main_index, "5")) {
					__main_mnubingrid.Enabled = true;
				}
				result = "";
			}
			catch(System.Exception __localvar__ex) {
				ShowError(__localvar__ex, "__main_cmbobjgroup_selectionchanged");
				result = "";
			}
			return result;
		}
	}
}
