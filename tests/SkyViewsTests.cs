// Sky views: what's up, the Moon, the polar chart, Jupiter's moons and the binary star grid, run
// from their menus and checked on the boxes, labels and drawings the user sees.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

/// <summary>
/// Each test starts the program fresh and checks what the user sees: message box text, label lines,
/// and form bitmaps compared pixel by pixel. The expected pixels are drawn with the form's own
/// drawImage and drawString.
/// </summary>
public class SkyViewsTests {
	private static readonly CultureInfo C = CultureInfo.InvariantCulture;
	/// <summary>
	/// The order is fixed because Sky fills ra and de by these indexes, with index 0 the Sun and
	/// index 1 the Moon.
	/// </summary>
	private static readonly string[] Bodies = { "Sun", "Moon", "Mercury", "Venus", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune" };

	[Fact]
	public void WhatsUpListsTheBodiesAboveTheHorizonThenSunriseAndSunset() {
		using(Pnsc p = new Pnsc()) {
			string box = p.Do(() => p.C<MenuItem>("__main_mnuwhatsup").PerformClick(), "OK");
			// The box holds any number of "Body: altitude°" lines, each with at most one decimal.
			// A blank line follows, then sunrise and sunset as hhHmmM, and the final \n comes from
			// Do.
			Assert.Matches("^(((" + string.Join("|", Bodies) + "): [0-9]+(\\.[0-9])?°\r\n)*)\r\nSunrise: [0-2][0-9]h[0-5][0-9]m\r\nSunset: [0-2][0-9]h[0-5][0-9]m\n$", box);
		}
	}

	[Fact]
	public void MoonFormShowsTheImageForItsAgeAndItsData() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_mnumoon");
			CEnhancedForm moon = p.C<CEnhancedForm>("__main_frmmoon");
			Assert.True(moon.Visible);
			string[] lines = p.C<Label>("__main_labmoon").Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
			string[] names = { "Age", "Size", "Mag", "Phase", "", "Rise", "Set", "Azimuth", "Altitude", "Max elevation" };
			Assert.Equal(names, lines.Take(10).Select(l => l.Split(':')[0]).ToArray());
			Assert.Matches("^Age: [0-9]+\\.[0-9]{2} days$", lines[0]);
			double age = Num(lines[0]);
			Bitmap art;
			using(FileStream f = File.OpenRead(Path.Combine(Pnsc.Dir, "images", "moon.dat"))) {
				BinaryFile.BinaryFile images = new BinaryFile.BinaryFile(f, true);
				// moon.dat stores one image per whole day of age in sequence. Age 3.7 skips three
				// images and takes the fourth, which the form must show with its (50,50) pixel
				// drawn at (180,80).
				for(int i = 0; i < (int)age; i++) {
					images.RetrieveImage();
				}
				art = images.RetrieveImage();
			}
			p.Ui(() => Assert.Equal(art.GetPixel(50, 50), moon.bitmap.GetPixel(180, 80)));
		}
	}

	[Fact]
	public void PolarChartPlotsFlipsLabelsSlidesAndTellsThePoleDistance() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_mnupolar");
			CEnhancedForm polar = p.C<CEnhancedForm>("__main_frmpolar");
			Assert.True(polar.Visible);
			string[] polaris = File.ReadAllLines(Path.Combine(Pnsc.Dir, "objects", "polar.csv"))[0].Split(',');
			// The first row of polar.csv holds Polaris's RA and declination in radians; dist is
			// its distance from the pole in degrees.
			double ra = double.Parse(polaris[0], C), dist = 90 - double.Parse(polaris[1], C) * 180 / Math.PI;
			Rectangle view = new Rectangle(180, 25, 60, 11), flip = new Rectangle(5, 235, 95, 12);
			Assert.True(Shows(p, "__main_frmpolar", "images\\polar.gif", "Chart View", 180, 25, view));
			string[] flips = { "normal view", "U/D flip", "L/R flip", "180° rotated" };
			int[,] sign = { { 1, 1 }, { -1, 1 }, { 1, -1 }, { -1, -1 } };
			// Five passes walk the four flip modes and return to normal view. Each sign row
			// mirrors the vertical and horizontal offsets from the centre (120,135) at 100 px per
			// degree; the U/D flip, for instance, negates only y.
			for(int i = 0; i < 5; i++) {
				Assert.True(Shows(p, "__main_frmpolar", "images\\polar.gif", flips[i % 4], 5, 235, flip));
				int x = (int)(120 + dist * Math.Sin(ra) * 100 * sign[i % 4, 1]), y = (int)(135 - dist * Math.Cos(ra) * 100 * sign[i % 4, 0]);
				p.Ui(() => Assert.Equal(Color.White.ToArgb(), polar.bitmap.GetPixel(x, y).ToArgb()));
				p.Click("__main_buttpolflip");
			}
			p.Click("__main_buttpolhor");
			Assert.True(Shows(p, "__main_frmpolar", "images\\polar.gif", "Finder View", 180, 25, view));
			p.Click("__main_buttpollabel");
			// The labels are drawn on foreBitmap, and a second press must restore every pixel to
			// the transparent colour.
			Assert.False(Blank(p, polar.foreBitmap, new Rectangle(0, 0, 240, 270), p.b.transColor));
			p.Click("__main_buttpollabel");
			Assert.True(Blank(p, polar.foreBitmap, new Rectangle(0, 0, 240, 270), p.b.transColor));
			p.Click("__main_buttpoleqt");
			Assert.True(Shows(p, "__main_frmpolar", "images\\polar.gif", "Chart View", 180, 25, view));
			Control strip = p.C<Control>("__main_imgpolchart");
			p.Click("__main_mnupolchart");
			// The chart strip slides in to within 4 px of the left edge and back out to −242.
			Assert.InRange(strip.Left, -4, 0);
			p.Click("__main_mnupolchart");
			Assert.Equal(-242, strip.Left);
			// A click at (121,134), next to the centre, asks for the pole distance. For dist =
			// 0.7° the minutes are 42 and the seconds round to 00, giving 42'00".
			string box = p.Do(() => Pnsc.Raise(polar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 121, 134, 0)), "OK");
			string minutes = ((int)(dist * 60)).ToString("00", C) + "'" + Math.Round((dist * 60 - (int)(dist * 60)) * 60).ToString("00", C) + "\"";
			Assert.Equal("The angular distance of Polaris to the North Pole is:\r\n" + minutes + "\r\nor " + dist.ToString("F6", C) + "°.\n", box);
		}
	}

	[Fact]
	public void JupitersMoonsDrawsViewsDataPanelsKeysAndEmptiesItsListsOnClose() {
		using(Pnsc p = new Pnsc()) {
			OpenJupitersMoons(p);
			CEnhancedForm gal = p.C<CEnhancedForm>("__main_frmgalilean");
			Assert.True(gal.Visible);
			// Opening loads 5 and 36 images into these lists; closing must empty both.
			Assert.Equal(5, p.C<ArrayList>("__main_imagelist3").Count);
			Assert.Equal(36, p.C<ArrayList>("__main_imagelist4").Count);
			Rectangle view = new Rectangle(165, 50, 75, 11), para = new Rectangle(172, 190, 68, 11);
			int grey = -3750970;
			Assert.True(Shows(p, "__main_frmgalilean", null, "View on North", 165, 50, view, grey));
			p.Click("__main_buttgmedge");
			// Text drawn four times at one spot matches only an expected bitmap overdrawn the same
			// number of times.
			Assert.True(Shows(p, "__main_frmgalilean", null, "North is up", 175, 50, view, grey, 4));
			string[] buttons = { "__main_buttgmnew", "__main_buttgmref", "__main_buttgmcas", "__main_buttgmbin" };
			string[] up = { "South is up", "South is up", "North is up", "North is up" };
			for(int i = 0; i < 4; i++) {
				p.Click(buttons[i]);
				// Each optics button moves the laboptic marker under itself and sets the
				// orientation label.
				Assert.Equal(p.C<Control>(buttons[i]).Left, p.C<Control>("__main_laboptic").Left);
				Assert.True(Shows(p, "__main_frmgalilean", null, up[i], 175, 50, view, grey, 4));
			}
			Assert.True(Blank(p, gal.bitmap, para, Color.Black));
			p.Click("__main_buttgmtilt");
			Assert.False(Blank(p, gal.bitmap, para, Color.Black));
			p.Click("__main_buttgmtilt");
			Assert.True(Blank(p, gal.bitmap, para, Color.Black));
			// Orbit view disables the tilt button.
			p.Click("__main_buttgmorbit");
			Assert.False(p.C<Control>("__main_buttgmtilt").Enabled);
			p.Click("__main_buttgmnow");
			Assert.True(Shows(p, "__main_frmgalilean", null, DateTime.Now.ToString("dd/MM/yyyy", C), 5, 50, new Rectangle(5, 50, 60, 11), grey));
			string[,] xy = p.F<string[,]>("var__main_xy");
			Panel panel = p.C<Panel>("__main_pangmdata");
			// xy is read 1-based: row 1 holds the first moon's x in column 1 and y in column 2.
			// Clicking there opens Io's data panel.
			p.Ui(() => Pnsc.Raise(gal, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)Val(xy[1, 1]), (int)Val(xy[1, 2]), 0)));
			Assert.True(panel.Visible);
			Assert.StartsWith(" IO\r\n Diameter: 3646 km\r\n Period: 1.769138 d\r\n", p.C<Label>("__main_labgmdata").Text);
			p.Click("__main_imggmdata");
			Assert.False(panel.Visible);
			p.Ui(() => Pnsc.Raise(gal, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 122, 128, 0)));
			Assert.True(panel.Visible);
			Assert.StartsWith(" JUPITER\r\n Diam: 142984 km\r\n", p.C<Label>("__main_labgmdata").Text);
			int gold = Color.FromArgb(-10496).ToArgb();
			Press(p, gal, Keys.Left);
			Press(p, gal, Keys.Down);
			// After Left and Down the cursor stands at (110,140) and draws a gold pixel there;
			// after Enter the gold pixel is expected at (120,130).
			Assert.Equal(new[] { "110", "140" }, new[] { p.F<string>("var__main_x0"), p.F<string>("var__main_y0") });
			p.Ui(() => Assert.Equal(gold, gal.bitmap.GetPixel(110, 140).ToArgb()));
			Press(p, gal, Keys.Enter);
			p.Ui(() => Assert.Equal(gold, gal.bitmap.GetPixel(120, 130).ToArgb()));
			p.Ui(() => gal.Close());
			Assert.False(gal.Visible);
			Assert.Empty(p.C<ArrayList>("__main_imagelist3"));
			Assert.Empty(p.C<ArrayList>("__main_imagelist4"));
		}
	}

	[Fact]
	public void BinaryGridDrawsThePairByPositionAngleWithItsData() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_buttgoto");
			// Group 5 is the selection under which the binary grid menu is enabled.
			p.Ui(() => p.C<ComboBox>("__main_cmbobjgroup").SelectedIndex = 5);
			Assert.True(p.C<MenuItem>("__main_mnubingrid").Enabled);
			string[] star = File.ReadAllLines(Path.Combine(Pnsc.Dir, "objects", "binaries.csv"))[1].Split(',');
			p.Click("__main_mnubingrid");
			CEnhancedForm bin = p.C<CEnhancedForm>("__main_frmbinary");
			Assert.True(bin.Visible);
			double pa = double.Parse(star[16], C) * Math.PI / 180;
			p.Ui(() => Assert.Equal(Color.Yellow.ToArgb(), bin.bitmap.GetPixel(120, 140).ToArgb()));
			// The primary is expected yellow at the centre (120,140) and the companion white 77 px
			// away along the position angle. For 90° that is (197,140).
			p.Ui(() => Assert.Equal(Color.White.ToArgb(), bin.bitmap.GetPixel((int)(120 + Math.Sin(pa) * 77), (int)(140 + Math.Cos(pa) * 77)).ToArgb()));
			// The top and bottom bands must equal grid.gif with the name, Pos (column 16), Sep
			// (column 17) and Period (column 9) written at font size 9.
			foreach(Rectangle r in new[] { new Rectangle(0, 0, 240, 32), new Rectangle(0, 250, 240, 20) }) {
				Assert.True(Shows(p, "__main_frmbinary", "images\\grid.gif", r, (f, g) => {
					f.drawString(g, star[2], 9, 5, 5, 400, 400, Color.White);
					f.drawString(g, "Pos: " + star[16] + "°", 9, 165, 5, 400, 400, Color.White);
					f.drawString(g, "Sep: " + star[17] + "\"", 9, 165, 18, 400, 400, Color.White);
					f.drawString(g, "Period: " + star[9] + " years", 9, 5, 250, 400, 400, Color.White);
				}));
			}
		}
	}

	// What's Up, the Moon form and Jupiter's moons against independent low-precision theory for
	// the clock at the fresh start's site (10° N, 10° E, zone 0).
	[Fact]
	public void PositionsAgreeWithIndependentTheory() {
		using(Pnsc p = new Pnsc()) {
			// Latitude and longitude are both 10°, kept in radians.
			double lat = 10 * Math.PI / 180, lon = lat;
			double d = Days(DateTime.Now);
			string box = p.Do(() => p.C<MenuItem>("__main_mnuwhatsup").PerformClick(), "OK");
			double[] ra = new double[9], de = new double[9];
			Sky(d, ra, de);
			for(int i = 0; i < 9; i++) {
				double alt = AltAz(d, lat, lon, ra[i], de[i]);
				Match m = Regex.Match(box, Bodies[i] + ": ([0-9.]+)°");
				// A listed body must lie within 1° of the computed altitude. An unlisted body must
				// compute below 1°, which tolerates disagreement right at the horizon.
				Assert.True(m.Success ? Math.Abs(Num(m.Groups[1].Value) - alt) < 1 : alt < 1, Bodies[i] + " " + alt + " in " + box);
			}
			double h0 = Math.Acos((Math.Sin(-0.833 * Math.PI / 180) - Math.Sin(lat) * Math.Sin(de[0])) / (Math.Cos(lat) * Math.Cos(de[0]))) * 180 / Math.PI;
			// hNow is the Sun's current hour angle in degrees, with the 10° east longitude added.
			double hNow = Deg(280.46061837 + 360.98564736629 * d) + 10 - ra[0] * 180 / Math.PI;
			double hours = DateTime.Now.TimeOfDay.TotalHours;
			foreach(int s in new[] { -1, 1 }) {
				// The hour-angle change to reach ±h0 is wrapped into ±180° and divided by 15° an
				// hour. The factor 0.99727 turns sidereal hours into solar hours.
				double at = hours + (Deg(s * h0 - hNow + 180) - 180) / 15 * 0.99727;
				Match m = Regex.Match(box, (s < 0 ? "Sunrise" : "Sunset") + ": ([0-9]+)h([0-9]+)m");
				// The difference is taken in degrees and wrapped into ±180°, so 2.5° is 10
				// minutes; the message multiplies by 4 to print minutes.
				double off = Deg((Num(m.Groups[1].Value) + Num(m.Groups[2].Value) / 60 - at) * 15 + 180) - 180;
				Assert.True(Math.Abs(off) < 2.5, (s < 0 ? "sunrise" : "sunset") + " off by " + off * 4 + " minutes");
			}
			p.Click("__main_mnumoon");
			string[] lines = p.C<Label>("__main_labmoon").Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
			// d is taken again because time has passed since What's up.
			d = Days(DateTime.Now);
			Sky(d, ra, de);
			Assert.InRange(Num(lines[8]) - AltAz(d, lat, lon, ra[1], de[1]), -1, 1);
			double elong = Math.Acos(Math.Sin(de[0]) * Math.Sin(de[1]) + Math.Cos(de[0]) * Math.Cos(de[1]) * Math.Cos(ra[1] - ra[0])) * 180 / Math.PI;
			Assert.InRange(Num(lines[3]) - elong, -2, 2);
			Assert.InRange(Num(lines[9]) - (90 - Math.Abs(10 - de[1] * 180 / Math.PI)), -1, 1);
			p.Ui(() => p.C<Form>("__main_frmmoon").Close());

			OpenJupitersMoons(p);
			// The program's own time in lnow is used, so the check does not depend on when the
			// form opened.
			d = Days(new DateTime((long)Val(p.F<string>("var__main_lnow"))));
			double v = 172.74 + 0.00111588 * d, n = 20.020 + 0.0830853 * d + 0.329 * Sin(v), mm = 357.529 + 0.9856003 * d;
			double b = 5.555 * Sin(n) + 0.168 * Sin(2 * n), k = 66.115 + 0.9025179 * d - 0.329 * Sin(v) + 1.915 * Sin(mm) + 0.020 * Sin(2 * mm) - b;
			double r = 5.20872 - 0.25208 * Cos(n) - 0.00611 * Cos(2 * n), re = 1.00014 - 0.01671 * Cos(mm);
			// r and re are Jupiter's and the Earth's distances from the Sun and delta is the
			// Earth–Jupiter distance, all in AU. psi is the phase angle, and t moves back by the
			// light time at about 173 AU a day.
			double delta = Math.Sqrt(r * r + re * re - 2 * r * re * Cos(k)), psi = Math.Asin(re / delta * Sin(k)) * 180 / Math.PI, t = d - delta / 173;
			// The central meridian from cm must agree within 1° after wrapping into ±180°.
			Assert.InRange(Deg(Val(p.F<string>("var__main_cm")) * 180 / Math.PI - (187.23 + 870.1869088 * t + psi - b) + 180) - 180, -1, 1);
			double[] u = { 163.8069 + 203.4058646 * t, 358.4140 + 101.2916335 * t, 5.7176 + 50.2345180 * t, 224.8092 + 21.4879800 * t };
			double g = 331.18 + 50.310482 * t, h = 87.45 + 21.569231 * t;
			double[] uc = { u[0] + 0.473 * Sin(2 * (u[0] - u[1])), u[1] + 1.065 * Sin(2 * (u[1] - u[2])), u[2] + 0.165 * Sin(g), u[3] + 0.843 * Sin(h) };
			// uc are the moons' perturbed angles and rc their distances in Jupiter radii; Io's
			// 5.9057, for example.
			double[] rc = { 5.9057 - 0.0244 * Cos(2 * (u[0] - u[1])), 9.3966 - 0.0882 * Cos(2 * (u[1] - u[2])), 14.9883 - 0.0216 * Cos(g), 26.3627 - 0.1939 * Cos(h) };
			string[] jx = p.F<string[]>("var__main_jx");
			for(int i = 0; i < 4; i++) {
				// jx is 1-based. Each moon's x must agree with rc·sin(uc + psi − b) within 0.1.
				Assert.InRange(Val(jx[i + 1]) - rc[i] * Sin(uc[i] + psi - b), -0.1, 0.1);
			}
		}
	}

	// Branches: at the pole the Sun and Moon neither rise nor set and the Moon's maximum
	// elevation is its altitude; a click away from the pole or from Jupiter and its moons
	// tells nothing.
	[Fact]
	public void AtThePoleNothingRisesOrSetsAndMissedClicksTellNothing() {
		// pnsc.ini holds π/2 among its values, the pole this test relies on.
		using(Pnsc p = new Pnsc(() => File.WriteAllLines(Path.Combine(Pnsc.Dir, "pnsc.ini"), new[] { "6", "0", "8", "0", "0", "0", "1.5707963267949", "0" }))) {
			string box = p.Do(() => p.C<MenuItem>("__main_mnuwhatsup").PerformClick(), "OK");
			Assert.EndsWith("\r\nSunrise: 00h00m\r\nSunset: 00h00m\n", box);
			p.Click("__main_mnumoon");
			string[] lines = p.C<Label>("__main_labmoon").Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
			Assert.Equal(new[] { "Rise: 00h00m", "Set: 00h00m" }, new[] { lines[5], lines[6] });
			// Substring(10) drops "Altitude: " and Substring(15) drops "Max elevation: ", leaving
			// the two values to compare.
			Assert.Equal(lines[8].Substring(10), lines[9].Substring(15));
			p.Click("__main_mnupolar");
			// This click is raised through Ui, not Do, so the test expects no message box to open.
			p.Ui(() => Pnsc.Raise(p.C<Form>("__main_frmpolar"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 150, 135, 0)));
			OpenJupitersMoons(p);
			p.Ui(() => Pnsc.Raise(p.C<Form>("__main_frmgalilean"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 230, 20, 0)));
			Assert.False(p.C<Panel>("__main_pangmdata").Visible);
		}
	}

	private static void OpenJupitersMoons(Pnsc p) {
		p.Click("__main_buttgoto");
		p.Ui(() => p.C<ComboBox>("__main_cmbobjgroup").SelectedIndex = 0);
		CEnhancedTable t = p.C<CEnhancedTable>("__main_tblobj");
		// First throws if the list has no Jupiter row.
		int row = Enumerable.Range(0, t.dataTable.Rows.Count).First(i => (string)t.GetCell("Name", i, true) == "Jupiter");
		p.Ui(() => t.CurrentCell = new DataGridCell(row, 2));
		Assert.Equal("> Jupiter", p.C<Label>("__main_labobj").Text);
		Assert.True(p.C<MenuItem>("__main_mnugalilean").Enabled);
		p.Click("__main_mnugalilean");
	}

	/// <summary>
	/// A key pressed on a form, delivered as the message loop does: to the focused control, and
	/// on to its window unless the key was taken before.
	/// </summary>
	private static void Press(Pnsc p, Form f, Keys key) {
		p.Ui(() => {
			Control c = f.ActiveControl ?? f;
			// 0x100 is WM_KEYDOWN. PreProcessControlMessage lets the control and its form take
			// dialog and command keys first.
			Message m = Message.Create(c.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
			if(c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed) {
				// WndProc is protected, so it is reached through reflection. It runs only when the
				// key was not already taken.
				typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
			}
		});
	}

	/// <summary>
	/// Whether the form's drawing shows text drawn times at x, y (or what draw draws) within r,
	/// over the picture (black if none).
	/// </summary>
	private static bool Shows(Pnsc p, string form, string picture, string text, int x, int y, Rectangle r, int color = -1, int times = 1) {
		// The default color −1 is opaque white. Drawing times times at one spot reproduces
		// overdrawn text.
		return Shows(p, form, picture, r, (f, g) => {
			for(int i = 0; i < times; i++) {
				f.drawString(g, text, 8, x, y, 400, 400, Color.FromArgb(color));
			}
		});
	}

	private static bool Shows(Pnsc p, string form, string picture, Rectangle r, Action<CEnhancedForm, Graphics> draw) {
		CEnhancedForm f = p.C<CEnhancedForm>(form);
		// The expected bitmap starts black, gets the picture at (0,0) through the form's
		// drawImage, then draw. Only r is compared, so the 300 px height just has to cover every
		// rectangle used.
		Bitmap exp = new Bitmap(240, 300);
		p.Ui(() => {
			Graphics g = Graphics.FromImage(exp);
			g.Clear(Color.Black);
			if(picture != null) {
				f.drawImage(g, p.F<Other>("Other").GetBitmapFromString(picture), 0, 0);
			}
			draw(f, g);
		});
		return Same(p, exp, f.bitmap, r);
	}

	private static bool Blank(Pnsc p, Bitmap b, Rectangle r, Color c) {
		Bitmap exp = new Bitmap(240, 300);
		Graphics.FromImage(exp).Clear(c);
		return Same(p, exp, b, r);
	}

	/// <summary>
	/// Compares ARGB values inside r only. Once a pixel differs, &amp;&amp; skips the remaining
	/// GetPixel calls, and an empty r yields true.
	/// </summary>
	private static bool Same(Pnsc p, Bitmap exp, Bitmap b, Rectangle r) {
		bool same = true;
		p.Ui(() => {
			for(int i = r.Left; i < r.Right; i++) {
				for(int j = r.Top; j < r.Bottom; j++) {
					same = same && exp.GetPixel(i, j).ToArgb() == b.GetPixel(i, j).ToArgb();
				}
			}
		});
		return same;
	}

	private static double Val(string s) {
		return double.Parse(s, C);
	}

	private static double Num(string s) {
		// Takes the first signed number in the text: "Age: 12.34 days" gives 12.34 and "Max
		// elevation: -3.5°" gives −3.5.
		return double.Parse(Regex.Match(s, "-?[0-9]+(\\.[0-9]+)?").Value, C);
	}

	private static double Sin(double deg) {
		return Math.Sin(deg * Math.PI / 180);
	}

	private static double Cos(double deg) {
		return Math.Cos(deg * Math.PI / 180);
	}

	private static double Deg(double x) {
		// Wraps into [0, 360): −30 becomes 330 and 725 becomes 5.
		return x - Math.Floor(x / 360) * 360;
	}

	// The program takes the clock for the site's zone time; the fresh start's zone is 0.
	private static double Days(DateTime now) {
		// A day has 864e9 ticks (10^7 a second × 86400).
		return (now.Ticks - new DateTime(2000, 1, 1, 12, 0, 0).Ticks) / 864e9;
	}

	private static double AltAz(double d, double lat, double lon, double ra, double de) {
		// The hour angle is sidereal time plus east longitude minus RA. The altitude follows from
		// the spherical triangle.
		double ha = Deg(280.46061837 + 360.98564736629 * d) * Math.PI / 180 + lon - ra;
		return Math.Asin(Math.Sin(lat) * Math.Sin(de) + Math.Cos(lat) * Math.Cos(de) * Math.Cos(ha)) * 180 / Math.PI;
	}

	// J2000 elements (a, e, I, L, perihelion, node, then their rates a century) of Mercury, Venus,
	// the Earth, Mars, Jupiter, Saturn, Uranus and Neptune.
	private static readonly double[,] Elements = {
		{ 0.3871, 0.20564, 7.00498, 252.25, 77.4578, 48.3308, 3.7e-07, 1.906e-05, -0.0059475, 149473, 0.16048, -0.12534 },
		{ 0.72334, 0.0067767, 3.39468, 181.979, 131.602, 76.6798, 3.9e-06, -4.107e-05, -0.0007889, 58517.8, 0.0026833, -0.27769 },
		{ 1, 0.016711, -1.531e-05, 100.465, 102.938, 0, 5.62e-06, -4.392e-05, -0.012947, 35999.4, 0.32327, 0 },
		{ 1.52371, 0.093394, 1.84969, -4.55343, -23.9436, 49.5595, 1.847e-05, 7.882e-05, -0.0081313, 19140.3, 0.44441, -0.29257 },
		{ 5.20289, 0.048386, 1.3044, 34.3964, 14.7285, 100.474, -0.00011607, -0.00013253, -0.0018371, 3034.75, 0.21253, 0.20469 },
		{ 9.53668, 0.053862, 2.48599, 49.9542, 92.5989, 113.662, -0.0012506, -0.00050991, 0.0019361, 1222.49, -0.41897, -0.28868 },
		{ 19.1892, 0.047257, 0.77264, 313.238, 170.954, 74.0169, -0.0019618, -4.397e-05, -0.0024294, 428.482, 0.40805, 0.042406 },
		{ 30.0699, 0.0085905, 1.77004, -55.12, 44.9648, 131.784, 0.00026291, 5.105e-05, 0.00035372, 218.459, -0.32241, -0.0050866 } };

	private static double[] Helio(int n, double tc) {
		double[] e = new double[6];
		for(int i = 0; i < 6; i++) {
			e[i] = Elements[n, i] + Elements[n, i + 6] * tc;
		}
		// m is the mean anomaly (L minus the perihelion longitude) and w the argument of
		// perihelion (perihelion minus node).
		double m = Deg(e[3] - e[4]) * Math.PI / 180, w = (e[4] - e[5]) * Math.PI / 180, o = e[5] * Math.PI / 180, inc = e[2] * Math.PI / 180, ea = m;
		// Twenty Newton steps solve Kepler's equation E − e·sin E = M.
		for(int i = 0; i < 20; i++) {
			ea -= (ea - e[1] * Math.Sin(ea) - m) / (1 - e[1] * Math.Cos(ea));
		}
		double xp = e[0] * (Math.Cos(ea) - e[1]), yp = e[0] * Math.Sqrt(1 - e[1] * e[1]) * Math.Sin(ea);
		double x = xp * Math.Cos(w) - yp * Math.Sin(w), y = xp * Math.Sin(w) + yp * Math.Cos(w);
		// The orbital-plane point is rotated by w, the inclination and the node into heliocentric
		// ecliptic x, y, z in AU.
		return new[] { x * Math.Cos(o) - y * Math.Cos(inc) * Math.Sin(o), x * Math.Sin(o) + y * Math.Cos(inc) * Math.Cos(o), y * Math.Sin(inc) };
	}

	/// <summary>
	/// Right ascension and declination (radians, equinox of date) of the bodies in the order of
	/// Bodies: the Sun and planets from the elements, the Moon from the short lunar series.
	/// </summary>
	private static void Sky(double d, double[] ra, double[] de) {
		double tc = d / 36525;
		double[] earth = Helio(2, tc);
		for(int i = 0; i < 9; i++) {
			double[] v;
			if(i == 1) {
				// The Moon's ecliptic longitude l and latitude b give a unit vector; distance does
				// not matter for direction.
				double l = 218.32 + 481267.881 * tc + 6.29 * Sin(135.0 + 477198.87 * tc) - 1.27 * Sin(259.3 - 413335.36 * tc) + 0.66 * Sin(235.7 + 890534.22 * tc)
					+ 0.21 * Sin(269.9 + 954397.74 * tc) - 0.19 * Sin(357.5 + 35999.05 * tc) - 0.11 * Sin(186.5 + 966404.03 * tc);
				double b = 5.13 * Sin(93.3 + 483202.02 * tc) + 0.28 * Sin(228.2 + 960400.89 * tc) - 0.28 * Sin(318.3 + 6003.15 * tc) - 0.17 * Sin(217.6 - 407332.21 * tc);
				v = new[] { Cos(b) * Cos(l), Cos(b) * Sin(l), Sin(b) };
			}
			else {
				// The Sun uses a zero vector, leaving −earth. Mercury and Venus map to rows 0–1,
				// and Mars to Neptune to rows 3–7, skipping the Earth's row 2.
				double[] h = i == 0 ? new double[3] : Helio(i < 4 ? i - 2 : i - 1, tc);
				// Ecliptic longitudes are turned by 1.396971° a century to go from the J2000
				// equinox to the equinox of date.
				double pr = 1.396971 * tc;
				v = new[] { (h[0] - earth[0]) * Cos(pr) - (h[1] - earth[1]) * Sin(pr), (h[0] - earth[0]) * Sin(pr) + (h[1] - earth[1]) * Cos(pr), h[2] - earth[2] };
			}
			// Rotating about x by the obliquity turns ecliptic coordinates into equatorial ones
			// before RA and declination are taken.
			double eps = 23.43928 * Math.PI / 180, y = v[1] * Math.Cos(eps) - v[2] * Math.Sin(eps), z = v[1] * Math.Sin(eps) + v[2] * Math.Cos(eps);
			ra[i] = Math.Atan2(y, v[0]);
			de[i] = Math.Atan2(z, Math.Sqrt(v[0] * v[0] + y * y));
		}
	}
}
