/*
 * Event handlers for slewing, the moon-orbit view, the site editor and the scope port. Slewing is
 * split between two handlers that share var__main_slewdir. A button-down records the direction and
 * sends a nonzero rate, and the stop button sends the same bytes with rate 0 for that direction,
 * then restores tracking. Opening the port runs a series of queries, and their parsed replies,
 * such as var__main_m_ver, decide the later steps.
 */
namespace Dbasic
{public partial class b4p {


/// <summary>
/// Reduces degrees to [0, 360) by subtracting whole turns: "-30" gives -30 - (-1)*360 = 330, and
/// "725" gives 5. Empty input counts as 0.
/// </summary>
private string __main_ang(string var__main_x)
{
try {
return ((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) - System.Math.Floor((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) / 360d) * 360d).ToString(cul);
} catch (System.Exception e) {ShowError(e, "__main_ang");return "";}
}

private string __main_imgbuttleft_buttondown()
{
try {
 // A press while a reply is pending starts nothing and leaves var__main_slewdir unchanged.
 if (var__main_busy.ToLower(cul) == "true") {
return "";
 }
var__main_slewdir = "L";
__main_displayhc("Slewing left\r\nRate " + __main_numrateh.Value.ToString(cul));
// Sends "T" with character code 0, the same command the stop handler later resends with the
// track-mode index. A reply count of "0" means no reply is parsed.
__main_sendcommand("T" + '\0'.ToString(cul), "0");
__main_sendcommandp("80", "2", "16", "37", __main_numrateh.Value.ToString(cul), "0", "0", "0", "", "", "8", "0");
return "";
} catch (System.Exception e) {ShowError(e, "__main_imgbuttleft_buttondown");return "";}
}

private string __main_buttgmtilt_click()
{
try {
// Any value except "true", including empty, becomes "true".
var__main_pag = (!(var__main_pag.ToLower(cul) == "true")).ToString(cul).ToLower(cul);
__main_plotmoonorbits(var__main_x0, var__main_y0);
return "";
} catch (System.Exception e) {ShowError(e, "__main_buttgmtilt_click");return "";}
}

private string __main_buttgmnew_click()
{
try {
// Moves __main_laboptic under this button to mark the chosen option, then replots.
__main_laboptic.Left = __main_buttgmnew.Left;
var__main_orient = "2";
__main_plotmoonorbits(var__main_x0, var__main_y0);
return "";
} catch (System.Exception e) {ShowError(e, "__main_buttgmnew_click");return "";}
}

private string __main_showlocation()
{
try {
// Loads row var__main_currow into the editor, and an empty value means row 0. Numeric cells are
// truncated to int, so 12.9 shows as 12.
__main_loctxtname.Text = (string)(__main_tblloc.GetCell("Column1", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), true));
__main_locnumlatdeg.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column2", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_locnumlatmin.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column3", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_locnumlatsec.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column4", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_loccmbhemlat.SelectedIndex = (int)((double)(__main_tblloc.GetCell("Column5", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_locnumlondeg.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column6", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_locnumlonmin.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column7", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_locnumlonsec.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column8", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_loccmbhemlon.SelectedIndex = (int)((double)(__main_tblloc.GetCell("Column9", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_locnumzt.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column10", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_locnumztdec.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column11", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
__main_locnumsv.Value = (decimal)(int)((double)(__main_tblloc.GetCell("Column12", (int)(var__main_currow == "" ? 0d : double.Parse(var__main_currow, cul)), false)));
return "";
} catch (System.Exception e) {ShowError(e, "__main_showlocation");return "";}
}

private string __main_imgbuttstop_click()
{
try {
 // Stop bytes go out only for the direction that LCompareEqual matches in var__main_slewdir. Any
 // other value sends none.
 if (LCompareEqual(var__main_slewdir, "U")) {
__main_sendcommandp("80", "2", "17", "36", "0", "0", "0", "0", "", "", "8", "0");
 }
 if (LCompareEqual(var__main_slewdir, "D")) {
__main_sendcommandp("80", "2", "17", "37", "0", "0", "0", "0", "", "", "8", "0");
 }
 if (LCompareEqual(var__main_slewdir, "L")) {
__main_sendcommandp("80", "2", "16", "37", "0", "0", "0", "0", "", "", "8", "0");
 }
 if (LCompareEqual(var__main_slewdir, "R")) {
__main_sendcommandp("80", "2", "16", "36", "0", "0", "0", "0", "", "", "8", "0");
 }
// The combo index becomes the byte after "T": index 2 sends 84, 2, with one reply byte expected.
__main_sendcommand("T" + ((char)__main_cmbtrackmode.SelectedIndex).ToString(cul), "1");
__main_getneweqtcoordinates();
return "";
} catch (System.Exception e) {ShowError(e, "__main_imgbuttstop_click");return "";}
}

private string __main_cmbobjconst_selectionchanged(string var__main_index,string var__main_value)
{
try {
__main_tblobj.dataTable.DefaultView.RowFilter = ("" + " ");
var__main_filtered = "1";
__main_buttobjfilteroff.Text = "off";
return "";
} catch (System.Exception e) {ShowError(e, "__main_cmbobjconst_selectionchanged");return "";}
}

private string __main_buttopenscope_click()
{
// Once step1 is 1, an exception re-enters the handler to report the port, instead of reaching
// ShowError.
int step1 = 0;
try {
 // Re-entry pass: re-enables the form that was disabled during initialization and reports the port
 // as unavailable, whichever step threw.
 if (err__main_buttopenscope_click > 0 && err__main_buttopenscope_click == 1) {
err__main_buttopenscope_click = 0;
__main_frmnexstar.Enabled = true;
System.Windows.Forms.MessageBox.Show("Port is not available.", " Scope", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
return "";
 }
 else {
step1 = 1;
__main_serial2.PortOpen = bool.Parse((!(__main_serial2.PortOpen.ToString(cul).ToLower(cul) == "true")).ToString(cul).ToLower(cul));
 if (__main_serial2.PortOpen.ToString(cul).ToLower(cul) == "false") {
__main_displayhc("");
 }
 else {
__main_displayhc("Initializing...");
__main_frmnexstar.Enabled = false;
// __main_readscopeport parses each reply by the command's first letter. "V" sets var__main_m_ver
// and may close the port.
__main_sendcommand("m", "2");
__main_delayevents("300");
__main_sendcommand("V", "3");
__main_delayevents("300");
__main_sendcommand("J", "2");
__main_delayevents("300");
 // A version of exactly 2.2 skips the "t" query and selects index 1.
 if ((var__main_m_ver == "" ? 0d : double.Parse(var__main_m_ver, cul)) > 2.2) {
__main_sendcommand("t", "2");
__main_delayevents("300");
__main_cmbtrackmode.SelectedIndex = (int)(var__main_trackmode == "" ? 0d : double.Parse(var__main_trackmode, cul));
 }
 else {
__main_cmbtrackmode.SelectedIndex = (int)(1.0);
 }
// Its 2-byte reply must read "7#", or __main_readscopeport closes the port.
__main_sendcommand("K7", "2");
__main_frmnexstar.Enabled = true;
 }
// The port selector is enabled only while the port is closed.
__main_cmbscopeport.Enabled = bool.Parse((!(__main_serial2.PortOpen.ToString(cul).ToLower(cul) == "true")).ToString(cul).ToLower(cul));
return "";
 }
 } catch (System.Exception e) {
 if (step1 > 0) {
 lastError = e;
 err__main_buttopenscope_click = (int)step1;
localVars = new string[0];
return __main_buttopenscope_click();
 }
ShowError(e, "__main_buttopenscope_click");return "";}
}
}
}
