// The GoTo Objects form: catalogues, positions, info, sort, constellation filter and the object
// database update, driven as a user does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

public class ObjectsTests {
	/// <summary>
	/// Points to the catalogue files as shipped, four folders above the program's folder. Tests
	/// compare against them and copy them back after changing the program's own copies.
	/// </summary>
	private static readonly string Data = Path.GetFullPath(Path.Combine(Pnsc.Dir, "..", "..", "..", "..", "data", "objects"));
	/// <summary>
	/// The J2000 epoch, Julian date 2451545.0, from which days and centuries are counted.
	/// </summary>
	private static readonly DateTime J2000 = new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc);
	/// <summary>
	/// Multiplying by this converts degrees to radians.
	/// </summary>
	private const double D = Math.PI / 180;

	private static CEnhancedTable Table(Pnsc p) {
		return p.C<CEnhancedTable>("__main_tblobj");
	}

	private static void Group(Pnsc p, int index) {
		// Setting SelectedIndex on the UI thread loads that category as a user's choice would.
		p.Ui(() => p.C<ComboBox>("__main_cmbobjgroup").SelectedIndex = index);
	}

	/// <summary>
	/// Clicks the first cell of a row of the objects table.
	/// </summary>
	private static void Pick(Pnsc p, int row) {
		p.Ui(() => {
			// The mouse-down lands five pixels inside the cell's left edge, halfway down, and goes
			// through the grid's own hit testing, as a tap would. The assert checks that the row
			// became current.
			Rectangle r = Table(p).GetCellBounds(row, 0);
			Pnsc.Raise(Table(p), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + r.Height / 2, 0));
		});
		Assert.Equal(row, Table(p).CurrentCell.RowNumber);
	}

	private static string Cell(Pnsc p, int column, int row) {
		// Reads through DefaultView, so the result follows any sorting or filtering.
		return Table(p).dataTable.DefaultView[row][column].ToString();
	}

	private static string[] Names(Pnsc p) {
		// Column 2 holds the object names, listed in view order.
		return Enumerable.Range(0, Table(p).dataTable.DefaultView.Count).Select(i => Cell(p, 2, i)).ToArray();
	}

	/// <summary>
	/// The objects table's rows below the first (the current one) as they stand on the screen.
	/// </summary>
	private static Bitmap OnScreen(Pnsc p) {
		Rectangle r = Rectangle.Empty;
		p.Ui(() => {
			// Update finishes pending paints first. The rectangle runs from row 1's top to the
			// bottom of the client area, converted to screen coordinates.
			Table(p).Update();
			int top = Table(p).GetCellBounds(1, 2).Y;
			r = Table(p).RectangleToScreen(new Rectangle(0, top, Table(p).ClientSize.Width, Table(p).ClientSize.Height - top));
		});
		// The pause lets the window system finish drawing before the copy.
		System.Threading.Thread.Sleep(200);
		Bitmap b = new Bitmap(r.Width, r.Height);
		using(Graphics g = Graphics.FromImage(b)) {
			g.CopyFromScreen(r.Location, Point.Empty, r.Size);
		}
		return b;
	}

	/// <summary>
	/// Whether the objects table on the screen shows what it draws from its view when drawn anew.
	/// </summary>
	private static bool ShowsItsView(Pnsc p) {
		// The screen is compared pixel by pixel before and after a forced repaint. If the view
		// changed but the grid was not repainted, the two images differ.
		Bitmap shown = OnScreen(p);
		p.Ui(() => Table(p).Invalidate());
		Bitmap drawn = OnScreen(p);
		for(int y = 0; y < shown.Height; y++) {
			for(int x = 0; x < shown.Width; x++) {
				if(shown.GetPixel(x, y) != drawn.GetPixel(x, y)) {
					return false;
				}
			}
		}
		return true;
	}

	private static string Info(Pnsc p) {
		p.Click("__main_buttobjinfo");
		return p.C<TextBox>("__main_txtobjinfo").Text;
	}

	/// <summary>
	/// Whether angles (or hours) a and b differ by less than tolerance, around a full turn.
	/// </summary>
	private static void Near(double a, double b, double tolerance, double turn = 2 * Math.PI) {
		// IEEERemainder folds the difference into half a turn either way, so with turn 360, 359.9
		// and 0.1 differ by 0.2.
		Assert.True(Math.Abs(Math.IEEERemainder(a - b, turn)) < tolerance, a + " is not near " + b);
	}

	private static double Number(string text, string pattern) {
		// Parses group 1 of the pattern with the program's culture. A failed match gives an empty
		// group, so double.Parse throws.
		return double.Parse(Regex.Match(text, pattern).Groups[1].Value, Dbasic.b4p.cul);
	}

	[Fact]
	public void GoToOpensTheObjectsFormWithTheAlignmentStars() {
		using(Pnsc p = new Pnsc()) {
			Form objects = p.C<Form>("__main_frmobjects");
			Assert.False(objects.Visible);
			p.Click("__main_buttgoto");
			Assert.True(objects.Visible);
			Assert.Equal("Alignment Stars", p.C<ComboBox>("__main_cmbobjgroup").Text);
			// The expected names are the third field of each line of alignstars.csv, header
			// skipped, in file order.
			Assert.Equal(File.ReadAllLines(Path.Combine(Data, "alignstars.csv")).Skip(1).Select(l => l.Split(',')[2]), Names(p));
			Assert.Equal("> Sirius", p.C<Label>("__main_labobj").Text);
		}
	}

	[Fact]
	public void ACategoryShowsItsCatalogueInThreeColumnsAndTheGridMenuOnlyForBinaries() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_buttgoto");
			Group(p, 5);
			Assert.Equal(new[] { "Albireo", "Almach", "Mizar", "Polaris", "Algieba", "Alpha Centauri" }, Names(p));
			GridColumnStylesCollection columns = Table(p).TableStyles[0].GridColumnStyles;
			// This category has 21 columns, but only the name column is visible, as wide as the
			// table less 25 pixels. All the others have width 0.
			Assert.Equal(21, columns.Count);
			Assert.Equal(Table(p).Width - 25, columns[2].Width);
			Assert.All(columns.Cast<DataGridColumnStyle>().Where(c => c != columns[2]), c => Assert.Equal(0, c.Width));
			// A point 5 pixels from the top is a column header, so the header row is shown.
			Assert.Equal(DataGrid.HitTestType.ColumnHeader, Table(p).HitTest(50, 5).Type);
			Assert.Equal("> Albireo", p.C<Label>("__main_labobj").Text);
			Assert.True(p.C<MenuItem>("__main_mnubingrid").Enabled);
			Group(p, 12);
			Assert.Equal("NGC 2070", Names(p)[0]);
			// The later category has 13 columns, and the binary-grid menu turns off for it.
			Assert.Equal(13, Table(p).TableStyles[0].GridColumnStyles.Count);
			Assert.Equal("> NGC 2070", p.C<Label>("__main_labobj").Text);
			Assert.False(p.C<MenuItem>("__main_mnubingrid").Enabled);
		}
	}

	[Fact]
	public void SelectingAPlanetAsteroidOrCometWritesItsPositionForNowIntoItsRow() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_buttgoto");
			Group(p, 0);
			Assert.Equal(new[] { "Moon", "Mercury", "Venus", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune" }, Names(p));
			Pick(p, 4);
			Assert.Equal("> Jupiter", p.C<Label>("__main_labobj").Text);
			Assert.True(p.C<MenuItem>("__main_mnugalilean").Enabled);
			// Picking computes the position for now. The row's RA and Dec cells hold the same
			// strings as the var__main_raz and var__main_dez fields, and RA is no longer "0".
			Assert.NotEqual("0", Cell(p, 0, 4));
			Assert.Equal(p.F<string>("var__main_raz"), Cell(p, 0, 4));
			Assert.Equal(p.F<string>("var__main_dez"), Cell(p, 1, 4));
			Assert.InRange(double.Parse(p.F<string>("var__main_r_sun"), Dbasic.b4p.cul), 0.98, 1.02);
			Pick(p, 5);
			Assert.Equal("> Saturn", p.C<Label>("__main_labobj").Text);
			Assert.False(p.C<MenuItem>("__main_mnugalilean").Enabled);
			Group(p, 2);
			Pick(p, 1);
			Assert.Equal("> 2P/Encke", p.C<Label>("__main_labobj").Text);
			Assert.Equal(p.F<string>("var__main_raz"), Cell(p, 0, 1));
			Assert.NotEqual("0", Cell(p, 1, 1));
		}
		// a comet row without its perihelion distance: the orbit's iteration never settles, and gives up
		File.AppendAllText(Path.Combine(Pnsc.Dir, "objects", "comets.csv"), "0,0,C/2099 Z9 (Test),2460000.5,,0.9,10,20,30,8,10,0,Long-period,No perihelion distance\n");
		try {
			using(Pnsc p = new Pnsc()) {
				p.Click("__main_buttgoto");
				Group(p, 2);
				// The new row is last. Picking it must still set the label instead of hanging or
				// throwing.
				Pick(p, Names(p).Length - 1);
				Assert.Equal("> C/2099 Z9 (Test)", p.C<Label>("__main_labobj").Text);
			}
		}
		finally {
			RestoreCatalogues();
		}
	}

	[Fact]
	public void InfoShowsTheDetailsAndClosingTheFormThenHidesOnlyTheInfo() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_buttgoto");
			Group(p, 0);
			Pick(p, 4);
			string info = Info(p);
			TextBox box = p.C<TextBox>("__main_txtobjinfo");
			Form objects = p.C<Form>("__main_frmobjects");
			Assert.StartsWith("JUPITER\r\nRA: ", info);
			foreach(string part in new[] { "Magnitude: -", "Size: ", "Earth distance: ", "Sun distance: ", "Light time: 00:", "Phase: ", "Elongation: ", "Azm: ", "Maximum elevation: " }) {
				Assert.Contains(part, info);
			}
			Assert.Matches("\r\nRise: \\d\\dh\\d\\dm  Set: \\d\\dh\\d\\dm\r\n", info);
			Assert.True(box.Visible);
			// GetChildAtPoint inside the box returns the box itself, so no other control covers
			// the info.
			Assert.Same(box, objects.GetChildAtPoint(new Point(box.Left + 10, box.Top + 10)));
			Assert.False(p.C<MenuItem>("__main_mnumenu").Enabled);
			// While the info is shown, closing the form only hides the info and re-enables the
			// menu.
			p.Ui(() => objects.Close());
			Assert.True(objects.Visible);
			Assert.False(box.Visible);
			Assert.True(p.C<MenuItem>("__main_mnumenu").Enabled);
			Group(p, 10);
			// A catalogue object's info repeats its stored fields, with RA and Dec as written in
			// the file, before the rise line.
			Assert.StartsWith("M1\r\nRemnant of the supernova of 1054\r\nRA [2000]: 05h34m32.0s\r\nDec [2000]: +22d00m52s\r\nPopular: Crab Nebula\r\n"
				+ "Type: Supernova remnant\r\nMagnitude: 8.4mpho\r\nSize: 8'\r\nNGC 1952\r\n\r\nRise: ", Info(p));
			// With the info open, the first close hides only the info and the second hides the
			// form.
			p.Ui(() => objects.Close());
			p.Ui(() => objects.Close());
			Assert.False(objects.Visible);
		}
	}

	[Fact]
	public void SortOrdersByTheCurrentColumnDescendingThenAscendingAndANewCategoryLoadsUnsorted() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_buttgoto");
			Group(p, 10);
			string[] names = Names(p);
			p.Click("__main_buttobjsort");
			// The first sort click orders the current column descending and the second ascending,
			// both ordinal, so "M104" would sort before "M13".
			Assert.Equal(names.OrderByDescending(n => n, StringComparer.Ordinal), Names(p));
			// ShowsItsView checks that the sort also repainted the grid.
			Assert.True(ShowsItsView(p));
			p.Click("__main_buttobjsort");
			Assert.Equal(names.OrderBy(n => n, StringComparer.Ordinal), Names(p));
			Group(p, 7);
			// The new category loads in file order with Sirius first, regardless of the sort left
			// over.
			Assert.Equal("Sirius", Names(p)[0]);
			Assert.Equal("> Sirius", p.C<Label>("__main_labobj").Text);
		}
	}

	[Fact]
	public void TheConstellationFilterShowsOnlyItsObjectsThenAllAndRefusesCategoriesWithoutOne() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_buttgoto");
			Group(p, 10);
			Button filter = p.C<Button>("__main_buttobjfilteroff");
			ComboBox constellation = p.C<ComboBox>("__main_cmbobjconst");
			p.Ui(() => constellation.SelectedIndex = constellation.Items.IndexOf("Taurus"));
			// The button text shows the filter state. On keeps only the chosen constellation's
			// objects, and off brings all 8 back.
			p.Click("__main_buttobjfilteroff");
			Assert.Equal("on", filter.Text);
			Assert.Equal(new[] { "M1", "M45" }, Names(p));
			p.Click("__main_buttobjfilteroff");
			Assert.Equal("off", filter.Text);
			Assert.Equal(8, Names(p).Length);
			p.Ui(() => constellation.SelectedIndex = constellation.Items.IndexOf("Orion"));
			// Filtering anew by Orion also makes its first remaining object the selection.
			p.Click("__main_buttobjfilteroff");
			Assert.Equal(new[] { "M42" }, Names(p));
			Assert.Equal("> M42", p.C<Label>("__main_labobj").Text);
			Group(p, 8);
			Assert.Equal("off", filter.Text);
			// The button is raised directly, and for this category the program answers with a
			// message. The filter stays off and all 7 rows stay.
			Assert.Equal("This category cannot be filtered by constellation.\n", p.Do(() => Pnsc.Raise(filter, "OnClick", EventArgs.Empty), "OK"));
			Assert.Equal("off", filter.Text);
			Assert.Equal(7, Names(p).Length);
		}
	}

	private static int FreePort() {
		// Port 0 lets the system choose a free port. The listener is stopped at once so the port
		// can be used by the server, or left empty for the unreachable case.
		System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		l.Start();
		int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>
	/// Points http_proxy at a loopback port. Mono reads the setting once, at the process's first web
	/// request; the tests share one process, so it is made to read it anew as a fresh start does.
	/// </summary>
	private static void Proxy(int port) {
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port + "/");
		// no_proxy is cleared so that no host the program asks for bypasses the proxy.
		Environment.SetEnvironmentVariable("no_proxy", null);
		typeof(System.Net.WebRequest).GetField("s_DefaultWebProxyInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	private static string Update(Pnsc p, params string[] answers) {
		return p.Do(() => p.C<MenuItem>("__main_mnuonlineupdate").PerformClick(), answers);
	}

	private static void RestoreCatalogues() {
		// Overwrites each program catalogue with its shipped file. Files found only in the
		// program's folder are left as they are.
		foreach(string f in Directory.GetFiles(Data)) {
			File.Copy(f, Path.Combine(Pnsc.Dir, "objects", Path.GetFileName(f)), true);
		}
	}

	[Fact]
	public void DatabaseUpdateFetchesTheFifteenFilesAfterYesAndNothingAfterNo() {
		// The served folder is a copy of the shipped catalogues plus one extra Messier row, M110,
		// so an update that really took the served files shows it.
		string www = Path.Combine(Path.GetTempPath(), "pnsc-www-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(www, "objects"));
		foreach(string f in Directory.GetFiles(Data)) {
			File.Copy(f, Path.Combine(www, "objects", Path.GetFileName(f)));
		}
		File.AppendAllText(Path.Combine(www, "objects", "messier.csv"),
			"0.17617,0.72768,M110,Satellite of the Andromeda Galaxy,00h40m22.1s,+41d41m07s,,Galaxy,8.9,21.9,170,NGC 205,Andromeda\n");
		int port = FreePort();
		string server = Path.GetFullPath(Path.Combine(Pnsc.Dir, "..", "..", "..", "..", "stubs", "objectserver.py"));
		// UseShellExecute false starts python3 directly, with the script serving the www folder on
		// the free port.
		Process srv = Process.Start(new ProcessStartInfo("python3", server + " --quiet --port " + port + " --root " + www) { UseShellExecute = false });
		try {
			// Waits until a TCP connect succeeds, meaning the server is listening. A refused
			// connect throws SocketException and the wait goes on.
			Pnsc.Until(() => {
				try {
					new System.Net.Sockets.TcpClient("127.0.0.1", port).Close();
					return true;
				}
				catch(System.Net.Sockets.SocketException) {
					return false;
				}
			});
			// With the server as the proxy, the program's update requests reach it whatever host
			// they name.
			Proxy(port);
			using(Pnsc p = new Pnsc()) {
				p.Click("__main_buttgoto");
				List<string> titles = new List<string>();
				Button title = p.C<Button>("__main_imgbuttgoto");
				// Every change of the GoTo button's title is recorded, to follow the update's
				// progress.
				p.Ui(() => title.TextChanged += delegate { titles.Add(title.Text); });
				Assert.Equal("Online connection for database update. Continue?\n", Update(p, "No"));
				Assert.Empty(titles);
				// Answering No changes no title and leaves the catalogue without M110.
				Assert.DoesNotContain("M110", File.ReadAllText(Path.Combine(Pnsc.Dir, "objects", "messier.csv")));
				Assert.Equal("Online connection for database update. Continue?\nObject database is updated. Please select a category.\n", Update(p, "Yes", "OK"));
				// Yes gives 16 title changes. Indexes 0 to 13 read " name updated (n/14)", index
				// 14 is not checked, and the last one sets " GoTo Objects" again.
				Assert.Equal(16, titles.Count);
				Assert.Equal(" planets.csv updated (1/14)", titles[0]);
				Assert.Equal(" messier.csv updated (11/14)", titles[10]);
				Assert.Equal(" ic.csv updated (14/14)", titles[13]);
				Assert.Equal(" GoTo Objects", titles[15]);
				// Each served file must now equal the program's copy line by line.
				foreach(string f in Directory.GetFiles(Path.Combine(www, "objects"))) {
					Assert.Equal(File.ReadAllLines(f), File.ReadAllLines(Path.Combine(Pnsc.Dir, "objects", Path.GetFileName(f))));
				}
				Group(p, 10);
				Assert.Equal("M110", Names(p).Last());
			}
		}
		finally {
			// The server is killed and waited for before its folder is deleted, and the catalogues
			// are restored.
			srv.Kill();
			srv.WaitForExit();
			RestoreCatalogues();
			Directory.Delete(www, true);
		}
	}

	[Fact]
	public void DatabaseUpdateWithTheServerUnreachableSaysSoAndKeepsTheCatalogues() {
		// A proxy on a port where nothing listens makes the update's connection fail.
		Proxy(FreePort());
		try {
			using(Pnsc p = new Pnsc()) {
				p.Click("__main_buttgoto");
				Assert.Equal("Online connection for database update. Continue?\nConnection error or device is offline.\n", Update(p, "Yes", "OK"));
				Assert.Equal(" GoTo Objects", p.C<Button>("__main_imgbuttgoto").Text);
				// The failed update leaves every catalogue equal to its shipped file, and a
				// category still loads.
				foreach(string f in Directory.GetFiles(Data)) {
					Assert.Equal(File.ReadAllText(f), File.ReadAllText(Path.Combine(Pnsc.Dir, "objects", Path.GetFileName(f))));
				}
				Group(p, 1);
				Assert.Equal("> 1 Ceres", p.C<Label>("__main_labobj").Text);
			}
		}
		finally {
			RestoreCatalogues();
		}
	}

	/// <summary>
	/// Heliocentric ecliptic position (J2000) from orbital elements: angles in degrees, M the mean anomaly.
	/// </summary>
	private static double[] Orbit(double a, double e, double i, double node, double peri, double M) {
		double E = M * D;
		// Newton's method on Kepler's equation E - e sin E = M, starting from E = M, with 50 fixed
		// steps. For e = 0 the first step already gives E = M.
		for(int k = 0; k < 50; k++) {
			E -= (E - e * Math.Sin(E) - M * D) / (1 - e * Math.Cos(E));
		}
		// r is the Sun distance. u is the argument of latitude: the perihelion argument plus the
		// true anomaly, found from tan(v/2) = √((1+e)/(1-e)) tan(E/2).
		double r = a * (1 - e * Math.Cos(E)), u = peri * D + 2 * Math.Atan(Math.Sqrt((1 + e) / (1 - e)) * Math.Tan(E / 2));
		i *= D;
		node *= D;
		// Rotates by inclination and node into ecliptic x, y, z in the orbit's units.
		return new[] { r * (Math.Cos(node) * Math.Cos(u) - Math.Sin(node) * Math.Sin(u) * Math.Cos(i)),
			r * (Math.Sin(node) * Math.Cos(u) + Math.Cos(node) * Math.Sin(u) * Math.Cos(i)), r * Math.Sin(u) * Math.Sin(i) };
	}

	/// <summary>
	/// The Earth-Moon barycentre's heliocentric position (mean elements), T in centuries from J2000.
	/// </summary>
	private static double[] Earth(double T) {
		// Mean elements linear in T, with inclination and node 0. The perihelion argument equals
		// the perihelion longitude, and the mean anomaly is the mean longitude less that.
		return Orbit(1.00000261, 0.01671123, 0, 0, 102.93768193 + 0.32327364 * T, 100.46457166 + 35999.37244981 * T - 102.93768193 - 0.32327364 * T);
	}

	/// <summary>
	/// RA, Dec and distance seen from the Earth (mean elements of the Earth-Moon barycentre); the
	/// ecliptic longitude moves by the precession since J2000 when ofDate.
	/// </summary>
	private static double[] Geocentric(double[] body, double T, bool ofDate) {
		double[] earth = Earth(T);
		double x = body[0] - earth[0], y = body[1] - earth[1], z = body[2] - earth[2];
		// The ecliptic longitude gets the precession of 1.396971° per century when ofDate is set.
		// The obliquity is fixed at 23.4393°.
		double lon = Math.Atan2(y, x) + (ofDate ? 1.396971 * T * D : 0), rxy = Math.Sqrt(x * x + y * y), eps = 23.4393 * D;
		x = rxy * Math.Cos(lon);
		double ye = rxy * Math.Sin(lon) * Math.Cos(eps) - z * Math.Sin(eps), ze = rxy * Math.Sin(lon) * Math.Sin(eps) + z * Math.Cos(eps);
		// Returns RA in -π..π and Dec in radians, then distance. Near handles the RA wrap.
		return new[] { Math.Atan2(ye, x), Math.Atan2(ze, Math.Sqrt(x * x + ye * ye)), Math.Sqrt(x * x + ye * ye + ze * ze) };
	}

	[Fact]
	public void PositionsForNowAgreeWithAnIndependentOrbitSolution() {
		using(Pnsc p = new Pnsc()) {
			p.Click("__main_buttgoto");
			Group(p, 1);
			// Gives the Julian date for now and T in Julian centuries since J2000.
			double jd = (DateTime.UtcNow - J2000).TotalDays + 2451545, T = (jd - 2451545) / 36525;
			// Columns 3 to 10 of row 0 are read as they are used below: el[0] epoch JD, el[1] a,
			// el[2] e, el[3] mean anomaly at epoch, el[4] daily motion, el[5] i, el[6] node, el[7]
			// perihelion argument.
			double[] el = Enumerable.Range(3, 8).Select(c => double.Parse(Cell(p, c, 0), Dbasic.b4p.cul)).ToArray();
			// The mean anomaly is moved from the epoch to now, and the asteroid is compared in
			// J2000 coordinates with 0.01 rad, about 0.57°.
			double[] helio = Orbit(el[1], el[2], el[5], el[6], el[7], el[3] + el[4] * (jd - el[0])), ceres = Geocentric(helio, T, false);
			string info = Info(p);
			Near(double.Parse(Cell(p, 0, 0), Dbasic.b4p.cul), ceres[0], 0.01);
			Near(double.Parse(Cell(p, 1, 0), Dbasic.b4p.cul), ceres[1], 0.01);
			Assert.InRange(Number(info, "Earth distance: ([\\d.]+) AU"), ceres[2] - 0.005, ceres[2] + 0.005);
			// The Sun distance is the length of the heliocentric vector.
			double r = Math.Sqrt(helio.Sum(c => c * c));
			Assert.InRange(Number(info, "Sun distance: ([\\d.]+) AU"), r - 0.001, r + 0.001);
			Group(p, 0);
			Pick(p, 4);
			// Jupiter is compared of date, with precessed longitude, using its mean elements
			// linear in T.
			double[] jupiter = Geocentric(Orbit(5.202887, 0.04838624, 1.30439695, 100.47390909 + 0.20469106 * T, 14.72847983 + 0.21252668 * T - 100.47390909 - 0.20469106 * T,
				34.39644051 + 3034.74612775 * T - 14.72847983 - 0.21252668 * T), T, true);
			Near(double.Parse(Cell(p, 0, 4), Dbasic.b4p.cul), jupiter[0], 0.01);
			Near(double.Parse(Cell(p, 1, 4), Dbasic.b4p.cul), jupiter[1], 0.01);
			Assert.InRange(Number(Info(p), "Earth distance: ([\\d.]+) AU"), jupiter[2] - 0.01, jupiter[2] + 0.01);
			// Venus's magnitude from its distances and phase angle i: -4.4 + 5 log(r d) + 0.0009 i + 0.000239 i² - 0.00000065 i³
			Pick(p, 2);
			double[] venus = Orbit(0.72333566, 0.00677672, 3.39467605, 76.67984255 - 0.27769418 * T, 131.60246718 + 0.00268329 * T - 76.67984255 + 0.27769418 * T,
				181.97909950 + 58517.81538729 * T - 131.60246718 - 0.00268329 * T);
			double[] earth = Earth(T);
			double rv = Math.Sqrt(venus.Sum(c => c * c)), dv = Geocentric(venus, T, false)[2], re = Math.Sqrt(earth.Sum(c => c * c));
			// Gives the phase angle in degrees by the law of cosines on the Sun-Venus, Earth-Venus
			// and Sun-Earth distances.
			double i = Math.Acos((rv * rv + dv * dv - re * re) / (2 * rv * dv)) / D;
			double mag = -4.4 + 5 * Math.Log10(rv * dv) + 0.0009 * i + 0.000239 * i * i - 0.00000065 * i * i * i;
			Assert.InRange(Number(Info(p), "Magnitude: (-?[\\d.]+)"), mag - 0.05, mag + 0.05);
		}
	}

	[Fact]
	public void InfoGivesRiseAndSetOrCircumpolarAndTheElevationsForTheSite() {
		using(Pnsc p = new Pnsc()) {
			// Without saved settings the site is at 10° N, 10° E, zone 0.
			p.Click("__main_buttgoto");
			double ra = double.Parse(Cell(p, 0, 0), Dbasic.b4p.cul), dec = double.Parse(Cell(p, 1, 0), Dbasic.b4p.cul), lat = 10 * D;
			string info = Info(p);
			DateTime now = DateTime.UtcNow;
			RiseAndSet(info, ra, dec, lat);
			// Hour angle: Greenwich sidereal time in degrees plus the site's 10° E, in radians,
			// less the RA.
			double ha = (280.46061837 + 360.98564736629 * (now - J2000).TotalDays + 10) * D - ra;
			double alt = Math.Asin(Math.Sin(lat) * Math.Sin(dec) + Math.Cos(lat) * Math.Cos(dec) * Math.Cos(ha));
			// Azimuth counted from north through east, possibly negative. Near with 360 folds it.
			double az = Math.Atan2(-Math.Cos(dec) * Math.Sin(ha), Math.Sin(dec) * Math.Cos(lat) - Math.Cos(dec) * Math.Cos(ha) * Math.Sin(lat)) / D;
			Near(Number(info, "Alt: (-?[\\d.]+)°"), alt / D, 0.2, 360);
			Near(Number(info, "Azm: ([\\d.]+)°"), az, 0.3, 360);
			// The maximum elevation at 10° N is 90 - 10 + Dec in degrees, with one decimal; a Dec
			// of -16.7° would give 63.3°.
			Assert.EndsWith("\r\nMaximum elevation: " + (90 - 10 + dec / D).ToString("N1", Dbasic.b4p.cul) + "°", info);
			p.Ui(() => p.C<Form>("__main_frmobjects").Close());
			Group(p, 5);
			Pick(p, 3);
			// Category 5 row 3 is Polaris, which at 10° N never sets. Its 10.7° is less than 90 -
			// 10 + Dec would give, because that sum passes 90.
			Assert.Matches("\r\nSAO 308\r\ncircumpolar\r\nAzm: [\\d.]+°  Alt: [\\d.]+°\r\nMaximum elevation: 10.7°$", Info(p));
		}
		// far from the equator: the Pleiades at a site saved at 65° N, 10° E
		string[] ini = { "6", "0", "8", "0", "0", "0", (65 * D).ToString("R", Dbasic.b4p.cul), (10 * D).ToString("R", Dbasic.b4p.cul) };
		// A site at 65° N tests the hour angle far from the equator, where it is much larger than
		// at 10° N.
		using(Pnsc p = new Pnsc(() => File.WriteAllLines(Path.Combine(Pnsc.Dir, "pnsc.ini"), ini))) {
			p.Click("__main_buttgoto");
			Group(p, 10);
			Pick(p, 4);
			Assert.Equal("> M45", p.C<Label>("__main_labobj").Text);
			RiseAndSet(Info(p), double.Parse(Cell(p, 0, 4), Dbasic.b4p.cul), double.Parse(Cell(p, 1, 4), Dbasic.b4p.cul), 65 * D);
		}
	}

	/// <summary>
	/// Whether info gives the rise and set of an object at ra, dec (radians) for today at a site at
	/// latitude lat, 10° E, zone 0, the horizon lowered by refraction and 50 m of height.
	/// </summary>
	private static void RiseAndSet(string info, double ra, double dec, double lat) {
		// h0 is the lowered horizon in radians. gmst0 is Greenwich sidereal time in hours at 0h UT
		// today.
		double h0 = -(0.585556 + 0.03534 * Math.Sqrt(50)) * D, gmst0 = 6.697374558 + 2400.051336 * (DateTime.UtcNow.Date - J2000).TotalDays / 36525;
		// Hour angle of rise or set, in hours. Acos gives NaN for an object that never rises or
		// never sets.
		double H = Math.Acos((Math.Sin(h0) - Math.Sin(lat) * Math.Sin(dec)) / (Math.Cos(lat) * Math.Cos(dec))) / D / 15;
		Match m = Regex.Match(info, "Rise: (\\d\\d)h(\\d\\d)m  Set: (\\d\\d)h(\\d\\d)m");
		for(int k = 0; k < 2; k++) {
			// Transit less or plus H: RA in hours, less the 10° E as 2/3 h, less gmst0. C#'s %
			// keeps the sign, so negative results get 24 added below.
			double ut = (ra / D / 15 + (k == 0 ? -H : H) - 10 / 15.0 - gmst0) % 24;
			// Sidereal hours are scaled to mean solar hours. The tolerance is 0.15 h, nine
			// minutes, wrapped over 24.
			Near(int.Parse(m.Groups[2 * k + 1].Value) + int.Parse(m.Groups[2 * k + 2].Value) / 60.0, (ut < 0 ? ut + 24 : ut) * 0.9972695663, 0.15, 24);
		}
	}
}
