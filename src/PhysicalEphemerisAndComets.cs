/*
 * Holds part of a partial class: geometry for planet distance and disc orientation, loading a
 * comet row into an ephemeris call, and handlers that drive a connected scope and close two forms.
 * Values live in string fields parsed with the culture cul, and an empty string is read as 0.
 * __main_planetphysdata fills var__main_re and the geocentric angles; __main_physephem later reads
 * var__main_re and var__main_jd, so it must run after them. Each method catches exceptions,
 * reports them through ShowError and returns "", so results come back only through the fields.
 */
using System;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;

namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// Adds the planet's heliocentric vector (r_p, b_p, l_p) to the Sun's vector (r_sun, l_sun)
		/// to get a geocentric position, then derives distance, latitude, longitude, a
		/// distance-scaled size, and two angles. All angles go straight into Math.Sin/Cos, so they
		/// must already be in radians.
		/// </summary>
		private string __main_planetphysdata()
		{
			string return__main_planetphysdata = "";
			string x = "";
			string y = "";
			string z = "";
			try {
				// x and z are the in-plane components and y is the out-of-plane one, so x and z
				// each sum the planet term and the Sun term.
				x = (((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) * Math.Cos((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul))) * Math.Cos((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)))) + ((var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul)) * Math.Cos((var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul))))).ToString(cul) ;
				z = (((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) * Math.Cos((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul))) * Math.Sin((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)))) + ((var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul)) * Math.Sin((var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul))))).ToString(cul) ;
				y = (((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) * Math.Sin((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul))))).ToString(cul) ;
				// var__main_re is the length of the summed vector. Example: r_p = 1.5, b_p = 0,
				// l_p = 0, r_sun = 1, l_sun = π gives x = 0.5, z ≈ 0, y = 0, so re = 0.5.
				var__main_re = Math.Sqrt((x == "" ? 0 : double.Parse(x, cul)) * (x == "" ? 0 : double.Parse(x, cul)) + (z == "" ? 0 : double.Parse(z, cul)) * (z == "" ? 0 : double.Parse(z, cul)) + (y == "" ? 0 : double.Parse(y, cul)) * (y == "" ? 0 : double.Parse(y, cul))).ToString(cul) ;
				// If re is 0 the double division yields NaN instead of throwing, so the NaN is
				// stored rather than reaching the catch.
				var__main_geo_b = Math.Asin((y == "" ? 0 : double.Parse(y, cul)) / (var__main_re == "" ? 0 : double.Parse(var__main_re, cul))).ToString(cul) ;
				var__main_geo_l = __main_atnq(z, x) ;
				// The size doubles var__main_sd0 and scales inversely with distance: sd0 = 5 and
				// re = 0.5 give 20.
				var__main_sd = (((var__main_sd0 == "" ? 0 : double.Parse(var__main_sd0, cul)) / (var__main_re == "" ? 0 : double.Parse(var__main_re, cul))) * 2).ToString(cul) ;
				// Law of cosines on the triangle with sides r_p, re and r_sun, giving the angle at
				// the planet opposite r_sun. With the numbers above, (2.25 + 0.25 − 1) / (2 · 1.5
				// · 0.5) = 1, so the angle is 0.
				var__main_ph = Math.Acos(((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) * (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)) * (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)) - (var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul)) * (var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul))) / (2 * (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) * (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)))).ToString(cul) ;
				// Spherical cosine rule for the angular separation between the geocentric
				// direction (geo_b, geo_l) and a point at latitude 0 and longitude l_sun. The
				// argument is a product of cosines, so it stays within Acos's range.
				var__main_el = Math.Acos(Math.Cos((var__main_geo_b == "" ? 0 : double.Parse(var__main_geo_b, cul))) * Math.Cos((((var__main_geo_l == "" ? 0 : double.Parse(var__main_geo_l, cul)) - (var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul)))))).ToString(cul) ;
				return__main_planetphysdata = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_planetphysdata");
				 return__main_planetphysdata = "";
			}
			return return__main_planetphysdata;
		}
		/// <summary>
		/// Uses the body code p and the angles r and d to compute var__main_rot, var__main_pde and
		/// var__main_cm. It needs var__main_jd and var__main_re to be set first.
		/// </summary>
		private string __main_physephem(string var__main_p, string var__main_r, string var__main_d)
		{
			string return__main_physephem = "";
			string x = "";
			string y = "";
			string z = "";
			string c = "";
			string d = "";
			string l = "";
			string gs = "";
			string t = "";
			string n = "";
			string tmp__main_physephem;
			try {
				// t counts days from Julian date 2451545, minus 0.005775518 days for each unit of
				// var__main_re. A stale re therefore shifts every angle below.
				t = (((var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul)) - 2451545 - (0.005775518 * (var__main_re == "" ? 0 : double.Parse(var__main_re, cul))))).ToString(cul) ;
				// l is t measured in 36525-day units, so t = 36525 gives l = 1.
				l = (((t == "" ? 0 : double.Parse(t, cul)) / 36525)).ToString(cul) ;
				bool bBreak = false;
                // Only codes "1" to "8" match. The chain is else-if and bBreak is set only after a
                // branch runs, so at most one branch executes. Any other code leaves n, x and gs
                // as "", which parse to 0.
                tmp__main_physephem = var__main_p;
                if (tmp__main_physephem == "1" || bBreak == true) {
                    // Each branch gives n a daily rate in t, while x and gs change only with l.
                    // Example: for code "4" at t = 0, n = 176.655, x = 317.681 and gs = 52.886, in
                    // the degree-sized units that are divided by var__main_rad next.
                    n = (84.11 + 14.1844 * (t == "" ? 0 : double.Parse(t, cul)) + 1.222 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    x = (285.96 + 0 * (l == "" ? 0 : double.Parse(l, cul)) + 0.183 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    gs = (63.96 + 0 * (l == "" ? 0 : double.Parse(l, cul)) + 0.154 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;bBreak = true;
                } else if (tmp__main_physephem == "2" || bBreak == true) {
                    n = (329.71 + 6.1385025 * (t == "" ? 0 : double.Parse(t, cul)) + 1.145 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    x = (281.02 - 0.033 * (l == "" ? 0 : double.Parse(l, cul)) + 0.276 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    gs = (61.45 - 0.005 * (l == "" ? 0 : double.Parse(l, cul)) + 0.107 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;bBreak = true;
                } else if (tmp__main_physephem == "3" || bBreak == true) {
                    n = (159.91 - 1.4814205 * (t == "" ? 0 : double.Parse(t, cul)) + 1.436 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    x = (272.78 + 0 * (l == "" ? 0 : double.Parse(l, cul)) - 0.043 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    gs = (67.21 + 0 * (l == "" ? 0 : double.Parse(l, cul)) + 0.027 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;bBreak = true;
                } else if (tmp__main_physephem == "4" || bBreak == true) {
                    n = (176.655 + 350.891983 * (t == "" ? 0 : double.Parse(t, cul)) + 0.62 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    x = (317.681 - 0.108 * (l == "" ? 0 : double.Parse(l, cul)) + 0.786 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    gs = (52.886 - 0.061 * (l == "" ? 0 : double.Parse(l, cul)) + 0.413 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;bBreak = true;
                } else if (tmp__main_physephem == "5" || bBreak == true) {
                    n = (43.3 + 870.27 * (t == "" ? 0 : double.Parse(t, cul)) + 1.291 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    x = (268.05 - 0.009 * (l == "" ? 0 : double.Parse(l, cul)) + 0.116 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    gs = (64.49 + 0.003 * (l == "" ? 0 : double.Parse(l, cul)) - 0.018 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;bBreak = true;
                } else if (tmp__main_physephem == "6" || bBreak == true) {
                    n = (227.2037 + 844.3 * (t == "" ? 0 : double.Parse(t, cul)) - 3.47 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    x = (40.66 - 0.036 * (l == "" ? 0 : double.Parse(l, cul)) + 4.731 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    gs = (83.52 - 0.004 * (l == "" ? 0 : double.Parse(l, cul)) + 0.407 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;bBreak = true;
                } else if (tmp__main_physephem == "7" || bBreak == true) {
                    n = (261.62 - 554.913 * (t == "" ? 0 : double.Parse(t, cul)) + 0.564 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    x = (257.43 + 0 * (l == "" ? 0 : double.Parse(l, cul)) + 1.429 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    gs = (-15.1 + 0 * (l == "" ? 0 : double.Parse(l, cul)) - 0.114 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;bBreak = true;
                } else if (tmp__main_physephem == "8" || bBreak == true) {
                    n = (107.21 + 468.75 * (t == "" ? 0 : double.Parse(t, cul)) + 0.662 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    x = (295.33 + 0 * (l == "" ? 0 : double.Parse(l, cul)) + 0.849 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
                    gs = (40.65 + 0 * (l == "" ? 0 : double.Parse(l, cul)) + 0.242 * (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;bBreak = true;
                }
				// Dividing by var__main_rad gives the radians that the Math.Sin/Cos calls below
				// expect, and each result then passes through __main_pai.
				n = __main_pai(((n == "" ? 0 : double.Parse(n, cul)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) ;
				x = __main_pai(((x == "" ? 0 : double.Parse(x, cul)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) ;
				gs = __main_pai(((gs == "" ? 0 : double.Parse(gs, cul)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) ;
				// y, z and d are built from gs, the parameter d and the difference x − r.
				// var__main_rot comes from __main_atnq(y, z) and var__main_pde from asin(d).
				// Example: with x = r and gs = d, y = 0, z = 0 and d = −1, so pde = −π/2.
				y = ((Math.Cos((gs == "" ? 0 : double.Parse(gs, cul))) * Math.Sin((x == "" ? 0 : double.Parse(x, cul)) - (var__main_r == "" ? 0 : double.Parse(var__main_r, cul))))).ToString(cul) ;
				z = ((Math.Sin((gs == "" ? 0 : double.Parse(gs, cul))) * Math.Cos((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) - Math.Cos((gs == "" ? 0 : double.Parse(gs, cul))) * Math.Sin((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) * Math.Cos((x == "" ? 0 : double.Parse(x, cul)) - (var__main_r == "" ? 0 : double.Parse(var__main_r, cul))))).ToString(cul) ;
				d = (((0 - Math.Sin((gs == "" ? 0 : double.Parse(gs, cul)))) * Math.Sin((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) - Math.Cos((gs == "" ? 0 : double.Parse(gs, cul))) * Math.Cos((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) * Math.Cos((x == "" ? 0 : double.Parse(x, cul)) - (var__main_r == "" ? 0 : double.Parse(var__main_r, cul))))).ToString(cul) ;
				var__main_rot = __main_atnq(y, z) ;
				var__main_pde = Math.Asin((d == "" ? 0 : double.Parse(d, cul))).ToString(cul) ;
				// A second pair, built the same way, feeds __main_atnq to give c, which is
				// combined with n for var__main_cm.
				y = (((0 - Math.Cos((gs == "" ? 0 : double.Parse(gs, cul)))) * Math.Sin((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) + Math.Sin((gs == "" ? 0 : double.Parse(gs, cul))) * Math.Cos((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) * Math.Cos((x == "" ? 0 : double.Parse(x, cul)) - (var__main_r == "" ? 0 : double.Parse(var__main_r, cul))))).ToString(cul) ;
				z = ((Math.Cos((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) * Math.Sin((x == "" ? 0 : double.Parse(x, cul)) - (var__main_r == "" ? 0 : double.Parse(var__main_r, cul))))).ToString(cul) ;
				d = y;
				c = __main_atnq(y, z) ;
				bool bBreak1 = false;
                tmp__main_physephem = var__main_p;
                // Codes "3" and "7" take c − n and every other code takes n − c, so the sign of
                // var__main_cm flips for those two.
                if (tmp__main_physephem == "3" || tmp__main_physephem == "7" || bBreak1 == true) {
                    var__main_cm = __main_pai(((c == "" ? 0 : double.Parse(c, cul)) - (n == "" ? 0 : double.Parse(n, cul))).ToString(cul)) ;bBreak1 = true;
                } else {
                    var__main_cm = __main_pai(((n == "" ? 0 : double.Parse(n, cul)) - (c == "" ? 0 : double.Parse(c, cul))).ToString(cul)) ;bBreak1 = true;
                }
				return__main_physephem = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_physephem");
				 return__main_physephem = "";
			}
			return return__main_physephem;
		}
		/// <summary>
		/// Its only action is one __main_sendcommand call with "e" and "18"; any reply handling
		/// happens inside that call.
		/// </summary>
		private string __main_buttreadeqt_click()
		{
			string return__main_buttreadeqt_click = "";
			try {
				__main_sendcommand("e", "18");
				return__main_buttreadeqt_click = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_buttreadeqt_click");
				 return__main_buttreadeqt_click = "";
			}
			return return__main_buttreadeqt_click;
		}
		/// <summary>
		/// Reads orbital elements from the current row of __main_tblobj by column position and
		/// passes them, in the same order, to __main_cometephem.
		/// </summary>
		private string __main_computecomets()
		{
			string return__main_computecomets = "";
			string magnitudeK = "";
			string perihelion = "";
			string magnitudeH = "";
			string eccentricity = "";
			string inclination = "";
			string q = "";
			string perihelionDate = "";
			string node = "";
			string row = "";
			try {
				// The row index is turned into a string and parsed back, so it stays an integer
				// row number.
				row = (__main_tblobj.CurrentCell.RowNumber).ToString(cul) ;
				// Cells read with true are cast to string and cells read with false are unboxed to
				// double. If a cell in columns 6 to 8 does not hold a boxed double, the cast
				// throws InvalidCastException and the catch reports it.
				perihelionDate = (string) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int)((row == "" ? 0 : double.Parse(row, cul))), true) ;
				q = (string) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int)((row == "" ? 0 : double.Parse(row, cul))), true) ;
				eccentricity = (string) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int)((row == "" ? 0 : double.Parse(row, cul))), true) ;
				// Columns 6, 7 and 8 are divided by var__main_rad before the call, while the other
				// columns pass through as text.
				inclination = ((((double) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int)((row == "" ? 0 : double.Parse(row, cul))), false)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) ;
				node = ((((double) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int)((row == "" ? 0 : double.Parse(row, cul))), false)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) ;
				perihelion = ((((double) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int)((row == "" ? 0 : double.Parse(row, cul))), false)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) ;
				magnitudeH = (string) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int)((row == "" ? 0 : double.Parse(row, cul))), true) ;
				magnitudeK = (string) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int)((row == "" ? 0 : double.Parse(row, cul))), true) ;
				__main_cometephem(perihelionDate, q, eccentricity, inclination, node, perihelion, magnitudeH, magnitudeK) ;
				return__main_computecomets = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_computecomets");
				 return__main_computecomets = "";
			}
			return return__main_computecomets;
		}
		/// <summary>
		/// Sets the serial bit rate from the selected value, truncated toward zero: "9600" gives
		/// 9600, "4800.7" gives 4800, and "" gives 0.
		/// </summary>
		private string __main_cmbgpsrate_selectionchanged(string var__main_index, string var__main_value)
		{
			string return__main_cmbgpsrate_selectionchanged = "";
			try {
				__main_serial1.BitRate = (int) ((var__main_value == "" ? 0 : double.Parse(var__main_value, cul)));
				return__main_cmbgpsrate_selectionchanged = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_cmbgpsrate_selectionchanged");
				 return__main_cmbgpsrate_selectionchanged = "";
			}
			return return__main_cmbgpsrate_selectionchanged;
		}
		/// <summary>
		/// Slews to the current table row only if the scope is connected, not already slewing, and
		/// the target is more than 5 above the horizon.
		/// </summary>
		private string __main_buttslew_click()
		{
			string return__main_buttslew_click = "";
			string lazz = "";
			string ldez = "";
			string z = "";
			string tmp__main_buttslew_click = "";
			try {
				if (__main_scopeconnected().ToLower(cul) != "true") {
					return return__main_buttslew_click;
				}
				// The command is sent before var__main_isslewing is tested, so the test sees
				// whatever that exchange left in the field.
				__main_sendcommand("L", "2");
				if (LCompareEqual(var__main_isslewing, "1")) {
					System.Windows.Forms.MessageBox.Show("Scope is slewing.", " NexStar", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					return return__main_buttslew_click;
				}
				// Column 0 gives ldez and column 1 gives lazz from the current row. Both are later
				// multiplied by var__main_rad for the slew.
				ldez = (string) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[0].MappingName, (int)__main_tblobj.CurrentCell.RowNumber, true) ;
				lazz = (string) __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[1].MappingName, (int)__main_tblobj.CurrentCell.RowNumber, true) ;
				// __main_juliandate runs before __main_checkaltitude so that the altitude uses the
				// current time.
				__main_juliandate() ;
				z = __main_checkaltitude(ldez, lazz) ;
				// The test is strict, so an altitude of exactly 5 is refused.
				if ((z == "" ? 0 : double.Parse(z, cul)) > 5) {
					__main_slewtotarget(((ldez == "" ? 0 : double.Parse(ldez, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul), ((lazz == "" ? 0 : double.Parse(lazz, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul), "1") ;
				} else {
					// The format string "n2" does not start with 'd', so the double branch is used
					// and shows two decimals: z = 3.456 appears as "3.46°".
					tmp__main_buttslew_click = "N2".ToLower(cul);
					System.Windows.Forms.MessageBox.Show("Object is too near or below the horizon (" + (tmp__main_buttslew_click[0]=='d'?((int)((z == "" ? 0 : double.Parse(z, cul)))).ToString(tmp__main_buttslew_click,cul) : (z == "" ? 0 : double.Parse(z, cul)).ToString(tmp__main_buttslew_click,cul)) + "°".ToString(cul) + ").", " Slew Command", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ;
				}
				return__main_buttslew_click = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_buttslew_click");
				 return__main_buttslew_click = "";
			}
			return return__main_buttslew_click;
		}
		/// <summary>
		/// Sends the site latitude and longitude, then the local clock, zone and var__main_locnumsv
		/// value to the connected controller. It needs the controller to pass
		/// __main_versioncheck("2.3").
		/// </summary>
		private string __main_locbuttscope_click()
		{
			string return__main_locbuttscope_click = "";
			string s = "";
			string sme = "";
			string m = "";
			string mme = "";
			string d = "";
			string l = "";
			string e = "";
			string h = "";
			try {
				if (__main_scopeconnected().ToLower(cul) != "true") {
					return return__main_locbuttscope_click;
				}
				// Only the exact string "false" stops the method; any other return value lets the
				// send go ahead.
				if (__main_versioncheck("2.3") == "false") {
					return return__main_locbuttscope_click;
				}
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor ;
				// Latitude goes in l, e, s and sme, and longitude in d, m, mme and h. Each
				// hemisphere is sent as the combo box index.
				l = (__main_locnumlatdeg.Value).ToString(cul) ;
				e = (__main_locnumlatmin.Value).ToString(cul) ;
				s = (__main_locnumlatsec.Value).ToString(cul) ;
				sme = (__main_loccmbhemlat.SelectedIndex).ToString(cul) ;
				d = (__main_locnumlondeg.Value).ToString(cul) ;
				m = (__main_locnumlonmin.Value).ToString(cul) ;
				mme = (__main_locnumlonsec.Value).ToString(cul) ;
				h = (__main_loccmbhemlon.SelectedIndex).ToString(cul) ;
				// var__main_lastcmd is set before each __main_sendcommandp call, so it names the
				// command being sent at that moment.
				var__main_lastcmd = "W";
				__main_sendcommandp("87", l, e, s, sme, d, m, mme, h, "", "9", "1") ;
				var__main_lastcmd = "H";
				l = (__main_locnumzt.Value).ToString(cul) ;
				e = (__main_locnumsv.Value).ToString(cul) ;
				// A negative zone is wrapped into 0 to 255 by adding 256: −5 becomes 251, while 3
				// stays 3.
				if ((l == "" ? 0 : double.Parse(l, cul)) < 0) {
					l = (256 + (l == "" ? 0 : double.Parse(l, cul))).ToString(cul) ;
				}
				// Each time field reads DateTime.Now separately. The year is sent as its offset
				// from 2000.
				__main_sendcommandp("72", (DateTime.Now.Hour).ToString(cul), (DateTime.Now.Minute).ToString(cul), (DateTime.Now.Second).ToString(cul), (DateTime.Now.Month).ToString(cul), (DateTime.Now.Day).ToString(cul), ((DateTime.Now.Year - 2000)).ToString(cul), l, e, "", "9", "1") ;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default ;
				System.Windows.Forms.MessageBox.Show("Coordinates and system (device) time provided to the HC", " HC Data", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) ;
				return__main_locbuttscope_click = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_locbuttscope_click");
				 return__main_locbuttscope_click = "";
			}
			return return__main_locbuttscope_click;
		}
		/// <summary>
		/// Steps var__main_flips through 0, 1, 2, 3 and redraws the polar plot with the matching
		/// pair of ±1 factors.
		/// </summary>
		private string __main_buttpolflip_click()
		{
			string return__main_buttpolflip_click = "";
			try {
				// The counter wraps when it reaches 4: 3 becomes 4, which is reset to 0. An empty
				// counter parses as 0 and becomes 1.
				var__main_flips = ((var__main_flips == "" ? 0 : double.Parse(var__main_flips, cul)) + 1).ToString(cul) ;
				if (LCompareEqual(var__main_flips, "4")) {
					var__main_flips = "0";
				}
				bool bBreak = false;
                string tmp__main_buttpolflip_click = var__main_flips;
                // 0 gives (1, 1), 1 gives (−1, 1), 2 gives (1, −1) and 3 gives (−1, −1). A value
                // above 4 would skip the wrap and match no branch, so nothing would be drawn.
                if (tmp__main_buttpolflip_click == "0" || bBreak == true) {
                    __main_polarplot(var__main_copol, "1", "1");bBreak = true;
                } else if (tmp__main_buttpolflip_click == "1" || bBreak == true) {
                    __main_polarplot(var__main_copol, (-1).ToString(cul), "1");bBreak = true;
                } else if (tmp__main_buttpolflip_click == "2" || bBreak == true) {
                    __main_polarplot(var__main_copol, "1", (-1).ToString(cul));bBreak = true;
                } else if (tmp__main_buttpolflip_click == "3" || bBreak == true) {
                    __main_polarplot(var__main_copol, (-1).ToString(cul), (-1).ToString(cul));bBreak = true;
                }
				return__main_buttpolflip_click = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_buttpolflip_click");
				 return__main_buttpolflip_click = "";
			}
			return return__main_buttpolflip_click;
		}
		/// <summary>
		/// Blocks closing while GPS is on or while an added site is unsaved. Otherwise it stores
		/// the form's latitude, longitude, zone and var__main_locnumsv values in shared fields.
		/// </summary>
		private string __main_frmlocation_close()
		{
			string return__main_frmlocation_close = "";
			try {
				if (__main_gpson().ToLower(cul) == "true") {
					__main_frmlocation.cancelClose = true;
					return return__main_frmlocation_close;
				}
				// var__main_currow equal to −1 marks an added, unsaved site, and setting
				// cancelClose keeps the form open.
				if (LCompareEqual(var__main_currow, (-1).ToString(cul))) {
					System.Windows.Forms.MessageBox.Show("Added site data not saved.", " Observation Sites", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) ;
					__main_frmlocation.cancelClose = true;
					return return__main_frmlocation_close;
				}
				// Degrees, minutes and seconds are combined into decimal degrees and then divided
				// by var__main_rad. Example: 51° 30′ 36″ gives 51 + 0.5 + 0.01 = 51.51 before the
				// division.
				var__main_gb = (((double)(double) __main_locnumlatdeg.Value + ((double)(double) __main_locnumlatmin.Value / 60) + ((double)(double) __main_locnumlatsec.Value / 3600)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul) ;
				// Hemisphere index 1 negates the value; index 0 or any other index keeps it
				// positive.
				if (__main_loccmbhemlat.SelectedIndex.ToString(cul) == "1") {
					var__main_gb = (0 - (var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))).ToString(cul) ;
				}
				var__main_gl = (((double)(double) __main_locnumlondeg.Value + ((double)(double) __main_locnumlonmin.Value / 60) + ((double)(double) __main_locnumlonsec.Value / 3600)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul) ;
				if (__main_loccmbhemlon.SelectedIndex.ToString(cul) == "1") {
					var__main_gl = (0 - (var__main_gl == "" ? 0 : double.Parse(var__main_gl, cul))).ToString(cul) ;
				}
				// The decimal part is hundredths, not minutes: zone 5 with decimal 30 gives 5.3.
				var__main_zt = ((double)(double) __main_locnumzt.Value + ((double)(double) __main_locnumztdec.Value / 100)).ToString(cul) ;
				var__main_sv = __main_locnumsv.Value.ToString(cul) ;
				return__main_frmlocation_close = "";
			} catch (System.Exception ex) {
				ShowError(ex, "__main_frmlocation_close");
				 return__main_frmlocation_close = "";
			}
			return return__main_frmlocation_close;
		}
		/// <summary>
		/// Closing takes two steps while the info text is showing. The first close hides it,
		/// re-enables the menu and cancels the close; the next close goes through.
		/// </summary>
		private string __main_frmobjects_close()
		{
			string return__main_frmobjects_close = "";
			try {
				if (__main_txtobjinfo.Visible.ToString(cul).ToLower(cul) == "true") {
					__main_txtobjinfo.Visible = false;
					// The expression is always true, so the menu is always re-enabled here.
					__main_mnumenu.Enabled = "true".ToLower() == "true";
					__main_frmobjects.cancelClose = true;
					return return__main_frmobjects_close;
				}
				return return__main_frmobjects_close;
			} catch (System.Exception ex) {
				ShowError(ex, "__main_frmobjects_close");
				 return__main_frmobjects_close = "";
			}
			return return__main_frmobjects_close;
		}
	}
}
