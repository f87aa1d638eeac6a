// Telescope control through the hand-control stand-in (stubs/handcontrol.py behind socat): connect,
// scope port, tracking mode, manual slewing and hard keys, test commands and read buttons, return
// north / slew south, repair, goto, sync and spiral search.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

/// <summary>
/// Drives telescope control by running a hand control on a serial port and comparing the hex
/// commands it logged with what the program shows. Each test starts the hand control before the
/// Pnsc instance, usually connects through the settings panel, then acts through buttons, menus,
/// keys or mouse events. Sent reads and clears the shared log, so calling it before an action
/// limits the next check to that action's commands. The goto and sync tests work out the alignment
/// stars' altitudes from the catalogue and current time, then compare them with the program's
/// replies and refusals.
/// </summary>
public class TelescopeTests : IDisposable {
	/// <summary>
	/// One temp file per test instance, shared by every hand control the test starts; Dispose
	/// deletes it.
	/// </summary>
	private readonly string log = Path.GetTempFileName();

	public void Dispose() {
		File.Delete(log);
	}

	/// <summary>
	/// The hand control on COMport, logging what it receives; disposing stops it.
	/// </summary>
	private sealed class HandControl : IDisposable {
		private readonly Process socat;

		public HandControl(string log, string args, int port) {
			socat = Pnsc.Device(port, "handcontrol.py", "--log " + log + " " + args);
		}

		public void Dispose() {
			// Kill throws InvalidOperationException when the process has already exited; that is
			// ignored so the handle is still disposed.
			try {
				socat.Kill();
			}
			catch(InvalidOperationException) {
			}
			socat.Dispose();
		}
	}

	/// <summary>
	/// Port 9 pairs with the first-start combo index 8, and port 4 with index 3, as the tests that
	/// pick index 3 show.
	/// </summary>
	private HandControl Scope(string args = "", int port = 9) {
		return new HandControl(log, args, port);
	}

	// The commands the hand control received since the last call, in hex, one a line.
	private string Sent() {
		// Keeps only the text before " ->" on each log line; an empty log gives "". Emptying the
		// file afterwards makes the next call see only newer commands.
		string s = string.Join("\n", File.ReadAllLines(log).Select(l => l.Substring(0, l.IndexOf(" ->"))));
		File.WriteAllText(log, "");
		return s;
	}

	private static void Connect(Pnsc p) {
		p.Click("__main_imgbuttsetup");
		p.Click("__main_buttopenscope");
	}

	/// <summary>
	/// Returns the click instead of running it, so it can be handed to Do, which answers the
	/// message box the click opens, or to BeginInvoke.
	/// </summary>
	private static Action Clicking(Pnsc p, string name) {
		return () => Pnsc.Raise(p.C<Control>(name), "OnClick", EventArgs.Empty);
	}

	private static void Press(Pnsc p, string button, bool down) {
		// The move lasts from the down event to the up event, both raised at (5, 5) with the left
		// button.
		p.Ui(() => Pnsc.Raise(p.C<Control>(button), down ? "OnMouseDown" : "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
	}

	private static void Key(Pnsc p, Keys key) {
		p.Ui(() => Pnsc.Raise(p.b.mainForm, "OnKeyDown", new KeyEventArgs(key)));
	}

	// What the hand-controller display was last given.
	private static string Said(Pnsc p) {
		return p.F<string>("var__main_sresponse");
	}

	private static double Read(Pnsc p, string field) {
		return double.Parse(p.F<string>(field), Dbasic.b4p.cul);
	}

	// Opens the objects form on the alignment stars; returns each row's altitude (degrees) now at
	// the first-start site, 10° N 10° E, worked out here from the catalogue.
	private static double[] AlignStars(Pnsc p) {
		p.Click("__main_buttgoto");
		double days = (DateTime.UtcNow - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays;
		// Local sidereal time adds the site's 10° east longitude to Greenwich sidereal time;
		// latitude is also 10°.
		double lst = (280.46061837 + 360.98564736629 * days + 10) * Math.PI / 180, lat = 10 * Math.PI / 180;
		return p.C<CEnhancedTable>("__main_tblobj").dataTable.Rows.Cast<System.Data.DataRow>().Select(r => {
			double ra = double.Parse((string)r[0], Dbasic.b4p.cul), dec = double.Parse((string)r[1], Dbasic.b4p.cul);
			// Altitude from sin(alt) = sin(dec)·sin(lat) + cos(dec)·cos(lat)·cos(H), with hour
			// angle H = LST − RA; columns 0 and 1 hold RA and Dec in radians.
			return Math.Asin(Math.Sin(dec) * Math.Sin(lat) + Math.Cos(dec) * Math.Cos(lat) * Math.Cos(lst - ra)) * 180 / Math.PI;
		}).ToArray();
	}

	// Chooses a row of the objects table as a click on it does; returns the object's name.
	private static string Pick(Pnsc p, int row) {
		CEnhancedTable t = p.C<CEnhancedTable>("__main_tblobj");
		// Rows are indexed through DefaultView so the returned name belongs to the row the cell
		// points at.
		p.Ui(() => t.CurrentCell = new DataGridCell(row, 2));
		return (string)t.dataTable.DefaultView[row][2];
	}

	private static double Column(Pnsc p, int row, int column) {
		// Catalogue radians become degrees so they can be compared with the read-back values.
		return double.Parse((string)p.C<CEnhancedTable>("__main_tblobj").dataTable.DefaultView[row][column], Dbasic.b4p.cul) * 180 / Math.PI;
	}

	[Fact]
	public void ConnectAsksTheScopeAndEndsReadyThenCloses() {
		using(Scope())
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			// The full connect sequence, in order; the two tests below differ from it by a single
			// command.
			Assert.Equal("6d\n56\n4a\n74\n54 01\n4b 37", Sent());
			Assert.True(p.Shows("NexStar Ready"));
			Assert.False(p.C<ComboBox>("__main_cmbscopeport").Enabled);
			p.Click("__main_buttopenscope");
			Assert.True(p.Shows(""));
			Assert.True(p.C<ComboBox>("__main_cmbscopeport").Enabled);
			Assert.Equal("Scope is not connected.\n", p.Do(Clicking(p, "__main_buttreadeqt"), "OK"));
			// a scope that does not answer: each command gives up in turn, and the program stays free
			using(Scope("--silent", 4)) {
				p.Ui(() => p.C<ComboBox>("__main_cmbscopeport").SelectedIndex = 3);
				Sent();
				p.Click("__main_buttopenscope");
				// Against an answering scope only the 54 01 command is missing here; the busy flag
				// must end false so the program is usable again.
				Assert.Equal("6d\n56\n4a\n74\n4b 37", Sent());
				Assert.True(p.Shows("No response\r\nto previous command(s)"));
				Assert.True(p.b.mainForm.Enabled);
				Assert.Equal("false", p.F<string>("var__main_busy"));
			}
		}
	}

	[Fact]
	public void ChosenScopePortIsOpened() {
		using(Scope("", 4))
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_imgbuttsetup");
			p.Ui(() => p.C<ComboBox>("__main_cmbscopeport").SelectedIndex = 3);
			p.Click("__main_buttopenscope");
			Assert.True(p.Shows("NexStar Ready"));
			Assert.EndsWith("4b 37", Sent());
		}
	}

	[Fact]
	public void TrackingModeIsReadAndSet() {
		using(Scope("--track 2"))
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			ComboBox mode = p.C<ComboBox>("__main_cmbtrackmode");
			// --track 2 shows up as index 2; setting index 0 sends 54 00 at once, and test command
			// 5 then reports tracking off.
			Assert.Equal(2, mode.SelectedIndex);
			Sent();
			p.Ui(() => mode.SelectedIndex = 0);
			Assert.Equal("54 00", Sent());
			p.Ui(() => p.C<ComboBox>("__main_cmbtestbox").SelectedIndex = 5);
			p.Click("__main_butttestexec");
			Assert.True(p.Shows("Tracking OFF"));
		}
	}

	[Fact]
	public void DirectionButtonsAndHardKeysSlewAndStop() {
		using(Scope())
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			p.Click("__main_buttreadhor");
			double alt = Read(p, "var__main_read_d");
			p.Ui(() => p.C<NumericUpDown>("__main_numratev").Value = 9);
			Sent();
			Press(p, "__main_imgbuttup", true);
			Assert.True(p.Shows("Slewing up\r\nRate 9"));
			Thread.Sleep(500);
			Press(p, "__main_imgbuttup", false);
			// Tracking is switched off first, the rate 9 appears as the byte 09 in the move, and
			// release sends the same move with 00, then restores tracking and sends 65.
			Assert.Equal("54 00\n50 02 11 24 09 00 00 00\n50 02 11 24 00 00 00 00\n54 01\n65", Sent());
			Assert.StartsWith("RA: ", Said(p));
			Assert.True(p.Shows(Said(p)));
			p.Click("__main_buttreadhor");
			// Half a second at rate 9 is expected to raise the altitude by 2° to 15°.
			Assert.InRange(Read(p, "var__main_read_d") - alt, 2, 15);

			Key(p, Keys.Down);
			Key(p, Keys.Right);
			// Down lowers the vertical rate from 9 to 8.
			Assert.Equal("8", p.C<Control>("__main_labratev").Text);
			Assert.Equal("2", p.C<Control>("__main_labrateh").Text);
			Press(p, "__main_imgbuttleft", true);
			Assert.True(p.Shows("Slewing left\r\nRate 2"));
			Sent();
			p.Click("__main_imgbuttstop");
			Assert.Equal("50 02 10 25 00 00 00 00\n54 01\n65", Sent());
			Key(p, Keys.Enter);
			// Enter sends exactly the same stop sequence as the stop button.
			Assert.Equal("50 02 10 25 00 00 00 00\n54 01\n65", Sent());
			Assert.StartsWith("RA: ", Said(p));
		}
	}

	[Fact]
	public void TestCommandsAndReadButtonsShowTheDecodedReply() {
		using(Scope("--track 0"))
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			string[] names = { "Echo Test", "NexStar Model", "HC Version", "Motor Versions", "Check Aligned", "Track Mode" };
			string[] shown = { "NexStar Ready", "NexStar 6/8 SE", "HC Ver 4.21", "Azm motor ver: 5.07\r\nAlt motor ver: 5.07", "Aligned", "Tracking OFF" };
			for(int i = 0; i < names.Length; i++) {
				// The combo index follows the order of names, checked against the command label.
				p.Ui(() => p.C<ComboBox>("__main_cmbtestbox").SelectedIndex = i);
				Assert.Equal(names[i], p.C<Control>("__main_labtestcmd").Text);
				p.Click("__main_butttestexec");
				Assert.True(p.Shows(shown[i]), shown[i]);
			}
			p.Click("__main_buttreadhor");
			Assert.True(p.Shows("Azm: 0.000°\r\nAlt: 0.000°"));
			p.Click("__main_buttreadeqt");
			Assert.True(p.Shows(Said(p)));
			// level north the scope points at Dec 90° - latitude (48°51'24")
			string[] dec = Said(p).Split(new[] { "\r\nDec: +" }, 0)[1].Split('°', '\'', '"');
			// Degrees, minutes and seconds from the Dec text; 90° − 48.8567° = 41.1433°, and the
			// range allows about ±2 arc seconds.
			Assert.InRange(int.Parse(dec[0]) + int.Parse(dec[1]) / 60.0 + int.Parse(dec[2]) / 3600.0, 41.1428, 41.1439);
			p.Click("__main_buttreadgeo");
			Assert.True(p.Shows("48°51'24\" N\r\n2°21'08\" E"));
			p.Click("__main_buttreadtime");
			DateTime t = DateTime.ParseExact(Said(p).Substring(0, 19), "MM/dd/yyyy HH:mm:ss", null);
			// The first 19 characters hold the hand control's clock, which must be within 5 s of
			// local time.
			Assert.InRange((DateTime.Now - t).TotalSeconds, -5, 5);
			Assert.Matches("\r\nZone -?[0-9]+ DST [01]$", Said(p));
		}
	}

	[Fact]
	public void OldHandControlsAreRefused() {
		using(Scope("--version 2.1"))
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_imgbuttsetup");
			// Four message boxes are answered; afterwards the port stays closed and the scope
			// combo stays enabled.
			Assert.StartsWith("Hand control firmware version 2.1 is not supported.", p.Do(Clicking(p, "__main_buttopenscope"), "OK", "OK", "OK", "OK"));
			Assert.False(p.F<Serial.Serial>("__main_serial2").PortOpen);
			Assert.True(p.C<ComboBox>("__main_cmbscopeport").Enabled);
			p.Ui(() => p.C<ComboBox>("__main_cmbscopeport").SelectedIndex = 10);
			// Index 10 has no device behind it, so opening fails with this message.
			Assert.Equal("Port is not available.\n", p.Do(Clicking(p, "__main_buttopenscope"), "OK"));
			using(Scope("", 4)) {
				p.Ui(() => p.C<ComboBox>("__main_cmbscopeport").SelectedIndex = 3);
				p.Click("__main_buttopenscope");
				Assert.True(p.Shows("NexStar Ready"));
			}
		}
		using(Scope("--version 2.2"))
		using(Pnsc p = new Pnsc()) {
			// 2.2 is accepted, but not asked for its tracking mode
			Sent();
			Connect(p);
			// Compared with the full sequence, version 2.2 skips 74 and the mode combo keeps index
			// 1.
			Assert.Equal("6d\n56\n4a\n54 01\n4b 37", Sent());
			Assert.Equal(1, p.C<ComboBox>("__main_cmbtrackmode").SelectedIndex);
			Assert.Equal("Not supported by HC Ver 2.2. This function requires HC Ver 2.3 or later.\n", p.Do(Clicking(p, "__main_buttreadgeo"), "OK"));
			p.Click("__main_buttgoto");
			Assert.Equal("Not supported by HC Ver 2.2. This function requires HC Ver 4.1 or later.\n", p.Do(Clicking(p, "__main_buttsync"), "OK"));
			// Refused functions send nothing to the hand control.
			Assert.Equal("", Sent());
		}
	}

	[Fact]
	public void RepairReopensThePort() {
		using(Scope())
		using(Pnsc p = new Pnsc()) {
			// Repair is refused while no scope port is open.
			Assert.Equal("Scope port is closed.\n", p.Do(() => p.C<MenuItem>("__main_mnurepair").PerformClick(), "OK"));
			Connect(p);
			p.Click("__main_mnurepair");
			Assert.True(p.Shows("Repair completed.\r\nTry again."));
			p.Click("__main_buttreadgeo");
			Assert.True(p.Shows("48°51'24\" N\r\n2°21'08\" E"));
		}
	}

	[Fact]
	public void GoToSlewsToAnObjectAboveTheHorizonAndAbortStopsIt() {
		using(Scope("--slew-time 30"))
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			double[] alt = AlignStars(p);
			// The highest star is taken so the horizon check cannot refuse it; --slew-time 30
			// keeps the scope slewing for the next click.
			int up = Array.IndexOf(alt, alt.Max());
			string name = Pick(p, up);
			p.Click("__main_buttslew");
			Assert.True(p.Shows("Slewed to\r\n" + name));
			p.Click("__main_buttreadeqt");
			// RA and Dec read back within 0.001° of the catalogue values.
			Assert.InRange(Read(p, "var__main_read_r") - Column(p, up, 0), -0.001, 0.001);
			Assert.InRange(Read(p, "var__main_read_d") - Column(p, up, 1), -0.001, 0.001);
			Assert.Equal("Scope is slewing.\n", p.Do(Clicking(p, "__main_buttslew"), "OK"));
			p.Click("__main_buttabort");
			// After abort a new goto is accepted and completes.
			p.Click("__main_buttslew");
			Assert.True(p.Shows("Slewed to\r\n" + name));
			Sent();
			p.Ui(() => Pnsc.Raise(p.C<Control>("__main_pantest"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
			// A mouse down on the settings panel sends 4d alone, and a goto begins with 4c.
			Assert.Equal("4d", Sent());
			p.Click("__main_buttslew");
			Assert.Equal("4c", Sent().Split('\n')[0]);
		}
	}

	[Fact]
	public void GoToRefusesAnObjectBelowTheHorizon() {
		using(Scope())
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			double[] alt = AlignStars(p);
			Pick(p, Array.IndexOf(alt, alt.Min()));
			Sent();
			string box = p.Do(Clicking(p, "__main_buttslew"), "OK");
			Assert.StartsWith("Object is too near or below the horizon (", box);
			Assert.EndsWith("°).\n", box);
			// The box's altitude must be within 0.1° of the lowest value worked out here, and only
			// 4c is sent, no move.
			Assert.InRange(double.Parse(box.Split('(', '°')[1], Dbasic.b4p.cul) - alt.Min(), -0.1, 0.1);
			Assert.Equal("4c", Sent());
		}
	}

	[Fact]
	public void SyncOnTheChosenObjectAfterYes() {
		using(Scope())
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			AlignStars(p);
			string name = Pick(p, 0);
			Sent();
			Assert.StartsWith("Sure to sync on " + name + "?", p.Do(Clicking(p, "__main_buttsync"), "No"));
			// Answering No sends nothing.
			Assert.Equal("", Sent());
			p.Do(Clicking(p, "__main_buttsync"), "Yes");
			Assert.True(p.Shows("Scope synchronized on\r\n" + name));
			// a southern object: its negative Dec goes as a 24-bit complement and comes back
			p.Click("__main_buttreadeqt");
			// Row 0 has a negative Dec, and both coordinates must read back within 0.001°.
			Assert.True(Column(p, 0, 1) < 0);
			Assert.InRange(Read(p, "var__main_read_r") - Column(p, 0, 0), -0.001, 0.001);
			Assert.InRange(Read(p, "var__main_read_d") - Column(p, 0, 1), -0.001, 0.001);
		}
	}

	[Fact]
	public void SpiralSearchRunsUntilStopped() {
		using(Scope())
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			p.Click("__main_buttgoto");
			p.Ui(() => p.C<NumericUpDown>("__main_numspiralrate").Value = 4);
			Sent();
			// BeginInvoke starts the spiral on the UI thread without waiting, leaving this thread
			// free to check the state and press stop.
			IAsyncResult spiral = p.b.mainForm.BeginInvoke(Clicking(p, "__main_buttspiral"));
			Thread.Sleep(3000);
			Assert.True(p.C<Control>("__main_buttspiralstop").Visible);
			Assert.False(p.C<MenuItem>("__main_mnumenu").Enabled);
			p.Click("__main_buttspiralstop");
			// Stopping must end the spiral within 10 s.
			Assert.True(spiral.AsyncWaitHandle.WaitOne(10000));
			// tracking off, up at the spiral rate, ...; stop halts the last move and restores tracking
			string sent = Sent();
			Assert.StartsWith("54 00\n50 02 10 25 00 00 00 00\n50 02 11 24 04 00 00 00\n", sent);
			// The spiral rate 4 appears as the byte 04 in later moves as well.
			Assert.Contains("50 02 10 24 04 00 00 00\n", sent);
			Assert.EndsWith(" 00 00 00 00\n54 01", sent);
			Assert.False(p.C<Control>("__main_buttspiralstop").Visible);
			// Stop hides its button again and re-enables the menu.
			Assert.True(p.C<MenuItem>("__main_mnumenu").Enabled);
		}
	}

	[Fact]
	public void ReturnNorthAndSlewSouthAfterYes() {
		using(Scope("--track 0"))
		using(Pnsc p = new Pnsc()) {
			Connect(p);
			Sent();
			p.Do(() => p.C<MenuItem>("__main_mnuslewsouth").PerformClick(), "No");
			// Answering No sends nothing.
			Assert.Equal("", Sent());
			p.Do(() => p.C<MenuItem>("__main_mnuslewsouth").PerformClick(), "Yes");
			Assert.True(p.Shows("Slewed to\r\nSouth 45°"));
			p.Click("__main_buttreadhor");
			// South 45° reads back as exactly 180° azimuth and 45° altitude.
			Assert.Equal("Azm: 180.000°\r\nAlt: 45.000°", Said(p));
			p.Do(() => p.C<MenuItem>("__main_mnureturn").PerformClick(), "Yes");
			Assert.True(p.Shows("Slewed to\r\nLevel North"));
			p.Click("__main_buttreadhor");
			Assert.Equal("Azm: 0.000°\r\nAlt: 0.000°", Said(p));
		}
	}
}
