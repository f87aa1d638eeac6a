// Observing sites (location form, sites.csv, KML, sending the site to the hand control) and the GPS receiver.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Each test drives a running program through Pnsc and reads sites.csv in the program folder.
/// Dispose deletes that file after every test, so a test that writes no sites starts on the
/// program's default site. The tests expect that default to be Greenwich.
/// </summary>
public class SitesTests : IDisposable {
	private static readonly string Sites = Path.Combine(Pnsc.Dir, "sites.csv");
	/// <summary>
	/// Multiplying degrees by R gives radians and dividing radians by R gives degrees; for example
	/// 180 * R is π.
	/// </summary>
	private const double R = Math.PI / 180;

	public void Dispose() {
		File.Delete(Sites);
	}

	/// <summary>
	/// Returns an action instead of writing at once, so it can be passed to the Pnsc constructor as
	/// its setup step. Each string is one row: name, latitude d/m/s, a south flag, longitude d/m/s,
	/// a west flag, zone hours, zone fraction and DST. "Buenos Aires,34,36,12,1,58,22,54,1,-3,0,0"
	/// shows as "S 34 36 12 W 58 22 54 -3 0 0".
	/// </summary>
	private static Action Write(params string[] sites) {
		return () => File.WriteAllLines(Sites, sites);
	}

	// The shown site as the form's fields show it: name, latitude, longitude, zone, zone fraction, DST.
	private static string Shown(Pnsc p) {
		// The controls are read in a fixed order so the joined string can be compared whole. The
		// hemisphere boxes are ComboBoxes and all the other fields are NumericUpDowns.
		string s = p.C<TextBox>("__main_loctxtname").Text;
		foreach(string n in new[] { "cmbhemlat", "numlatdeg", "numlatmin", "numlatsec", "cmbhemlon", "numlondeg", "numlonmin", "numlonsec", "numzt", "numztdec", "numsv" }) {
			object c = p.b.htControls["__main_loc" + n];
			s += " " + (c is ComboBox ? ((ComboBox)c).Text : ((NumericUpDown)c).Text);
		}
		return s;
	}

	private static Action Press(Pnsc p, string name) {
		// Raises OnClick directly on the control. The tests call it inside p.Do, whose returned
		// message text they compare.
		return () => Pnsc.Raise(p.b.htControls[name], "OnClick", EventArgs.Empty);
	}

	private static Form Open(Pnsc p) {
		// Clicks the main form's location button and fails the test at once if the location form
		// did not become visible.
		p.Click("__main_buttlocation");
		Form f = p.C<Form>("__main_frmlocation");
		Assert.True(f.Visible);
		return f;
	}

	/// <summary>
	/// v must hold at least nine values in the order of nums; fewer throws IndexOutOfRange. The
	/// hemisphere combos are not touched, so they keep whatever the form already shows.
	/// </summary>
	private static void Type(Pnsc p, string name, params int[] v) {
		p.Ui(() => {
			p.C<TextBox>("__main_loctxtname").Text = name;
			string[] nums = { "latdeg", "latmin", "latsec", "londeg", "lonmin", "lonsec", "zt", "ztdec", "sv" };
			for(int i = 0; i < nums.Length; i++) {
				p.C<NumericUpDown>("__main_locnum" + nums[i]).Value = v[i];
			}
		});
	}

	private static Color Antenna(Pnsc p) {
		Color c = Color.Empty;
		// Samples the top-left pixel of the satellite button's image on the UI thread, or
		// Color.Empty when the button has no image; callers compare the result with On and Off.
		p.Ui(() => c = p.C<Button>("__main_locbuttsat").Image == null ? Color.Empty : ((Bitmap)p.C<Button>("__main_locbuttsat").Image).GetPixel(0, 0));
		return c;
	}

	// Runs a test on a fresh start with a device stand-in on COMn.
	private static void With(int n, string script, string args, Action<Pnsc> test) {
		// The device process is killed in finally, so it stops even when the test throws. The
		// using block disposes the program before the kill runs.
		Process device = Pnsc.Device(n, script, args);
		try {
			using(Pnsc p = new Pnsc()) {
				test(p);
			}
		}
		finally {
			device.Kill();
		}
	}

	/// <summary>
	/// The antenna pixel colours: On is expected once a valid fix arrives, Off when the receiver
	/// reports no valid fix.
	/// </summary>
	private static readonly Color On = Color.FromArgb(32, 128, 32), Off = Color.FromArgb(128, 32, 32);

	[Fact]
	public void SitesOpensOnTheCurrentSiteAndStepsInNameOrder() {
		// The rows are written out of name order. The form opens on Buenos Aires, the second row,
		// and Next then steps by name.
		using(Pnsc p = new Pnsc(Write("Kathmandu,27,42,0,0,85,19,0,0,5,75,0", "Buenos Aires,34,36,12,1,58,22,54,1,-3,0,0", "Paris,48,51,24,0,2,21,8,0,1,0,1"))) {
			Open(p);
			Assert.Equal("Buenos Aires S 34 36 12 W 58 22 54 -3 0 0", Shown(p));
			p.Click("__main_locbuttnext");
			Assert.Equal("Kathmandu N 27 42 0 E 85 19 0 5 75 0", Shown(p));
			p.Click("__main_locbuttnext");
			Assert.Equal("Paris N 48 51 24 E 2 21 8 1 0 1", Shown(p));
			// Paris is last by name, so Next wraps to Buenos Aires; Prev from that first name
			// wraps back to Paris.
			p.Click("__main_locbuttnext");
			Assert.StartsWith("Buenos Aires ", Shown(p));
			p.Click("__main_locbuttprev");
			Assert.StartsWith("Paris ", Shown(p));
		}
	}

	[Fact]
	public void AddAndSaveWriteSitesThatTheNextStartLoads() {
		string saved;
		using(Pnsc p = new Pnsc()) {
			Form form = Open(p);
			Assert.Equal("Greenwich N 51 28 40 W 0 0 5 0 0 0", Shown(p));
			p.Click("__main_locbuttadd");
			// Add clears the name and zeroes every number, with the hemispheres set to N and E.
			Assert.Equal(" N 0 0 0 E 0 0 0 0 0 0", Shown(p));
			Assert.Equal("Enter a name for the site.\n", p.Do(Press(p, "__main_locbuttsave"), "OK"));
			// Closing with an added, unsaved site only warns, and the form stays open.
			Assert.Equal("Added site data not saved.\n", p.Do(() => form.Close(), "OK"));
			Assert.True(form.Visible);
			Type(p, "Athens", 37, 58, 1, 23, 43, 40, 2, 0, 1);
			Assert.Equal("All observation sites saved.\n", p.Do(Press(p, "__main_locbuttsave"), "OK"));
			Assert.Equal("Athens N 37 58 1 E 23 43 40 2 0 1", Shown(p));
			// DST is cleared after the first save; the second save writes Athens with DST 0, as
			// the later file check shows.
			p.Ui(() => p.C<NumericUpDown>("__main_locnumsv").Value = 0);
			p.Do(Press(p, "__main_locbuttsave"), "OK");
			p.Ui(() => form.Close());
			Assert.False(form.Visible);
			saved = File.ReadAllText(Sites);
		}
		// Rows keep the order of insertion, and the W hemisphere is written as west flag 1
		// (Greenwich's "0,0,5,1").
		Assert.Equal("Greenwich,51,28,40,0,0,0,5,1,0,0,0\nAthens,37,58,1,0,23,43,40,0,2,0,0\n", saved.Replace("\r", ""));
		// A second start on the saved file opens on Athens, the site last shown.
		using(Pnsc p = new Pnsc(() => File.WriteAllText(Sites, saved))) {
			Open(p);
			Assert.Equal("Athens N 37 58 1 E 23 43 40 2 0 0", Shown(p));
		}
	}

	[Fact]
	public void RenamingTheShownSiteChangesThatSiteOnly() {
		using(Pnsc p = new Pnsc(Write("Greenwich,51,28,40,0,0,0,5,1,0,0,0", "Athens,37,58,1,0,23,43,40,0,2,0,0"))) {
			Open(p);
			// Only the shown row is rewritten with the new name; the Greenwich row stays byte for
			// byte the same.
			p.Ui(() => p.C<TextBox>("__main_loctxtname").Text = "Zeta");
			p.Do(Press(p, "__main_locbuttsave"), "OK");
			Assert.Equal("Greenwich,51,28,40,0,0,0,5,1,0,0,0\nZeta,37,58,1,0,23,43,40,0,2,0,0\n", File.ReadAllText(Sites).Replace("\r", ""));
			Assert.Equal("Sure to delete Zeta?\n", p.Do(Press(p, "__main_locbuttdelete"), "OK"));
			// After Zeta is deleted, the form falls back to the remaining site.
			Assert.Equal("Greenwich N 51 28 40 W 0 0 5 0 0 0", Shown(p));
		}
	}

	[Fact]
	public void DeleteAsksAndKeepsTheOnlySite() {
		using(Pnsc p = new Pnsc(Write("Zurich,47,22,0,0,8,32,0,0,1,0,0", "Alpha,10,0,0,0,10,0,0,0,0,0,0"))) {
			Open(p);
			// Cancel on the confirmation keeps the site. OK removes it, and deleting the last
			// remaining site is refused with a message.
			Assert.Equal("Sure to delete Alpha?\n", p.Do(Press(p, "__main_locbuttdelete"), "Cancel"));
			Assert.StartsWith("Alpha ", Shown(p));
			Assert.Equal("Sure to delete Alpha?\n", p.Do(Press(p, "__main_locbuttdelete"), "OK"));
			Assert.StartsWith("Zurich ", Shown(p));
			Assert.Equal("The only location cannot be deleted.\n", p.Do(Press(p, "__main_locbuttdelete"), "OK"));
			Assert.StartsWith("Zurich ", Shown(p));
		}
	}

	// Sidereal time and What's up's sunrise and sunset for a site, computed apart from the program.
	// The program takes the device clock as the site's local time (zone plus DST).
	private static void CheckSky(Pnsc p, double lat, double lon, double clock) {
		// d counts days since 2000-01-01 12:00. The hours of clock (zone plus DST) are subtracted
		// from the device clock to get universal time. Adelaide's zone 9, fraction 50 and DST 1
		// give a clock of 10.5.
		double d = (DateTime.Now.AddHours(-clock) - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays;
		// This is Greenwich mean sidereal time in degrees, growing about 360.9856° a day.
		double gmst = 280.46061837 + 360.98564736629 * d;
		p.Click("__main_buttreadsid");
		// The program's sidereal time is read in radians and turned into degrees. Subtracting GMST
		// and the east longitude leaves an error, which IEEERemainder wraps into ±180°. The 0.05°
		// tolerance is 12 seconds of time.
		double diff = Math.IEEERemainder(double.Parse(p.F<string>("var__main_sl"), Dbasic.b4p.cul) / R - gmst - lon, 360);
		Assert.True(Math.Abs(diff) < 0.05, "sidereal time off by " + diff + "°");
		Assert.True(p.Shows((string)p.Call("__main_radian2time", p.F<string>("var__main_sl"))));
		// Low-precision Sun: g is the mean anomaly, l the ecliptic longitude and e the obliquity.
		// ra comes out in degrees and dec in radians.
		double g = (357.529 + 0.98560028 * d) * R, l = (280.459 + 0.98564736 * d + 1.915 * Math.Sin(g) + 0.020 * Math.Sin(2 * g)) * R, e = 23.439 * R;
		double ra = Math.Atan2(Math.Cos(e) * Math.Sin(l), Math.Cos(l)) / R, dec = Math.Asin(Math.Sin(e) * Math.Sin(l));
		// The Sun transits when its hour angle, gmst + lon − ra, reaches zero. Wrapping the angle
		// into ±180° picks the nearest transit, and 15.0411° is the Earth's turn per hour.
		double transit = DateTime.Now.TimeOfDay.TotalHours - Math.IEEERemainder(gmst + lon - ra, 360) / 15.0411;
		// h0 is the half-arc in hours from rise to transit, for the Sun's centre at −0.833°.
		double h0 = Math.Acos((Math.Sin(-0.833 * R) - Math.Sin(lat * R) * Math.Sin(dec)) / (Math.Cos(lat * R) * Math.Cos(dec))) / R / 15.0411;
		string box = p.Do(() => p.C<MenuItem>("__main_mnuwhatsup").PerformClick(), "OK");
		foreach(string[] t in new[] { new[] { "Sunrise", (transit - h0).ToString(Dbasic.b4p.cul) }, new[] { "Sunset", (transit + h0).ToString(Dbasic.b4p.cul) } }) {
			Match m = Regex.Match(box, t[0] + @": (\d\d)h(\d\d)m");
			Assert.True(m.Success, box);
			// The difference is wrapped modulo 24 so that 23:59 and 00:01 compare as close. The
			// 0.12 h tolerance is about 7 minutes.
			double off = Math.IEEERemainder(int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[2].Value) / 60.0 - double.Parse(t[1], Dbasic.b4p.cul), 24);
			Assert.True(Math.Abs(off) < 0.12, t[0] + " off by " + off + " h: " + box);
		}
	}

	[Fact]
	public void ClosingTheFormMakesTheShownSiteCurrent() {
		using(Pnsc p = new Pnsc(Write("Denver,39,44,21,0,104,59,3,1,-7,0,1", "Adelaide,34,55,42,1,138,36,0,0,9,50,1"))) {
			Form form = Open(p);
			p.Ui(() => form.Close());
			// Adelaide, the site opened first, becomes current on close: S 34°55'42" = −34.9283
			// and 138°36' = 138.6.
			CheckSky(p, -34.9283, 138.6, 10.5);
			Open(p);
			// Next goes from Adelaide to Denver by name. Denver's zone −7 with DST 1 gives a clock
			// of −6, and W 104°59'3" = −104.9842.
			p.Click("__main_locbuttnext");
			p.Ui(() => form.Close());
			CheckSky(p, 39.7392, -104.9842, -6);
		}
	}

	[Fact]
	public void KmlWritesAFilePerSite() {
		string zurich = Path.Combine(Pnsc.Dir, "kml", "Zurich.kml"), lima = Path.Combine(Pnsc.Dir, "kml", "Lima.kml");
		try {
			using(Pnsc p = new Pnsc(Write("Zurich,47,22,30,0,8,32,0,0,1,0,0", "Lima,12,3,36,1,77,2,24,1,-5,0,0"))) {
				Open(p);
				Assert.Equal("Locations saved as KML files for Google Earth.\n", p.Do(Press(p, "__main_locbuttkml"), "OK"));
			}
			Assert.Contains("<name>Zurich</name>", File.ReadAllText(zurich));
			// KML writes decimal longitude, latitude and altitude: 8°32' = 8.5333… and 47°22'30" =
			// 47.375. South and west come out negative, as for Lima's −77.04 and −12.06.
			Assert.Contains("<coordinates>8.53333333333333,47.375,0</coordinates>", File.ReadAllText(zurich));
			Assert.Contains("<coordinates>-77.04,-12.06,0</coordinates>", File.ReadAllText(lima));
		}
		finally {
			File.Delete(zurich);
			File.Delete(lima);
		}
	}

	[Fact]
	public void SendToHandControlSetsItsLocationAndClock() {
		// The device on COM9 starts with Paris coordinates. Reading the position back later
		// expects Greenwich, so the send replaced them.
		With(9, "handcontrol.py", "--lat 48.8566 --lon 2.3522", p => {
			p.Click("__main_imgbuttsetup");
			p.Click("__main_buttopenscope");
			Pnsc.Until(() => p.Shows("NexStar Ready"));
			Open(p);
			p.Ui(() => { p.C<NumericUpDown>("__main_locnumzt").Value = -5; p.C<NumericUpDown>("__main_locnumsv").Value = 1; });
			Assert.Equal("Coordinates and system (device) time provided to the HC\n", p.Do(Press(p, "__main_locbuttscope"), "OK"));
			p.Click("__main_buttreadgeo");
			Assert.True(p.Shows("51°28'40\" N\r\n0°00'05\" W"));
			DateTime now = DateTime.Now;
			p.Click("__main_buttreadtime");
			bool same = false;
			// The read is accepted if it matches the clock taken just before, shifted from −1 to
			// +2 seconds, to allow for the round trip to the device.
			for(int s = -1; s <= 2 && !same; s++) {
				same = p.Shows(now.AddSeconds(s).ToString("MM/dd/yyyy HH:mm:ss", Dbasic.b4p.cul) + "\r\nZone -5 DST 1");
			}
			Assert.True(same, "the hand control's clock differs");
		});
	}

	[Fact]
	public void GpsFillsTheSiteFromValidFixesUntilClosed() {
		With(7, "gps.py", "--lat -33.8568 --lon 151.2153", p => {
			Form form = Open(p);
			// Index 6 is the entry this test uses for the device on COM7, as index 11 is used for
			// COM12 below.
			p.Ui(() => { p.C<ComboBox>("__main_cmbgpsport").SelectedIndex = 6; p.C<ComboBox>("__main_cmbgpsrate").SelectedIndex = 1; });
			p.Click("__main_buttopengps");
			Assert.True(p.C<Button>("__main_locbuttsat").Visible);
			Assert.False(p.C<ComboBox>("__main_cmbgpsport").Enabled);
			Pnsc.Until(() => Antenna(p) == On);
			// A fix replaces only latitude and longitude; the name and zone stay. −33.8568 gives
			// 0.8568 × 60 = 51.408', and 0.408 × 60 = 24.48", shown as S 33 51 24.
			Assert.Equal("Greenwich S 33 51 24 E 151 12 55 0 0 0", Shown(p));
			string busy = "Disabled during GPS activity. Disengage GPS first.\n";
			// While GPS is running, stepping sites and closing the form are both refused with the
			// same message.
			Assert.Equal(busy, p.Do(Press(p, "__main_locbuttnext"), "OK"));
			Assert.Equal(busy, p.Do(() => form.Close(), "OK"));
			Assert.True(form.Visible);
			// A second press closes GPS. Greenwich is the only site, so Next reloads it and the
			// unsaved GPS values are dropped.
			p.Click("__main_buttopengps");
			Assert.False(p.C<Button>("__main_locbuttsat").Visible);
			Assert.True(p.C<ComboBox>("__main_cmbgpsport").Enabled);
			p.Click("__main_locbuttnext");
			Assert.StartsWith("Greenwich N 51 28 40 W", Shown(p));
		});
	}

	[Fact]
	public void GpsWithoutFixOrPortShowsAntennaOffOrSaysSo() {
		// With --invalid the antenna turns Off, and the site fields keep their Greenwich values.
		With(7, "gps.py", "--invalid", p => {
			Open(p);
			p.Click("__main_buttopengps");
			Pnsc.Until(() => Antenna(p) == Off);
			Assert.Equal("Greenwich N 51 28 40 W 0 0 5 0 0 0", Shown(p));
			p.Click("__main_buttopengps");
			// COM12 is cleared from the environment. The test then expects opening that port to
			// fail while the form stays in its closed-GPS state.
			Environment.SetEnvironmentVariable("COM12", null);
			p.Ui(() => p.C<ComboBox>("__main_cmbgpsport").SelectedIndex = 11);
			Assert.Equal("Port is in use or otherwise unavailable.\n", p.Do(Press(p, "__main_buttopengps"), "OK"));
			Assert.False(p.C<Button>("__main_locbuttsat").Visible);
			Assert.True(p.C<ComboBox>("__main_cmbgpsport").Enabled);
		});
	}

	[Fact]
	public void FindGpsSelectsTheComPortWhosePnpIdNamesGps() {
		// Of the first two Drivers\Active entries, one is a COM port without GPS in its PnpId and
		// the other mentions GPS but is not named COMn. The search must reject both. The third
		// entry, COM4 with a GPS PnpId, is added while the program runs and must be found.
		string[] keys = { "pnsc-test-6-modem", "pnsc-test-6-gpd", "pnsc-test-6-gps" };
		using(RegistryKey active = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Drivers\\Active")) {
			try {
				string[,] values = { { "COM2:", "USB\\Modem" }, { "GPD0:", "GPS Intermediate Driver" }, { "COM4:", "BTH\\GPS_Receiver" } };
				for(int i = 0; i < 2; i++) {
					using(RegistryKey k = active.CreateSubKey(keys[i])) {
						k.SetValue("Name", values[i, 0]);
						k.SetValue("PnpId", values[i, 1]);
					}
				}
				using(Pnsc p = new Pnsc()) {
					Open(p);
					Assert.Equal("No GPS device found.\n", p.Do(Press(p, "__main_buttsearchgpsport"), "OK"));
					using(RegistryKey k = active.CreateSubKey(keys[2])) {
						k.SetValue("Name", values[2, 0]);
						k.SetValue("PnpId", values[2, 1]);
					}
					Assert.Equal("BTH\\GPS_Receiver\n", p.Do(Press(p, "__main_buttsearchgpsport"), "OK"));
					Assert.Equal("COM4", p.C<ComboBox>("__main_cmbgpsport").Text);
				}
			}
			finally {
				foreach(string k in keys) {
					// DeleteSubKeyTree with throwOnMissingSubKey false lets cleanup pass even if a
					// key was never created.
					active.DeleteSubKeyTree(k, false);
				}
			}
		}
	}
}
