/*
 * Computes angle and distance values for four bodies indexed 1 to 4, computes three series sums
 * for var__main_l_p, var__main_b_p and var__main_r_p, and handles three UI events of the same
 * partial class. __main_galilean first runs the date, sun, position and azimuth routines. It then
 * fills slots 1 to 4 of the shared arrays var__main_uj, var__main_rd, var__main_jx, var__main_jy
 * and var__main_ji, which the plotting code reads later. Numbers live as strings formatted with
 * cul and are parsed again at each use, with an empty string read as 0. Every shown method catches
 * its own exceptions and returns an empty string.
 */
namespace Dbasic
{
	using System;
	using System.Windows.Forms;

	public partial class b4p
	{
		/// <summary>
		/// Turns the shared time and angle fields into per-body angles (var__main_uj) and distances
		/// (var__main_rd), then projects them into the x/y offsets and the scaled magnitude that
		/// the plot uses.
		/// </summary>
		private string __main_galilean()
		{string __main_galilean_result;
			// Every intermediate value is a string local. Each formula parses its inputs with cul
			// and stores its result with ToString(cul), so a value that was never assigned counts
			// as 0.
			string var__main_a = "";
			string var__main_b = "";
			string var__main_c = "";
			string var__main_d = "";
			string var__main_e = "";
			string var__main_g = "";
			string var__main_i = "";
			string var__main_m = "";
			string var__main_n = "";
			string var__main_o = "";
			string var__main_p = "";
			string var__main_q = "";
			string var__main_r = "";
			string var__main_s = "";
			string var__main_t = "";
			string var__main_u = "";
			string var__main_v = "";
			string var__main_w = "";
			string var__main_x = "";
			string var__main_y = "";
			string var__main_z = "";
			string var__main_aa = "";
			string var__main_ab = "";
			string var__main_ac = "";
			string var__main_ad = "";
			string var__main_af = "";
			double var__main_ag = 0;
			double var__main_ah = 0;
			try
			{
				// These four calls run first because the formulas below read var__main_jd,
				// var__main_re, var__main_r_sun, var__main_rad and var__main_pde, and this method
				// never assigns any of those fields. Moving a formula above these calls would feed
				// it stale values.
				__main_juliandate();
				__main_sunposition();
				__main_jupiterposition();
				__main_azimuth(var__main_raz, var__main_dez);
				// Time value used by the polynomials below. For example, var__main_jd = "2451545"
				// gives c = 0.00074074 / 36525, about 2.03e-8. The same expression appears as
				// var__main_a in __main_neptuneposition.
				var__main_c = (((var__main_jd == ""? 0.0 : double.Parse(var__main_jd, cul)) - 2451545.0 + 0.00074074) / 36525.0).ToString(cul);
				// Day count offset by var__main_re / 173.14463348442. With var__main_jd =
				// "2451545" and var__main_re = "0" it is exactly 0. Every linear angle term below
				// is a multiple of this value.
				var__main_o = ((var__main_jd == ""? 0.0 : double.Parse(var__main_jd, cul)) - 2451545.0 - (var__main_re == ""? 0.0 : double.Parse(var__main_re, cul)) / 173.14463348442).ToString(cul);
				// Each angle here is built in the same unit as the printed angles and then divided
				// by var__main_rad. The plot code multiplies by var__main_rad before it appends a
				// degree sign, so after the division these values are in the unit Math.Sin
				// expects.
				var__main_y = ((172.74 + 0.00111588 * (var__main_o == ""? 0.0 : double.Parse(var__main_o, cul))) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				// Cubic polynomial in c. At c = 0 only the constant term remains, so p =
				// 100.466449 / var__main_rad.
				var__main_p = ((100.466449 + 36000.7698231 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) + 0.00030368 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) + 2.1E-08 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul))) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				var__main_q = ((102.937348 + 1.7195269 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) + 0.00045962 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) + 4.99E-07 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul))) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				// v is the difference of the first p/q pair. It must be taken here, because p and
				// q are overwritten by the next two lines.
				var__main_v = ((var__main_p == ""? 0.0 : double.Parse(var__main_p, cul)) - (var__main_q == ""? 0.0 : double.Parse(var__main_q, cul))).ToString(cul);
				// The second p/q pair reuses the same locals. Its difference becomes u, which
				// feeds b.
				var__main_p = ((34.351484 + 3036.3027889 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) + 0.00022374 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) + 2.5E-08 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul))) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				var__main_q = ((14.331309 + 1.6126668 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) + 0.00103127 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) - 4.569E-06 * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul)) * (var__main_c == ""? 0.0 : double.Parse(var__main_c, cul))) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				var__main_u = ((var__main_p == ""? 0.0 : double.Parse(var__main_p, cul)) - (var__main_q == ""? 0.0 : double.Parse(var__main_q, cul))).ToString(cul);
				// r adds a linear term in o and a sine correction in y, so y must be computed
				// before this line.
				var__main_r = ((66.115 + 0.9025179 * (var__main_o == ""? 0.0 : double.Parse(var__main_o, cul)) - 0.329 * Math.Sin(var__main_y == ""? 0.0 : double.Parse(var__main_y, cul))) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				// m and b are two-term sine series in v and u. Both are divided by var__main_rad
				// like the other angles.
				var__main_m = ((1.915 * Math.Sin(var__main_v == ""? 0.0 : double.Parse(var__main_v, cul)) + 0.02 * Math.Sin(2 * (var__main_v == ""? 0.0 : double.Parse(var__main_v, cul)))) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				var__main_b = ((5.555 * Math.Sin(var__main_u == ""? 0.0 : double.Parse(var__main_u, cul)) + 0.168 * Math.Sin(2 * (var__main_u == ""? 0.0 : double.Parse(var__main_u, cul)))) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				// Math.Asin returns NaN when var__main_r_sun / var__main_re * sin(r + m - b) falls
				// outside -1 to 1. That NaN then flows into ac, t, s and a.
				var__main_i = Math.Asin((var__main_r_sun == ""? 0.0 : double.Parse(var__main_r_sun, cul)) / (var__main_re == ""? 0.0 : double.Parse(var__main_re, cul)) * Math.Sin((var__main_r == ""? 0.0 : double.Parse(var__main_r, cul)) + (var__main_m == ""? 0.0 : double.Parse(var__main_m, cul)) - (var__main_b == ""? 0.0 : double.Parse(var__main_b, cul)))).ToString(cul);
				// ac, t, s and a share one shape: constant plus rate times o, both divided by
				// var__main_rad, then plus i minus b. Only the two coefficients differ per body.
				var__main_ac = (163.8067 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) + 203.4058643 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * (var__main_o == ""? 0.0 : double.Parse(var__main_o, cul)) + (var__main_i == ""? 0.0 : double.Parse(var__main_i, cul)) - (var__main_b == ""? 0.0 : double.Parse(var__main_b, cul))).ToString(cul);
				var__main_t = (358.4108 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) + 101.2916334 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * (var__main_o == ""? 0.0 : double.Parse(var__main_o, cul)) + (var__main_i == ""? 0.0 : double.Parse(var__main_i, cul)) - (var__main_b == ""? 0.0 : double.Parse(var__main_b, cul))).ToString(cul);
				var__main_s = (5.7129 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) + 50.2345179 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * (var__main_o == ""? 0.0 : double.Parse(var__main_o, cul)) + (var__main_i == ""? 0.0 : double.Parse(var__main_i, cul)) - (var__main_b == ""? 0.0 : double.Parse(var__main_b, cul))).ToString(cul);
				var__main_a = (224.8151 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) + 21.4879801 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * (var__main_o == ""? 0.0 : double.Parse(var__main_o, cul)) + (var__main_i == ""? 0.0 : double.Parse(var__main_i, cul)) - (var__main_b == ""? 0.0 : double.Parse(var__main_b, cul))).ToString(cul);
				// w and g carry no i - b term. They only appear inside the sine and cosine
				// corrections for bodies 3 and 4.
				var__main_w = (331.18 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) + 50.310482 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * (var__main_o == ""? 0.0 : double.Parse(var__main_o, cul))).ToString(cul);
				// After g, slots 1 to 4 of var__main_uj get the base angle plus one sine
				// correction. Bodies 1 and 2 are corrected by twice the difference to the next
				// body's angle, and bodies 3 and 4 by w and g. Slots 1 to 4 of var__main_rd get a
				// constant minus a matching cosine term. Slot 0 of these arrays is not written
				// here.
				var__main_g = (87.4 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) + 21.569231 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * (var__main_o == ""? 0.0 : double.Parse(var__main_o, cul))).ToString(cul);
				((string[])var__main_uj)[1] = ((var__main_ac == ""? 0.0 : double.Parse(var__main_ac, cul)) + 0.473 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * Math.Sin(2 * ((var__main_ac == ""? 0.0 : double.Parse(var__main_ac, cul)) - (var__main_t == ""? 0.0 : double.Parse(var__main_t, cul))))).ToString(cul);
				((string[])var__main_uj)[2] = ((var__main_t == ""? 0.0 : double.Parse(var__main_t, cul)) + 1.065 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * Math.Sin(2 * ((var__main_t == ""? 0.0 : double.Parse(var__main_t, cul)) - (var__main_s == ""? 0.0 : double.Parse(var__main_s, cul))))).ToString(cul);
				((string[])var__main_uj)[3] = ((var__main_s == ""? 0.0 : double.Parse(var__main_s, cul)) + 0.165 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * Math.Sin(var__main_w == ""? 0.0 : double.Parse(var__main_w, cul))).ToString(cul);
				((string[])var__main_uj)[4] = ((var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 0.841 / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)) * Math.Sin(var__main_g == ""? 0.0 : double.Parse(var__main_g, cul))).ToString(cul);
				((string[])var__main_rd)[1] = (5.9073 - 0.0244 * Math.Cos(2 * ((var__main_ac == ""? 0.0 : double.Parse(var__main_ac, cul)) - (var__main_t == ""? 0.0 : double.Parse(var__main_t, cul))))).ToString(cul);
				((string[])var__main_rd)[2] = (9.3991 - 0.0882 * Math.Cos(2 * ((var__main_t == ""? 0.0 : double.Parse(var__main_t, cul)) - (var__main_s == ""? 0.0 : double.Parse(var__main_s, cul))))).ToString(cul);
				((string[])var__main_rd)[3] = (14.9924 - 0.0216 * Math.Cos(var__main_w == ""? 0.0 : double.Parse(var__main_w, cul))).ToString(cul);
				((string[])var__main_rd)[4] = (26.3699 - 0.1935 * Math.Cos(var__main_g == ""? 0.0 : double.Parse(var__main_g, cul))).ToString(cul);

				// The loop keeps two counters. The string var__main_aa is the array index, and the
				// double var__main_ah is the bound check. After each pass the string is rebuilt
				// from the double, so the index runs "1", "2", "3", "4".
				var__main_aa = "1";
				var__main_ag = 4;
				var__main_ah = double.Parse(var__main_aa, cul);
				while (var__main_ah <= var__main_ag)
				{
					// Array elements are read with a pattern that maps both null and empty to 0,
					// unlike the field pattern above, which maps only empty to 0.
					var__main_ab = ((string[])var__main_rd)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))];
					var__main_z = ((string[])var__main_uj)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))];
					((string[])var__main_jy)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))] = (0 - (var__main_ab == null ? 0.0 : double.Parse(var__main_ab == "" ? "0" : var__main_ab, cul)) * Math.Cos(var__main_z == null ? 0.0 : double.Parse(var__main_z == "" ? "0" : var__main_z, cul)) * Math.Sin(var__main_pde == ""? 0.0 : double.Parse(var__main_pde, cul))).ToString(cul);
					// jx is distance times sin(angle). The jy assignment just above it is minus
					// distance times cos(angle) times sin(var__main_pde). For distance 10, angle 0
					// and var__main_pde 0, both come out 0.
					var__main_af = ((string[])var__main_rd)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))];
					var__main_ad = ((string[])var__main_uj)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))];
					((string[])var__main_jx)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))] = ((var__main_af == null ? 0.0 : double.Parse(var__main_af == "" ? "0" : var__main_af, cul)) * Math.Sin(var__main_ad == null ? 0.0 : double.Parse(var__main_ad == "" ? "0" : var__main_ad, cul))).ToString(cul);
					// ji is sqrt(rd*rd + jy*jy) times 71492.5. It reads jy from the array, so it
					// must follow the jy assignment in the same pass. For rd = 3 and jy = 4 it
					// gives 5 * 71492.5 = 357462.5.
					var__main_e = ((string[])var__main_rd)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))];
					var__main_d = ((string[])var__main_rd)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))];
					var__main_n = ((string[])var__main_jy)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))];
					var__main_x = ((string[])var__main_jy)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))];
					((string[])var__main_ji)[(int)(var__main_aa == ""? 0.0 : double.Parse(var__main_aa, cul))] = (Math.Sqrt((var__main_e == null ? 0.0 : double.Parse(var__main_e == "" ? "0" : var__main_e, cul)) * (var__main_d == null ? 0.0 : double.Parse(var__main_d == "" ? "0" : var__main_d, cul)) + (var__main_n == null ? 0.0 : double.Parse(var__main_n == "" ? "0" : var__main_n, cul)) * (var__main_x == null ? 0.0 : double.Parse(var__main_x == "" ? "0" : var__main_x, cul))) * 71492.5).ToString(cul);
					// Advancing the double and then reformatting the string keeps both counters in
					// step. After slot 4 the counter reaches 5 and the loop ends.
					var__main_ah = var__main_ah + 1;
					var__main_aa = var__main_ah.ToString(cul);
				}

				__main_galilean_result = "";
			}
			catch (Exception ex)
			{
				// A failure in any formula or call lands here. Arrays that were already partly
				// filled keep the slots written before the failure.
				ShowError(ex, "__main_galilean");
				__main_galilean_result = "";
			}
			return __main_galilean_result;
		}

		/// <summary>
		/// Builds three trigonometric series in the time value a: var__main_l_p, var__main_b_p and
		/// var__main_r_p. It then runs the routines that derive further values through shared
		/// fields.
		/// </summary>
		private string __main_neptuneposition()
		{string __main_neptuneposition_result;
			string var__main_a = "";
			try
			{
				// Same time value as c in __main_galilean. At a = 0 every term multiplied by a
				// drops out below.
				var__main_a = (((var__main_jd == ""? 0.0 : double.Parse(var__main_jd, cul)) - 2451545.0 + 0.00074074) / 36525.0).ToString(cul);
				// var__main_sd0 and var__main_sma get fixed values here, before the routines
				// called at the end of this method run.
				var__main_sd0 = (33.5).ToString(cul);
				var__main_sma = (30.06896348).ToString(cul);
				// The series starts as a linear term in a. At a = 0 it is -55.13323, and each
				// following line adds one cosine term to the running value.
				var__main_l_p = (- 55.13323 + 219.93503 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul))).ToString(cul);
				var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + 0.9745 * Math.Cos((221.3904 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 167.7269) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				// These terms are multiplied by a as well as by the cosine, so their amplitude
				// grows with distance from a = 0.
				var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + 0.04403 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) * Math.Cos((684.128 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 332.797) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + 0.02928 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) * Math.Cos((904.371 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 342.114) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + 0.01344 * Math.Cos((986.281 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 50.826) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + 0.00945 * Math.Cos((2815.89 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 0.09) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + 0.00235 * Math.Cos((2266.5 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 309.35) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + 0.00225 * Math.Cos((2279.43 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 127.61) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + 0.00023 * Math.Cos((5851.6 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 19.2) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				// Only here is the whole sum passed through __main_ang and divided by
				// var__main_rad. The cosine arguments above are divided separately, but the
				// accumulated sum is not.
				var__main_l_p = (double.Parse(__main_ang(var__main_l_p), cul) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				// A single addition of var__main_pi2 lifts a negative result. It is not repeated
				// in a loop.
				if ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) < 0)
				{
					var__main_l_p = ((var__main_l_p == ""? 0.0 : double.Parse(var__main_l_p, cul)) + (var__main_pi2 == ""? 0.0 : double.Parse(var__main_pi2, cul))).ToString(cul);
				}
				// The second series sums cosine terms the same way, and the whole sum is divided
				// by var__main_rad once at the end.
				var__main_b_p = (0.01725 + 1.76958 * Math.Cos((218.87906 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 83.11018) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_b_p = ((var__main_b_p == ""? 0.0 : double.Parse(var__main_b_p, cul)) + 0.01366 * Math.Cos((447.128 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 338.864) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_b_p = ((var__main_b_p == ""? 0.0 : double.Parse(var__main_b_p, cul)) + 0.00015 * Math.Cos((1107.1 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 224.7) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_b_p = ((var__main_b_p == ""? 0.0 : double.Parse(var__main_b_p, cul)) + 0.00015 * Math.Cos((2596.7 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 187.5) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_b_p = ((var__main_b_p == ""? 0.0 : double.Parse(var__main_b_p, cul)) + 0.00012 * Math.Cos((3035 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 243.9) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_b_p = ((var__main_b_p == ""? 0.0 : double.Parse(var__main_b_p, cul)) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul))).ToString(cul);
				// The third series is never divided by var__main_rad, unlike the other two. Its
				// constant term is 30.073033, and two of its terms scale with a.
				var__main_r_p = (30.073033 + 0.260457 * Math.Cos((222.371 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 79.994) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_r_p = ((var__main_r_p == ""? 0.0 : double.Parse(var__main_r_p, cul)) + 0.009784 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) * Math.Cos((515.2 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 195.7) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_r_p = ((var__main_r_p == ""? 0.0 : double.Parse(var__main_r_p, cul)) + 0.004944 * Math.Cos((2815.4 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 90.1) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_r_p = ((var__main_r_p == ""? 0.0 : double.Parse(var__main_r_p, cul)) + 0.003364 * Math.Cos((524 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 308.1) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_r_p = ((var__main_r_p == ""? 0.0 : double.Parse(var__main_r_p, cul)) + 0.002579 * Math.Cos((1025.1 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 104) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);
				var__main_r_p = ((var__main_r_p == ""? 0.0 : double.Parse(var__main_r_p, cul)) + 0.00012 * Math.Cos((5845 * (var__main_a == ""? 0.0 : double.Parse(var__main_a, cul)) + 111) / (var__main_rad == ""? 0.0 : double.Parse(var__main_rad, cul)))).ToString(cul);

				// The arguments var__main_geo_l, var__main_geo_b, var__main_raz and var__main_dez
				// are taken from the fields at the moment of each call. So this order decides
				// which values each routine receives. Both "8"-tagged calls come last.
				__main_planetphysdata();
				__main_ecliptic2equator(var__main_geo_l, var__main_geo_b);
				__main_magnitudes("8");
				__main_physephem("8", var__main_raz, var__main_dez);

				__main_neptuneposition_result = "";
			}
			catch (Exception ex)
			{
				// On failure the three series keep whatever partial sums were stored before the
				// exception.
				ShowError(ex, "__main_neptuneposition");
				__main_neptuneposition_result = "";
			}
			return __main_neptuneposition_result;
		}

		/// <summary>
		/// Sets the serial port number from a zero-based selection index. If that assignment
		/// throws, the handler re-enters itself once and drops the change without showing an error.
		/// </summary>
		private string __main_cmbscopeport_selectionchanged(string var__main_index, string var__main_value)
		{string __main_cmbscopeport_selectionchanged_result;
			// Marks that execution has reached the port assignment. Only then does the catch block
			// take the re-entry path.
			int __local__ex=0;
			try
			{
				// This test is true only when err__main_cmbscopeport_selectionchanged is exactly
				// 1, which is the value the catch block sets before re-entering. On that pass the
				// flag is cleared and nothing else happens.
				if ((err__main_cmbscopeport_selectionchanged > 0) && (err__main_cmbscopeport_selectionchanged == 1))
				{
					err__main_cmbscopeport_selectionchanged = 0;
				}
				else
				{
					__local__ex = 1;
					// The index is zero-based and the port number is one higher. Index "0" gives
					// port 1, and an empty index is also read as 0 and gives port 1.
					__main_serial2.CommPort = (int)(((var__main_index == ""? 0.0 : double.Parse(var__main_index, cul))  + 1));
					return "";
				}

				__main_cmbscopeport_selectionchanged_result = "";

			}
			catch (Exception ex)
			{
				// Case 1 means the exception came from the port assignment. The method stores it
				// in lastError, sets the flag and calls itself with the same arguments. That call
				// clears the flag and returns an empty string.
				switch (__local__ex)
				{
					case 1:
						lastError = ex;
						err__main_cmbscopeport_selectionchanged = __local__ex;
						localVars = new string[0];
						return __main_cmbscopeport_selectionchanged(var__main_index, var__main_value);
				}
				// Reached only when the exception was not raised after the marker was set.
				ShowError(ex, "__main_cmbscopeport_selectionchanged");
				__main_cmbscopeport_selectionchanged_result = "";
			}
			return __main_cmbscopeport_selectionchanged_result;
		}

		/// <summary>
		/// Moves the plot centre held in var__main_x0 and var__main_y0 by 10 pixels per key code,
		/// or resets it, and then redraws.
		/// </summary>
		private string __main_frmgalilean_keypress(string var__main_specialkey)
		{string __main_frmgalilean_keypress_result;
			var __local__bool__007 = false;
			try
			{
				// "38" and "40" move y0 by -10 and +10, and "37" and "39" move x0 by -10 and +10.
				// For example, y0 = "130" with "38" becomes "120".
				switch (var__main_specialkey)
				{
					case "38":
						var__main_y0 = ((var__main_y0 == ""? 0.0 : double.Parse(var__main_y0, cul))-10).ToString(cul);
						__local__bool__007 = true;
						break;
					case "40":
						var__main_y0 = ((var__main_y0 == ""? 0.0 : double.Parse(var__main_y0, cul))+10).ToString(cul);
						__local__bool__007 = true;
						break;
					case "37":
						var__main_x0 = ((var__main_x0 == ""? 0.0 : double.Parse(var__main_x0, cul))-10).ToString(cul);
						__local__bool__007 = true;
						break;
					case "39":
						var__main_x0 = ((var__main_x0 == ""? 0.0 : double.Parse(var__main_x0, cul))+10).ToString(cul);
						__local__bool__007 = true;
						break;
					// Restores the centre to 120, 130.
					case "13":
						var__main_x0 = 120.ToString(cul);
						var__main_y0 = 130.ToString(cul);
						__local__bool__007 = true;
						break;
				}

				// The redraw runs for every key code, including unmatched ones, and uses the
				// possibly updated centre.
				__main_plotmoonorbits(var__main_x0, var__main_y0);

				__main_frmgalilean_keypress_result = "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_frmgalilean_keypress");
				__main_frmgalilean_keypress_result = "";
			}
			return __main_frmgalilean_keypress_result;
		}

		private string __main_buttabort_click()
		{string __main_buttabort_click_result;
			try
			{

				// This handler sends the single command "M" with argument "0". Any failure is
				// reported through ShowError.
				__main_sendcommand("M","0");


				__main_buttabort_click_result = "";

			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_buttabort_click");
				__main_buttabort_click_result = "";
			}
			return __main_buttabort_click_result;
		}



	}
}
