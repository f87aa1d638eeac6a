/*
 * Part of the b4p class with menu and button handlers: opening the polar chart, exporting stored
 * locations, the about text, angle formatting, raw byte commands to the scope port, gathering
 * asteroid input, a registry check, and a test-command runner. The degree and hour formatters turn
 * numeric strings into fixed text. __main_sendcommandp builds a byte packet, writes it to
 * __main_serial2, then reads or drains the reply. The test and geo-read handlers check
 * __main_scopeconnected and __main_versioncheck before calling the shared send routines. Numbers
 * travel as culture-formatted strings, and errors go to ShowError with an empty return.
 */
namespace Dbasic
{
    using System;
    using System.IO;
    using Serial;
    using Registry;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using Dbasic.EnhancedControls;

    public partial class b4p
    {
        /// <summary>
        /// Prepares and shows the polar chart form. It loads polar.csv into __main_tblpol, sets the
        /// fore-layer colour, and fills var__main_flipstext before the first draw. Rows 0..3 of
        /// that table are the four view modes. Column 0 is the mode label, columns 1..4 are the
        /// hour labels for the four sides, and columns 5..8 are the compass letters. For example,
        /// row 2 swaps 6 and 18 and swaps E and W compared with row 0.
        /// </summary>
        private string __main_mnupolar_click()
        {
            Color var_black;
            try
            {
                __main_tblpol.LoadCSV("objects\\polar.csv", ',', false, true);
                var_black = Color.FromArgb(-16777216);
                // The same colour is used as the transparency colour and as the fore-layer brush.
                transColor = var_black;
                foreBrush.Color = var_black;
                __main_frmpolar.ForeLayer = true;
                var__main_flips = "0";
                var__main_pollabel = "false";
                ((string[,])var__main_flipstext)[0, 0] = "normal view";
                ((string[,])var__main_flipstext)[1, 0] = "U/D flip";
                ((string[,])var__main_flipstext)[2, 0] = "L/R flip";
                ((string[,])var__main_flipstext)[3, 0] = "180" + '°'.ToString(cul) + " rotated";
                ((string[,])var__main_flipstext)[0, 1] = "24H";
                ((string[,])var__main_flipstext)[0, 2] = "12H";
                ((string[,])var__main_flipstext)[0, 3] = "18";
                ((string[,])var__main_flipstext)[0, 4] = "6";
                ((string[,])var__main_flipstext)[1, 1] = "12H";
                ((string[,])var__main_flipstext)[1, 2] = "24H";
                ((string[,])var__main_flipstext)[1, 3] = "18";
                ((string[,])var__main_flipstext)[1, 4] = "6";
                ((string[,])var__main_flipstext)[2, 1] = "24H";
                ((string[,])var__main_flipstext)[2, 2] = "12H";
                ((string[,])var__main_flipstext)[2, 3] = "6";
                ((string[,])var__main_flipstext)[2, 4] = "18";
                ((string[,])var__main_flipstext)[3, 1] = "12H";
                ((string[,])var__main_flipstext)[3, 2] = "24H";
                ((string[,])var__main_flipstext)[3, 3] = "6";
                ((string[,])var__main_flipstext)[3, 4] = "18";
                ((string[,])var__main_flipstext)[0, 5] = "S";
                ((string[,])var__main_flipstext)[0, 6] = "N";
                ((string[,])var__main_flipstext)[0, 7] = "W";
                ((string[,])var__main_flipstext)[0, 8] = "E";
                ((string[,])var__main_flipstext)[1, 5] = "N";
                ((string[,])var__main_flipstext)[1, 6] = "S";
                ((string[,])var__main_flipstext)[1, 7] = "W";
                ((string[,])var__main_flipstext)[1, 8] = "E";
                ((string[,])var__main_flipstext)[2, 5] = "S";
                ((string[,])var__main_flipstext)[2, 6] = "N";
                ((string[,])var__main_flipstext)[2, 7] = "E";
                ((string[,])var__main_flipstext)[2, 8] = "W";
                ((string[,])var__main_flipstext)[3, 5] = "N";
                ((string[,])var__main_flipstext)[3, 6] = "S";
                ((string[,])var__main_flipstext)[3, 7] = "E";
                ((string[,])var__main_flipstext)[3, 8] = "W";
                // Places the chart image with its left edge at -242, partly off the left side.
                __main_imgpolchart.Left = -242;
                __main_imgpolchart.MyBitmap = this.Other.GetBitmapFromString("pol1.gif");
                // Draws through the same handler as the button, which sets var__main_flips to 0
                // again, and then shows the form.
                __main_buttpoleqt_click();
                __main_frmpolar.show();
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnupolar_click");
            }
            return "";
        }

        /// <summary>
        /// Writes one KML file per row of __main_tblloc's default view through __main_createkml,
        /// passing the Column1 name and signed decimal latitude and longitude. Degrees, minutes and
        /// seconds are summed; for example, 48, 30, 36 gives 48 + 0.5 + 0.01 = 48.51. A value of
        /// "1" in Column5 (or Column9 for longitude) negates the result to -48.51. An empty view
        /// gives var_max = -1, so the loop is skipped and the message still appears.
        /// </summary>
        private string __main_locbuttkml_click()
        {
            string var_lat;
            string var_longd;
            string var_idd;
            double var_max;
            double var_x;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var_idd = "0";
                var_max = __main_tblloc.dataTable.DefaultView.Count - 1;
                var_x = double.Parse(var_idd, cul);
                // var_x and var_idd hold the same row index, once as a number and once as the
                // string passed to GetCell.
                while (var_x <= var_max)
                {
                    // GetCell with false returns the cell as a double. Column2 through Column4 are
                    // combined as degrees + minutes/60 + seconds/3600.
                    var_lat = (((double)__main_tblloc.GetCell("Column2", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), false) + ((double)__main_tblloc.GetCell("Column3", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), false) / 60) + ((double)__main_tblloc.GetCell("Column4", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), false) / 3600)).ToString(cul));
                    if ((string)__main_tblloc.GetCell("Column5", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), true) == "1")
                    {
                        var_lat = ((0 - (double.Parse(var_lat, cul))).ToString(cul));
                    }
                    var_longd = (((double)__main_tblloc.GetCell("Column6", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), false) + ((double)__main_tblloc.GetCell("Column7", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), false) / 60) + ((double)__main_tblloc.GetCell("Column8", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), false) / 3600)).ToString(cul));
                    if ((string)__main_tblloc.GetCell("Column9", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), true) == "1")
                    {
                        var_longd = ((0 - (double.Parse(var_longd, cul))).ToString(cul));
                    }
                    // Column1 is read as text and passed as the name, followed by the two signed
                    // values.
                    __main_createkml((string)__main_tblloc.GetCell("Column1", (int)(double)(var_idd == "" ? 0d : double.Parse(var_idd, cul)), true), var_lat, var_longd);
                    var_x = double.Parse((var_x + 1).ToString(), cul);
                    var_idd = (var_x).ToString(cul);
                }
                Cursor.Current = Cursors.Default;
                (((int)(MessageBox.Show("Locations saved as KML files for Google Earth.", " Google File", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1))).ToString(cul)).ToString();
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_locbuttkml_click");
            }
            return "";
        }

        /// <summary>
        /// Builds the multi-line about text. The first line depends on cPPC; release, warning and
        /// contact lines follow, ending with the runtime version from __main_hard.NetVersion. The
        /// text is shown through __main_showabout.
        /// </summary>
        private string __main_mnuabout_click()
        {
            string var_x;
            try
            {
                var_x = "";
                if ((string.Compare(cPPC.ToLower(cul), "TRUE".ToLower(cul)) == 0))
                {
                    var_x = "PNSC for the Pocket PC\r\n";
                }
                else
                {
                    var_x = "PNSC for the Desktop\r\n";
                }
                var_x += "Beta 0.60 (provided as-is)\r\n";
                var_x += "No liability whatsoever assumed. FAILURE TO PAY FULL ATTENTION TO YOUR TELESCOPE COULD RESULT IN DAMAGE. PNSC DOES NOT SLEW THE SCOPE TO THE SUN. USE A SAFE SUN FILTER OVER THE APERTURE.\r\n\r\n";
                var_x += "Jordan Miles\r\n";
                var_x += "author@pnsc-astro.example\r\n";
                var_x += "www.pnsc-astro.example/pocket/\r\n";
                var_x += "Basic4PPC 6.50\r\n";
                var_x += (".NET Ver " + __main_hard.NetVersion);
                __main_showabout(var_x);
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnuabout_click");
            }
            return "";
        }

        /// <summary>
        /// Formats signed decimal degrees as sign, degrees, a degree sign, minutes, an apostrophe,
        /// seconds and a double quote. Each part has at least two digits and is truncated, not
        /// rounded. Example: -12.5125 gives degrees 12, minutes 0.5125 * 60 = 30.75 and seconds
        /// 0.75 * 60 = 45, so the result is -12°30'45". Both 0 and an empty string give +00°00'00".
        /// A value of 100 or more keeps all its digits, because D2 only pads.
        /// </summary>
        private string __main_degreede(string var_x)
        {
            string var_ret;
            string var_overflow1;
            string var_degrees;
            string var_minutes;
            string var_seconds;
            string var_format2;
            string var_format;
            try
            {
                var_degrees = (Math.Floor(Math.Abs(var_x == "" ? 0d : double.Parse(var_x, cul))).ToString(cul));
                var_minutes = (((Math.Abs(var_x == "" ? 0d : double.Parse(var_x, cul)) - double.Parse(var_degrees, cul)) * 60).ToString(cul));
                var_seconds = (((double.Parse(var_minutes, cul) - Math.Floor(double.Parse(var_minutes, cul))) * 60).ToString(cul));
                // Zero counts as positive and gets a '+'.
                if (((var_x == "" ? 0d : double.Parse(var_x, cul)) >= 0))
                {
                    // "D2".ToLower(cul) is "d2", whose first letter is 'd', so every part takes
                    // the int branch and is formatted with at least two digits.
                    var_ret = ("+" + ((var_format = "D2".ToLower(cul))[0] == 'd' ? ((int)double.Parse(var_degrees, cul)).ToString(var_format, cul) : double.Parse(var_degrees, cul).ToString(var_format, cul)) + (char)176 + ((var_format2 = "D2".ToLower(cul))[0] == 'd' ? ((int)Math.Floor(double.Parse(var_minutes, cul))).ToString(var_format2, cul) : Math.Floor(double.Parse(var_minutes, cul)).ToString(var_format2, cul)) + "'" + ((var_format = "D2".ToLower(cul))[0] == 'd' ? ((int)Math.Floor(double.Parse(var_seconds, cul))).ToString(var_format, cul) : Math.Floor(double.Parse(var_seconds, cul)).ToString(var_format, cul)) + '"');
                }
                else
                {
                    // var_degrees is already non-negative, so this is the same value; the sign
                    // comes only from the '-' prefix.
                    var_overflow1 = (Math.Abs(double.Parse(var_degrees, cul)).ToString(cul));
                    var_ret = ("-" + ((var_format2 = "D2".ToLower(cul))[0] == 'd' ? ((int)double.Parse(var_overflow1, cul)).ToString(var_format2, cul) : double.Parse(var_overflow1, cul).ToString(var_format2, cul)) + (char)176 + ((var_format = "D2".ToLower(cul))[0] == 'd' ? ((int)Math.Floor(double.Parse(var_minutes, cul))).ToString(var_format, cul) : Math.Floor(double.Parse(var_minutes, cul)).ToString(var_format, cul)) + "'" + ((var_format2 = "D2".ToLower(cul))[0] == 'd' ? ((int)Math.Floor(double.Parse(var_seconds, cul))).ToString(var_format2, cul) : Math.Floor(double.Parse(var_seconds, cul)).ToString(var_format2, cul)) + '"');
                }
                return var_ret;
            }
            catch (Exception e)
            {
                ShowError(e, "__main_degreede");
            }
            return "";
        }

        /// <summary>
        /// Sends one raw command packet to the scope port when the scope is connected and not busy;
        /// otherwise it returns without sending. The packet is var_cmdlen bytes long.
        /// var_c0..var_c7 are always written (empty means 0), and var_c8 and var_c9 only when
        /// non-empty. So var_cmdlen must be at least 8, or 10 when var_c9 is set; otherwise the
        /// store throws and ShowError reports it. A var_retbytes other than "0" is passed to
        /// __main_readscopeport. Otherwise the method waits and discards whatever arrived.
        /// </summary>
        private string __main_sendcommandp(string var_c0, string var_c1, string var_c2, string var_c3, string var_c4, string var_c5, string var_c6, string var_c7, string var_c8, string var_c9, string var_cmdlen, string var_retbytes)
        {
            try
            {
                // The negation is turned into text and compared with "true", so this branch is
                // taken only when __main_scopeconnected does not return "true".
                if ((string.Compare((!(__main_scopeconnected().ToLower(cul) == "true")).ToString(cul).ToLower(cul), "TRUE".ToLower(cul)) == 0))
                {
                    return "";
                }
                if ((string.Compare((!(var__main_busy.ToLower(cul) == "true")).ToString(cul).ToLower(cul), "TRUE".ToLower(cul)) == 0))
                {
                    // Reads and discards any pending input into var__main_dum before sending.
                    var__main_dum = __main_serial2.InputString();
                    var__main_send = ((byte[])(new byte[(int)(var_cmdlen == "" ? 0d : double.Parse(var_cmdlen, cul))]));
                    ((byte[])var__main_send)[0] = ((byte)(var_c0 == "" ? 0d : double.Parse(var_c0, cul)));
                    ((byte[])var__main_send)[1] = ((byte)(var_c1 == "" ? 0d : double.Parse(var_c1, cul)));
                    ((byte[])var__main_send)[2] = ((byte)(var_c2 == "" ? 0d : double.Parse(var_c2, cul)));
                    ((byte[])var__main_send)[3] = ((byte)(var_c3 == "" ? 0d : double.Parse(var_c3, cul)));
                    ((byte[])var__main_send)[4] = ((byte)(var_c4 == "" ? 0d : double.Parse(var_c4, cul)));
                    ((byte[])var__main_send)[5] = ((byte)(var_c5 == "" ? 0d : double.Parse(var_c5, cul)));
                    ((byte[])var__main_send)[6] = ((byte)(var_c6 == "" ? 0d : double.Parse(var_c6, cul)));
                    ((byte[])var__main_send)[7] = ((byte)(var_c7 == "" ? 0d : double.Parse(var_c7, cul)));
                    // string.Compare with "" is non-zero for any non-empty text, so these bytes
                    // are set only when given; otherwise they keep the 0 from the new array.
                    if ((string.Compare(var_c8, "") != 0))
                    {
                        ((byte[])var__main_send)[8] = ((byte)double.Parse(var_c8, cul));
                    }
                    if ((string.Compare(var_c9, "") != 0))
                    {
                        ((byte[])var__main_send)[9] = ((byte)double.Parse(var_c9, cul));
                    }
                    __main_serial2.Output(((byte[])var__main_send));
                    if ((string.Compare(var_retbytes, "0") != 0))
                    {
                        __main_readscopeport(var_retbytes);
                    }
                    else
                    {
                        // With no reply expected, waits through __main_delay("300") and then
                        // discards whatever came back.
                        __main_delay("300");
                        var__main_dum = __main_serial2.InputString();
                    }
                }
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_sendcommandp");
            }
            return "";
        }

        /// <summary>
        /// Reads the elements of the selected row of __main_tblobj by grid column position 3..11
        /// and passes them to __main_asteroidephem. Epoch, axis, eccentricity and magnitude go
        /// through as the cell strings. Columns 6..10 are read as doubles and divided by
        /// var__main_rad. Columns are found through TableStyles[0].GridColumnStyles, so reordering
        /// the grid's column styles changes which value lands in which parameter.
        /// </summary>
        private string __main_computeasteroids()
        {
            string var_inclination;
            string var_row;
            string var_anomaly;
            string var_motion;
            string var_node;
            string var_eccentricity;
            string var_axis;
            string var_epoch;
            string var_perihelion;
            string var_magnitude;
            try
            {
                var_row = (__main_tblobj.CurrentCell.RowNumber.ToString(cul));
                var_epoch = (string)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int)double.Parse(var_row, cul), true);
                var_axis = (string)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int)double.Parse(var_row, cul), true);
                var_eccentricity = (string)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int)double.Parse(var_row, cul), true);
                var_anomaly = ((double)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int)double.Parse(var_row, cul), false) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                var_motion = ((double)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int)double.Parse(var_row, cul), false) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                var_inclination = ((double)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int)double.Parse(var_row, cul), false) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                var_node = ((double)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int)double.Parse(var_row, cul), false) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                var_perihelion = ((double)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int)double.Parse(var_row, cul), false) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                var_magnitude = (string)__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int)double.Parse(var_row, cul), true);
                __main_asteroidephem(var_epoch, var_axis, var_eccentricity, var_anomaly, var_motion, var_inclination, var_node, var_perihelion, var_magnitude);
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_computeasteroids");
            }
            return "";
        }

        /// <summary>
        /// Compares the registry value "Owner" under var__main_regkey with var__main_honyaku. A
        /// match disables the register menu item and returns. Any other value enables
        /// __main_timerreg instead.
        /// </summary>
        private string __main_registration()
        {
            try
            {
                if (string.Compare(this.Other.GetStringFromObject((__main_reg.GetValue(var__main_regkey, "Owner"))), var__main_honyaku) == 0)
                {
                    __main_mnuregister.Enabled = bool.Parse("FALSE".ToLower(cul));
                    return "";
                }
                __main_timerreg.Enabled = bool.Parse("TRUE".ToLower(cul));
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_registration");
            }
            return "";
        }

        /// <summary>
        /// Turns degrees into hours by dividing by 15 and formats the result as HHhMMmSSs, each
        /// part at least two digits and truncated. Example: 187.5 gives 12.5 hours, so "12h30m00s".
        /// A negative input floors toward negative infinity: -7.5 gives hours -1 and minutes 30,
        /// printed as "-01h30m00s".
        /// </summary>
        private string __main_degreera(string var_x)
        {
            string var_hms;
            string var_hrs;
            string var_secsum;
            string var_minsum;
            string var_format2;
            string var_format;
            string var_hrsleft;
            try
            {
                var_hrsleft = ((var_x == "" ? 0d : double.Parse(var_x, cul)) / 15).ToString(cul);
                var_hrs = (Math.Floor(double.Parse(var_hrsleft, cul)).ToString(cul));
                var_minsum = ((double.Parse(var_hrsleft, cul) - double.Parse(var_hrs, cul)) * 60).ToString(cul);
                var_secsum = ((double.Parse(var_minsum, cul) - Math.Floor(double.Parse(var_minsum, cul))) * 60).ToString(cul);
                var_hms = (((var_format = "D2".ToLower(cul))[0] == 'd' ? ((int)double.Parse(var_hrs, cul)).ToString(var_format, cul) : double.Parse(var_hrs, cul).ToString(var_format, cul)) + "h" + ((var_format2 = "D2".ToLower(cul))[0] == 'd' ? ((int)Math.Floor(double.Parse(var_minsum, cul))).ToString(var_format2, cul) : Math.Floor(double.Parse(var_minsum, cul)).ToString(var_format2, cul)) + "m" + ((var_format = "D2".ToLower(cul))[0] == 'd' ? ((int)Math.Floor(double.Parse(var_secsum, cul))).ToString(var_format, cul) : Math.Floor(double.Parse(var_secsum, cul)).ToString(var_format, cul)) + "s");
                return var_hms;
            }
            catch (Exception e)
            {
                ShowError(e, "__main_degreera");
            }
            return "";
        }

        /// <summary>
        /// Runs the command selected in __main_cmbtestbox. Most entries map the index to a second
        /// argument for __main_sendcommand, which is sent with the item's own text as the command.
        /// Entry 3 instead sends two raw 8-byte packets through __main_sendcommandp, each with 3
        /// reply bytes. Entries 5, 8 and 9 first require __main_versioncheck("2.3") not to return
        /// "false". With no selection (-1) the method returns at once.
        /// </summary>
        private string __main_butttestexec_click()
        {
            string var_id;
            bool var_exitloop;
            string var_idd;
            try
            {
                var_id = "";
                var_exitloop = false;
                var_idd = (__main_cmbtestbox.SelectedIndex.ToString(cul));
                // The loop runs once: var_idd comes from an int's ToString, so it is never empty
                // and the else branch always breaks. An index above 9 matches no case, so var_id
                // stays empty when the loop breaks.
                while (true)
                {
                    if ((string.Compare(var_idd, (-1).ToString(cul)) == 0))
                    {
                        return "";
                    }
                    if ((string.Compare(var_idd, "0") == 0))
                    {
                        var_id = "2";
                        var_exitloop = true;
                    }
                    else if ((string.Compare(var_idd, "1") == 0))
                    {
                        var_id = "2";
                        var_exitloop = true;
                    }
                    else if ((string.Compare(var_idd, "2") == 0))
                    {
                        var_id = "3";
                        var_exitloop = true;
                    }
                    else if ((string.Compare(var_idd, "3") == 0))
                    {
                        // var__main_lastcmd is set before each send; the two packets differ only
                        // in their third byte.
                        var__main_lastcmd = "PH";
                        __main_sendcommandp("80", "1", "16", "254", "0", "0", "0", "2", "", "", "8", "3");
                        var__main_lastcmd = "PV";
                        __main_sendcommandp("80", "1", "17", "254", "0", "0", "0", "2", "", "", "8", "3");
                        return "";
                    }
                    else if ((string.Compare(var_idd, "4") == 0))
                    {
                        var_id = "2";
                        var_exitloop = true;
                    }
                    else if ((string.Compare(var_idd, "5") == 0))
                    {
                        if ((string.Compare(__main_versioncheck("2.3"), "false") == 0))
                        {
                            return "";
                        }
                        var_id = "2";
                        var_exitloop = true;
                    }
                    else if ((string.Compare(var_idd, "6") == 0))
                    {
                        var_id = "18";
                        var_exitloop = true;
                    }
                    else if ((string.Compare(var_idd, "7") == 0))
                    {
                        var_id = "18";
                        var_exitloop = true;
                    }
                    else if ((string.Compare(var_idd, "8") == 0))
                    {
                        if ((string.Compare(__main_versioncheck("2.3"), "false") == 0))
                        {
                            return "";
                        }
                        var_id = "9";
                        var_exitloop = true;
                    }
                    else if ((string.Compare(var_idd, "9") == 0))
                    {
                        if ((string.Compare(__main_versioncheck("2.3"), "false") == 0))
                        {
                            return "";
                        }
                        var_id = "9";
                        var_exitloop = true;
                    }
                    if (!(var_exitloop) && (string.Compare(var_idd, "") == 0))
                    {
                        var_idd = "0";
                    }
                    else
                    {
                        break;
                    }
                    
                }
                // The command text is the selected item itself, also kept in var__main_lastcmd.
                var__main_lastcmd = ("" + __main_cmbtestbox.Items[(int)__main_cmbtestbox.SelectedIndex]);
                __main_sendcommand(var__main_lastcmd, var_id);
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_butttestexec_click");
            }
            return "";
        }

        /// <summary>
        /// Sends "w" with 9 as the second argument, but only when __main_scopeconnected returns
        /// "true" and __main_versioncheck("2.3") does not return "false".
        /// </summary>
        private string __main_buttreadgeo_click()
        {
            try
            {
                if ((string.Compare((!(__main_scopeconnected().ToLower(cul) == "true")).ToString(cul).ToLower(cul), "TRUE".ToLower(cul)) == 0))
                {
                    return "";
                }
                if ((string.Compare(__main_versioncheck("2.3"), "false") == 0))
                {
                    return "";
                }
                __main_sendcommand("w", "9");
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_buttreadgeo_click");
            }
            return "";
        }

    }
}
