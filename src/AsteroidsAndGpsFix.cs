/*
 * Holds menu and button handlers together with orbital calculations, which work on shared string
 * fields of b4p and parse numbers under cul, reading "" as zero. The Kepler equation is solved in
 * two places: __main_keplerorbitcomet stops after 10000 passes at most and returns its estimate as
 * a string, while __main_asteroidephem loops inline until a step falls below 1e-6. Ephemeris
 * results leave through fields such as var__main_re, var__main_raz, var__main_dez, var__main_el
 * and var__main_mv. The GPS handler copies a valid fix into the location spinners and drops a fix
 * that fails to parse by means of an error flag and one recursive call. Handlers return "" on
 * success and on error, reporting failures through ShowError.
 */
using Dbasic;
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlsExDevice;
using Dbasic.EnhancedControls;
using System.IO;

namespace Dbasic {
    public partial class b4p {

        /// <summary>
        /// Reads "" as 0; any other text, including null, goes straight to double.Parse under cul
        /// and throws there if it is not a number.
        /// </summary>
        private static double ParseNum(string value) {
            return value == "" ? 0d : double.Parse(value, cul);
        }

        /// <summary>
        /// Shows a status popup and then the device Today screen. The HTML lists var__main_m_scope
        /// and var__main_m_ver in bold, then longitude, latitude, time zone and DST.
        /// __main_notifier exists only after the cPPC branch of startup, and this menu item is
        /// disabled outside it.
        /// </summary>
        private String __main_mnuminimize_click() {
            String rs;
            try {
                String str = "";
                str += "<html><body>";
                
				str += "<b>Model: " + var__main_m_scope + "<br />" + "HC Version: " + var__main_m_ver + "</b><hr noshade='noshade' size='1' />";
				
				// var__main_gl and var__main_gb are multiplied by var__main_rad before
				// __main_gps2degrees formats them, the same scaling __main_riseset applies before
				// dividing by 15.
				str = str + "Longitude: " + __main_gps2degrees(((var__main_gl == "" ? 0d : double.Parse(var__main_gl, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul)) + "<br />";
				str = str + "Latitude: " + __main_gps2degrees(((var__main_gb == "" ? 0d : double.Parse(var__main_gb, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul)) + "<br />";
				str = str + "Time Zone: " + var__main_zt + ", DST: " + var__main_sv;
                
                str += "</body></html>";
                
                __main_notifier.Caption = "Scope Status";
                __main_notifier.Text = str;
                // The popup is made visible with an initial duration of 60 before ShowTodayScreen
                // is called.
                __main_notifier.InitialDuration = 60;
                __main_notifier.Visible = true;
                
                __main_hard.ShowTodayScreen();
                rs = "";
            }
            catch (Exception ee) {
                ShowError(ee, "__main_mnuminimize_click");
                rs = "";
            }
            return rs;
        }

        /// <summary>
        /// Switches the root key to 0x80000001, creates the key named by var__main_regkey under it,
        /// and stores b4pdir + "\pnsc.exe" as its "Path" string. The empty string in the
        /// concatenation adds nothing.
        /// </summary>
        private String __main_registerpath() {
            try {
                __main_reg.RootKey(0x80000001u);
                __main_reg.CreateSubKey("", var__main_regkey);
                __main_reg.SetStringValue(var__main_regkey, "Path", b4pdir + "" + "\\" + "pnsc.exe");
                return "";
            }
            catch (Exception ee) {
                ShowError(ee, "__main_registerpath");
                return "";
            }
        }
        
        /// <summary>
        /// Fills the combo and var__main_objfile in step, so combo item i is backed by file i and a
        /// selected index can be used directly. For example, index 2 "Comets" maps to
        /// "objects/comets.csv". Index 14, "objects/polar.csv", has no combo item and is reachable
        /// only by index, so var__main_objfile needs at least 15 slots. Clearing first keeps
        /// repeated calls from duplicating items.
        /// </summary>
        private String __main_fillobjgroupcombo() {
            try {
                __main_cmbobjgroup.Items.Clear();
                __main_cmbobjgroup.Items.Add((object)"Planets");
                ((string[])var__main_objfile)[(0)] = "objects/planets.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Dwarf Planets/Asteroids");
                ((string[])var__main_objfile)[(1)] = "objects/asteroids.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Comets");
                ((string[])var__main_objfile)[(2)] = "objects/comets.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Named Stars");
                ((string[])var__main_objfile)[(3)] = "objects/namedstars.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Unnamed Stars");
                ((string[])var__main_objfile)[(4)] = "objects/unnamedstars.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Binary Stars");
                ((string[])var__main_objfile)[(5)] = "objects/binaries.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Variable Stars");
                ((string[])var__main_objfile)[(6)] = "objects/variables.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Alignment Stars");
                ((string[])var__main_objfile)[(7)] = "objects/alignstars.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Constellations");
                ((string[])var__main_objfile)[(8)] = "objects/constellations.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Exoplanets");
                ((string[])var__main_objfile)[(9)] = "objects/exoplanets.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Messier Objects");
                ((string[])var__main_objfile)[(10)] = "objects/messier.csv";
                
                __main_cmbobjgroup.Items.Add((object)"Caldwell Objects");
                ((string[])var__main_objfile)[(11)] = "objects/caldwell.csv";
                
                __main_cmbobjgroup.Items.Add((object)"NGC Objects");
                ((string[])var__main_objfile)[(12)] = "objects/ngc.csv";
                
                __main_cmbobjgroup.Items.Add((object)"IC Objects");
                ((string[])var__main_objfile)[(13)] = "objects/ic.csv";
                
                ((string[])var__main_objfile)[(14)] = "objects/polar.csv";
                return "";
            }
            catch (Exception ee) {
                ShowError(ee, "__main_fillobjgroupcombo");
                return "";
            }
        }
        
        /// <summary>
        /// Calls the position routine named by var__main_lastobject. The two-pass loop is a
        /// select-case pattern: pass 1 switches on the name; pass 2 switches on "0", which matches
        /// no case, and is skipped anyway once a case has run. So "Saturn" calls
        /// __main_saturnposition once, and a name outside the eight listed does nothing.
        /// </summary>
        private String __main_computeplanets() {
            try {
                bool _execflag = false;
                string _switchvar1 = var__main_lastobject;
                for (int _switchvar1_step1 = 1; _switchvar1_step1 <= 2; _switchvar1_step1++) {
                    if (_switchvar1_step1 == 2 && _execflag) {
                        break;
                    }
                    switch ((_switchvar1_step1 == 1) ? _switchvar1 : "0") {
                        case "Moon":
                            __main_moonposition();
                            _execflag = true;
                            break;
                        case "Mercury":
                            __main_mercuryposition();
                            _execflag = true;
                            break;
                        case "Venus":
                            __main_venusposition();
                            _execflag = true;
                            break;
                        case "Mars":
                            __main_marsposition();
                            _execflag = true;
                            break;
                        case "Jupiter":
                            __main_jupiterposition();
                            _execflag = true;
                            break;
                        case "Saturn":
                            __main_saturnposition();
                            _execflag = true;
                            break;
                        case "Uranus":
                            __main_uranusposition();
                            _execflag = true;
                            break;
                        case "Neptune":
                            __main_neptuneposition();
                            _execflag = true;
                            break;
                    }
                }
                return "";
            }
            catch (Exception ee) {
                ShowError(ee, "__main_computeplanets");
                return "";
            }
        }

        /// <summary>
        /// Runs when the GPS decoder raises GPSDecoded. With status "A" it writes the fix into the
        /// latitude and longitude spinners and hemisphere combos and shows the antenna-on image.
        /// Any other status only switches to the antenna-off image and leaves the location fields
        /// untouched.
        /// </summary>
        private String __main_gps_gpsdecoded() {
            int step = 0;
            try {
                // The test reduces to err__main_gps_gpsdecoded == 1, which holds only on the
                // re-entry from the catch block below. On that pass the flag is cleared and
                // nothing else happens.
                if (err__main_gps_gpsdecoded > 0 && err__main_gps_gpsdecoded == 1) {
                    err__main_gps_gpsdecoded = 0;
                }
                else {
                    step = 1;

                    if ((string)__main_gps.Status == "A") {
                        // Latitude is read by position: two degree digits, two minute digits, then
                        // four digits from index 5 multiplied by 0.006 and floored to whole
                        // seconds. For "4807.0380" that gives 48°, 07′ and 380 × 0.006 = 2.28, so
                        // 2″.
                        __main_locnumlatdeg.Value = (int)(double.Parse(Other.SubString((string)__main_gps.Latitude, 0, 2), cul));
                        __main_locnumlatmin.Value = (int)(double.Parse(Other.SubString((string)__main_gps.Latitude, 2, 2), cul));
                        __main_locnumlatsec.Value = (int)(System.Math.Floor(double.Parse(Other.SubString((string)__main_gps.Latitude, 5, 4), cul) * 0.006));
                        // "S" selects index 1 and any other value index 0; the longitude below
                        // does the same with "W".
                        if ((string)__main_gps.LatitudeHemisphere == "S") {
                            __main_loccmbhemlat.SelectedIndex = 1;
                        }
                        else {
                            __main_loccmbhemlat.SelectedIndex = 0;
                        }
                        
                        // Longitude has three degree digits, so every field moves one place right.
                        // For "01131.5000" that gives 11°, 31′ and 5000 × 0.006 = 30″.
                        __main_locnumlondeg.Value = (int)(double.Parse(Other.SubString((string)__main_gps.Longitude, 0, 3), cul));
                        __main_locnumlonmin.Value = (int)(double.Parse(Other.SubString((string)__main_gps.Longitude, 3, 2), cul));
                        __main_locnumlonsec.Value = (int)(System.Math.Floor(double.Parse(Other.SubString((string)__main_gps.Longitude, 6, 4), cul) * 0.006));
                        if ((string)__main_gps.LongitudeHemisphere == "W") {
                            __main_loccmbhemlon.SelectedIndex = 1;
                        }
                        else {
                            __main_loccmbhemlon.SelectedIndex = 0;
                        }
                        
                        __main_locbuttsat.MyBitmap = (Bitmap) Other.GetBitmapFromString("ant-on.gif");
                    }
                    else {
                        __main_locbuttsat.MyBitmap = (Bitmap) Other.GetBitmapFromString("ant-off.gif");
                    }
                }
                return "";
            }
            catch (Exception ee) {
                // Once step is 1, any failure while parsing or setting a spinner is stored in
                // lastError, the flag is set to 1 and the handler is re-entered. That call only
                // clears the flag, so the fix is dropped without ShowError. A failure before step
                // is set goes to ShowError.
                if (step > 0) {
                    lastError = ee;
                    err__main_gps_gpsdecoded = step;
                    localVars = new string[] {
                    };
                    return __main_gps_gpsdecoded();
                }
                ShowError(ee, "__main_gps_gpsdecoded");
                return "";
            }
        }
        
        /// <summary>
        /// Solves var__main_ma = E − var__main_ex·sin E for E by Newton steps starting from E =
        /// var__main_ma. It stops when a step changes E by at most 0.000001 either way, or when
        /// _count reaches "10000". It returns _m, the estimate before the final step, rather than
        /// _kepsolve. With var__main_ma = 1 and var__main_ex = 0.5 the estimates run 1, about
        /// 1.5765, about 1.5002, then settle near 1.4987.
        /// </summary>
        private String __main_keplerorbitcomet(string var__main_ma, string var__main_ex) {
            String rs;
            try {
                string _m = "";
                string _kepsolve = "";
                string _diff = "";
                string _count = "0";
                _m = (string)var__main_ma;
                while (!LCompareEqual(_count, "10000")) {
                    _kepsolve = (ParseNum(_m) + (ParseNum(var__main_ma) - ParseNum(_m) + ParseNum(var__main_ex)
                                * System.Math.Sin(ParseNum(_m))) / (1d - ParseNum(var__main_ex)
                            * System.Math.Cos(ParseNum(_m)))).ToString(cul);
                    
					_diff = (ParseNum( _kepsolve ) - ParseNum( _m )).ToString(cul);
                    
					// The two sign-split tests together mean |diff| ≤ 0.000001.
					if (ParseNum( _diff ) >= 0d) {
                        if (ParseNum( _diff ) <= 0.000001) {
                            break;
                        }
                    }
                    
					if (ParseNum( _diff ) < 0d) {
                        if (ParseNum( _diff ) >= -0.000001) {
                            break;
                        }
                    }
                    _m = (string) _kepsolve;
                    _count = (ParseNum(_count) + 1).ToString(cul);
                }

                rs = (string) _m;
            }
            catch (Exception ee) {
                ShowError(ee, "__main_keplerorbitcomet");
                rs = "";
            }
            return rs;
        }
        
        private String __main_buttabortslew_click() {
            try {
                __main_sendcommand("M", "0");
                return "";
            }
            catch (Exception ee) {
                ShowError(ee, "__main_buttabortslew_click");
                return "";
            }
        }
        
        private String __main_buttreadhor_click() {
            try {
                __main_sendcommand("z", "18");
                return "";
            }
            catch (Exception ee) {
                ShowError(ee, "__main_buttreadhor_click");
                return "";
            }
        }

        /// <summary>
        /// Advances the mean anomaly to var__main_jd and solves Kepler's equation for E. It then
        /// places the body in its orbital plane and rotates it by var__main_wn, var__main_kn,
        /// var__main_ic and var__main_ep. Finally it adds the var__main_x_sun/y_sun/z_sun vector
        /// and writes distance, direction, elongation, phase angle and magnitude to shared fields.
        /// var__main_jd and the sun fields must be set before the call.
        /// </summary>
        private String __main_asteroidephem(string var__main_jda, string var__main_a, string var__main_ex, string var__main_ma, string var__main_nn, string var__main_ic, string var__main_kn, string var__main_wn, string var__main_mva) {
            String rs;
            try {
                string _e = "";
                string _delta = "";
                string _ecc = "";
                string _nu = "";
                string _xo = "";
                string _yo = "";
                string _px = "";
                string _py = "";
                string _pz = "";
                string _qx = "";
                string _qy = "";
                string _qz = "";
                string _xg = "";
                string _yg = "";
                string _zg = "";

                // The mean anomaly grows by var__main_nn per unit of var__main_jd − var__main_jda
                // and is then passed through __main_pai. For example, 0.5 + 0.01 × 100 = 1.5
                // before that step.
                var__main_ma = __main_pai((ParseNum(var__main_ma) + ParseNum(var__main_nn) * (ParseNum(var__main_jd) - ParseNum(var__main_jda))).ToString(cul));
                _e = var__main_ma;
                _delta = "1";

                // This loop has no pass limit; it ends only once two successive estimates differ
                // by less than 0.000001.
                while (!(ParseNum(_delta) < 0.000001)) {
                    _ecc = (ParseNum(_e) - (ParseNum(_e) - ParseNum(var__main_ex)
                                * System.Math.Sin(ParseNum(_e)) - ParseNum(var__main_ma)) / (1d
                                - ParseNum(var__main_ex) * System.Math.Cos(ParseNum(_e)))).ToString(cul);

                    _delta = System.Math.Abs(ParseNum(_ecc) - ParseNum(_e)).ToString(cul);

                    _e = _ecc;
                }
                // The floored division maps E into the range 0 to 2·var__main_pi, so a negative or
                // multi-turn value becomes a single turn.
                _ecc = (ParseNum(_ecc) - System.Math.Floor(ParseNum(_ecc) / (2d * ParseNum(var__main_pi))) * (2d * ParseNum(var__main_pi))).ToString(cul);

                _xo = (ParseNum(var__main_a) * (System.Math.Cos(ParseNum(_ecc)) - ParseNum(var__main_ex))).ToString(cul);

                _yo = (ParseNum(var__main_a) * System.Math.Sqrt(1d - ParseNum(var__main_ex) * ParseNum(var__main_ex)) * System.Math.Sin(ParseNum(_ecc))).ToString(cul);

                // _xo and _yo are the position in orbital-plane axes, and r_p = a(1 − e·cos E) is
                // its distance from the centre of that plane.
                var__main_r_p = (ParseNum(var__main_a) * (1d - ParseNum(var__main_ex) * System.Math.Cos(ParseNum(_ecc)))).ToString(cul);

                // tan(½·acos(−e)) equals √((1+e)/(1−e)), so this is
                // 2·atan(√((1+e)/(1−e))·tan(E/2)). For e = 0 it reduces to E.
                _nu = (2d * System.Math.Atan(System.Math.Tan(0.5 * System.Math.Acos(0d - ParseNum(var__main_ex))) * System.Math.Tan(ParseNum(_ecc) / 2d))).ToString(cul);

                var__main_l_p = __main_pai((ParseNum(var__main_wn) + ParseNum(var__main_kn) + ParseNum(_nu)).ToString(cul));

                // The four angles are parsed once here instead of inside every term of the six
                // direction cosines below.
                double wn = ParseNum(var__main_wn);
                double kn = ParseNum(var__main_kn);
                double ic = ParseNum(var__main_ic);
                double ep = ParseNum(var__main_ep);

                // P and Q are the unit directions of the orbit's two plane axes in the output
                // frame. The var__main_ep terms split each one's y and z parts by cos ep and sin
                // ep.
                _px = (System.Math.Cos(wn) * System.Math.Cos(kn)
                            - System.Math.Sin(wn) * System.Math.Cos(ic) * System.Math.Sin(kn)).ToString(cul);

                _py = (System.Math.Sin(wn) * System.Math.Cos(ic) * System.Math.Cos(kn) * System.Math.Cos(ep)
                            + System.Math.Cos(wn) * System.Math.Sin(kn) * System.Math.Cos(ep)
                            - System.Math.Sin(wn) * System.Math.Sin(ic) * System.Math.Sin(ep)).ToString(cul);

                _pz = (System.Math.Sin(wn) * System.Math.Sin(ic) * System.Math.Cos(ep)
                            + System.Math.Sin(wn) * System.Math.Cos(ic) * System.Math.Cos(kn) * System.Math.Sin(ep)
                            + System.Math.Cos(wn) * System.Math.Sin(kn) * System.Math.Sin(ep)).ToString(cul);

                _qx = (0d - System.Math.Sin(wn) * System.Math.Cos(kn)
                            - System.Math.Cos(wn) * System.Math.Cos(ic) * System.Math.Sin(kn)).ToString(cul);

                _qy = (System.Math.Cos(wn) * System.Math.Cos(ic) * System.Math.Cos(kn) * System.Math.Cos(ep)
                            - System.Math.Sin(wn) * System.Math.Sin(kn) * System.Math.Cos(ep)
                            - System.Math.Cos(wn) * System.Math.Sin(ic) * System.Math.Sin(ep)).ToString(cul);

                _qz = (System.Math.Cos(wn) * System.Math.Sin(ic) * System.Math.Cos(ep)
                            + System.Math.Cos(wn) * System.Math.Cos(ic) * System.Math.Cos(kn) * System.Math.Sin(ep)
                            - System.Math.Sin(wn) * System.Math.Sin(kn) * System.Math.Sin(ep)).ToString(cul);

                // The P and Q combination is shifted by the var__main_x_sun/y_sun/z_sun vector
                // before distance and angles are taken.
                _xg = (ParseNum(_px) * ParseNum(_xo)
                            + ParseNum(_qx) * ParseNum(_yo)
                            + ParseNum(var__main_x_sun)).ToString(cul);

                _yg = (ParseNum(_py) * ParseNum(_xo)
                            + ParseNum(_qy) * ParseNum(_yo)
                            + ParseNum(var__main_y_sun)).ToString(cul);

                _zg = (ParseNum(_pz) * ParseNum(_xo)
                            + ParseNum(_qz) * ParseNum(_yo)
                            + ParseNum(var__main_z_sun)).ToString(cul);

                var__main_re = System.Math.Sqrt(ParseNum(_xg) * ParseNum(_xg)
                            + ParseNum(_yg) * ParseNum(_yg)
                            + ParseNum(_zg) * ParseNum(_zg)).ToString(cul);

                var__main_dez = System.Math.Asin(ParseNum(_zg) / ParseNum(var__main_re)).ToString(cul);

                var__main_raz = __main_atnq(_yg, _xg);

                // Elongation is the __main_angdist result between (raz, dez) and (var__main_ras,
                // var__main_des), divided by var__main_rad.
                var__main_el = (double.Parse(__main_angdist(var__main_raz, var__main_dez, var__main_ras, var__main_des), cul) / ParseNum(var__main_rad)).ToString(cul);

                // This is the law of cosines on sides r_p, re and var__main_r_sun: cos ph = (r_p²
                // + re² − r_sun²)/(2·r_p·re). For 2, 1 and 1.5 that is (4 + 1 − 2.25)/4 = 0.6875,
                // so ph ≈ 0.8128.
                var__main_ph = System.Math.Acos((ParseNum(var__main_r_p) * ParseNum(var__main_r_p) + ParseNum(var__main_re) * ParseNum(var__main_re) - ParseNum(var__main_r_sun) * ParseNum(var__main_r_sun)) / (2d * ParseNum(var__main_r_p) * ParseNum(var__main_re))).ToString(cul);

                // Magnitude is var__main_mva + 5·log10(r_p·re) + 0.023·(ph·var__main_rad). With
                // r_p·re = 10 the distance term adds exactly 5.
                var__main_mv = (ParseNum(var__main_mva) + 5d * System.Math.Log10(ParseNum(var__main_r_p) * ParseNum(var__main_re))
                 + 0.023 * (ParseNum(var__main_ph) * ParseNum(var__main_rad))).ToString(cul);
                rs = "";
            }
            catch (Exception ee) {
                ShowError(ee, "__main_asteroidephem");
                rs = "";
            }
            return rs;
        }
    }
}
