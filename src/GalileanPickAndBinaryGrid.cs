/*
 * Event handlers and helpers of the main form share its fields as numeric strings, which
 * ParseNumber turns back into doubles under the culture cul. A click on the moon view is tested
 * against the moon positions in var__main_xy and the planet centre var__main_x0/var__main_y0, and
 * the matching data is written to a label on a panel that is then shown. Several buttons set a
 * shared flag such as var__main_orient or var__main_orbit and then redraw through
 * __main_plotmoonorbits. Every handler catches its own exceptions, reports them through ShowError
 * and returns an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;

namespace Dbasic
{
	public partial class b4p 
	{
		/// <summary>
		/// Null or empty gives 0 instead of throwing; any other text must parse as a number under
		/// cul, or double.Parse throws and the calling handler's catch reports it.
		/// </summary>
		private static double ParseNumber(string value)
		{
			return string.IsNullOrEmpty(value) ? 0 : double.Parse(value, cul);
		}

		/// <summary>
		/// Tests a click against rows 1 to 4 of var__main_xy and then against the planet centre. A
		/// moon hit fills the panel and returns at once, so no later row is checked. The click is
		/// floored, so x = 100.7 matches a moon x strictly between 95 and 105.
		/// </summary>
		private string __main_frmgalilean_mousedown(string var__main_x, string var__main_y)
		{
			string var__main_k = "";
			string var__main_mr = "";
			string var__main_md = "";
			string var__main_nax = "";
			string var__main_npx = "";
			string var__main_dpx = "";
			try
			{
				var__main_md = "1";
				double __loopforlimit__ = 4;
				for (double var__main_x1 = ParseNumber(var__main_md); var__main_x1 <= __loopforlimit__; var__main_x1 += 1, var__main_md = var__main_x1.ToString(cul))
				{
					// The four nested tests form a box open on every side: column 1 of the row is
					// compared with x and column 2 with y, each within 5 of the floored click.
					if (Math.Floor(ParseNumber(var__main_x))-5 < ParseNumber(((string[,])var__main_xy)[(int)ParseNumber(var__main_md), 1]))
					{
						if (Math.Floor(ParseNumber(var__main_x))+5 > ParseNumber(((string[,])var__main_xy)[(int)ParseNumber(var__main_md), 1]))
						{
							if (Math.Floor(ParseNumber(var__main_y))-5 < ParseNumber(((string[,])var__main_xy)[(int)ParseNumber(var__main_md), 2]))
							{
								if (Math.Floor(ParseNumber(var__main_y))+5 > ParseNumber(((string[,])var__main_xy)[(int)ParseNumber(var__main_md), 2]))
								{
									__main_imggmdata.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist3[(int)ParseNumber(var__main_md)]);
									// "N2" lowercased starts with 'n', never 'd', so the int-cast
									// branch is never taken and the full double is formatted with
									// two decimals and group separators.
									if ("N2".ToLower(cul)[0] == 'd')
									{
										var__main_nax = ((int)(Math.Sin(1/ParseNumber(((string[])var__main_rd)[(int)ParseNumber(var__main_md)])*2) * ParseNumber(var__main_rad))).ToString("N2".ToLower(cul), cul);
									}
									else
									{
										var__main_nax = (Math.Sin(1/ParseNumber(((string[])var__main_rd)[(int)ParseNumber(var__main_md)])*2) * ParseNumber(var__main_rad)).ToString("N2".ToLower(cul), cul);
									}
									if ("N2".ToLower(cul)[0] == 'd')
									{
										var__main_dpx = ((int)(Math.Sin(ParseNumber(((string[,])var__main_mparam)[(int)ParseNumber(var__main_md), 2]) / ParseNumber(((string[])var__main_ji)[(int)ParseNumber(var__main_md)])) * ParseNumber(var__main_rad) * 60)).ToString("N2".ToLower(cul), cul);
									}
									else
									{
										// The size shown with a ' sign is the sine of column 2 of
										// var__main_mparam over var__main_ji for the row, scaled
										// by var__main_rad and by 60.
										var__main_dpx = (Math.Sin(ParseNumber(((string[,])var__main_mparam)[(int)ParseNumber(var__main_md), 2]) / ParseNumber(((string[])var__main_ji)[(int)ParseNumber(var__main_md)])) * ParseNumber(var__main_rad) * 60).ToString("N2".ToLower(cul), cul);
									}
									var__main_npx = var__main_dpx;
									var__main_mr = (" "+((string[,])var__main_mparam)[(int)ParseNumber(var__main_md), 0]+"\r\n");
									var__main_mr = (var__main_mr+" Diameter: "+((string[,])var__main_mparam)[(int)ParseNumber(var__main_md), 2]+" km\r\n");
									var__main_mr = (var__main_mr+" Period: "+((string[,])var__main_mparam)[(int)ParseNumber(var__main_md), 3]+" d\r\n");
									var__main_mr = (var__main_mr+" Moon size: "+var__main_npx+"'\r\n");
									var__main_mr = var__main_mr+" Jupiter size: "+var__main_nax+'°'.ToString(cul)+"\r\n";
									if ("N0".ToLower(cul)[0] == 'd')
									{
										var__main_mr = (var__main_mr+" Dist: "+((int)ParseNumber(((string[])var__main_ji)[(int)ParseNumber(var__main_md)])).ToString("N0".ToLower(cul), cul)+" km");
									}
									else
									{
										var__main_mr = (var__main_mr+" Dist: "+ParseNumber(((string[])var__main_ji)[(int)ParseNumber(var__main_md)]).ToString("N0".ToLower(cul), cul)+" km");
									}
									__main_labgmdata.Text = var__main_mr;
									__main_pangmdata.Visible = true;
									return "";
								}
							}
						}
					}

					// The planet gets a wider box, 10 each side of var__main_x0/var__main_y0, and
					// its text uses row 0 of var__main_mparam.
					if (Math.Floor(ParseNumber(var__main_x))-10 < ParseNumber(var__main_x0))
					{
						if (Math.Floor(ParseNumber(var__main_x))+10 > ParseNumber(var__main_x0))
						{
							if (Math.Floor(ParseNumber(var__main_y))-10 < ParseNumber(var__main_y0))
							{
								if (Math.Floor(ParseNumber(var__main_y))+10 > ParseNumber(var__main_y0))
								{
									__main_imggmdata.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist3[0]);
									// k indexes __main_imagelist4, and a negative rounded value is
									// wrapped by adding 35. For example, cm*rad = 25 gives 25/10-4
									// = -1.5, which Math.Round takes to the even -2, and then 33.
									var__main_k = Math.Round(ParseNumber(var__main_cm) * ParseNumber(var__main_rad)/10-4, 0).ToString(cul);
									if (ParseNumber(var__main_k) < 0)
									{
										var__main_k = (ParseNumber(var__main_k) + 35).ToString(cul);
									}
									__main_imggmdata.MyBitmap = this.Other.GetBitmapFromString(__main_imagelist4[(int)ParseNumber(var__main_k)]);
									var__main_mr = (" "+((string[,])var__main_mparam)[0, 0]+"\r\n");
									var__main_mr = (var__main_mr+" Diam: "+((string[,])var__main_mparam)[0, 2]+" km\r\n");
									var__main_mr = var__main_mr+" Size: "+(("N2".ToLower(cul)[0] != 'd') ? ParseNumber(var__main_sd).ToString("N2".ToLower(cul), cul) : ((int)ParseNumber(var__main_sd)).ToString("N2".ToLower(cul), cul))+'"'.ToString(cul)+"\r\n";
									var__main_mr = (var__main_mr+" Dist: "+(("N5".ToLower(cul)[0] != 'd') ? ParseNumber(var__main_re).ToString("N5".ToLower(cul), cul) : ((int)ParseNumber(var__main_re)).ToString("N5".ToLower(cul), cul))+" AU\r\n");
									// var__main_mv holds whatever __main_magnitudes last stored
									// there.
									var__main_mr = (var__main_mr+" Magnitude: "+(("N2".ToLower(cul)[0] != 'd') ? ParseNumber(var__main_mv).ToString("N2".ToLower(cul), cul) : ((int)ParseNumber(var__main_mv)).ToString("N2".ToLower(cul), cul))+"\r\n");
									var__main_mr = var__main_mr+" Light time: "+__main_degreetime((ParseNumber(var__main_re)/173.14463348442*ParseNumber(var__main_pi2)).ToString(cul));
									__main_labgmdata.Text = var__main_mr;
									__main_pangmdata.Visible = true;
								}
							}
						}
					}
				}
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_frmgalilean_mousedown"); return "";}
		}

		/// <summary>
		/// Moves the label under this button, sets var__main_orient to "4" and redraws around the
		/// current planet centre.
		/// </summary>
		private string __main_buttgmcas_click()
		{
			try
			{
				__main_laboptic.Left = __main_buttgmcas.Left;
				var__main_orient = "4";
				__main_plotmoonorbits(var__main_x0, var__main_y0);
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_buttgmcas_click"); return "";}
		}

		/// <summary>
		/// Rotates a point by ry, then rx, then rz. The result is left in the shared fields
		/// var__main_xg and var__main_yg, and the return value is empty. Note the parameter order
		/// x, z, y. With all angles 0 the steps give mx = x, my = z, then y from the rx step, so xg
		/// = x and yg = y.
		/// </summary>
		private string __main_rotatepoint(string var__main_x, string var__main_z, string var__main_y, string var__main_rx, string var__main_ry, string var__main_rz)
		{
			string var__main_mz = "";
			string var__main_my = "";
			string var__main_mx = "";
			string var__main_mmy = "";
			string var__main_x_rr1String;
			try
			{
				var__main_mx = (ParseNumber(var__main_x)*Math.Cos(ParseNumber(var__main_ry))+ParseNumber(var__main_z)*Math.Sin(ParseNumber(var__main_ry))).ToString(cul);
				var__main_mmy = var__main_y;
				var__main_my = (0-ParseNumber(var__main_x)*Math.Sin(ParseNumber(var__main_ry))+ParseNumber(var__main_z)*Math.Cos(ParseNumber(var__main_ry))).ToString(cul);
				var__main_mz = var__main_mx;
				// Only one component of the rx rotation of (original y, my) is kept, and mx is
				// carried on unchanged as mz into the rz step.
				var__main_x_rr1String = (ParseNumber(var__main_mmy)*Math.Cos(ParseNumber(var__main_rx))-ParseNumber(var__main_my)*Math.Sin(ParseNumber(var__main_rx))).ToString(cul);
				var__main_xg = (ParseNumber(var__main_mz)*Math.Cos(ParseNumber(var__main_rz))-ParseNumber(var__main_x_rr1String)*Math.Sin(ParseNumber(var__main_rz))).ToString(cul);
				var__main_yg = (ParseNumber(var__main_mz)*Math.Sin(ParseNumber(var__main_rz))+ParseNumber(var__main_x_rr1String)*Math.Cos(ParseNumber(var__main_rz))).ToString(cul);
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_rotatepoint"); return "";}
		}

		/// <summary>
		/// Splits decimal hours into "HHhMMm". "D2" lowercased starts with 'd', so both parts are
		/// cast to int: 2.5 gives 02h30m, and 2.999 gives 59.94 minutes, truncated to 59. A
		/// negative input floors down, so -0.5 gives -01h30m.
		/// </summary>
		private string __main_hours2hhmm(string var__main_x)
		{
			string var__main_m = "";
			string var__main_mmm = "";
			try
			{
				var__main_m = Math.Floor(ParseNumber(var__main_x)).ToString(cul);
				var__main_mmm = ((ParseNumber(var__main_x)-ParseNumber(var__main_m))*60).ToString(cul);
				return ((("D2".ToLower(cul)[0] != 'd') ? ParseNumber(var__main_m).ToString("D2".ToLower(cul), cul) : ((int)ParseNumber(var__main_m)).ToString("D2".ToLower(cul), cul))+"h"+(("D2".ToLower(cul)[0] != 'd') ? ParseNumber(var__main_mmm).ToString("D2".ToLower(cul), cul) : ((int)ParseNumber(var__main_mmm)).ToString("D2".ToLower(cul), cul))+"m");
			}
			catch (Exception ex) {ShowError(ex, "__main_hours2hhmm"); return "";}
		}

		/// <summary>
		/// The fifth argument is the slot where __main_imgbuttdown_buttondown passes
		/// __main_numratev.Value; here it is 0. The tracking mode is then resent from the combo box
		/// index as one character, and fresh coordinates are requested.
		/// </summary>
		private string __main_imgbuttright_buttonup()
		{
			try
			{
				__main_sendcommandp("80", "2", "16", "36", "0", "0", "0", "0", "", "", "8", "0");
				__main_sendcommand("T"+((char)__main_cmbtrackmode.SelectedIndex).ToString(cul), "0");
				__main_getneweqtcoordinates();
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_imgbuttright_buttonup"); return "";}
		}

		/// <summary>
		/// Angle between two points whose coordinates are in radians, found with the spherical law
		/// of cosines. The cosine is clamped before Math.Acos: 1 or more returns 0 and -1 or less
		/// returns 180, so rounding just outside [-1, 1] cannot give NaN. Inside that range the
		/// result is scaled by var__main_rad.
		/// </summary>
		private string __main_angdist(string var__main_gl0, string var__main_gb0, string var__main_gl1, string var__main_gb1)
		{
			string resultString;
			try
			{
				resultString = (Math.Sin(ParseNumber(var__main_gb0))*Math.Sin(ParseNumber(var__main_gb1))+Math.Cos(ParseNumber(var__main_gb0))*Math.Cos(ParseNumber(var__main_gb1))*Math.Cos(ParseNumber(var__main_gl1)-ParseNumber(var__main_gl0))).ToString(cul);
                if (ParseNumber(resultString) < 1)
                {
                    if (ParseNumber(resultString) > -1)
                    {
                        resultString = (Math.Acos(ParseNumber(resultString))*ParseNumber(var__main_rad)).ToString(cul);
                    }
                    else
                    {
                        resultString = (180).ToString(cul);
                    }
                }
                else
                {
                    resultString = (0).ToString(cul);
                }
				return resultString;
			}
			catch (Exception ex) {ShowError(ex, "__main_angdist"); return "";}
		}

		/// <summary>
		/// Returns "false" after an error dialog when var__main_m_ver is numerically below v, and
		/// "true" otherwise. If either string fails to parse, it returns "".
		/// </summary>
		private string __main_versioncheck(string var__main_v)
		{
			try
			{
				if (ParseNumber(var__main_m_ver) < ParseNumber(var__main_v))
				{
					((int)MessageBox.Show("Not supported by HC Ver "+var__main_m_ver+". This function requires HC Ver "+var__main_v+" or later.", " Version Check", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1)).ToString(cul);
					return "false";
				}
				return "true";
			}
			catch (Exception ex) {ShowError(ex, "__main_versioncheck"); return "";}
		}

		private string __main_buttspiral_click()
		{
			try
			{
				// Returns unless __main_scopeconnected() gives "true" in any letter case; the
				// negated comparison is turned into "True"/"False" text and compared again.
				if ((!(__main_scopeconnected().ToLower(cul)=="True".ToLower(cul))).ToString(cul).ToLower(cul)=="True".ToLower(cul))
				{
					return "";
				}
				// __main_buttspiralstop_click clears this flag, re-enables the menu and hides the
				// stop button shown here.
				var__main_slewspiral = "1";
				__main_sendcommand("T"+(char)0, "1");
				__main_buttspiralstop.Visible = true;
				__main_mnumenu.Enabled = false;
				// DoEvents lets the form paint the stop button and the disabled menu before
				// __main_spiral runs on this thread.
				Application.DoEvents();
				__main_spiral();
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_buttspiral_click"); return "";}
		}

		private string __main_timerreg_tick()
		{
			try
			{
				// The timer is off while the modal box is open, so no further tick can open a
				// second box on top of it. bool.Parse accepts the lowercase text.
				__main_timerreg.Enabled = bool.Parse("False".ToLower(cul));
				((int)MessageBox.Show("Please register PNSC.\r\nhttp://www.pocket-astro.example/pocket/pnsc.html", " Unregistered Software", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1)).ToString(cul);
				__main_timerreg.Enabled = bool.Parse("True".ToLower(cul));
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_timerreg_tick"); return "";}
		}

		private string __main_buttgoto_click()
		{
			try
			{
				__main_frmobjects.show();
				// var__main_firstshow is "0" only until the first call, so group index 7 is set
				// just once and later visits leave the selection as it is.
				if (LCompareEqual(var__main_firstshow, "0"))
				{
					__main_cmbobjgroup.SelectedIndex = 7;
				}
				__main_tblobj.ColumnHeadersVisible = false;
				var__main_firstshow = "1";
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_buttgoto_click"); return "";}
		}

		private string __main_cmbtestbox_selectionchanged(string var__main_index, string var__main_value)
		{
			try
			{
				// The combo box index picks the text from var__main_test. An index of -1 throws
				// and is reported through ShowError.
				__main_labtestcmd.Text = ((string[])var__main_test)[__main_cmbtestbox.SelectedIndex];
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_cmbtestbox_selectionchanged"); return "";}
		}

		/// <summary>
		/// Draws a chart for the object table's current row. It paints the grid image, a 77-pixel
		/// line from (120, 140) at the position angle from column 16, circles at both ends, and the
		/// name, angle, separation (column 17) and period (column 9). Columns are positions in the
		/// first table style, and GetCell reads by their mapping names.
		/// </summary>
		private string __main_mnubingrid_click()
		{
			try
			{
				__main_frmbinary.drawImage(__main_frmbinary.graphics, this.Other.GetBitmapFromString("images\\grid.gif"), 0, 0, 240, 270);
				string var__main_posangle = "";
				string var__main_separation = "";
				string var__main_endx = "";
				string var__main_endy = "";
				string var__main_period = "";
				string var__main_sy = "";
				string var__main_sx = "";
				var__main_posangle = (string)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[16].MappingName, __main_tblobj.CurrentCell.RowNumber, true);
				var__main_separation = (string)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[17].MappingName, __main_tblobj.CurrentCell.RowNumber, true);
				var__main_period = (string)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, __main_tblobj.CurrentCell.RowNumber, true);
				__main_frmbinary.show();
				var__main_sx = "120";
				var__main_sy = "140";
				// Sine drives x and cosine drives y, and screen y grows downward, so an angle of 0
				// puts the end at (120, 217), straight below the centre.
				var__main_endx = (ParseNumber(var__main_sx) + (Math.Sin(ParseNumber(var__main_posangle)/ParseNumber(var__main_rad))*77)).ToString(cul);
				var__main_endy = (ParseNumber(var__main_sy) + (Math.Cos(ParseNumber(var__main_posangle)/ParseNumber(var__main_rad))*77)).ToString(cul);
				__main_frmbinary.line(__main_frmbinary.graphics, (int)ParseNumber(var__main_sx),(int)ParseNumber(var__main_sy),(int)ParseNumber(var__main_endx),(int)ParseNumber(var__main_endy), Color.FromArgb(-3750970), false, false);
				__main_frmbinary.circle(__main_frmbinary.graphics, (int)ParseNumber(var__main_sx),(int)ParseNumber(var__main_sy), 6, Color.FromArgb(-256), true);
				__main_frmbinary.circle(__main_frmbinary.graphics, (int)ParseNumber(var__main_endx),(int)ParseNumber(var__main_endy), 4, Color.FromArgb(-1), true);
				__main_frmbinary.drawString(__main_frmbinary.graphics, (string)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[2].MappingName, __main_tblobj.CurrentCell.RowNumber, true), 9, 5,5,400,400,Color.FromArgb(-1));
				__main_frmbinary.drawString(__main_frmbinary.graphics, "Pos: "+var__main_posangle+'°'.ToString(cul), 9, 165,5,400,400,Color.FromArgb(-1));
				__main_frmbinary.drawString(__main_frmbinary.graphics, "Sep: "+var__main_separation+'"'.ToString(cul), 9, 165,18,400,400,Color.FromArgb(-1));
				__main_frmbinary.drawString(__main_frmbinary.graphics, "Period: "+var__main_period+" years", 9, 5,250,400,400,Color.FromArgb(-1));
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_mnubingrid_click"); return "";}
		}

		private string __main_showabout(string var__main_x)
		{
			try
			{
				__main_frmabout.drawImage(__main_frmabout.graphics, this.Other.GetBitmapFromString("pnsc5.gif"), 20, 20, 52, 52);
				__main_lababout.Text = var__main_x;
				__main_frmabout.show();
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_showabout"); return "";}
		}

		private string __main_buttgmorbit_click()
		{
			try
			{
				// Five of the view's buttons are locked before the redraw with var__main_orbit set
				// to "true".
				__main_buttgmbin.Enabled = false;
				__main_buttgmref.Enabled = false;
				__main_buttgmcas.Enabled = false;
				__main_buttgmnew.Enabled = false;
				__main_buttgmtilt.Enabled = false;
				var__main_orbit = "true";
				__main_plotmoonorbits(var__main_x0, var__main_y0);
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_buttgmorbit_click"); return "";}
		}

		private string __main_ni_click()
		{
			try
			{
				__main_notifier.Visible = false;
				__main_frmnexstar.show();
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_ni_click"); return "";}
		}

		private string __main_timer1_tick()
		{
			try
			{
				// Reads the port only when bytes are waiting, so an idle tick does nothing.
				if (__main_serial1.InBufferCount > 0)
				{
					__main_gps.GPSStream(__main_serial1.InputString());
				}
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_timer1_tick"); return "";}
		}

		private string __main_frmlocation_show()
		{
			try
			{
				__main_showlocation();
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_frmlocation_show"); return "";}
		}

		private string __main_buttgmnow_click()
		{
			try
			{
				// The time is stored first, then __main_galilean runs, then the plot is redrawn.
				var__main_lnow = DateTime.Now.Ticks.ToString(cul);
				__main_galilean();
				__main_plotmoonorbits(var__main_x0, var__main_y0);
				return "";
			}
			catch (Exception ex) {ShowError(ex, "__main_buttgmnow_click"); return "";}
		}
	}
}
