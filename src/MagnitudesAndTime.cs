/*
 * More handlers and helpers of the same form read the shared numeric-string fields through
 * parseOrZero. __main_magnitudes and __main_juliandate leave their results in shared fields such
 * as var__main_mv, var__main_jd, var__main_t, var__main_ep and var__main_sl rather than returning
 * them. Slew buttons send a __main_sendcommandp command with the __main_numratev rate on press and
 * rate 0 on release. The location handlers share var__main_currow, which __main_locbuttadd_click
 * sets to -1 and __main_locbuttdelete_click refuses to act on.
 */
using System;
using System.Windows.Forms;
using Dbasic.EnhancedControls;


namespace Dbasic
{
#pragma warning disable 0219
#pragma warning disable 0168


public partial class b4p
{
/// <summary>
/// Chooses one magnitude formula by the code in p, "1" to "9", and stores the result in
/// var__main_mv; any other code leaves var__main_mv unchanged. The for(;;) with a break in each
/// branch acts as a switch.
/// </summary>
private string __main_magnitudes(string var__main_p )
{
try
{
string var__main_delta = "";
string var__main_delta2 = "";
string var__main_delta3 = "";
string var__main_phi = "";
// delta is var__main_ph scaled by var__main_rad, with its square and cube kept for the polynomial
// terms. phi becomes (180 - delta) to the fourth power and is used only by code "9".
var__main_delta = ((parseOrZero(var__main_ph)*parseOrZero(var__main_rad))).ToString(cul);
var__main_delta2 = ((parseOrZero(var__main_delta)*parseOrZero(var__main_delta))).ToString(cul);
var__main_delta3 = ((parseOrZero(var__main_delta)*parseOrZero(var__main_delta)*parseOrZero(var__main_delta))).ToString(cul);
var__main_phi = ((180-parseOrZero(var__main_delta))).ToString(cul);
var__main_phi = ((parseOrZero(var__main_phi)*parseOrZero(var__main_phi)*parseOrZero(var__main_phi)*parseOrZero(var__main_phi))).ToString(cul);
for (;;) {
if (var__main_p == "1")
{
var__main_mv = (-26.74+5*Math.Log10((parseOrZero(var__main_re)*parseOrZero(var__main_re)))).ToString(cul);
break;
}
if (var__main_p == "2")
{
// Codes "2" to "8" add 5·log10(r_p·re) to a base value. Code "6" then takes off a further 0.8, and
// codes "7" and "8" have no delta term.
var__main_mv = (-0.42+(5*Math.Log10((parseOrZero(var__main_r_p)*parseOrZero(var__main_re))))+0.0380*parseOrZero(var__main_delta)-0.000273*parseOrZero(var__main_delta2)+2.0*Math.Pow(10,-6)*parseOrZero(var__main_delta3)).ToString(cul);
break;
}
if (var__main_p == "3")
{
var__main_mv = (-4.4+(5*Math.Log10((parseOrZero(var__main_r_p)*parseOrZero(var__main_re))))+0.0009*parseOrZero(var__main_delta)+0.000239*parseOrZero(var__main_delta2)-6.5*Math.Pow(10,-7)*parseOrZero(var__main_delta3)).ToString(cul);
break;
}
if (var__main_p == "4")
{
var__main_mv = (-1.52+(5*Math.Log10((parseOrZero(var__main_r_p)*parseOrZero(var__main_re))))+0.0160*parseOrZero(var__main_delta)).ToString(cul);
break;
}
if (var__main_p == "5")
{
var__main_mv = (-9.4+(5*Math.Log10((parseOrZero(var__main_r_p)*parseOrZero(var__main_re))))+0.0050*parseOrZero(var__main_delta)).ToString(cul);
break;
}
if (var__main_p == "6")
{
var__main_mv = (-8.88+(5*Math.Log10((parseOrZero(var__main_r_p)*parseOrZero(var__main_re))))+0.0440*parseOrZero(var__main_delta)).ToString(cul);
var__main_mv = ((parseOrZero(var__main_mv)-0.8)).ToString(cul);
break;
}
if (var__main_p == "7")
{
var__main_mv = (-7.19+(5*Math.Log10((parseOrZero(var__main_r_p)*parseOrZero(var__main_re))))).ToString(cul);
break;
}
if (var__main_p == "8")
{
var__main_mv = (-6.87+(5*Math.Log10((parseOrZero(var__main_r_p)*parseOrZero(var__main_re))))).ToString(cul);
break;
}
if (var__main_p == "9")
{
var__main_mv = (-12.73+0.026*Math.Abs(180-parseOrZero(var__main_delta))+4*Math.Pow(10,-9)*parseOrZero(var__main_phi)).ToString(cul);
break;
}
break;
}
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_magnitudes");
return "";
}
}
private string __main_imggmdata_click()
{
try
{
__main_pangmdata.Visible = false;
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_imggmdata_click");
return "";
}
}
private string __main_buttobjsort_click()
{
try
{
// var__main_sorted cycles "0" to "1" and back: "0" sorts the current column ascending and "1"
// descending. The counter is stepped after the sort and reset to "0" when it reaches 2.
if (LCompareEqual(var__main_sorted,"0")) {
__main_tblobj.dataTable.DefaultView.Sort = (__main_tblobj.TableStyles[0].GridColumnStyles[__main_tblobj.CurrentCell.ColumnNumber] as DataGridColumnStyle).MappingName+" ASC";
}
if (LCompareEqual(var__main_sorted,"1")) {
__main_tblobj.dataTable.DefaultView.Sort = (__main_tblobj.TableStyles[0].GridColumnStyles[__main_tblobj.CurrentCell.ColumnNumber] as DataGridColumnStyle).MappingName+" DESC";
}
var__main_sorted = ((parseOrZero(var__main_sorted)+1)).ToString(cul);
if (LCompareEqual(var__main_sorted,"2")) {
var__main_sorted = "0";
}
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_buttobjsort_click");
return "";
}
}
private string __main_imgbuttup_buttonup()
{
try
{
// Same release sequence as the right button, with 17/36 in place of 16/36.
__main_sendcommandp("80","2","17","36","0","0","0","0","","","8","0");
__main_sendcommand("T"+((char)(double)__main_cmbtrackmode.SelectedIndex).ToString(),"0");
__main_getneweqtcoordinates();
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_imgbuttup_buttonup");
return "";
}
}
private string __main_getneweqtcoordinates()
{
try
{
// Callers send a rate-0 command first, and the delay sits between that and the "e" request.
__main_delayevents("300");
__main_sendcommand("e","18");
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_getneweqtcoordinates");
return "";
}
}
private string __main_buttspiralstop_click()
{
try
{
// Clears the flag __main_buttspiral_click set, then stops the axis named in var__main_slewdir with
// rate 0. "U", "D", "L" and "R" pick 17/36, 17/37, 16/37 and 16/36, and any other value sends no
// stop.
var__main_slewspiral = "0";
if (LCompareEqual(var__main_slewdir,"U")) {
__main_sendcommandp("80","2","17","36","0","0","0","0","","","8","0");
}
if (LCompareEqual(var__main_slewdir,"D")) {
__main_sendcommandp("80","2","17","37","0","0","0","0","","","8","0");
}
if (LCompareEqual(var__main_slewdir,"L")) {
__main_sendcommandp("80","2","16","37","0","0","0","0","","","8","0");
}
if (LCompareEqual(var__main_slewdir,"R")) {
__main_sendcommandp("80","2","16","36","0","0","0","0","","","8","0");
}
__main_sendcommand("T"+((char)(double)__main_cmbtrackmode.SelectedIndex).ToString(),"1");
__main_buttspiralstop.Visible = false;
__main_mnumenu.Enabled = true;
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_buttspiralstop_click");
return "";
}
}
private string __main_imgbuttdown_buttondown()
{
try
{
// Ignored while var__main_busy is "true" in any case. "D" is recorded so
// __main_buttspiralstop_click can stop this same axis.
if (var__main_busy.ToLower(cul) == "true") {
return "";
}
var__main_slewdir = "D";
__main_displayhc("Slewing down\r\nRate "+__main_numratev.Value.ToString(cul));
__main_sendcommand("T"+((char)0).ToString(),"0");
__main_sendcommandp("80","2","17","37",__main_numratev.Value.ToString(cul),"0","0","0","","","8","0");
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_imgbuttdown_buttondown");
return "";
}
}
private string __main_mnupolchart_click()
{
string var__main_x = "";
string var__main_y = "";
string var__main_pos = "";
double var__main_end;
double var__main_step;
double var__main_current;
try
{
// Slides the image in 5-pixel steps, with DoEvents painting each position: from Left -242 toward
// 0, otherwise toward -242. From -242 it stops at -2, because the next value 3 passes 0. From -2
// it lands exactly on -242, which the next click's test matches.
if (__main_imgpolchart.Left.ToString(cul) == (-242).ToString(cul)) {
var__main_x = "0";
var__main_y = "5";
}else {
var__main_x = (-242).ToString(cul);
var__main_y = (-5).ToString(cul);
}
var__main_pos = __main_imgpolchart.Left.ToString(cul);
var__main_step = ((parseOrZero(var__main_y)));
var__main_end = ((parseOrZero(var__main_x)));
var__main_current = ((parseOrZero(var__main_pos)));
while ((var__main_step > 0.0 ? var__main_current <= var__main_end : var__main_current >= var__main_end)) {
__main_imgpolchart.Left = (int)(((parseOrZero(var__main_pos))));
Application.DoEvents();
var__main_current = ((parseOrZero(var__main_pos))+var__main_step);var__main_pos = var__main_current.ToString(cul);
}
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_mnupolchart_click");
return "";
}
}
private string __main_radian2time(string var__main_x)
{
string var__main_dec = "";
string var__main_sh = "";
string var__main_decm = "";
string var__main_decs = "";
try
{
// The angle times var__main_rad over 15 gives hours, which are then split into HH:MM:SS with every
// part truncated. A scaled value of 37.5 gives 02:30:00, and -2.5 hours floors to -03:30:00.
double var__main_hoursvalue = ((parseOrZero(var__main_x))*parseOrZero(var__main_rad)/15);
var__main_dec = var__main_hoursvalue.ToString(cul);
double var__main_wholehours = ((Math.Floor(((parseOrZero(var__main_dec))))));
var__main_sh = var__main_wholehours.ToString(cul);
double var__main_minutesvalue = (((((parseOrZero(var__main_dec))-(parseOrZero(var__main_sh))))*60));
var__main_decm = var__main_minutesvalue.ToString(cul);
double var__main_secondsvalue = ((((parseOrZero(var__main_decm))-Math.Floor(((parseOrZero(var__main_decm)))))*60));
var__main_decs = var__main_secondsvalue.ToString(cul);
return ("Sidereal Time\r\n"+((int)parseOrZero(var__main_sh)).ToString("D2".ToLower(cul),cul)+":"+((int)parseOrZero(var__main_decm)).ToString("D2".ToLower(cul),cul)+":"+((int)parseOrZero(var__main_decs)).ToString("D2".ToLower(cul),cul));
}
catch (Exception __ee) {
ShowError(__ee,"__main_radian2time");
return "";
}
}
private string __main_locbuttdelete_click()
{
string var__main_yn = "";
try
{
if (__main_gpson().ToLower(cul) == "true") {
return "";
}
// -1 is the value __main_locbuttadd_click leaves, meaning no saved row to delete.
if (LCompareEqual(var__main_currow,(-1).ToString(cul))) {
return "";
}
if (__main_tblloc.dataTable.DefaultView.Count.ToString(cul) == "1") {
((int)(MessageBox.Show("The only location cannot be deleted."," Observation Sites",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1))).ToString(cul);
return "";
}
var__main_yn = ((int)(MessageBox.Show("Sure to delete "+__main_loctxtname.Text+"?"," Observation Sites",MessageBoxButtons.OKCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1))).ToString(cul);
// 2 is DialogResult.Cancel.
if (LCompareEqual(var__main_yn,"2")) {
return "";
}
// The index refers to the DefaultView, not the raw table, and AcceptChanges commits the removal
// before __main_locbuttprev_click runs.
__main_tblloc.dataTable.DefaultView[(int)(parseOrZero(var__main_currow))].Delete();
__main_tblloc.dataTable.AcceptChanges();
__main_locbuttprev_click();
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_locbuttdelete_click");
return "";
}
}
private string __main_locbuttadd_click()
{
try
{
if (__main_gpson().ToLower(cul) == "true") {
return "";
}
__main_loctxtname.Text = "";
__main_locnumlatdeg.Value = (decimal)(0);
__main_locnumlatmin.Value = (decimal)(0);
__main_locnumlatsec.Value = (decimal)(0);
__main_loccmbhemlat.SelectedIndex = 0;
__main_locnumlondeg.Value = (decimal)(0);
__main_locnumlonmin.Value = (decimal)(0);
__main_locnumlonsec.Value = (decimal)(0);
__main_loccmbhemlon.SelectedIndex = 0;
var__main_currow = (-1).ToString(cul);
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_locbuttadd_click");
return "";
}
}
private string __main_degreetime(string var__main_x)
{
string var__main_sh = "";
string var__main_dec = "";
string var__main_decm = "";
string var__main_decs = "";
try
{
// Same conversion as __main_radian2time, without the heading; __main_frmgalilean_mousedown uses it
// for the light-time line.
double var__main_hoursvalue = ((parseOrZero(var__main_x))*parseOrZero(var__main_rad)/15);
var__main_dec = var__main_hoursvalue.ToString(cul);
double var__main_wholehours = ((Math.Floor(((parseOrZero(var__main_dec))))));
var__main_sh = var__main_wholehours.ToString(cul);
double var__main_minutesvalue = (((((parseOrZero(var__main_dec))-(parseOrZero(var__main_sh))))*60));
var__main_decm = var__main_minutesvalue.ToString(cul);
double var__main_secondsvalue = ((((parseOrZero(var__main_decm))-Math.Floor(((parseOrZero(var__main_decm)))))*60));
var__main_decs = var__main_secondsvalue.ToString(cul);
return (((int)parseOrZero(var__main_sh)).ToString("D2".ToLower(cul),cul)+":"+((int)parseOrZero(var__main_decm)).ToString("D2".ToLower(cul),cul)+":"+((int)parseOrZero(var__main_decs)).ToString("D2".ToLower(cul),cul));
}
catch (Exception __ee) {
ShowError(__ee,"__main_degreetime");
return "";
}
}
private string __main_cmbgpsport_selectionchanged(string var__main_index,string var__main_value)
{
int var__main_errstate = 0;
try {
// The catch reruns this handler with the flag at 1. That second call only resets the flag to 0 and
// returns, so a failure to set CommPort (index + 1, so index 0 gives port 1) ends without a
// dialog.
if (err__main_cmbgpsport_selectionchanged > 0 && err__main_cmbgpsport_selectionchanged == 1) {err__main_cmbgpsport_selectionchanged = 0;}
else {
var__main_errstate = 1;__main_serial1.CommPort = (int)((parseOrZero(var__main_index)+1));
return "";
}
return "";
}
catch (Exception __ee) {
if (var__main_errstate > 0)
 { lastError = __ee; err__main_cmbgpsport_selectionchanged = var__main_errstate; localVars = new string[0];return __main_cmbgpsport_selectionchanged(var__main_index,var__main_value); }
ShowError(__ee,"__main_cmbgpsport_selectionchanged");
return "";
}
}
private string __main_nextgrstransit(string var__main_c)
{
string var__main_ht = "";
try
{
var__main_ht = __main_ang(((parseOrZero(var__main_grs))-(parseOrZero(var__main_c))).ToString(cul));
// The gap from c to var__main_grs, normalised by __main_ang and taken absolute, is scaled and
// divided by 15 for __main_hours2hhmm. A scaled gap of 30 gives 02h00m.
var__main_ht = ((Math.Abs(((parseOrZero(var__main_ht))))*0.413538021)).ToString(cul);
return __main_hours2hhmm(((parseOrZero(var__main_ht))/15).ToString(cul));
}
catch (Exception __ee) {
ShowError(__ee,"__main_nextgrstransit");
return "";
}
}
private string __main_juliandate()
{
string var__main_th = "";
string var__main_d = "";
string var__main_daynumber = "";
try
{
// The clock is shifted back by var__main_zt + var__main_sv hours in both th and jd. The results go
// to shared fields, and the method returns "".
var__main_th = __main_ang((((DateTime.Now.Hour-((parseOrZero(var__main_zt))+(parseOrZero(var__main_sv))))+DateTime.Now.Minute/60d+DateTime.Now.Second/3600d)*15).ToString(cul));
// Ticks are 100 ns, so Ticks / 8.64e+11 counts days since the start of year 1.
var__main_jd = ((DateTime.Now.Ticks/8.64e+11+1721425.5-((parseOrZero(var__main_zt))+(parseOrZero(var__main_sv)))/24)).ToString(cul);
var__main_t = ((parseOrZero(var__main_jd)-2451545.0+0.00074074)/36525).ToString(cul);
// floor(jd - 0.5) + 0.5 gives the .5 value at or below jd; for example, 2451545.3 gives 2451544.5.
// var__main_d is measured from that value, while var__main_t uses jd itself.
var__main_daynumber = ((Math.Floor((((parseOrZero(var__main_jd))-0.5)))+0.5)).ToString(cul);
var__main_d = ((parseOrZero(var__main_daynumber)-2451545.0)/36525).ToString(cul);
var__main_ep = ((23.4392911-0.0130041*parseOrZero(var__main_t)-1.63888*Math.Pow(10,-7)*parseOrZero(var__main_t)*parseOrZero(var__main_t)+5.03611*Math.Pow(10,-7)*parseOrZero(var__main_t)*parseOrZero(var__main_t)*parseOrZero(var__main_t))/parseOrZero(var__main_rad)).ToString(cul);
var__main_sl = (100.46061837+36000.770053608*parseOrZero(var__main_d)+0.000387933*parseOrZero(var__main_d)*parseOrZero(var__main_d)-parseOrZero(var__main_d)*parseOrZero(var__main_d)*parseOrZero(var__main_d)/38710000).ToString(cul);
// var__main_sl adds th times 1.00273790935 to its polynomial in d. It is normalised by __main_ang,
// then divided by var__main_rad, offset by var__main_gl and passed through __main_pai.
var__main_sl = __main_ang(((parseOrZero(var__main_sl))+(parseOrZero(var__main_th))*1.00273790935).ToString(cul));
var__main_sl = __main_pai(((parseOrZero(var__main_sl))/parseOrZero(var__main_rad)+parseOrZero(var__main_gl)).ToString(cul));
return "";
}
catch (Exception __ee) {
ShowError(__ee,"__main_juliandate");
return "";
}
}
}
}
