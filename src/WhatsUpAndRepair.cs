/*
 * Event handlers and helpers of the b4p form for scope control and sky display: a serial-port
 * reset, a status dialog, polar-plot labels, a horizon-to-equatorial conversion, handset and
 * site-table buttons, preset slews and a list of bodies above the horizon. As elsewhere in the
 * class, they exchange data through shared string fields parsed with cul, with an empty string
 * counting as zero. They rely on call order: a position routine fills var__main_raz and
 * var__main_dez, __main_azimuth follows, and var__main_ho is read before the next routine
 * overwrites them. Each handler stores its result in functionReturnValue, returns an empty string
 * and reports exceptions through ShowError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic
{
    public partial class b4p
    {
        /// <summary>
        /// Closes and reopens an open scope port after a wait, keeping the handset form disabled in
        /// between; with the port closed it only shows a message.
        /// </summary>
        private string __main_mnurepair_click()
        {
            string functionReturnValue = null;
            try
            {
                if (__main_serial2.PortOpen.ToString(cul).ToLower(cul) == "true")
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    __main_displayhc("Under repair...");
                    // Pending input is read into var__main_dum and left unused, both before
                    // closing and again after reopening.
                    var__main_dum = __main_serial2.InputString();
                    __main_serial2.PortOpen = false;
                    __main_frmnexstar.Enabled = false;
                    // The handset form stays disabled for the whole __main_delay call with "5000",
                    // so no command can go to the closed port.
                    __main_delay("5000");
                    __main_serial2.PortOpen = true;
                    var__main_dum = __main_serial2.InputString();
                    __main_frmnexstar.Enabled = true;
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    __main_displayhc("Repair completed.\r\nTry again.");
                }
                else
                {
                    MessageBox.Show("Scope port is closed.", " Scope Control", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1).ToString(cul);
                }
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnurepair_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Builds the status text with __main_getstatus and shows it in the about box.
        /// </summary>
        private string __main_mnusystest_click()
        {
            string functionReturnValue = null;
            try
            {
                __main_showabout(__main_getstatus());
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnusystest_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Aligns the optics label under this button, sets var__main_orient to "1" and redraws the
        /// moon orbits around var__main_x0 and var__main_y0.
        /// </summary>
        private string __main_buttgmbin_click()
        {
            string functionReturnValue = null;
            try
            {
                __main_laboptic.Left = __main_buttgmbin.Left;
                var__main_orient = "1";
                __main_plotmoonorbits(var__main_x0, var__main_y0);
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_buttgmbin_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Redraws the polar plot labels: for each row of the polar table, it draws that row's
        /// column 5 text and a rounded figure from column 2 at pixel positions taken from
        /// var__main_xy.
        /// </summary>
        private string __main_showpolarlabels()
        {
            string functionReturnValue = null;
            string var_r_1 = "";
            string var_y1 = "";
            string var_x1 = "";
            string var_d1 = "";
            string var_x2 = "";
            string var_y2 = "";
            string var_z1 = "";
            double var_i;
            double var_i_limit;
            try
            {
                __main_frmpolar.line(__main_frmpolar.foreGraphics, 0, 0, 240, 270, Color.FromArgb(-16777216), true, true);
                var_z1 = "0";
                // With an empty table the limit is -1 and the loop body never runs.
                var_i_limit = __main_tblpol.dataTable.DefaultView.Count - 1;
                var_i = double.Parse(var_z1, cul);
                for (; var_i <= var_i_limit; var_i += 1)
                {
                    var_y1 = (string)__main_tblpol.GetCell(__main_tblpol.TableStyles[0].GridColumnStyles[5].MappingName, (int)(var_z1 == "" ? 0 : double.Parse(var_z1, cul)), true);
                    var_d1 = (string)__main_tblpol.GetCell(__main_tblpol.TableStyles[0].GridColumnStyles[2].MappingName, (int)(var_z1 == "" ? 0 : double.Parse(var_z1, cul)), true);
                    // var__main_xy is read as string[,], with [row,0] as x and [row,1] as y; a
                    // null or empty entry counts as 0, and the text is drawn 20 pixels left of and
                    // 12 above that point.
                    __main_frmpolar.drawString(__main_frmpolar.foreGraphics, var_y1, 7, (int)(((var_x2 = ((string[,])var__main_xy)[(int)(var_z1 == "" ? 0 : double.Parse(var_z1, cul)), 0]) == null ? 0 : double.Parse(var_x2 == "" ? "0" : var_x2, cul)) - 20), (int)(((var_y2 = ((string[,])var__main_xy)[(int)(var_z1 == "" ? 0 : double.Parse(var_z1, cul)), 1]) == null ? 0 : double.Parse(var_y2 == "" ? "0" : var_y2, cul)) - 12), 400, 400, Color.FromArgb(-8093052));
                    // Column 2 times 100/10 is rounded to a whole number and drawn just below the
                    // point; "2.34" shows as 23, and Math.Round rounds halves to even, so "2.25"
                    // shows as 22.
                    __main_frmpolar.drawString(__main_frmpolar.foreGraphics, (Math.Round((var_d1 == "" ? 0 : double.Parse(var_d1, cul)) * 100 / 10, 0)).ToString(cul), 7, (int)(((var_x1 = ((string[,])var__main_xy)[(int)(var_z1 == "" ? 0 : double.Parse(var_z1, cul)), 0]) == null ? 0 : double.Parse(var_x1 == "" ? "0" : var_x1, cul)) - 5), (int)(((var_r_1 = ((string[,])var__main_xy)[(int)(var_z1 == "" ? 0 : double.Parse(var_z1, cul)), 1]) == null ? 0 : double.Parse(var_r_1 == "" ? "0" : var_r_1, cul)) + 2), 400, 400, Color.FromArgb(-8093052));
                    // var_z1 carries the same row index as var_i, in text, for the next pass.
                    var_z1 = (var_i + 1).ToString(cul);
                }
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_showpolarlabels");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Turns an azimuth var_a and altitude var_h, both in radians, plus var_st and the site
        /// value var__main_gb into var__main_eraz and var__main_edez; the results are left in those
        /// fields and the return value is always empty.
        /// </summary>
        private string __main_azimuth2equatorial(string var_a, string var_h, string var_st)
        {
            string functionReturnValue = null;
            string var_raz1 = "";
            string var_xz = "";
            string var_yz = "";
            try
            {
                // These three lines form a direction vector from the two angles rotated by
                // var__main_gb; var_raz1 and var_yz give the hour-angle direction, and var_xz the
                // component used for the declination.
                var_raz1 = (-Math.Cos(var_h == "" ? 0 : double.Parse(var_h, cul)) * Math.Sin(var_a == "" ? 0 : double.Parse(var_a, cul))).ToString(cul);
                var_yz = (Math.Sin(var_h == "" ? 0 : double.Parse(var_h, cul)) * Math.Cos(var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul)) - Math.Cos(var_h == "" ? 0 : double.Parse(var_h, cul)) * Math.Cos(var_a == "" ? 0 : double.Parse(var_a, cul)) * Math.Sin(var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))).ToString(cul);
                var_xz = (Math.Sin(var_h == "" ? 0 : double.Parse(var_h, cul)) * Math.Sin(var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul)) + Math.Cos(var_h == "" ? 0 : double.Parse(var_h, cul)) * Math.Cos(var_a == "" ? 0 : double.Parse(var_a, cul)) * Math.Cos(var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))).ToString(cul);
                // var__main_eraz is var_st minus the angle __main_atnq returns for the two
                // horizontal components, passed through __main_pai.
                var__main_eraz = __main_pai(((var_st == "" ? 0 : double.Parse(var_st, cul)) - double.Parse(__main_atnq(var_raz1, var_yz), cul)).ToString(cul));
                // When var_raz1 and var_yz are both zero, the division gives plus or minus
                // infinity and Math.Atan returns plus or minus π/2 instead of throwing.
                var__main_edez = (Math.Atan((var_xz == "" ? 0 : double.Parse(var_xz, cul)) / Math.Sqrt((var_raz1 == "" ? 0 : double.Parse(var_raz1, cul)) * (var_raz1 == "" ? 0 : double.Parse(var_raz1, cul)) + (var_yz == "" ? 0 : double.Parse(var_yz, cul)) * (var_yz == "" ? 0 : double.Parse(var_yz, cul))))).ToString(cul);
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_azimuth2equatorial");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Toggles the test panel by turning its visibility into "true" or "false" text, negating
        /// it and parsing it back.
        /// </summary>
        private string __main_imgbuttsetup_click()
        {
            string functionReturnValue = null;
            try
            {
                __main_pantest.Visible = bool.Parse((!(__main_pantest.Visible.ToString(cul).ToLower(cul).ToLower(cul) == "true")).ToString(cul).ToLower(cul).ToLower(cul));
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_imgbuttsetup_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Resets var__main_flips to "0" before redrawing the polar plot with the arguments "2",
        /// "1", "1".
        /// </summary>
        private string __main_buttpolhor_click()
        {
            string functionReturnValue = null;
            try
            {
                var__main_flips = "0";
                __main_polarplot("2", "1", "1");
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_buttpolhor_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Refreshes var__main_sl through __main_juliandate first and then shows it on the handset
        /// as time text.
        /// </summary>
        private string __main_buttreadsid_click()
        {
            string functionReturnValue = null;
            try
            {
                __main_juliandate();
                __main_displayhc(__main_radian2time(var__main_sl));
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_buttreadsid_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// On button release it sends the fixed packet through __main_sendcommandp and then "T"
        /// plus the char whose code equals the tracking-mode index; index 2 sends char code 2, not
        /// the digit '2'. Fresh coordinates are then read back.
        /// </summary>
        private string __main_imgbuttleft_buttonup()
        {
            string functionReturnValue = null;
            try
            {
                __main_sendcommandp("80", "2", "16", "37", "0", "0", "0", "0", "", "", "8", "0");
                __main_sendcommand("T" + ((char)__main_cmbtrackmode.SelectedIndex).ToString(cul), "0");
                __main_getneweqtcoordinates();
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_imgbuttleft_buttonup");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        private string __main_locbuttnext_click()
        {
            string functionReturnValue = null;
            try
            {
                if (__main_gpson().ToLower(cul) == "true")
                {
                    functionReturnValue = "";
                    return functionReturnValue;
                }
                // Steps forward with wrap-around: with five rows, row 4 gives (4+1)%5 = 0.
                var__main_currow = (((var__main_currow == "" ? 0 : double.Parse(var__main_currow, cul)) + 1) % __main_tblloc.dataTable.DefaultView.Count).ToString(cul);
                __main_showlocation();
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_locbuttnext_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Asks for confirmation, then slews to azimuth 180 and elevation 45 and records that
        /// target name.
        /// </summary>
        private string __main_mnuslewsouth_click()
        {
            string functionReturnValue = null;
            string var_ret = "";
            try
            {
                var_ret = ((int)MessageBox.Show("Slews the scope to South 45" + '°'.ToString(cul) + " elevation.", " Scope Control", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
                // 7 is DialogResult.No, so declining returns without a slew.
                if (LCompareEqual(var_ret, "7"))
                {
                    functionReturnValue = "";
                    return functionReturnValue;
                }
                var__main_lastobject = "South 45" + '°'.ToString(cul);
                __main_slewtotarget("180", "45", "2");
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnuslewsouth_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Lists, in a message box, the Sun, Moon and planets whose var__main_ho is above zero,
        /// each with that value shown in degrees to one decimal, followed by sunrise and sunset
        /// times.
        /// </summary>
        private string __main_mnuwhatsup_click()
        {
            string functionReturnValue = null;
            string var_strsup = "";
            string var_strrt = "";
            string var_strst = "";
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                __main_juliandate();
                __main_sunposition();
                __main_azimuth(var__main_raz, var__main_dez);
                // The two rise/set calls differ only in the sign of 0.83334 times var__main_r_sun;
                // the first result is read from var__main_lst and the second from var__main_lrt,
                // and both are copied before later routines can change those fields.
                __main_riseset(var__main_raz, var__main_dez, (0.83334 * (var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul))).ToString(cul), "50");
                var_strst = var__main_lst;
                __main_riseset(var__main_raz, var__main_dez, (0 - 0.83334 * (var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul))).ToString(cul), "50");
                var_strrt = var__main_lrt;
                // var__main_ho times var__main_rad gives degrees; with var__main_rad at 57.3, a
                // value of 0.4 prints as 22.9°.
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Sun: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                // Every body repeats the same pattern: its position routine sets var__main_raz and
                // var__main_dez, and __main_azimuth must run right after it, before var__main_ho
                // is tested.
                __main_moonposition();
                __main_azimuth(var__main_raz, var__main_dez);
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Moon: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                __main_mercuryposition();
                __main_azimuth(var__main_raz, var__main_dez);
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Mercury: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                __main_venusposition();
                __main_azimuth(var__main_raz, var__main_dez);
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Venus: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                __main_marsposition();
                __main_azimuth(var__main_raz, var__main_dez);
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Mars: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                __main_jupiterposition();
                __main_azimuth(var__main_raz, var__main_dez);
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Jupiter: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                __main_saturnposition();
                __main_azimuth(var__main_raz, var__main_dez);
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Saturn: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                __main_uranusposition();
                __main_azimuth(var__main_raz, var__main_dez);
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Uranus: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                __main_neptuneposition();
                __main_azimuth(var__main_raz, var__main_dez);
                if ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) > 0)
                {
                    var_strsup = var_strsup + "Neptune: " + (Math.Round((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)), 1)).ToString(cul) + '°'.ToString(cul) + "\r\n";
                }
                // The rise and set times saved earlier are formatted with __main_hours2hhmm only
                // now, after all bodies have been listed.
                var_strsup = var_strsup + "\r\nSunrise: " + __main_hours2hhmm(var_strrt) + "\r\nSunset: " + __main_hours2hhmm(var_strst);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                MessageBox.Show(var_strsup, " What's up in the Sky?", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1).ToString(cul);
                functionReturnValue = "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnuwhatsup_click");
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
    }
}
