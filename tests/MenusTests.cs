// The program's menus and the hand-held's device features: about, register, update, system test,
// COM port scan, minimise to the notify icon and the backlight.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Microsoft.Win32;
using Xunit;

public class MenusTests {
	/// <summary>
	/// Reaches private as well as public instance members. It is used to read the notify icon
	/// control's inner trayIcon field, which has no public accessor.
	/// </summary>
	private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

	// Saved settings as the program writes them: ports, zone, DST, site row, latitude and longitude in radians.
	private static Action Ini(string zone, string dst, double latDeg, double lonDeg) {
		// The write is returned as an action and handed to the Pnsc constructor instead of being
		// done at once. Angles are stored in radians with the "R" round-trip format so they read
		// back exactly; for example, 51.5° is written as about 0.8988.
		return () => File.WriteAllLines(Path.Combine(Pnsc.Dir, "pnsc.ini"), new[] { "6", "0", "8", zone, dst, "0",
			(latDeg * Math.PI / 180).ToString("R", Dbasic.b4p.cul), (lonDeg * Math.PI / 180).ToString("R", Dbasic.b4p.cul) });
	}

	/// <summary>
	/// Fails unless the about form is showing, so text is only read from a visible form. The system
	/// test reuses this because its report lands in the same label.
	/// </summary>
	private static string About(Pnsc p) {
		CEnhancedForm about = p.C<CEnhancedForm>("__main_frmabout");
		Assert.True(about.Visible);
		return p.C<Label>("__main_lababout").Text;
	}

	[Fact]
	public void AboutShowsLogoAndTextEndingWithRuntimeVersion() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_mnuabout");
			string text = About(p);
			Assert.StartsWith("PNSC for the Pocket PC\r\nBeta 0.60 (provided as-is)\r\n", text);
			Assert.EndsWith("\r\n.NET Ver " + Environment.Version, text);
			System.Drawing.Bitmap b = p.C<CEnhancedForm>("__main_frmabout").bitmap;
			// Two sampled pixels of the form's bitmap show that something was drawn on it: dark
			// grey at (30,30) and white at (10,10).
			Assert.Equal(System.Drawing.Color.FromArgb(64, 64, 64).ToArgb(), b.GetPixel(30, 30).ToArgb());
			Assert.Equal(System.Drawing.Color.White.ToArgb(), b.GetPixel(10, 10).ToArgb());
		}
	}

	[Fact]
	public void RegisterRejectsAWrongKeyAndGoesOnOnAnEmptyAnswer() {
		using(Pnsc p = new Pnsc()) {
			// p.Do gets the answers for the dialogs the click opens, in order, and returns their
			// texts, each ending in a newline. A wrong key brings a second message, which "OK"
			// closes.
			Assert.Equal("Registration\nWrong registration key!\n", p.Do(() => p.C<MenuItem>("__main_mnuregister").PerformClick(), "0000", "OK"));
			Assert.True(p.C<CEnhancedTimer>("__main_timerreg").Enabled);
			// An empty answer gives only the prompt and no error, and the timer and the menu item
			// stay on as before.
			Assert.Equal("Registration\n", p.Do(() => p.C<MenuItem>("__main_mnuregister").PerformClick(), ""));
			Assert.True(p.C<CEnhancedTimer>("__main_timerreg").Enabled);
			Assert.True(p.C<MenuItem>("__main_mnuregister").Enabled);
		}
	}

	[Fact]
	public void UpdateOpensTheBrowserOnTheDownloadAddress() {
		Browser(true, (p, log) => {
			p.Click("__main_mnuupdate");
			// The log is written by another process, so the test waits until a whole line ending
			// in a newline is there before comparing.
			Pnsc.Until(() => File.Exists(log) && File.ReadAllText(log).EndsWith("\n"));
			Assert.Equal("http://downloads.example/pnsc/pnsc5.cab\n", File.ReadAllText(log));
		});
	}

	[Fact]
	public void UpdateWithoutABrowserSaysWhereTheErrorOccurredAndGoesOn() {
		Browser(false, (p, log) => {
			// With no browser in the special folder the click fails, and the program's error
			// dialog names the handler. Answering Yes keeps the program going, as the running
			// timer and the still-visible main form show.
			string said = p.Do(() => p.C<MenuItem>("__main_mnuupdate").PerformClick(), "Yes");
			Assert.StartsWith("An error occurred on sub __main_mnuupdate_click.\r\n\r\n", said);
			Assert.EndsWith("\r\nContinue?\n", said);
			Assert.True(p.C<CEnhancedTimer>("__main_timerreg").Enabled);
			Assert.True(p.b.mainForm.Visible);
			// No log file means nothing was launched.
			Assert.False(File.Exists(log));
		});
	}

	// Runs the program with its special folder (where it looks for the browser) a new folder,
	// holding the browser stand-in when installed; run gets the browser's log.
	private static void Browser(bool installed, Action<Pnsc, string> run) {
		// A new, uniquely named folder per run keeps runs from sharing the browser copy or its
		// log.
		string folder = Path.Combine(Path.GetTempPath(), "pnsc-browser-" + Guid.NewGuid().ToString("N"));
		string log = Path.Combine(folder, "browser.log");
		Directory.CreateDirectory(folder);
		if(installed) {
			File.Copy(Path.Combine(Pnsc.Dir, "..", "..", "..", "..", "stubs", "iexplore.exe"), Path.Combine(folder, "iexplore.exe"));
			// chmod marks the copy executable, and WaitForExit makes sure that is done before the
			// program starts.
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "iexplore.exe")).WaitForExit();
		}
		// Environment variables are process-wide, so the finally block clears them for later tests
		// even when run throws.
		Environment.SetEnvironmentVariable("PNSC_SPECIAL_FOLDER", folder);
		Environment.SetEnvironmentVariable("PNSC_BROWSER_LOG", log);
		try {
			using(Pnsc p = new Pnsc()) {
				run(p, log);
			}
		}
		finally {
			Environment.SetEnvironmentVariable("PNSC_SPECIAL_FOLDER", null);
			Environment.SetEnvironmentVariable("PNSC_BROWSER_LOG", null);
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void SystemTestShowsScopeSiteTimeAndPower() {
		// The zone is the machine's current UTC offset in hours, so the report's zone line can be
		// predicted; an offset of -4 h writes "-4".
		string zone = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours.ToString(Dbasic.b4p.cul);
		// Pnsc.Device starts the hand-control process with the given model and version arguments.
		// It is killed in finally whatever the outcome.
		System.Diagnostics.Process hc = Pnsc.Device(9, "handcontrol.py", "--model 12 --version 4.21");
		try {
			// The site is saved at 51.5° N, 74.5° W, which the report must show as 51°30'00" and
			// -74°30'00".
			using(Pnsc p = new Pnsc(Ini(zone, "0", 51.5, -74.5))) {
				// Setup, then Open Scope, connects to the hand control before the system test asks
				// it for model and version.
				p.Click("__main_imgbuttsetup");
				p.Click("__main_buttopenscope");
				p.Click("__main_mnusystest");
				// ToOADate counts days from the OLE Automation epoch, and adding 2415018.5 turns
				// that into a Julian date. It is taken just after the report, so the shown value
				// must lie within 0.0001 day, about 8.6 s.
				double jd = DateTime.UtcNow.ToOADate() + 2415018.5;
				Match m = Regex.Match(About(p), "^Scope: NexStar 6/8 SE\r\nHC Version: 4.21\r\nLongitude: -74°30'00\"\r\nLatitude: 51°30'00\"\r\n"
					+ "Time Zone: " + Regex.Escape(zone) + ", DST: 0\r\nJulian date: (\\d+\\.\\d{6})\r\nSidereal time: (\\d\\d):(\\d\\d):(\\d\\d)\r\n\r\n"
					+ "Running on (AC|Battery)\r\nBattery Status \\d+%$");
				Assert.True(m.Success, About(p));
				Assert.InRange(double.Parse(m.Groups[1].Value, Dbasic.b4p.cul), jd - 0.0001, jd + 0.0001);
				// Local sidereal time in hours: Greenwich mean sidereal time in degrees for the
				// days since J2000, plus the site's longitude of -74.5°, divided by 15. It is not
				// reduced to 0..24, because the comparison below does that.
				double lst = (280.46061837 + 360.98564736629 * (jd - 2451545.0) - 74.5) / 15;
				double shown = int.Parse(m.Groups[2].Value) + int.Parse(m.Groups[3].Value) / 60.0 + int.Parse(m.Groups[4].Value) / 3600.0;
				// IEEERemainder with 24 folds the difference into -12..12 h, so a wrap past 24 h
				// does not fail the check. The tolerance is 10 s.
				Assert.True(Math.Abs(Math.IEEERemainder(shown - lst, 24)) < 10 / 3600.0, "sidereal time " + shown + " h, expected " + lst % 24 + " h");
			}
		}
		finally {
			hc.Kill();
		}
	}

	[Fact]
	public void ScanComPortsListsActiveDriversThenBluetoothSorted() {
		// The drivers come as COM3 then COM8 although their keys are written the other way round.
		// After a blank line and the heading, the Bluetooth entries come in port order, COM5 then
		// COM7, not in name order.
		Assert.Equal(new[] { "COM3: pnsc-test-7 IrDA", "COM8: pnsc-test-7 Serial Cable", "", "Bluetooth Serial Connections:",
			"COM5: pnsc-test-7 Phone", "COM7: pnsc-test-7 GPS" }, Scan(
			new[] { "pnsc-test-7-b", "Name", "COM8:", "Key", "Drivers\\BuiltIn\\Serial8", "FriendlyName", "pnsc-test-7 Serial Cable" },
			new[] { "pnsc-test-7-a", "Name", "COM3:", "Key", "Drivers\\BuiltIn\\IrDA", "FriendlyName", "pnsc-test-7 IrDA" },
			new[] { "pnsc-test-7-y", "BDName", "pnsc-test-7 GPS", "ComPortNumber", "7" },
			new[] { "pnsc-test-7-x", "BDName", "pnsc-test-7 Phone", "ComPortNumber", "5" }));
	}

	[Fact]
	public void ScanComPortsNamesAPortByItsDriverKeyOrPlugAndPlayIdAndSkipsOtherDrivers() {
		// COM2 has no FriendlyName, so its Key is shown. COM4 shows its PnpId rather than its
		// FriendlyName. The BTD0: driver is not listed.
		Assert.Equal(new[] { "COM2: Drivers\\BuiltIn\\pnsc-test-7 IrDA", "COM4: pnsc-test-7 USB\\VID_1", "", "Bluetooth Serial Connections:" }, Scan(
			new[] { "pnsc-test-7-a", "Name", "COM2:", "Key", "Drivers\\BuiltIn\\pnsc-test-7 IrDA" },
			new[] { "pnsc-test-7-c", "Name", "COM4:", "Key", "Drivers\\USB\\Serial", "FriendlyName", "pnsc-test-7 hidden", "PnpId", "pnsc-test-7 USB\\VID_1" },
			new[] { "pnsc-test-7-d", "Name", "BTD0:", "Key", "Drivers\\pnsc-test-7 Bluetooth", "FriendlyName", "pnsc-test-7 Bluetooth" }));
	}

	// Writes the keys (name, then value names and values; a BDName makes a Bluetooth connection), runs
	// Scan COM Ports and returns the list's lines about these keys, with its heading, then deletes them.
	private static string[] Scan(params string[][] keys) {
		// CreateSubKey opens the parent keys, creating them if absent, with the write access
		// needed to add the test subkeys.
		RegistryKey active = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Drivers\\Active");
		RegistryKey bt = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Widcomm\\Connections");
		try {
			foreach(string[] key in keys) {
				// The first value name picks the parent: BDName goes under the Bluetooth
				// connections key, anything else under Drivers\Active. The values then follow as
				// name/value pairs from index 1.
				using(RegistryKey k = (key[1] == "BDName" ? bt : active).CreateSubKey(key[0])) {
					for(int i = 1; i < key.Length; i += 2) {
						k.SetValue(key[i], key[i + 1]);
					}
				}
			}
			using(Pnsc p = new Pnsc()) {
				p.Click("__main_mnuscancom");
				Assert.True(p.C<CEnhancedForm>("__main_frmscancomports").Visible);
				// Only the lines about the test keys, blank lines and the Bluetooth heading are
				// kept, so other ports on the machine do not change the result.
				return p.C<ListBox>("__main_lbcom").Items.Cast<object>().Select(o => o.ToString())
					.Where(s => s.Contains("pnsc-test-7") || s == "" || s.StartsWith("Bluetooth")).ToArray();
			}
		}
		finally {
			// Only subkeys with the test prefix are deleted, even when the test fails. Both parent
			// keys are then closed.
			foreach(RegistryKey parent in new[] { active, bt }) {
				foreach(string k in parent.GetSubKeyNames().Where(n => n.StartsWith("pnsc-test-7"))) {
					parent.DeleteSubKeyTree(k);
				}
				parent.Close();
			}
		}
	}

	[Fact]
	public void MinimiseShowsScopeStatusAndTheNotifyIconBringsTheProgramBack() {
		// Zone -5, DST 1 and a site at 33.875° S, 151.25° E; the note must show them as -33°52'30"
		// and 151°15'00". Model and version stay empty because no scope is opened.
		using(Pnsc p = new Pnsc(Ini("-5", "1", -33.875, 151.25))) {
			p.Click("__main_mnuminimize");
			Form note = null;
			// Open forms are searched on the UI thread, and the note is found by its caption and
			// visibility.
			p.Ui(() => note = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Scope Status" && f.Visible));
			Assert.NotNull(note);
			Assert.Equal("Model: \nHC Version: \nLongitude: 151°15'00\"\nLatitude: -33°52'30\"\nTime Zone: -5, DST: 1", note.Controls[0].Text);
			Assert.False(p.b.mainForm.Visible);
			Assert.NotEqual(FormWindowState.Minimized, note.WindowState);
			// The tray icon sits in a private field. Reading it by reflection lets the test raise
			// the click a user would make on the icon.
			object tray = p.b.htControls["__main_ni"].GetType().GetField("trayIcon", All).GetValue(p.b.htControls["__main_ni"]);
			p.Ui(() => Pnsc.Raise(tray, "OnClick", EventArgs.Empty));
			Assert.False(note.Visible);
			Assert.Equal(FormWindowState.Normal, p.b.mainForm.WindowState);
			Assert.True(p.b.mainForm.Visible);
		}
	}

	[Fact]
	public void BacklightTogglesOnAndBackToNormal() {
		using(Pnsc p = new Pnsc()) {
			// The hardware control is taken from the program's control table so the backlight
			// state can be read directly.
			System.Hardware hard = (System.Hardware)p.b.htControls["__main_hard"];
			MenuItem item = p.C<MenuItem>("__main_mnubacklight");
			p.Click("__main_mnubacklight");
			Assert.True(hard.BackLight);
			Assert.True(item.Checked);
			// The second click turns the backlight off again, and the menu's check mark follows
			// the state each time.
			p.Click("__main_mnubacklight");
			Assert.False(hard.BackLight);
			Assert.False(item.Checked);
		}
	}
}
