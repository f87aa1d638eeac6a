/*
 * Handlers for the moon-orbit view, closing the main form, the status report, syncing on an
 * object, the GPS port, exit and saving a site. Saving a site writes the editor controls into the
 * row at var__main_currow, or appends a row when it is "-1". It then finds the row again by name
 * and writes the whole table to sites.csv. The GPS toggle uses the same re-entry scheme as the
 * scope port: a caught exception sets err__main_buttopengps_click and calls the handler again,
 * which reports the port as unavailable.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;

namespace Dbasic {
    public partial class b4p {
        private string __main_buttgmedge_click() {
            try {
                // Enables the five orbit-view buttons and sets var__main_orbit to "false" before
                // replotting from the saved origin.
                this.__main_buttgmbin.Enabled = true;
                this.__main_buttgmref.Enabled = true;
                this.__main_buttgmcas.Enabled = true;
                this.__main_buttgmnew.Enabled = true;
                this.__main_buttgmtilt.Enabled = true;
                this.var__main_orbit = "false";
                __main_plotmoonorbits(this.var__main_x0, this.var__main_y0);
                return "";
            } catch (System.Exception e) {
                ShowError(e, "__main_buttgmedge_click");
                return "";
            }
        }
        private string __main_frmnexstar_close() {
            try {
                // While the test panel is showing, closing only hides the panel and cancels the
                // close. Otherwise the program exits.
                if ((String)this.__main_pantest.Visible.ToString(cul).ToLower(cul) == (String)("true")) {
                    this.__main_pantest.Visible = false;
                    this.__main_frmnexstar.cancelClose = true;
                    return "";
                }
                else {
                    __main_exitprogram();
                    return "";
                }
            } catch (System.Exception e) {
                ShowError(e, "__main_frmnexstar_close");
                return "";
            }
        }
        private string __main_getstatus() {
            string result = "";
            string message = "";
            try {
                // Scope model and hand-control version are the values the last "m" and "V" replies
                // stored.
                message = "Scope: " + this.var__main_m_scope + "\r\n";
                message = message + "HC Version: " + this.var__main_m_ver + "\r\n";
                // Longitude var__main_gl and latitude var__main_gb are scaled by var__main_rad
                // before __main_gps2degrees formats them.
                message = message + "Longitude: " + __main_gps2degrees((Convert.ToDouble(this.var__main_gl == "" ? 0 : Double.Parse(this.var__main_gl, cul)) * Convert.ToDouble(this.var__main_rad == "" ? 0 : Double.Parse(this.var__main_rad, cul))).ToString(cul)) + "\r\n";
                message = message + "Latitude: " + __main_gps2degrees((Convert.ToDouble(this.var__main_gb == "" ? 0 : Double.Parse(this.var__main_gb, cul)) * Convert.ToDouble(this.var__main_rad == "" ? 0 : Double.Parse(this.var__main_rad, cul))).ToString(cul)) + "\r\n";
                message = message + "Time Zone: " + this.var__main_zt + ", DST: " + this.var__main_sv + "\r\n";
                // Runs before the Julian date and sidereal lines read var__main_jd and
                // var__main_sl.
                __main_juliandate();

                // The ternary sets result to "f6" on first use, which gives six decimals.
                message = message + "Julian date: " + (this.var__main_jd == "" ? 0 : Double.Parse(this.var__main_jd, cul)).ToString(result != "" ? result : result = "F6".ToLower(cul), cul) + "\r\n";
                message = message + "Sidereal time: " + __main_degreetime(this.var__main_sl);
                // Power lines are added only when cPPC is "true". An AC status of "1" reads as AC,
                // and anything else as battery.
                if (this.cPPC == (String)("true")) {
                    if (this.__main_dz.GetACLineStatus().ToString(cul) == (String)("1")) {

                        message += "\r\n\r\nRunning on AC\r\n";
                    }
                    else {
                        message += "\r\n\r\nRunning on Battery\r\n";
                    }
                    message = message + "Battery Status " + this.__main_dz.GetBatteryLifePercent().ToString(cul) + "%";
                }
                // Returns the text instead of showing it, and returns "" on an exception.
                return message;


            } catch (System.Exception e) {
                ShowError(e, "__main_getstatus");
                return "";
            }
        }
        private string __main_buttsync_click() {
            string ra = "";
            string dec = "";
            try {
                // Stops when __main_versioncheck("4.1") returns "false". Any other result
                // continues.
                if (__main_versioncheck("4.1") == "false") {
                    return "";
                }

                // ra briefly holds the dialog result as a number. 7 is DialogResult.No, which ends
                // the handler, so only Yes goes on.
                ra = "" + Convert.ToString((int)MessageBox.Show("Sure to sync on " + this.var__main_lastobject + "? Sync can negatively affect GoTo accuracy as you move further away from the sync'd object. Sync can be deactivated only on the hand control.", " Scope Control", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1), cul);
                if (LCompareEqual(ra, "7")) {
                    return "";
                }

                // RA and Dec come from the first two grid columns of the current row and are
                // scaled by var__main_rad. "3" is passed as the third argument to
                // __main_slewtotarget.
                ra = (String)(__main_tblobj.GetCell(this.__main_tblobj.TableStyles[0].GridColumnStyles[0].MappingName, (int)Convert.ToDouble(this.__main_tblobj.CurrentCell.RowNumber), true));
                dec = (String)(__main_tblobj.GetCell(this.__main_tblobj.TableStyles[0].GridColumnStyles[1].MappingName, (int)Convert.ToDouble(this.__main_tblobj.CurrentCell.RowNumber), true));
                __main_slewtotarget((Convert.ToDouble(ra == "" ? 0 : Double.Parse(ra, cul)) * Convert.ToDouble(this.var__main_rad == "" ? 0 : Double.Parse(this.var__main_rad, cul))).ToString(cul), (Convert.ToDouble(dec == "" ? 0 : Double.Parse(dec, cul)) * Convert.ToDouble(this.var__main_rad == "" ? 0 : Double.Parse(this.var__main_rad, cul))).ToString(cul), "3");
                return "";
            } catch (System.Exception e) {
                ShowError(e, "__main_buttsync_click");
                return "";
            }
        }
        private string __main_buttopengps_click() {
            int jmpIndex = 0;
            try {
                // Re-entry after an exception: the flag is cleared and control falls past the else
                // to the "in use" message. jmpIndex is 0 on every fresh call, so that part of the
                // test always holds here.
                if (this.err__main_buttopengps_click > 0 && this.err__main_buttopengps_click == 1 && jmpIndex == 0) {
                    this.err__main_buttopengps_click = 0;
                }
                else {
                    jmpIndex = 1;
                    // Toggles the GPS port. Closing it stops timer1 and hides the antenna button
                    // after setting its off bitmap, and opening it shows the button and starts the
                    // timer.
                    this.__main_serial1.PortOpen = System.Boolean.Parse((this.__main_serial1.PortOpen.ToString(cul).ToLower(cul) != (String)("true"))
                    .ToString(cul).ToLower(cul).ToLower(cul));
                    if ((String)this.__main_serial1.PortOpen.ToString(cul).ToLower(cul) == (String)("false")) {
                        this.__main_timer1.Enabled = false;
                        this.__main_locbuttsat.MyBitmap = this.Other.GetBitmapFromString("ant-off.gif");
                        this.__main_locbuttsat.Visible = false;
                    }
                    else {
                        this.__main_locbuttsat.Visible = true;
                        this.__main_timer1.Enabled = true;
                    }

                    // The rate, port and search controls are enabled only while the port is
                    // closed.
                    this.__main_cmbgpsrate.Enabled = System.Boolean.Parse((this.__main_serial1.PortOpen.ToString(cul).ToLower(cul) != (String)("true"))
                    .ToString(cul).ToLower(cul).ToLower(cul));
                    this.__main_cmbgpsport.Enabled = System.Boolean.Parse((this.__main_serial1.PortOpen.ToString(cul).ToLower(cul) != (String)("true"))
                    .ToString(cul).ToLower(cul).ToLower(cul));
                    this.__main_buttsearchgpsport.Enabled = System.Boolean.Parse((this.__main_serial1.PortOpen.ToString(cul).ToLower(cul) != (String)("true"))
                    .ToString(cul).ToLower(cul).ToLower(cul));
                    return "";
                }
                // Reached only on the re-entry pass, so any exception after the toggle starts is
                // reported as the port being in use or unavailable.
                Convert.ToString((int)MessageBox.Show("Port is in use or otherwise unavailable.", " GPS Status", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1), cul);
                return "";
            } catch (System.Exception e) {
                if (jmpIndex > 0) {
                    lastError = e;
                    this.err__main_buttopengps_click = jmpIndex;
                    this.localVars = new String[0];
                    return __main_buttopengps_click();
                }
                else {
                    ShowError(e, "__main_buttopengps_click");
                    return "";
                }
            }
        }
        /// <summary>
        /// Closes mainForm when one exists, otherwise calls CloseProgram directly.
        /// </summary>
        private string __main_mnuexit_click() {
            try {
                if (this.mainForm != null)
                    this.mainForm.Close();
                else
                    this.CloseProgram();

                return "";
            } catch (System.Exception e) {
                ShowError(e, "__main_mnuexit_click");
                return "";
            }
        }
        private string __main_locbuttsave_click() {
            try {
                // An empty name stops the save with a message.
                if (this.__main_loctxtname.Text == "") {
                    Convert.ToString((int)MessageBox.Show("Enter a name for the site.", " Observation Sites", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1), cul);
                    return "";
                }

                // A var__main_currow of "-1" means a new site: the row is appended in column order
                // 1-12, then found again by name.
                if (LCompareEqual(this.var__main_currow, Convert.ToString(-1, cul))) {
                    __main_tblloc.AddRow(this.__main_loctxtname.Text, this.__main_locnumlatdeg.Value.ToString(cul), this.__main_locnumlatmin.Value.ToString(cul), this.__main_locnumlatsec.Value.ToString(cul), this.__main_loccmbhemlat.SelectedIndex.ToString(cul),
                             this.__main_locnumlondeg.Value.ToString(cul), this.__main_locnumlonmin.Value.ToString(cul), this.__main_locnumlonsec.Value.ToString(cul), this.__main_loccmbhemlon.SelectedIndex.ToString(cul), this.__main_locnumzt.Value.ToString(cul), this.__main_locnumztdec.Value.ToString(cul), this.__main_locnumsv.Value.ToString(cul));


                    // DefaultView.Find looks the name up by the view's sort key and returns the
                    // row index, or -1 when the name is absent.
                    this.var__main_currow = Convert.ToString(__main_tblloc.dataTable.DefaultView.Find(this.__main_loctxtname.Text), cul);
                    // Reloads the editor from the row just found.
                    __main_showlocation();
                }
                else {
                    // An existing row is updated column by column, with the name in Column1
                    // written last. The row is then found again, because the name is the value
                    // Find searches on.
                    __main_tblloc.SetCell("Column2", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumlatdeg.Value.ToString(cul));
                    __main_tblloc.SetCell("Column3", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumlatmin.Value.ToString(cul));
                    __main_tblloc.SetCell("Column4", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumlatsec.Value.ToString(cul));
                    __main_tblloc.SetCell("Column5", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_loccmbhemlat.SelectedIndex.ToString(cul));
                    __main_tblloc.SetCell("Column6", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumlondeg.Value.ToString(cul));
                    __main_tblloc.SetCell("Column7", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumlonmin.Value.ToString(cul));
                    __main_tblloc.SetCell("Column8", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumlonsec.Value.ToString(cul));
                    __main_tblloc.SetCell("Column9", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_loccmbhemlon.SelectedIndex.ToString(cul));
                    __main_tblloc.SetCell("Column10", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumzt.Value.ToString(cul));
                    __main_tblloc.SetCell("Column11", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumztdec.Value.ToString(cul));
                    __main_tblloc.SetCell("Column12", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_locnumsv.Value.ToString(cul));
                    __main_tblloc.SetCell("Column1", (int)(this.var__main_currow == "" ? 0 : Double.Parse(this.var__main_currow, cul)), this.__main_loctxtname.Text);
                    this.var__main_currow = Convert.ToString(__main_tblloc.dataTable.DefaultView.Find(this.__main_loctxtname.Text), cul);
                }
                // The whole table is written to sites.csv with ',' as the separator, so every save
                // rewrites all sites.
                __main_tblloc.SaveCSV("sites.csv", ","[0], false);
                Convert.ToString((int)MessageBox.Show("All observation sites saved.", " Observation Sites", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1), cul);
                return "";
            } catch (System.Exception e) {
                ShowError(e, "__main_locbuttsave_click");
                return "";
            }
        }
    }
}
