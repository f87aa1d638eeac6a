// The program's start, settings panel, exit and sidereal time.
using System;
using System.IO;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Checks what a user sees at start, in the settings panel, on exit and in the sidereal-time
/// readout. Each test builds a fresh Pnsc instance in a using block and asserts on control state,
/// shown text or message-box text. The exit test spans two instances: the first writes pnsc.ini on
/// exit and the second must read the same port choices back.
/// </summary>
public class StartTests {
	[Fact]
	public void StartShowsMainWindowAndRunsTheReminder() {
		using(Pnsc p = new Pnsc()) {
			CEnhancedForm main = p.C<CEnhancedForm>("__main_frmnexstar");
			Assert.Same(main, p.b.mainForm);
			Assert.True(main.Visible);
			Assert.Equal("File", main.Menu.MenuItems[0].Text);
			Assert.Equal("Control", main.Menu.MenuItems[1].Text);
			Assert.True(p.Shows(""));
			CEnhancedTimer reminder = p.C<CEnhancedTimer>("__main_timerreg");
			Assert.True(reminder.Enabled);
			// The tick is answered OK and the timer must still be enabled afterwards, so the
			// reminder is not a one-off.
			Assert.Contains("Please register PNSC", p.Do(() => Pnsc.Raise(reminder, "OnTick", EventArgs.Empty), "OK"));
			Assert.True(reminder.Enabled);
		}
	}

	[Fact]
	public void SettingsPanelTogglesAndClosingHidesIt() {
		using(Pnsc p = new Pnsc()) {
			CEnhancedPanel panel = p.C<CEnhancedPanel>("__main_pantest");
			p.Click("__main_mnusettings");
			Assert.True(panel.Visible);
			p.Click("__main_mnusettings");
			Assert.False(panel.Visible);
			p.Click("__main_imgbuttsetup");
			Assert.True(panel.Visible);
			// Closing the main form is expected only to hide the settings panel; the window stays
			// visible.
			p.Ui(() => p.b.mainForm.Close());
			Assert.False(panel.Visible);
			Assert.True(p.b.mainForm.Visible);
		}
	}

	[Fact]
	public void ExitAsksThenSavesSettingsThatTheNextStartReads() {
		using(Pnsc p = new Pnsc()) {
			// Index 8 is the first-start scope port; choosing 3 and 4 gives values that differ
			// from the defaults.
			Assert.Equal(8, p.C<ComboBox>("__main_cmbscopeport").SelectedIndex);
			p.Ui(() => p.C<ComboBox>("__main_cmbscopeport").SelectedIndex = 3);
			p.Ui(() => p.C<ComboBox>("__main_cmbgpsport").SelectedIndex = 4);
			// Answering No must keep the window open and leave no pnsc.ini; only the Yes answer
			// below writes it.
			Assert.Equal("Sure to close PNSC?\n", p.Do(() => p.C<MenuItem>("__main_mnuexit").PerformClick(), "No"));
			Assert.True(p.b.mainForm.Visible);
			Assert.False(File.Exists(Path.Combine(Pnsc.Dir, "pnsc.ini")));
			p.Do(() => p.C<MenuItem>("__main_mnuexit").PerformClick(), "Yes");
			Pnsc.Until(() => p.b.quitFlag);
		}
		string[] ini = File.ReadAllLines(Path.Combine(Pnsc.Dir, "pnsc.ini"));
		Assert.Equal(28, ini.Length);
		// The 4 and 3 match the GPS and scope indexes chosen above.
		Assert.Equal(new[] { "4", "0", "3" }, new[] { ini[0], ini[1], ini[2] });
		Assert.Equal("0", ini[27]);
		using(RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ZalroVia\\PNSC")) {
			Assert.EndsWith("pnsc.exe", (string)k.GetValue("Path"));
		}
		string saved = File.ReadAllText(Path.Combine(Pnsc.Dir, "pnsc.ini"));
		// The saved text is handed to the second instance to be written back, so this start reads
		// exactly what the exit wrote.
		using(Pnsc p = new Pnsc(() => File.WriteAllText(Path.Combine(Pnsc.Dir, "pnsc.ini"), saved))) {
			Assert.Equal(3, p.C<ComboBox>("__main_cmbscopeport").SelectedIndex);
			Assert.Equal(4, p.C<ComboBox>("__main_cmbgpsport").SelectedIndex);
		}
	}

	[Fact]
	public void SiderealTimeIsShownForTheLongitudeAndClock() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_imgbuttsetup");
			p.Click("__main_buttreadsid");
			double lon = double.Parse(p.F<string>("var__main_gl"), Dbasic.b4p.cul);
			double sl = double.Parse(p.F<string>("var__main_sl"), Dbasic.b4p.cul);
			double d = (DateTime.UtcNow - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays;
			// Mean Greenwich sidereal time in degrees from days since the epoch above, turned into
			// radians; at d = 0 it is 280.46°.
			double gmst = (280.46061837 + 360.98564736629 * d) * Math.PI / 180;
			// IEEERemainder folds the difference into [-π, π], so a value just under 2π counts as
			// near zero; 0.001 rad is about 0.057°, roughly 14 seconds of time.
			double diff = Math.IEEERemainder(sl - gmst - lon, 2 * Math.PI);
			Assert.True(Math.Abs(diff) < 0.001, "sidereal time off by " + diff);
			Assert.True(p.Shows((string)p.Call("__main_radian2time", p.F<string>("var__main_sl"))));
			Assert.StartsWith("Sidereal Time\r\n", (string)p.Call("__main_radian2time", p.F<string>("var__main_sl")));
		}
	}
}
