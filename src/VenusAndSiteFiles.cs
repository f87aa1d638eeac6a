/*
 * Part of the b4p form class that computes Venus's position from periodic sine and cosine series,
 * reacts to the object table, menus and polar-plot buttons, loads or defaults the site settings
 * file, steps through the observation-site table, writes single-point KML files and closes the
 * scope port. Values live in shared string fields parsed with the culture in cul, where an empty
 * string counts as zero, so methods pass results by writing fields that the next call reads rather
 * than by return values. Most methods return an empty string, and any exception goes to ShowError
 * with the method's name and turns into that empty return.
 */
namespace Dbasic

{

	

	public partial class b4p
	
	{

/// <summary>
/// Fills the shared fields var__main_l_p, var__main_b_p and var__main_r_p from a time value, then
/// hands over to the shared helpers. Every term's argument is built in degrees and divided by
/// var__main_rad before Math.Sin or Math.Cos, so var__main_rad acts as degrees per radian. An empty
/// var__main_rad parses as zero, the division gives infinity, and the trigonometric calls return
/// NaN.
/// </summary>
private string __main_venusposition()
{
	string var__main_aux_v = "";
	
	string var__main_arg1_v = "";
	
	string var__main_geom_v = "";
	

try

{
// Takes var__main_jd, subtracts a fixed constant, adds 0.00074074 and divides by 365.25, giving a
// time in years from that constant; every later term is linear in this value.
var__main_aux_v = ((((var__main_jd==""?0:double.Parse (var__main_jd, cul))-2442412.5+0.00074074)/365.25)).ToString  (cul);
var__main_sd0 = "8.34";
var__main_sma = "0.72333199";
// Starts the first angle with a sine term whose amplitude itself falls by 0.00005 per unit of
// time; each following line parses the running sum back from its string, adds one more sine term
// and stores it again, thirteen terms in all.
var__main_geom_v = (((0.7775-0.00005*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul)))*System.Math.Sin(((585.178*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+178.954)/(var__main_rad==""?0:double.Parse (var__main_rad, cul))))))  .ToString (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0033*System.Math.Sin(((1170.35*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+357.9)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0031*System.Math.Sin(((450.37*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+242.3)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.00200*System.Math.Sin(((675.55*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+273.5)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0014*System.Math.Sin(((225.18*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+31.1)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  )  .ToString (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0010*System.Math.Sin(((90.38*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+333.1)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0008*System.Math.Sin(((1.5*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+350.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0008*System.Math.Sin(((554.8*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+136.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0004*System.Math.Sin(((540.7*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+295.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0004*System.Math.Sin(((-44.4*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+61.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0004*System.Math.Sin(((-30.3*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+17.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0003*System.Math.Sin(((900.7*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+125.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_geom_v = (((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+0.0003*System.Math.Sin(((11.0*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+44.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
// Starts the second angle at 310.1735 degrees plus 585.19212 degrees per unit of time; the first
// correction below uses twice var__main_geom_v, so that sum must be complete before this block
// runs.
var__main_arg1_v = (310.1735+585.19212*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul)))  .ToString (cul);
var__main_arg1_v = (((var__main_arg1_v==""?0:double.Parse (var__main_arg1_v, cul))-0.0503*System.Math.Sin(((1170.37*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+2*(var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+107.44)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_arg1_v = (((var__main_arg1_v==""?0:double.Parse (var__main_arg1_v, cul))-0.0048*System.Math.Sin(((-19.34*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+248.6)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_arg1_v = (((var__main_arg1_v==""?0:double.Parse (var__main_arg1_v, cul))-0.0004*System.Math.Sin(((720.0*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+198.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
// The value returned by __main_ang replaces the corrected angle before it is added to
// var__main_geom_v.
var__main_arg1_v = __main_ang(var__main_arg1_v);
// Adds the two angles in degrees, passes the sum through __main_ang and then divides by
// var__main_rad, so var__main_l_p ends up in radians.
var__main_l_p = ((((var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+(var__main_arg1_v==""?0:double.Parse (var__main_arg1_v, cul))))).ToString  (cul);
var__main_l_p = (double.Parse ( __main_ang  (var__main_l_p)

, cul)/(var__main_rad==""?0:double.Parse (var__main_rad, cul))).ToString  (cul);
// A negative result gets var__main_pi2 added once; for example, -0.1 becomes var__main_pi2 minus
// 0.1.
if ((var__main_l_p==""?0:double.Parse (var__main_l_p, cul))<0){
	var__main_l_p = (((var__main_l_p==""?0:double.Parse (var__main_l_p, cul))+(var__main_pi2==""?0:double.Parse (var__main_pi2, cul)))).ToString  (cul);
}
// Scales a single sine, whose argument also includes var__main_geom_v, by 0.05922, and stores its
// arcsine, so var__main_b_p is in radians within about plus or minus 0.0592.
var__main_b_p = (0.05922*System.Math.Sin(((585.183*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+(var__main_geom_v==""?0:double.Parse (var__main_geom_v, cul))+233.72)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  .ToString (cul);
var__main_b_p = System.Math.Asin(var__main_b_p==""?0:double.Parse (var__main_b_p, cul)) .ToString (cul);
// Builds var__main_r_p from four cosine terms plus the constant -0.140658 added on the next line;
// the first amplitude changes with time, and the sum is multiplied by 10 through DDouble before it
// is formatted.
var__main_r_p = (((0.00000021*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))-0.002947)*System.Math.Cos(((585.178*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+178.954)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_r_p = (((var__main_r_p==""?0:double.Parse (var__main_r_p, cul))-0.140658-0.000015*System.Math.Cos(((1170.35*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+357.9)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  )  .ToString (cul);
var__main_r_p = (((var__main_r_p==""?0:double.Parse (var__main_r_p, cul))+0.000010*System.Math.Cos(((450.37*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+62.3)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_r_p = (((var__main_r_p==""?0:double.Parse (var__main_r_p, cul))+0.000008*System.Math.Cos(((675.6*(var__main_aux_v==""?0:double.Parse (var__main_aux_v, cul))+93.0)/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))))  ).ToString  (cul);
var__main_r_p = (10*new DDouble((var__main_r_p==""?0:double.Parse (var__main_r_p, cul)))).ToString (cul);
// These helpers take no part of the result as arguments and work through the shared fields, so
// they must run after the assignments above; __main_ecliptic2equator is given var__main_geo_l and
// var__main_geo_b, which this method does not set, and its var__main_raz and var__main_dez go on
// to __main_physephem.
__main_planetphysdata();
__main_ecliptic2equator(var__main_geo_l, var__main_geo_b);
__main_magnitudes("3");
__main_physephem("3", var__main_raz, var__main_dez);

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_venusposition");   return ""; }
}


/// <summary>
/// Reacts to a row selected in the object table: it remembers the object name, updates the Galilean
/// menu and caption, and recomputes that row's two coordinate columns for the group chosen in the
/// group combo box.
/// </summary>
private string __main_tblobj_selectionchanged(string var__main_colname, string var__main_row)
{
	bool var__main_res = false;
	

try

{
// The row arrives as text, is parsed as a double and truncated to int; column 2 of that row
// supplies the object name kept in var__main_lastobject.
var__main_lastobject  = (string) ( __main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[2].MappingName, (int) ( (var__main_row==""?0:double.Parse (var__main_row, cul))), true)
);
// The menu is switched off first and back on only for "Jupiter", so moving to any other row always
// leaves it disabled.
__main_mnugalilean.Enabled = false;
if (LCompareEqual(var__main_lastobject, "Jupiter")){
	__main_mnugalilean.Enabled = true;
}
__main_labobj.Text  = "> " + var__main_lastobject;
var__main_res = false;
// The index text selects the group: 0 computes planets, 1 asteroids and 2 comets, each after
// __main_juliandate and __main_sunposition.
string __sel0 = __main_cmbobjgroup.SelectedIndex.ToString(cul);
while (true){
	if (__sel0=="0"){
		__main_juliandate();
		__main_sunposition();
		__main_computeplanets();
		// The compute routine has just set var__main_raz and var__main_dez, and they go into
		// columns 0 and 1 of the selected row.
		__main_tblobj.SetCell(__main_tblobj.TableStyles[0].GridColumnStyles[0].MappingName, (int) ( (var__main_row==""?0:double.Parse (var__main_row, cul))), var__main_raz);
		__main_tblobj.SetCell(__main_tblobj.TableStyles[0].GridColumnStyles[1].MappingName, (int) ( (var__main_row==""?0:double.Parse (var__main_row, cul))), var__main_dez);
		var__main_res = true;
	}
	else if (__sel0=="1"){
		__main_juliandate();
		__main_sunposition();
		__main_computeasteroids();
		__main_tblobj.SetCell(__main_tblobj.TableStyles[0].GridColumnStyles[0].MappingName, (int) ( (var__main_row==""?0:double.Parse (var__main_row, cul))), var__main_raz);
		__main_tblobj.SetCell(__main_tblobj.TableStyles[0].GridColumnStyles[1].MappingName, (int) ( (var__main_row==""?0:double.Parse (var__main_row, cul))), var__main_dez);
		var__main_res = true;
	}
	else if (__sel0=="2"){
		__main_juliandate();
		__main_sunposition();
		__main_computecomets();
		__main_tblobj.SetCell(__main_tblobj.TableStyles[0].GridColumnStyles[0].MappingName, (int) ( (var__main_row==""?0:double.Parse (var__main_row, cul))), var__main_raz);
		__main_tblobj.SetCell(__main_tblobj.TableStyles[0].GridColumnStyles[1].MappingName, (int) ( (var__main_row==""?0:double.Parse (var__main_row, cul))), var__main_dez);
		var__main_res = true;
	}
	// __sel0 comes from int.ToString and is never empty, so the loop always ends after one pass;
	// an index of -1 or above 2 matches no branch and leaves the table unchanged.
	if (var__main_res||__sel0!=""){break;}
	__sel0="0";
}

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_tblobj_selectionchanged");   return ""; }
}


/// <summary>
/// Flips var__main_pollabel between "true" and "false"; any earlier value other than "true" counts
/// as off and becomes "true".
/// </summary>
private string __main_buttpollabel_click()
{
	

try

{
var__main_pollabel = ((!(var__main_pollabel.ToLower(cul) == "true"))).ToString  (cul).ToLower (cul);
if (var__main_pollabel.ToLower(cul) == "true"){
	__main_showpolarlabels();
}
else{
	// Turning labels off makes the same frmpolar.line call that __main_showpolarlabels starts
	// with, but draws no labels afterwards.
	__main_frmpolar.line(__main_frmpolar.foreGraphics, 0, 0, 240, 270, System.Drawing.Color.FromArgb(-16777216), true, true);
}

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_buttpollabel_click");   return ""; }
}


/// <summary>
/// Redraws the hctop.gif header on the handset form and writes the text var__main_m over it in
/// black.
/// </summary>
private string __main_displayhc(string var__main_m)
{
	

try

{
__main_frmnexstar.drawImage(__main_frmnexstar.graphics, this.Other.GetBitmapFromString("images\\hctop.gif"), 0, -15, 240, 115);
__main_frmnexstar.drawString(__main_frmnexstar.graphics, var__main_m, ((double) (10)), 48, 32, 400, 400, System.Drawing.Color.FromArgb(-16777216));
// DoEvents lets the form paint before control returns, which matters to callers such as
// __main_mnurepair_click that block in __main_delay right after.
System.Windows.Forms.Application.DoEvents();

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_displayhc");   return ""; }
}


/// <summary>
/// Empties both image lists when the Galilean form closes.
/// </summary>
private string __main_frmgalilean_close()
{
	

try

{
__main_imagelist3.Clear();
__main_imagelist4.Clear();

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_frmgalilean_close");   return ""; }
}


/// <summary>
/// Asks for confirmation before slewing to the level-north preset.
/// </summary>
private string __main_mnureturn_click()
{
	string var__main_res = "";
	

try

{
var__main_res = ((int) ( System.Windows.Forms.MessageBox.Show("Return scope to North and Level?", " Scope Control", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)
)).ToString  (cul);
// The dialog result becomes its integer text, and 7 is DialogResult.No, so declining returns
// before anything changes.
if (LCompareEqual(var__main_res, "7")){
	return "";
}
var__main_lastobject = "Level North";
// The first two arguments match the azimuth 0 and elevation 0 named in the prompt, as the south
// slew passes 180 and 45.
__main_slewtotarget("0", "0", "2");

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_mnureturn_click");   return ""; }
}


/// <summary>
/// Restores port choices, two offsets, the current site row and the values in var__main_gb and
/// var__main_gl from pnsc.ini in b4pdir, one value per line in that fixed order; without the file,
/// fixed defaults are used.
/// </summary>
private string __main_readinifile()
{
	

try

{
if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, "pnsc.ini"))).ToString  (cul).ToLower (cul) == "true"){
// The key "_main_c1" is shared with __main_createkml; Hashtable.Add throws while that key is still
// present, so every path below removes it after closing.
htStreams.Add("_main_c1", new CStreamReader(System.IO.Path.Combine(b4pdir, "pnsc.ini"), System.Text.Encoding.UTF8));
// The first three lines are combo indexes read with double.Parse, so a missing line (null) or
// non-numeric text throws and ends in the catch block.
__main_cmbgpsport.SelectedIndex = ((int) ( double.Parse ( ((System.IO.StreamReader)htStreams["_main_c1"] ).ReadLine(), cul)

));
__main_cmbgpsrate.SelectedIndex = ((int) ( double.Parse ( ((System.IO.StreamReader)htStreams["_main_c1"] ).ReadLine(), cul)

));
__main_cmbscopeport.SelectedIndex = ((int) ( double.Parse ( ((System.IO.StreamReader)htStreams["_main_c1"] ).ReadLine(), cul)

));
// From here, end of file yields "@eof@" instead of null; for var__main_currow that text would then
// fail to parse in the range check.
var__main_zt  = ((System.IO.StreamReader)htStreams["_main_c1"] ).ReadLine() ?? "@eof@";
var__main_sv  = ((System.IO.StreamReader)htStreams["_main_c1"] ).ReadLine() ?? "@eof@";
var__main_currow  = ((System.IO.StreamReader)htStreams["_main_c1"] ).ReadLine() ?? "@eof@";
// A saved row outside 0 to count-1 of the site table falls back to 0; for example, 7 with five
// rows becomes 0.
if (((var__main_currow==""?0:double.Parse (var__main_currow, cul))>__main_tblloc.dataTable.DefaultView.Count-1)||((var__main_currow==""?0:double.Parse (var__main_currow, cul))<0)){
	var__main_currow = "0";
}
var__main_gb  = ((System.IO.StreamReader)htStreams["_main_c1"] ).ReadLine() ?? "@eof@";
var__main_gl  = ((System.IO.StreamReader)htStreams["_main_c1"] ).ReadLine() ?? "@eof@";
if (htStreams.Contains("_main_c1")){
	((IStream)htStreams["_main_c1"]).Close();
	htStreams.Remove("_main_c1");
	System.GC.Collect();
}
}
else{
// Defaults when no file exists: GPS port index 6, rate index 0, scope port index 8, both numeric
// controls at 0 and the first site row.
__main_cmbgpsport.SelectedIndex = 6;
__main_cmbgpsrate.SelectedIndex = 0;
__main_cmbscopeport.SelectedIndex = 8;
__main_locnumzt.Value  = new decimal(((double) (0)));
__main_locnumsv.Value  = new decimal(((double) (0)));
var__main_currow = "0";
// 10 divided by var__main_rad is the same degrees-to-radians step used elsewhere, so both default
// to 10 degrees.
var__main_gb = ((10/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))).ToString  (cul);
var__main_gl = ((10/(var__main_rad==""?0:double.Parse (var__main_rad, cul)))).ToString  (cul);
}

return ""; 

}
catch( System.Exception var__main_ex){
// Closes and unregisters the stream before reporting, so a later Add with the same key does not
// fail.
if (htStreams.Contains("_main_c1")){
	((IStream)htStreams["_main_c1"]).Close();
	htStreams.Remove("_main_c1");
}
ShowError(var__main_ex, "__main_readinifile");   return ""; }
}


/// <summary>
/// Returns "true" after warning the user when the GPS port is open, otherwise "false"; an exception
/// gives "", which callers testing for "true" treat like "false".
/// </summary>
private string __main_gpson()
{
	

try

{
if ((__main_serial1.PortOpen).ToString  (cul).ToLower (cul) == "true"){
	((int) ( System.Windows.Forms.MessageBox.Show("Disabled during GPS activity. Disengage GPS first.", " Observation Sites", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1)
)).ToString  (cul);
	return "true";
}
else{
return "false"; 
}

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_gpson");   return ""; }
}


private string __main_locbuttprev_click()
{
	

try

{
if ((__main_gpson()).ToLower (cul) == "true"){
	return "";
}
// Steps back one site with wrap-around: with five rows and row 0, (0+5-1)%5 gives 4; adding the
// count first keeps the value non-negative, because C# % takes the sign of the dividend.
var__main_currow = ((((((var__main_currow==""?0:double.Parse (var__main_currow, cul))+__main_tblloc.dataTable.DefaultView.Count-1)%__main_tblloc.dataTable.DefaultView.Count))))  .ToString (cul);
__main_showlocation();

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_locbuttprev_click");   return ""; }
}


/// <summary>
/// Builds a KML document with one placemark named var__main_f, looking straight down at the given
/// longitude and latitude from a range of 3000, and writes it to a file named after var__main_f.
/// </summary>
private string __main_createkml(string var__main_f, string var__main_lat, string var__main_lon)
{
	string var__main_res = "";
	

try

{
var__main_res = '<' .ToString  (cul)+"?"+"xml version="+'"' .ToString  (cul)+"1.0"+'"' .ToString  (cul)+" encoding="+'"' .ToString  (cul)+"UTF-8"+'"' .ToString  (cul)+"?"+'>' .ToString  (cul)+"\r\n";
var__main_res = (var__main_res+'<' .ToString  (cul)+"kml xmlns="+'"' .ToString  (cul)+"http://earth.google.com/kml/2.0"+'"' .ToString  (cul)+'>' .ToString  (cul)+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"<Placemark>"+"\r\n").ToString  (cul);
// Only the name is XML-escaped; var__main_lat and var__main_lon are inserted exactly as passed.
var__main_res = (var__main_res+"  <name>"+System.Security.SecurityElement.Escape(var__main_f)+"</name>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"  <LookAt id="+'"' .ToString  (cul)+"khLookAt532"+'"' .ToString  (cul)+">"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    <longitude>"+var__main_lon+"</longitude>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    <latitude>"+var__main_lat+"</latitude>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    <range>"+"3000"+"</range>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    <tilt>"+"0"+"</tilt>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    <heading>"+"0"+"</heading>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"  </LookAt>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"  <styleUrl>root://styleMaps#default+nicon=0x307+hicon=0x317</styleUrl>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"  <Style>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    <IconStyle>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"      <Icon>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"          <href>root://icons/palette-4.png</href>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"          <x>"+"192"+"</x>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"          <y>"+"96"+"</y>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"        <w>"+"32"+"</w>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"        <h>"+"32"+"</h>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"      </Icon>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    </IconStyle>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    <LabelStyle id="+'"' .ToString  (cul)+"khLabelStyle683"+'"' .ToString  (cul)+">"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"      <color>"+"ff00ffff"+"</color>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"      <scale>"+"1.0"+"</scale>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"    </LabelStyle>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"  </Style>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"  <Point id="+'"' .ToString  (cul)+"khPoint687"+'"' .ToString  (cul)+">"+"\r\n").ToString  (cul);
// KML lists coordinates as longitude, latitude, altitude, so longitude comes first and altitude is
// fixed at 0.
var__main_res = (var__main_res+"    <coordinates>"+var__main_lon+","+var__main_lat+","+"0"+"</coordinates>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"  </Point>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"</Placemark>"+"\r\n").ToString  (cul);
var__main_res = (var__main_res+"</kml>").ToString  (cul);
// Path.Combine returns its second argument unchanged when that argument is rooted, so with an
// absolute b4pdir the path is b4pdir\kml\var__main_f.kml; StreamWriter does not create the kml
// folder, and append false replaces an existing file.
htStreams.Add("_main_c1", new CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir+"\\kml\\"+var__main_f+".kml"), false, System.Text.Encoding.UTF8));
((System.IO.StreamWriter)htStreams["_main_c1"] ).WriteLine(var__main_res);
if (htStreams.Contains("_main_c1")){
	((IStream)htStreams["_main_c1"]).Close();
	htStreams.Remove("_main_c1");
	System.GC.Collect();
}

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_createkml");   return ""; }
}


/// <summary>
/// Reorders the three two-character groups of a six-character input and puts "20" in front, so
/// input in ddmmyy form becomes 20yy-mm-dd.
/// </summary>
private string __main_gps2date(string var__main_x)
{
	string var__main_res = "";
	

try

{
var__main_res = ("20")+this.Other.SubString(var__main_x, 4, 2)+"-" ;
var__main_res = var__main_res+this.Other.SubString(var__main_x, 2, 2)+"-" ;
var__main_res = var__main_res+this.Other.SubString(var__main_x, 0, 2);
return var__main_res; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_gps2date");   return ""; }
}


/// <summary>
/// Redraws the handset header, closes the scope serial port and re-enables the scope port combo so
/// a port can be picked again.
/// </summary>
private string __main_closescopeport()
{
	

try

{
__main_frmnexstar.drawImage(__main_frmnexstar.graphics, this.Other.GetBitmapFromString("images\\"+"hctop.gif"), 0, -15, 240, 115);
__main_serial2.PortOpen = false;
__main_cmbscopeport.Enabled  = true;

return ""; 

}
catch( System.Exception var__main_ex){ ShowError(var__main_ex, "__main_closescopeport");   return ""; }
}
	
	}
	
}
