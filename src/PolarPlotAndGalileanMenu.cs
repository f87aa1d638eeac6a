/*
 * Handles several menu and form events of an astronomy program and the coordinate math they share,
 * keeping every number as culture-formatted text. Opening the Galilean view fills a parameter
 * table, loads two image lists from data files through one reused stream key, sets view fields and
 * then runs __main_buttgmnow_click. The object filter button cycles a table row filter through a
 * counter field and retries itself once after a failure. The polar plot calls __main_juliandate,
 * redraws the chart from the rows of __main_tblpol and reads sidereal time from var__main_sl. A
 * click near the chart centre reports a distance from the first row, and helpers convert ecliptic
 * to equatorial coordinates, wrap hours and turn a Julian date into calendar text.
 */
namespace Dbasic {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using BinaryFile;

    using Dbasic.EnhancedControls;

    public partial class b4p {

        /// <summary>
        /// Opens the Galilean view: it fills var__main_mparam, loads 5 images from galilean.dat
        /// into __main_imagelist3 and 36 from jupiter.dat into __main_imagelist4, sets the view
        /// fields and then refreshes through __main_buttgmnow_click. Both files are read through
        /// the same "_main_p1" stream key and the same __main_bin reader, one after the other.
        /// </summary>
        private string __main_mnugalilean_click(){

            string __result;
            string __start = "";
            double __limit, __index, __limit2, __index2;
            try {
                Cursor.Current = true.ToString(cul).ToLower(cul) == "true" ? Cursors.WaitCursor : Cursors.Default;
                // After the form is shown, the assignments below fill rows 0 to 4 of
                // var__main_mparam with a name, a one-letter code and two numbers stored as text.
                // The array needs at least 5 rows and 4 columns, or the indexing throws and the
                // catch block runs.
                __main_frmgalilean.show();
                ((string[,])var__main_mparam)[0, 0] = "JUPITER";
                ((string[,])var__main_mparam)[1, 0] = "IO";
                ((string[,])var__main_mparam)[2, 0] = "EUROPA";
                ((string[,])var__main_mparam)[3, 0] = "GANYMEDE";
                ((string[,])var__main_mparam)[4, 0] = "CALLISTO";
                ((string[,])var__main_mparam)[0, 1] = "J";
                ((string[,])var__main_mparam)[1, 1] = "I";
                ((string[,])var__main_mparam)[2, 1] = "E";
                ((string[,])var__main_mparam)[3, 1] = "G";
                ((string[,])var__main_mparam)[4, 1] = "C";
                ((string[,])var__main_mparam)[0, 2] = "142984";
                ((string[,])var__main_mparam)[1, 2] = "3646";
                ((string[,])var__main_mparam)[2, 2] = "3130";
                ((string[,])var__main_mparam)[3, 2] = "5268";
                ((string[,])var__main_mparam)[4, 2] = "4806";
                ((string[,])var__main_mparam)[0, 3] = "0.413538";
                ((string[,])var__main_mparam)[1, 3] = "1.769138";
                ((string[,])var__main_mparam)[2, 3] = "3.551181";
                ((string[,])var__main_mparam)[3, 3] = "7.154553";
                ((string[,])var__main_mparam)[4, 3] = "16.68902";
                // The file is opened with OpenOrCreate relative to b4pdir, so a missing file is
                // created empty rather than failing at open. The "_main_p1" key is removed again
                // after each read loop and in the catch, so it is free for the second file and for
                // the next click.
                htStreams.Add("_main_p1", new CStreamRandom(System.IO.Path.Combine(this.b4pdir, "images\\galilean.dat"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
                // Removing before adding keeps htControls from holding a stale reader under
                // "__main_bin" when the view is opened more than once.
                htControls.Remove("__main_bin");
                __main_bin =  new BinaryFile((Stream)htStreams["_main_p1"], (true.ToString(cul).ToLower(cul) == "true"));
                htControls.Add("__main_bin", __main_bin);
                // The Contains check stops a second Add of the same reader into htShemotAzamim.
                if (!(CEnhancedObject.htShemotAzamim.Contains(__main_bin))) {
                    CEnhancedObject.htShemotAzamim.Add(__main_bin, "__main_bin");
                }
                // The index runs from 0 to 4 inclusive, so RetrieveImage is called five times, one
                // bitmap per pass.
                __start = "0";
                __limit = 4;
                __index = double.Parse(__start, cul);
                while (__index <= __limit) {
                    __main_imagelist3.Add(this.Other.GetBitmapFromString(__main_bin.RetrieveImage()));
                    __index = __index + 1;
                    __start = __index.ToString(cul);
                }
                if (htStreams.Contains("_main_p1")) {
                    ((IStream)htStreams["_main_p1"]).Close();
                    htStreams.Remove("_main_p1");
                    System.GC.Collect();
                }
                // Same open, register and read sequence as above, now for the second file.
                htStreams.Add("_main_p1", new CStreamRandom(System.IO.Path.Combine(this.b4pdir, "images\\jupiter.dat"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
                htControls.Remove("__main_bin");
                __main_bin =  new BinaryFile((Stream)htStreams["_main_p1"], (true.ToString(cul).ToLower(cul) == "true"));
                htControls.Add("__main_bin", __main_bin);
                if (!(CEnhancedObject.htShemotAzamim.Contains(__main_bin))) {
                    CEnhancedObject.htShemotAzamim.Add(__main_bin, "__main_bin");
                }
                __start = "0";
                __limit2 = 35;
                __index2 = double.Parse(__start, cul);
                // From 0 to 35 inclusive gives 36 passes, so 36 bitmaps are appended to
                // __main_imagelist4.
                while (__index2 <= __limit2) {
                    __main_imagelist4.Add(this.Other.GetBitmapFromString(__main_bin.RetrieveImage()));
                    __index2 = __index2 + 1;
                    __start = __index2.ToString(cul);
                }
                if (htStreams.Contains("_main_p1")) {
                    ((IStream)htStreams["_main_p1"]).Close();
                    htStreams.Remove("_main_p1");
                    System.GC.Collect();
                }
                // These view fields are stored as text and set before __main_buttgmnow_click runs,
                // so any read of them during that call sees these values.
                var__main_orbit = "true";
                var__main_grs = ((119).ToString(cul));
                var__main_pag = "false";
                var__main_orient = ((1).ToString(cul));
                var__main_x0 = ((120).ToString(cul));
                var__main_y0 = ((130).ToString(cul));
                __main_buttgmnow_click();
                Cursor.Current = (false).ToString(cul).ToLower(cul) == "true" ? Cursors.WaitCursor : Cursors.Default;
                __result = "";
            } catch (System.Exception e) {
                // On failure, the open stream is closed and its key released, so a later click can
                // add "_main_p1" again.
                if (htStreams.Contains("_main_p1")) {
                    ((IStream)htStreams["_main_p1"]).Close();
                    htStreams.Remove("_main_p1");
                }
                ShowError(e, "__main_mnugalilean_click");
                __result = "";
            }
            return __result;
        }

        /// <summary>
        /// Toggles the object table's constellation filter on and off. If anything after
        /// __errorLine is set throws, the catch stores the error, sets
        /// err__main_buttobjfilteroff_click to 1 and calls this method again. That second call
        /// takes the first branch, resets the flag to 0 and shows the message, so the retry
        /// recurses only one level.
        /// </summary>
        private string __main_buttobjfilteroff_click(){

            string __result;
            int __errorLine = 0;
            try {
                // Both tests together are the same as the flag being exactly 1.
                if ((this.err__main_buttobjfilteroff_click > 0) && (this.err__main_buttobjfilteroff_click == 1)) {
                    this.err__main_buttobjfilteroff_click = 0;
                    MessageBox.Show("This category cannot be filtered by constellation.", " Object Filter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    // After a failure the counter is left at "1" and the button reads "off".
                    var__main_filtered = ((1).ToString(cul));
                    __main_buttobjfilteroff.Text = ("off");
                    __result = "";
                } else {
                    __errorLine = 1;
                    // State "0" clears the filter; state "1" filters on the selected
                    // constellation. Any other value changes neither the filter nor the button
                    // text.
                    if (LCompareEqual(var__main_filtered, "0")) {
                        __main_tblobj.dataTable.DefaultView.RowFilter = "";
                        __main_buttobjfilteroff.Text = ("off");
                    } else {
                        if (LCompareEqual(var__main_filtered, "1")) {
                            // Single quotes are doubled so the name stays one RowFilter string
                            // literal; for example, O'Hara becomes 'O''Hara'.
                            __main_tblobj.dataTable.DefaultView.RowFilter = "Constellation = '" + (__main_cmbobjconst.Items[(int)((double)(__main_cmbobjconst.SelectedIndex))].ToString().Replace("'", "''")) + "'";
                            __main_buttobjfilteroff.Text = ("on");
                        }
                    }
                    // Counter cycle: "0" becomes "1", and "1" becomes "2", which the next line
                    // resets to "0". So clicks alternate between filter off and filter on; an
                    // empty counter counts as 0 here.
                    var__main_filtered = (((Convert.ToDouble((var__main_filtered == "" ? "0" : var__main_filtered), cul) + 1)).ToString(cul));
                    if (LCompareEqual(var__main_filtered, "2")) {
                        var__main_filtered = ("0");
                    }
                    // Shows the third column of the grid's current row, prefixed with "> ".
                    __main_labobj.Text = ("> " + (string)(__main_tblobj.GetCell(Convert.ToString(__main_tblobj.TableStyles[0].GridColumnStyles[2].MappingName), Convert.ToInt32((double)(__main_tblobj.CurrentCell.RowNumber)), true)));
                    __result = "";
                }
            } catch (System.Exception ex) {
                // Recursion only happens when the failure came after __errorLine was set; a
                // failure in the message branch goes to ShowError.
                if (__errorLine > 0) {
                    lastError = ex;
                    this.err__main_buttobjfilteroff_click = __errorLine;
                    this.localVars = new string [0];
                    __result = this.__main_buttobjfilteroff_click();
                } else {
                    ShowError(ex, "__main_buttobjfilteroff_click");
                    __result = "";
                }
            }
            return __result;
        }

        /// <summary>
        /// Rotates an ecliptic direction (longitude var__main_elg, latitude var__main_ebg, both in
        /// radians as Math.Cos expects) about the x-axis by the angle in var__main_ep. The results
        /// go into var__main_raz and var__main_dez instead of the return value, which is always "".
        /// </summary>
        private string __main_ecliptic2equator(string var__main_elg, string var__main_ebg){

            string __result;
            string xValue = "";
            string yValue = "";
            string zValue = "";
            try {
                // x, y and z are the unit-vector components; x does not depend on the tilt angle.
                xValue = ((Math.Cos((Convert.ToDouble((var__main_ebg == "" ? "0" : var__main_ebg), cul)))) * (Math.Cos((Convert.ToDouble((var__main_elg == "" ? "0" : var__main_elg), cul))))).ToString(cul);
                // y = cos b·sin l·cos e − sin b·sin e and z = cos b·sin l·sin e + sin b·cos e, the
                // standard rotation of the y and z axes by e.
                yValue = ((Math.Cos((Convert.ToDouble((var__main_ebg == "" ? "0" : var__main_ebg), cul)))) * (Math.Sin((Convert.ToDouble((var__main_elg == "" ? "0" : var__main_elg), cul)))) * (Math.Cos((Convert.ToDouble((var__main_ep == "" ? "0" : var__main_ep), cul)))) - (Math.Sin((Convert.ToDouble((var__main_ebg == "" ? "0" : var__main_ebg), cul)))) * (Math.Sin((Convert.ToDouble((var__main_ep == "" ? "0" : var__main_ep), cul))))).ToString(cul);
                zValue = ((((Math.Cos((Convert.ToDouble((var__main_ebg == "" ? "0" : var__main_ebg), cul)))) * (Math.Sin((Convert.ToDouble((var__main_elg == "" ? "0" : var__main_elg), cul)))) * (Math.Sin((Convert.ToDouble((var__main_ep == "" ? "0" : var__main_ep), cul)))) + (Math.Sin((Convert.ToDouble((var__main_ebg == "" ? "0" : var__main_ebg), cul)))) * (Math.Cos((Convert.ToDouble((var__main_ep == "" ? "0" : var__main_ep), cul)))))).ToString(cul));
                var__main_raz = __main_atnq(yValue, xValue);
                // Atan(z / √(x²+y²)) lies between −π/2 and π/2. At a pole x and y are 0, so z/0
                // becomes ±Infinity and Atan gives ±π/2 with no exception; if z is also 0 the
                // result is NaN.
                var__main_dez = ((Math.Atan(((Convert.ToDouble((zValue == "" ? "0" : zValue), cul)) / ((Math.Sqrt((((Convert.ToDouble((xValue == "" ? "0" : xValue), cul)) * (Convert.ToDouble((xValue == "" ? "0" : xValue), cul)) + ((Convert.ToDouble((yValue == "" ? "0" : yValue), cul)) * (Convert.ToDouble((yValue == "" ? "0" : yValue), cul))))))))))).ToString(cul));
                __result = "";
            } catch (System.Exception e) {
                ShowError(e, "__main_ecliptic2equator");
                __result = "";
            }
            return __result;
        }

        /// <summary>
        /// Returns Atan(sin H / (tan(gb)·cos de − sin de·cos H)) as text, where H = var__main_sl −
        /// ra is taken in radians. Math.Atan keeps the result between −π/2 and π/2, and a zero
        /// denominator yields ±π/2 through infinity.
        /// </summary>
        private string __main_parallacticangle(string var__main_ra, string var__main_de){

            string __result;
            try {
                __result = ((Math.Atan((((Math.Sin((Convert.ToDouble((var__main_sl == "" ? "0" : var__main_sl), cul) - Convert.ToDouble((var__main_ra == "" ? "0" : var__main_ra), cul))))) / (((Math.Tan((Convert.ToDouble((var__main_gb == "" ? "0" : var__main_gb), cul)))) * (Math.Cos((Convert.ToDouble((var__main_de == "" ? "0" : var__main_de), cul)))) - (Math.Sin((Convert.ToDouble((var__main_de == "" ? "0" : var__main_de), cul)))) * (Math.Cos((Convert.ToDouble((var__main_sl == "" ? "0" : var__main_sl), cul) - Convert.ToDouble((var__main_ra == "" ? "0" : var__main_ra), cul))))))))).ToString(cul));
            } catch (System.Exception e) {
                ShowError(e, "__main_parallacticangle");
                __result = "";
            }
            return __result;
        }

        /// <summary>
        /// Wraps hours into [0, 24) with x − floor(x/24)·24; for example, 30 gives 6 and −3 gives
        /// −3 − (−1·24) = 21. Empty input counts as 0.
        /// </summary>
        private string __main_hrs(string var__main_x){

            string __result;
            try {
                __result = ((Convert.ToDouble((var__main_x == "" ? "0" : var__main_x), cul)) - Math.Floor((double)(Convert.ToDouble((var__main_x == "" ? "0" : var__main_x), cul) / 24)) * 24).ToString(cul);
            } catch (System.Exception e) {
                ShowError(e, "__main_hrs");
                __result = "";
            }
            return __result;
        }

        /// <summary>
        /// Reacts only to clicks strictly inside the 20×20 box from (110,125) to (130,145), around
        /// the plot centre (120,135) used by __main_polarplot.
        /// </summary>
        private string __main_frmpolar_mousedown(string var__main_x, string var__main_y){

            string __result;
            string poleDistance = "";
            try {
                if (Convert.ToDouble((var__main_x == "" ? "0" : var__main_x), cul) > 110) {
                    if (Convert.ToDouble((var__main_x == "" ? "0" : var__main_x), cul) < 130) {
                        if (Convert.ToDouble((var__main_y == "" ? "0" : var__main_y), cul) > 125) {
                            if (Convert.ToDouble((var__main_y == "" ? "0" : var__main_y), cul) < 145) {
                                // Reads row 0, column 1 of __main_tblpol as a raw double (GetCell
                                // with false), scales it by var__main_rad and subtracts it from
                                // 90.
                                poleDistance = ((double)(90 - (double)__main_tblpol.GetCell(__main_tblpol.TableStyles[0].GridColumnStyles[1].MappingName, 0, false) * Convert.ToDouble((var__main_rad == "" ? "0" : var__main_rad), cul))).ToString(cul);
                                // "F6" lowercased starts with 'f', not 'd', so the double branch
                                // is always taken and the value shows six decimals; for example,
                                // 0.7 prints as 0.700000°.
                                MessageBox.Show("The angular distance of Polaris to the North Pole is:\r\n" + this.Other.SubString(__main_degreede(poleDistance), 4, 6) + "\r\nor " + ("F6".ToLower(cul)[0] != 'd' ? (Convert.ToDouble(((poleDistance == "" ? "0" : poleDistance)), cul)).ToString("F6".ToLower(cul), cul) : ((int)((Convert.ToDouble(((poleDistance == "" ? "0" : poleDistance)), cul)))).ToString("F6".ToLower(cul), cul)) + ('°').ToString(cul) + ".", " Pole Distance", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
                __result = "";
            } catch (System.Exception e) {
                ShowError(e, "__main_frmpolar_mousedown");
                __result = "";
            }
            return __result;
        }

        /// <summary>
        /// Redraws the polar chart: background image, one filled circle per visible row of
        /// __main_tblpol, then view labels and the sidereal time. A var__main_co of "1" places rows
        /// by their stored angle ("Chart View"); any other value places them by azimuth ("Finder
        /// View"). var__main_flipv and var__main_fliph multiply the vertical and horizontal
        /// offsets, so their sign mirrors the plot.
        /// </summary>
        private string __main_polarplot(string var__main_co, string var__main_flipv, string var__main_fliph){

            string __result;
            string rowText;
            string angle, declination, size, color;
            string posX = "";
            string posY = "";
            string label;
            double rowLimit, rowIndex;
            try {
                var__main_copol = (var__main_co);
                __main_juliandate();
                // The background is drawn first so the circles and labels below paint over it.
                __main_frmpolar.drawImage(this.__main_frmpolar.graphics, this.Other.GetBitmapFromString("images\\polar.gif"), Convert.ToInt32((0)), Convert.ToInt32((0)));
                rowText = ("0");
                // Counting DefaultView rows means a RowFilter on the table limits which rows are
                // plotted.
                rowLimit = __main_tblpol.dataTable.DefaultView.Count - 1;
                rowIndex = double.Parse(rowText, cul);
                while (rowIndex <= rowLimit) {
                    angle = (string)(__main_tblpol.GetCell(__main_tblpol.TableStyles[0].GridColumnStyles[0].MappingName, (int)(Convert.ToDouble((rowText == "" ? "0" : rowText), cul)), true));
                    declination = (string)(__main_tblpol.GetCell(__main_tblpol.TableStyles[0].GridColumnStyles[1].MappingName, (int)(Convert.ToDouble((rowText == "" ? "0" : rowText), cul)), true));
                    size = (string)(__main_tblpol.GetCell(__main_tblpol.TableStyles[0].GridColumnStyles[3].MappingName, (int)(Convert.ToDouble((rowText == "" ? "0" : rowText), cul)), true));
                    color = (string)(__main_tblpol.GetCell(__main_tblpol.TableStyles[0].GridColumnStyles[4].MappingName, (int)(Convert.ToDouble((rowText == "" ? "0" : rowText), cul)), true));
                    if (LCompareEqual(var__main_co, "1")) {
                        // The radius is (π/2 − dec)·var__main_rad·100 around (120,135), with x
                        // using sin and y using minus cos, so angle 0 points up. For example, a
                        // radius of 50 at angle π/2 gives (170,135) when fliph is 1.
                        posX = ((120 + (1.570796326794895 - Convert.ToDouble((declination == "" ? "0" : declination), cul)) * Convert.ToDouble((var__main_rad == "" ? "0" : var__main_rad), cul) * (Math.Sin((Convert.ToDouble((angle == "" ? "0" : angle), cul)))) * 100 * Convert.ToDouble((var__main_fliph == "" ? "0" : var__main_fliph), cul)).ToString(cul));
                        posY = ((135 - (1.570796326794895 - Convert.ToDouble((declination == "" ? "0" : declination), cul)) * Convert.ToDouble((var__main_rad == "" ? "0" : var__main_rad), cul) * (Math.Cos((Convert.ToDouble((angle == "" ? "0" : angle), cul)))) * 100 * Convert.ToDouble((var__main_flipv == "" ? "0" : var__main_flipv), cul)).ToString(cul));
                    } else {
                        // __main_azimuth is called first; its result is then read from
                        // var__main_az, and π − az replaces the stored angle.
                        __main_azimuth(angle, "0");
                        posX = ((120 + (1.570796326794895 - Convert.ToDouble((declination == "" ? "0" : declination), cul)) * Convert.ToDouble((var__main_rad == "" ? "0" : var__main_rad), cul) * (Math.Sin((Convert.ToDouble((var__main_pi == "" ? "0" : var__main_pi), cul) - Convert.ToDouble((var__main_az == "" ? "0" : var__main_az), cul)))) * 100 * Convert.ToDouble((var__main_fliph == "" ? "0" : var__main_fliph), cul)).ToString(cul));
                        posY = ((135 - (1.570796326794895 - Convert.ToDouble((declination == "" ? "0" : declination), cul)) * Convert.ToDouble((var__main_rad == "" ? "0" : var__main_rad), cul) * (Math.Cos((Convert.ToDouble((var__main_pi == "" ? "0" : var__main_pi), cul) - Convert.ToDouble((var__main_az == "" ? "0" : var__main_az), cul)))) * 100 * Convert.ToDouble((var__main_flipv == "" ? "0" : var__main_flipv), cul)).ToString(cul));
                    }
                    ((string[,])var__main_xy)[(int)(Convert.ToDouble((rowText == "" ? "0" : rowText), cul)), 0] = (posX);
                    ((string[,])var__main_xy)[(int)(Convert.ToDouble((rowText == "" ? "0" : rowText), cul)), 1] = (posY);
                    // The position has just been stored as text in var__main_xy at this row index,
                    // so that array needs at least as many rows as the view. The circle uses the
                    // row's size and an ARGB color held as a number.
                    __main_frmpolar.circle(this.__main_frmpolar.graphics, (int)((Convert.ToDouble((posX == "" ? "0" : posX), cul))), (int)((Convert.ToDouble((posY == "" ? "0" : posY), cul))), (int)((Convert.ToDouble((size == "" ? "0" : size), cul))), Color.FromArgb((int)(Convert.ToDouble((color == "" ? "0" : color), cul))), true);
                    rowIndex = rowIndex + 1;
                    rowText = rowIndex.ToString(cul);
                }
                // Color.FromArgb(-1) is opaque white and -65536 is opaque red; the titles are
                // white and the direction labels red.
                if (LCompareEqual(var__main_co, "1")) {
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, "Chart View", (double)((8)), Convert.ToInt32((180)), Convert.ToInt32((25)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-1))));
                    // The var__main_flips value selects a row of var__main_flipstext. Columns 1 to
                    // 4 label the chart view, 5 to 8 the finder view, and column 0 is shown in
                    // both; null entries print as empty strings.
                    label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 1];
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((110)), Convert.ToInt32((21)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-65536))));
                    label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 2];
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((110)), Convert.ToInt32((236)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-65536))));
                    label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 3];
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((5)), Convert.ToInt32((130)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-65536))));
                    label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 4];
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((224)), Convert.ToInt32((130)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-65536))));
                } else {
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, "Finder View", (double)((8)), Convert.ToInt32((180)), Convert.ToInt32((25)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-1))));
                    label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 5];
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((117)), Convert.ToInt32((21)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-65536))));
                    label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 6];
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((117)), Convert.ToInt32((236)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-65536))));
                    label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 7];
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((7)), Convert.ToInt32((129)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-65536))));
                    label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 8];
                    __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((224)), Convert.ToInt32((129)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-65536))));
                }
                label = ((string[,])var__main_flipstext)[(int)(Convert.ToDouble((var__main_flips == "" ? "0" : var__main_flips), cul)), 0];
                __main_frmpolar.drawString(this.__main_frmpolar.graphics, (label == null ? "" : label), (double)((8)), Convert.ToInt32((5)), Convert.ToInt32((235)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-1))));
                // var__main_sl·var__main_rad is divided by 15 to give hours before formatting; for
                // example, a product of 90 gives 6 hours.
                __main_frmpolar.drawString(this.__main_frmpolar.graphics, "SDT: " + __main_hours2hhmm(((Convert.ToDouble((this.var__main_sl == "" ? "0" : this.var__main_sl), cul) * Convert.ToDouble((this.var__main_rad == "" ? "0" : this.var__main_rad), cul) / 15).ToString(cul))), (double)((8)), Convert.ToInt32((170)), Convert.ToInt32((235)), Convert.ToInt32((400)), Convert.ToInt32((400)), Color.FromArgb((int)((-1))));
                // Labels are drawn last, only when var__main_pollabel reads "true" in any letter
                // case.
                if (this.var__main_pollabel.ToLower(cul) == "true") {
                    __main_showpolarlabels();
                }
                __result = "";
            } catch (System.Exception e) {
                ShowError(e, "__main_polarplot");
                __result = "";
            }
            return __result;
        }

        /// <summary>
        /// Converts a Julian date to "yyyy/MM/dd - " followed by __main_hours2hhmm of the hour of
        /// day. For example, 2451545.0 gives Z = 2451545 and F = 0.5, alpha = 15, A = 2451558, B =
        /// 2453082, C = 6715, D = 2452653 and E = 14. That yields day 1.5, month 1, year 2000, so
        /// the text is 2000/01/01 followed by the formatting of 12 hours.
        /// </summary>
        private string __main_jddatetime(string var__main_jdt){

            string __result;
            string jdText, wholeDays, fraction, alpha, bValue, cValue, dValue, eValue, dayText, day;
            string aValue = "";
            string month = "";
            string year = "";
            try {
                // Adding 0.5 moves the day boundary so the whole part counts days from midnight
                // rather than from noon.
                jdText = ((Convert.ToDouble((var__main_jdt == "" ? "0" : var__main_jdt), cul) + 0.5).ToString(cul));
                wholeDays = (Math.Floor((double)(Convert.ToDouble((jdText == "" ? "0" : jdText), cul))).ToString(cul));
                fraction = ((Convert.ToDouble((jdText == "" ? "0" : jdText), cul) - Convert.ToDouble((wholeDays == "" ? "0" : wholeDays), cul)).ToString(cul));
                if (Convert.ToDouble((wholeDays == "" ? "0" : wholeDays), cul) >= 2299161) {
                    alpha = (Math.Floor((double)((Convert.ToDouble((wholeDays == "" ? "0" : wholeDays), cul) - 1867216.25) / 36524.25)).ToString(cul));
                    aValue = ((Convert.ToDouble((wholeDays == "" ? "0" : wholeDays), cul) + 1 + Convert.ToDouble((alpha == "" ? "0" : alpha), cul) - Math.Floor((double)(Convert.ToDouble((alpha == "" ? "0" : alpha), cul) / 4))).ToString(cul));
                }
                if (Convert.ToDouble((wholeDays == "" ? "0" : wholeDays), cul) < 2299161) {
                    aValue = (wholeDays);
                }
                bValue = ((Convert.ToDouble((aValue == "" ? "0" : aValue), cul) + 1524).ToString(cul));
                // C, D and E are whole numbers from floor; the 122.1, 365.25 and 30.6001 constants
                // belong to this standard conversion.
                cValue = (Math.Floor((double)((Convert.ToDouble((bValue == "" ? "0" : bValue), cul) - 122.1) / 365.25)).ToString(cul));
                dValue = (Math.Floor((double)(365.25 * Convert.ToDouble((cValue == "" ? "0" : cValue), cul))).ToString(cul));
                eValue = (Math.Floor((double)((Convert.ToDouble((bValue == "" ? "0" : bValue), cul) - Convert.ToDouble((dValue == "" ? "0" : dValue), cul)) / 30.6001)).ToString(cul));
                dayText = ((Convert.ToDouble((bValue == "" ? "0" : bValue), cul) - Convert.ToDouble((dValue == "" ? "0" : dValue), cul) - Math.Floor((double)(30.6001 * Convert.ToDouble((eValue == "" ? "0" : eValue), cul))) + Convert.ToDouble((fraction == "" ? "0" : fraction), cul)).ToString(cul));
                // E ≤ 13 and E > 13 cover every case: E − 1 gives months 1 to 12 with year C −
                // 4716, and E − 13 gives months 1 or 2 with year C − 4715.
                if (Convert.ToDouble((eValue == "" ? "0" : eValue), cul) <= 13) {
                    month = ((Convert.ToDouble((eValue == "" ? "0" : eValue), cul) - 1).ToString(cul));
                    year = ((Convert.ToDouble((cValue == "" ? "0" : cValue), cul) - 4716).ToString(cul));
                }
                if (Convert.ToDouble((eValue == "" ? "0" : eValue), cul) > 13) {
                    month = ((Convert.ToDouble((eValue == "" ? "0" : eValue), cul) - 13).ToString(cul));
                    year = ((Convert.ToDouble((cValue == "" ? "0" : cValue), cul) - 4715).ToString(cul));
                }
                day = (Math.Floor((double)(Convert.ToDouble((dayText == "" ? "0" : dayText), cul))).ToString(cul));
                // The fractional day times 24 gives hours; for example, 0.5 becomes 12.
                dayText = (((Convert.ToDouble((dayText == "" ? "0" : dayText), cul) - Convert.ToDouble((day == "" ? "0" : day), cul)) * 24).ToString(cul));
                // Month and day are padded to two digits; the year is printed as computed, without
                // padding.
                __result = (year + "/" + ((int)(Convert.ToDouble((month == "" ? "0" : month), cul))).ToString("D2", cul) + "/" + ((int)(Convert.ToDouble((day == "" ? "0" : day), cul))).ToString("D2", cul) + " - " + __main_hours2hhmm(dayText));
            } catch (System.Exception e) {
                ShowError(e, "__main_jddatetime");
                __result = "";
            }
            return __result;
        }

    }

}
