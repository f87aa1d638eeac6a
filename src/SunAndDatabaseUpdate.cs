/*
 * Part of the b4p class that saves settings, refreshes object catalogue files over HTTP, computes
 * sun and horizon positions, handles shutdown and fills display lookup tables. Values pass between
 * methods as culture-formatted strings in shared var__main_* fields and are read back with
 * parseValue. A routine such as __main_sunposition both reads globals set elsewhere and leaves its
 * results in globals for later callers. __main_saveinifile and __main_updateobjects both open
 * their writer under the same "_main_c1" key of htStreams and remove it when done, so they must
 * not overlap. Failures go to ShowError and the method returns an empty string.
 */
#pragma warning disable 108
#pragma warning disable 114
using System;
using System.IO;
using System.Windows.Forms;
using Dbasic;
using System.Data;

namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// An empty string reads as 0; any other text goes through double.Parse with the shared
		/// culture cul, so non-numeric text throws and ends up in the caller's catch block.
		/// </summary>
		private static double parseValue(String value)
		{
			return value == "" ? 0d : double.Parse(value, cul);
		}

		/// <summary>
		/// Overwrites the settings file in b4pdir (append is false, UTF-8) with one value per line:
		/// three combo-box indexes, five shared fields, then 20 zero lines. The line order is the
		/// file format, so whatever reads this file depends on it.
		/// </summary>
		private string __main_saveinifile()
		{
			try {
				String result = "";
				double end0;
				// The writer is reached only through htStreams["_main_c1"], the same key
				// __main_updateobjects uses, so the entry is removed again after closing.
				htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir , "pnsc.ini"), false, System.Text.Encoding.UTF8));
				((StreamWriter)htStreams["_main_c1"]).WriteLine(__main_cmbgpsport.SelectedIndex.ToString(cul));
				((StreamWriter)htStreams["_main_c1"]).WriteLine(__main_cmbgpsrate.SelectedIndex.ToString(cul));
				((StreamWriter)htStreams["_main_c1"]).WriteLine(__main_cmbscopeport.SelectedIndex.ToString(cul));
				((StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_zt);
				((StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_sv);
				((StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_currow);
				((StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_gb);
				((StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_gl);
				result = "1";
				// The counter is kept as a string. The step is (1 - 0.5) * 2 = 1 and the loop runs
				// while result - 20 <= 0, so result goes 1, 2, ... 20 and exactly 20 padding lines
				// are written.
				for (end0 = double.Parse("20", cul); ((double.Parse(result, cul) - end0)*((double.Parse("1", cul) - 0.5)*2)) <= 0; result = (double.Parse(result, cul) + ((double.Parse("1", cul) - 0.5)*2) * double.Parse("1", cul)).ToString(cul)) {
					((StreamWriter)htStreams["_main_c1"]).WriteLine("0");
				}
				if (htStreams.Contains("_main_c1"))
				{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
				}
				// result doubled as the loop counter, so it is cleared to return an empty string.
				result = "";
				return result;
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_saveinifile");
				return "";
			}
		
		}

		/// <summary>
		/// Downloads each object file named in var__main_objfile and saves it under b4pdir with the
		/// same relative name, showing progress on the button text. At the end it resets the text
		/// and shows a success box. A failure anywhere in the loop re-enters the method through the
		/// catch block, which shows a connection error instead and skips the remaining downloads.
		/// Files already written stay on disk.
		/// </summary>
		private string __main_updateobjects()
		{
			String result = "";
			String p3 = "";
			String p2 = "";
			String p1 = "";
			String p0 = "";
			int errLine = 0;
			double end1;
			try {
				// Re-entry path. The catch block stores the locals in localVars (result first, p0
				// last) and sets err__main_updateobjects to the failing step, so the locals are
				// restored here before that flag is acted on.
				if (err__main_updateobjects > 0)
				{
					p0 = localVars[4];
					p1 = localVars[3];
					p2 = localVars[2];
					p3 = localVars[1];
					result = localVars[0];
					// Step 1 covers the whole download loop, so any failure ends with this message
					// and a return. The flag is reset first so the next call starts a fresh
					// update.
					if ((err__main_updateobjects == 1))
					{
						err__main_updateobjects = 0;
						((int) System.Windows.Forms.MessageBox.Show("Connection error or device is offline.", " Database Update", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1)).ToString(cul);
						result = "";
						return result;
					}
				}
				// From here on, a thrown exception goes through the re-entry path rather than
				// straight to ShowError.
				errLine = 1;
				p0 = "0";
				// p0 is the index, held as a string. The step is (1 - 0.5) * 2 = 1 and the loop
				// runs while p0 - 14 <= 0, so entries 0 through 14 of var__main_objfile are
				// fetched, 15 in all.
				for (end1 = double.Parse("14", cul); ((double.Parse(p0, cul) - end1)*((double.Parse("1", cul) - 0.5)*2)) <= 0; p0 = (double.Parse(p0, cul) + ((double.Parse("1", cul) - 0.5)*2) * double.Parse("1", cul)).ToString(cul)) {
					// Lets the form repaint and handle input between blocking downloads.
					System.Windows.Forms.Application.DoEvents();
					// Fresh request and response objects are made on each pass. Removing the old
					// entries first lets Add reuse the same key, and htShemotAzamim gets each
					// object's name only if it is not already there.
					htControls.Remove("__main_response");
					__main_response = new HTTP.WebResponse() ;
					htControls.Add("__main_response", __main_response);
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_response))
					{
						CEnhancedObject.htShemotAzamim.Add(__main_response, "__main_response");
					}
					htControls.Remove("__main_request");
					// A null array entry becomes an empty path, so only the base address is
					// requested.
					__main_request = new HTTP.WebRequest("http://www.skyobjects.example/" + ((p2 = ((string[]) var__main_objfile)[(int)parseValue(p0)])==null?"":(String) p2)) ;
					htControls.Add("__main_request", __main_request);
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_request))
					{
						CEnhancedObject.htShemotAzamim.Add(__main_request, "__main_request");
					}
					// The whole body is read and the response closed before anything is written to
					// disk.
					__main_response.Value = __main_request.GetResponse();
					p3 = __main_response.GetString();
					__main_response.Close();
					// Line feeds become CRLF pairs, then the last two characters are cut. For
					// example, "a\nb\n" becomes "a\r\nb", and WriteLine then puts the final line
					// break back.
					p3 = p3.Replace(((char)10).ToString(cul), "\r\n");
					p3 = Other.SubString(p3, (int)(0), (int)(p3.Length - 2));
					// Overwrites the local copy, stored at the same relative name used in the URL.
					htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir , ((p1 = ((string[]) var__main_objfile)[(int)parseValue(p0)])==null?"":(String) p1)), false, System.Text.Encoding.UTF8));
					((StreamWriter)htStreams["_main_c1"]).WriteLine(p3);
					if (htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					// Shows the file name and a 1-based count, e.g. index 0 displays "(1/14)".
					__main_imgbuttgoto.Text = " " +Path.GetFileName(( (result = ((string[]) var__main_objfile)[(int)parseValue(p0)])==null?"":(String) result)) + " updated (" + (parseValue(p0) + 1).ToString(cul) + "/14)" ;
				}
				__main_imgbuttgoto.Text = " GoTo Objects" ;
				((int) System.Windows.Forms.MessageBox.Show("Object database is updated. Please select a category.", " Update Success", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1)).ToString(cul);
				result = "";
				return result;
			}
			catch (Exception ex)
			{
				// errLine is still 0 only if the failure came before the loop started; that case
				// is reported normally.
				if (errLine > 0)
				{
					lastError = ex;
					err__main_updateobjects = errLine;
					// This order must match the restore at the top of the method, where
					// localVars[4] becomes p0 and localVars[0] becomes result.
					localVars = new string[]{result, p3, p2, p1, p0};
					return __main_updateobjects();
				}
				ShowError(ex, "__main_updateobjects");
				return "";
			}
		
		}

		/// <summary>
		/// Converts the position in var__main_r and var__main_d into a horizontal direction, using
		/// the shared var__main_sl and var__main_gb; all four are radians because they feed
		/// Math.Sin and Math.Cos directly. x, y and z are the components of a direction vector.
		/// var__main_az comes from __main_atnq(x, y), and var__main_ho is atan(z / sqrt(x² + y²)),
		/// between -π/2 and π/2. If x and y are both 0, double division gives infinity and ho comes
		/// out as ±π/2 with no exception. Callers read the two globals; the return value is always
		/// empty.
		/// </summary>
		private string __main_azimuth(String var__main_r, String var__main_d)
		{
			try {
				String result = "";
				String x = (-Math.Cos(parseValue(var__main_d)) * Math.Sin(parseValue(var__main_sl) - parseValue(var__main_r))).ToString(cul);
				String y = (Math.Sin(parseValue(var__main_d)) * Math.Cos(parseValue(var__main_gb)) - Math.Cos(parseValue(var__main_d)) * Math.Cos(parseValue(var__main_sl) - parseValue(var__main_r)) * Math.Sin(parseValue(var__main_gb))).ToString(cul);
				String z = (Math.Sin(parseValue(var__main_d)) * Math.Sin(parseValue(var__main_gb)) + Math.Cos(parseValue(var__main_d)) * Math.Cos(parseValue(var__main_sl) - parseValue(var__main_r)) * Math.Cos(parseValue(var__main_gb))).ToString(cul);
				var__main_az = __main_atnq(x, y);
				var__main_ho = (Math.Atan(parseValue(z) / Math.Sqrt(parseValue(x) * parseValue(x) + parseValue(y) * parseValue(y)))).ToString(cul);
				result = "";
				return result;
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_azimuth");
				return "";
			}
		
		}

		/// <summary>
		/// Computes the sun's place from var__main_jd and stores every result in shared fields.
		/// Elapsed years drive a longitude series (a linear term plus periodic corrections) and a
		/// separate series for var__main_r_sun. The longitude is passed through __main_ang, divided
		/// by var__main_rad, and has var__main_pi2 added if it is negative. The rectangular
		/// coordinates are tilted by var__main_ep, and __main_ecliptic2equator must run before
		/// var__main_raz and var__main_dez are copied into var__main_ras and var__main_des.
		/// </summary>
		private string __main_sunposition()
		{
			try {
				String result = "";
				// var__main_jd minus a fixed offset, divided by 365.25.
				String years = ((parseValue(var__main_jd) - 2451545 + 0.00074074) / 365.25).ToString(cul);
				var__main_l_sun = (280.4603 + 360.00769 * parseValue(years)).ToString(cul);
				// Each correction has a fixed amplitude and an angle argument that is divided by
				// var__main_rad before Math.Sin. Each term is added in turn to the running value.
				var__main_l_sun = (parseValue(var__main_l_sun) + (1.9146 - 0.00005 * parseValue(years)) * Math.Sin((359.991 * parseValue(years) + 357.538) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.02 * Math.Sin((719.981 * parseValue(years) + 355.05) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0048 * Math.Sin((19.341 * parseValue(years) + 234.95) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.002 * Math.Sin((329.64 * parseValue(years) + 247.1) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0018 * Math.Sin((4452.67 * parseValue(years) + 297.8) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0018 * Math.Sin((0.2 * parseValue(years) + 251.3) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0015 * Math.Sin((450.37 * parseValue(years) + 343.2) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0013 * Math.Sin((225.18 * parseValue(years) + 81.4) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0008 * Math.Sin((659.29 * parseValue(years) + 132.5) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0007 * Math.Sin((90.38 * parseValue(years) + 153.3) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0007 * Math.Sin((30.35 * parseValue(years) + 206.8) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0006 * Math.Sin((337.18 * parseValue(years) + 29.8) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0005 * Math.Sin((1.5 * parseValue(years) + 207.4) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0005 * Math.Sin((22.81 * parseValue(years) + 291.2) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0004 * Math.Sin((315.56 * parseValue(years) + 234.9) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0004 * Math.Sin((299.3 * parseValue(years) + 157.3) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0004 * Math.Sin((720.02 * parseValue(years) + 21.1) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0003 * Math.Sin((1079.97 * parseValue(years) + 352.5) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) + 0.0003 * Math.Sin((44.43 * parseValue(years) + 329.7) / parseValue(var__main_rad))).ToString(cul);
				var__main_l_sun = (double.Parse(__main_ang(var__main_l_sun), cul) / parseValue(var__main_rad)).ToString(cul);
				var__main_l_sun = (parseValue(var__main_l_sun) < 0 ? (parseValue(var__main_l_sun) + parseValue(var__main_pi2)).ToString(cul) : var__main_l_sun);
				// The sun's latitude is taken as 0.
				var__main_b_sun = "0" ;
				var__main_r_sun = ((0.007256 - 0.0000002 * parseValue(years)) * Math.Sin((359.991 * parseValue(years) + 267.54) / parseValue(var__main_rad))).ToString(cul);
				var__main_r_sun = (parseValue(var__main_r_sun) + 0.000091 * Math.Sin((719.98 * parseValue(years) + 265.1) / parseValue(var__main_rad))).ToString(cul);
				var__main_r_sun = (parseValue(var__main_r_sun) + 0.00003 * Math.Sin(90 / parseValue(var__main_rad))).ToString(cul);
				var__main_r_sun = (parseValue(var__main_r_sun) + 0.000013 * Math.Sin((4452.67 * parseValue(years) + 27.8) / parseValue(var__main_rad))).ToString(cul);
				var__main_r_sun = (parseValue(var__main_r_sun) + 0.000007 * Math.Sin((450.4 * parseValue(years) + 254) / parseValue(var__main_rad))).ToString(cul);
				var__main_r_sun = (parseValue(var__main_r_sun) + 0.000007 * Math.Sin((329.6 * parseValue(years) + 156) / parseValue(var__main_rad))).ToString(cul);
				var__main_r_sun = (10 * new DDouble(parseValue(var__main_r_sun))).ToString(cul);
				var__main_x_sun = (parseValue(var__main_r_sun) * Math.Cos(parseValue(var__main_l_sun))).ToString(cul);
				var__main_y_sun = (parseValue(var__main_r_sun) * Math.Sin(parseValue(var__main_l_sun)) * Math.Cos(parseValue(var__main_ep))).ToString(cul);
				var__main_z_sun = (parseValue(var__main_r_sun) * Math.Sin(parseValue(var__main_l_sun)) * Math.Sin(parseValue(var__main_ep))).ToString(cul);
				// These globals are inputs that shared routines read for any body. For the sun,
				// phase and elongation are fixed at 0, and distance and longitude reuse the sun's
				// values.
				var__main_re = var__main_r_sun;
				var__main_r_p = var__main_r_sun;
				var__main_l_p = var__main_l_sun;
				var__main_ph = "0" ;
				var__main_el = "0" ;
				__main_ecliptic2equator(var__main_l_sun, var__main_b_sun);
				var__main_ras = var__main_raz;
				var__main_des = var__main_dez;
				__main_magnitudes("1");
				// var__main_sd shrinks as var__main_r_sun grows; for example, r = 1 gives 959.63 *
				// 2 = 1919.26.
				var__main_sd = (959.63 / parseValue(var__main_r_sun) * 2).ToString(cul);
				result = "";
				return result;
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_sunposition");
				return "";
			}
		
		}

		/// <summary>
		/// Asks for confirmation when closing. If the answer is No (DialogResult.No is 7), it sets
		/// cancelClose on the form and stops. Otherwise it closes whichever serial ports are open,
		/// saves settings, registers the path, and, when cPPC is "true", resets the backlight and
		/// collects memory.
		/// </summary>
		private string __main_exitprogram()
		{
			try {
				String result = "";
				result = ((int) System.Windows.Forms.MessageBox.Show("Sure to close PNSC?", " Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
				if (LCompareEqual(result, "7")) {
					__main_frmnexstar.cancelClose = true;
					return "";
				}
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// bool.ToString gives "True", so the text is lower-cased before comparing.
				if ( __main_serial1.PortOpen.ToString(cul).ToLower(cul)=="true" ) {
					__main_serial1.PortOpen = false;
				}
				if ( __main_serial2.PortOpen.ToString(cul).ToLower(cul)=="true" ) {
					__main_serial2.PortOpen = false;
				}
				// Settings are saved after both ports are closed. __main_saveinifile catches its
				// own errors, so the remaining shutdown steps still run.
				__main_saveinifile();
				__main_registerpath();
				if ( cPPC.ToLower(cul)=="true" ) {
					__main_hard.BackLightNormal();
					__main_hard.GCCollect();
				}
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				result = "";
				return result;
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_exitprogram");
				return "";
			}
		
		}

		/// <summary>
		/// Fills fixed lookup tables for display text. var__main_md gets indexes 1..12 (index 0 is
		/// left untouched). var__main_hem holds N and S in column 0 and E and W in column 1, with
		/// row 0 for N/E and row 1 for S/W. var__main_aln covers states 0 and 1, and
		/// var__main_track covers modes 0..3. The arrays must already be allocated at least this
		/// large, or the first out-of-range store throws and ShowError reports it.
		/// </summary>
		private string __main_fillnexstararrays()
		{
			try {
				((string[]) var__main_md)[1] = "NexStar GPS Series"; 
				((string[]) var__main_md)[2] = "unspecified";
				((string[]) var__main_md)[3] = "NexStar 5i/8i";
				((string[]) var__main_md)[4] = "NexStar i-Series SE"; 
				((string[]) var__main_md)[5] = "NexStar CGE"; 
				((string[]) var__main_md)[6] = "NexStar Advanced GT"; 
				((string[]) var__main_md)[7] = "NexStar SLT"; 
				((string[]) var__main_md)[8] = "unspecified"; 
				((string[]) var__main_md)[9] = "NexStar CPC"; 
				((string[]) var__main_md)[10] = "NexStar GT"; 
				((string[]) var__main_md)[11] = "NexStar 4/5 SE"; 
				((string[]) var__main_md)[12] = "NexStar 6/8 SE"; 
				((string[,]) var__main_hem)[0,0] = " N"; 
				((string[,]) var__main_hem)[1,0] = " S"; 
				((string[,]) var__main_hem)[0,1] = " E"; 
				((string[,]) var__main_hem)[1,1] = " W"; 
				((string[]) var__main_aln)[0] = "Not aligned"; 
				((string[]) var__main_aln)[1] = "Aligned"; 
				((string[]) var__main_track)[0] = "Tracking OFF"; 
				((string[]) var__main_track)[1] = "Tracking AltAz"; 
				((string[]) var__main_track)[2] = "Tracking EQ North"; 
				((string[]) var__main_track)[3] = "Tracking EQ South";
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_fillnexstararrays");
				return "";
			}
		
		}

		/// <summary>
		/// Resets var__main_flips to 0, the "normal view" row of the flip labels, and redraws the
		/// polar chart.
		/// </summary>
		private string __main_buttpoleqt_click()
		{
			try {
				var__main_flips = "0" ;
				__main_polarplot("1","1","1");
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_buttpoleqt_click");
				return "";
			}
		
		}
	}
}
