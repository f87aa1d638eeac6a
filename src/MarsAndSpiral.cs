/*
 * Holds a set of private methods of the partial class b4p that share state through string fields:
 * each numeric field is read by parsing it with culture cul, and an empty string counts as 0. One
 * method sums fixed sine and cosine series into the shared fields var__main_l_p, var__main_b_p and
 * var__main_r_p, then hands off to further ephemeris routines. Others run a timed spiral of slew
 * commands, turn GPS degree and time strings into display text, compute an elevation angle, and
 * fill UI controls. Every method catches any exception, passes it with its own name to ShowError,
 * and returns "" in that case.
 */
using Dbasic;
using Dbasic.EnhancedControls;
using System;

namespace Dbasic
{
    public partial class b4p
    {
        /// <summary>
        /// Takes var__main_jd and var__main_rad as input and leaves its results in shared fields
        /// rather than returning them: longitude in var__main_l_p, latitude in var__main_b_p, a
        /// scaled radius in var__main_r_p, and also var__main_sd0 and var__main_sma. The last four
        /// calls read these fields, so they must come after the series. The return value is always
        /// "".
        /// </summary>
        private string __main_marsposition()
        {
            // zd, zb and za are locals: elapsed time, a longitude built from a linear term, and
            // the sum of the periodic za series.
            string var__main_zd = "";
            string var__main_zb = "";
            string var__main_za = "";
            try
            {
                //'Calcola la posizione apparente di Marte

                var__main_zd = (((var__main_jd == "" ? 0 : Double.Parse(var__main_jd, cul)) - 2442412.5d + 0.00074074d) / 365.25d).ToString(cul);
                // Stored as strings only, for the routines called at the end of this method.
                var__main_sd0 = "4.68";
                var__main_sma = "1.52366231";
                // Starts the za sum. Each of the following lines adds one term, amplitude *
                // Sin((rate * zd + phase) / rad), so angles written in degrees are divided by
                // var__main_rad before Math.Sin sees them. The first amplitude itself drifts
                // slowly with zd.
                var__main_za = ((10.6886d - 0.0001d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul))) * Math.Sin((191.399d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 273.768d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.6225d * Math.Sin((382.797d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 187.54d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0503d * Math.Sin((574.196d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 101.31d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0146d * Math.Sin((0.198d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 62.31d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0071d * Math.Sin((161.05d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 71.8d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0061d * Math.Sin((130.71d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 230.2d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0046d * Math.Sin((765.59d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 15.1d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0045d * Math.Sin((322.11d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 147.5d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // Because of operator precedence, 0d - 22.81d * zd + 279.3d is -22.81*zd + 279.3,
                // a term with a negative rate. The other "0d -" lines in this series read the same
                // way.
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0039d * Math.Sin((0d - 22.81d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 279.3d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0024d * Math.Sin((168.59d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 207.7d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.002d * Math.Sin((145.78d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 140.1d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0018d * Math.Sin((10.98d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 224.7d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0014d * Math.Sin((0d - 45.62d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 221.8d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.001d * Math.Sin((0d - 30.34d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 91.4d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0009d * Math.Sin((100.4d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 268d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0009d * Math.Sin((352.5d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 343d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0007d * Math.Sin((123d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 71d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0007d * Math.Sin((291.8d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 203d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0006d * Math.Sin((513.5d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 62d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0005d * Math.Sin((957d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 289d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0005d * Math.Sin((167d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 13d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0004d * Math.Sin((0d - 60.7d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 318d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0004d * Math.Sin((179.2d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 318d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0004d * Math.Sin((8.9d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 85d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0004d * Math.Sin((483.2d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 57d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0004d * Math.Sin((0d - 214.2d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 7d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_za = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 0.0003d * Math.Sin((100.2d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 1d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // zb starts as a linear function of zd. The corrections that follow are subtracted
                // from it, not added.
                var__main_zb = (249.3542d + 191.41696d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul))).ToString(cul);
                // This correction uses 2 * za, so the whole za series must be summed before this
                // line.
                var__main_zb = ((var__main_zb == "" ? 0 : Double.Parse(var__main_zb, cul)) - 0.0149d * Math.Sin((382.819d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 2d * (var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 40.01d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_zb = ((var__main_zb == "" ? 0 : Double.Parse(var__main_zb, cul)) - 0.0048d * Math.Sin((0d - 19.34d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 248.6d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_zb = ((var__main_zb == "" ? 0 : Double.Parse(var__main_zb, cul)) - 0.0004d * Math.Sin((720d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 198d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // zb passes through __main_ang before it is combined with za.
                var__main_zb = __main_ang(var__main_zb);
                // The longitude is za + zb. It passes through __main_ang again and is then divided
                // by var__main_rad, so var__main_l_p ends up in the same unit that the Math.Sin
                // arguments use.
                var__main_l_p = ((var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + (var__main_zb == "" ? 0 : Double.Parse(var__main_zb, cul))).ToString(cul);
                var__main_l_p = (double.Parse(__main_ang(var__main_l_p), cul) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul))).ToString(cul);
                // A negative longitude gets var__main_pi2 added once. For example, -0.5 becomes
                // pi2 - 0.5, and the check is not repeated.
                if ((var__main_l_p == "" ? 0 : Double.Parse(var__main_l_p, cul)) < 0d)
                {
                    var__main_l_p = ((var__main_l_p == "" ? 0 : Double.Parse(var__main_l_p, cul)) + (var__main_pi2 == "" ? 0 : Double.Parse(var__main_pi2, cul))).ToString(cul);
                }
                // The sine is scaled by 0.03227, so the value passed to Math.Asin stays within
                // ±0.03227. Asin therefore never returns NaN here, and var__main_b_p is in
                // radians.
                var__main_b_p = (0.03227d * Math.Sin((191.409d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + (var__main_za == "" ? 0 : Double.Parse(var__main_za, cul)) + 200d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = Math.Asin((var__main_b_p == "" ? 0 : Double.Parse(var__main_b_p, cul))).ToString(cul);
                // The leading 0d - negates the whole product. The cosine amplitude, 0.040421 +
                // 3.9E-07 * zd, grows slowly with time.
                var__main_r_p = (0d - (3.9E-07d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 0.040421d) * Math.Cos((191.399d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 273.768d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // The constant 0.183844 is added only once, on this line. The remaining lines
                // subtract small cosine corrections.
                var__main_r_p = ((var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul)) + 0.183844d - 0.002825d * Math.Cos((382.797d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 187.54d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul)) - 0.000249d * Math.Cos((574.196d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 101.31d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul)) - 2.4E-05d * Math.Cos((765.59d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 15.1d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul)) - 2.3E-05d * Math.Cos((161.05d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 251.7d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul)) - 2.2E-05d * Math.Cos((322.11d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 327.6d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul)) - 1.7E-05d * Math.Cos((130.71d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 50.2d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul)) - 7E-06d * Math.Cos((168.6d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 27d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul)) - 6E-06d * Math.Cos((145.8d * (var__main_zd == "" ? 0 : Double.Parse(var__main_zd, cul)) + 320d) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // The summed radius term is multiplied by 10 through DDouble before it is stored
                // back as a string.
                var__main_r_p = (10d * new DDouble(var__main_r_p == "" ? 0 : Double.Parse(var__main_r_p, cul))).ToString(cul);

                //'Calcola le effemeridi geocentriche per un oggetto
                __main_planetphysdata();
                // var__main_geo_l and var__main_geo_b are not assigned in this method. Their
                // values come from the shared state when __main_ecliptic2equator runs, which is
                // after __main_planetphysdata.
                __main_ecliptic2equator(var__main_geo_l, var__main_geo_b);
                // Both this call and the next receive "4" as their first argument.
                // __main_physephem also reads var__main_raz and var__main_dez.
                __main_magnitudes("4");
                __main_physephem("4", var__main_raz, var__main_dez);
                return "";
            }
            catch (Exception er)
            {
                // Any failure in the series or in the called routines ends up here. Fields
                // assigned before the failure keep their new values.
                ShowError(er, "__main_marsposition");
                return "";
            }
        }
        /// <summary>
        /// Moves the label __main_laboptic under this button, sets var__main_orient to "3", and
        /// redraws the orbit plot from the stored origin var__main_x0, var__main_y0.
        /// </summary>
        private string __main_buttgmref_click()
        { 
            try
            {
                // Only Left is copied, so the label keeps its own vertical position.
                __main_laboptic.Left = __main_buttgmref.Left;
                var__main_orient = "3";
                // var__main_orient is set first so that the redraw already sees the value "3".
                __main_plotmoonorbits(var__main_x0, var__main_y0);
                return "";
            }
            catch (Exception er)
            {
                ShowError(er, "__main_buttgmref_click");
                return "";
            }
        }
        /// <summary>
        /// Turns a signed decimal value into text of the form DD°MM'SS". For example, -12.5125
        /// gives d = 12, m = 0.5125*60 = 30.75, s = 0.75*60 = 45, and then "-12°30'45\"".
        /// </summary>
        private string __main_gps2degrees(string var__main_x)
        {
            string var__main_v = "", var__main_s = "", var__main_m = "", var__main_d = "";
            try
            {
                // Works on the absolute value, so Floor truncates toward zero and negative inputs
                // do not round down to the next whole degree.
                var__main_d = System.Math.Floor(System.Math.Abs(var__main_x == "" ? 0 : Double.Parse(var__main_x, cul))).ToString(cul);
                // m keeps its fractional part, because the seconds on the next line are taken from
                // that fraction.
                var__main_m = ((System.Math.Abs(var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)) - (var__main_d == "" ? 0 : Double.Parse(var__main_d, cul))) * 60d).ToString(cul);
                var__main_s = (((var__main_m == "" ? 0 : Double.Parse(var__main_m, cul)) - System.Math.Floor((var__main_m == "" ? 0 : Double.Parse(var__main_m, cul)))) * 60d).ToString(cul);
                // Only the degree field carries the minus sign. Minutes and seconds always stay
                // non-negative.
                if ((var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)) < 0)
                {
                    var__main_d = (0d - (var__main_d == "" ? 0 : Double.Parse(var__main_d, cul))).ToString(cul);
                }
                // Each field is cast to int, which truncates: 30.75 minutes shows as 30. The
                // format "d2" pads to two digits, so 5 becomes "05", while values of three or more
                // digits are not cut.
                var__main_v = string.Concat(new string[] { ((int)(var__main_d == "" ? 0 : Double.Parse(var__main_d, cul))).ToString("D2".ToLower(cul), cul), '°'.ToString(cul), ((int)(var__main_m == "" ? 0 : Double.Parse(var__main_m, cul))).ToString("D2".ToLower(cul), cul), "'", ((int)(var__main_s == "" ? 0 : Double.Parse(var__main_s, cul))).ToString("D2".ToLower(cul), cul), '"'.ToString(cul) });
                return var__main_v;
            }
            catch (Exception er)
            {
                ShowError(er, "__main_gps2degrees");
                return "";
            }
        }
        /// <summary>
        /// Runs for as long as var__main_slewspiral equals "1". Each pass sends one leg of slew
        /// commands in the order U, R, D, L and then waits, with legs growing longer over time so
        /// the path forms a spiral.
        /// </summary>
        private string __main_spiral()
        { 
            string var__main_m = "", var__main_i = "", var__main_c = "";
            string var_select1 = "";
            bool var__main__ = false;
            try
            {
                // Base unit for the wait. Each leg waits m * c.
                var__main_m = "1000";
                // Nothing in this method changes var__main_slewspiral, so the loop only ends when
                // other code changes it or an exception is thrown.
                while (LCompareEqual(var__main_slewspiral, "1"))
                {
                    // Pending window messages are processed before each leg, so the UI keeps
                    // responding while the loop runs.
                    System.Windows.Forms.Application.DoEvents();
                    var__main__ = false;
                    // i starts as "" (read as 0), so legs cycle 0,1,2,3 as i % 4. The inner
                    // while(true) works as a switch: the matching branch runs one leg and breaks
                    // out.
                    var_select1 = ((var__main_i == "" ? 0 : Double.Parse(var__main_i, cul)) % 4d).ToString(cul);
                    while (true)
                    {
                        if (var_select1 == "0")
                        {
                            var__main_slewdir = "U";
                            // Legs 0 and 1 use c = i + 1, and legs 2 and 3 use c = i + 2. With m =
                            // 1000 this gives waits of 1000, 2000, 4000, 5000, then 5000, 6000,
                            // 8000, 9000, and so on.
                            var__main_c = ((var__main_i == "" ? 0 : Double.Parse(var__main_i, cul)) + 1d).ToString(cul);
                            // Each leg sends two commands. The first sends a rate of 0, and the
                            // second sends the current __main_numspiralrate value. The third and
                            // fourth arguments differ between the legs.
                            __main_sendcommandp("80", "2", "16", "37", "0", "0", "0", "0", "", "", "8", "0");
                            __main_sendcommandp("80", "2", "17", "36", __main_numspiralrate.Value.ToString(cul), "0", "0", "0", "", "", "8", "0");
                            // The wait grows with i. The next leg's commands are only sent after
                            // __main_delayevents returns.
                            __main_delayevents(((var__main_m == "" ? 0 : Double.Parse(var__main_m, cul)) * (var__main_c == "" ? 0 : Double.Parse(var__main_c, cul))).ToString(cul));
                            var__main__ = true;
                            break;
                        }
                        if (var_select1 == "1")
                        {
                            var__main_slewdir = "R";
                            var__main_c = ((var__main_i == "" ? 0 : Double.Parse(var__main_i, cul)) + 1d).ToString(cul);
                            __main_sendcommandp("80", "2", "17", "37", "0", "0", "0", "0", "", "", "8", "0");
                            __main_sendcommandp("80", "2", "16", "36", __main_numspiralrate.Value.ToString(cul), "0", "0", "0", "", "", "8", "0");
                            __main_delayevents(((var__main_m == "" ? 0 : Double.Parse(var__main_m, cul)) * (var__main_c == "" ? 0 : Double.Parse(var__main_c, cul))).ToString(cul));
                            var__main__ = true;
                            break;
                        }
                        if (var_select1 == "2")
                        {
                            var__main_slewdir = "D";
                            var__main_c = ((var__main_i == "" ? 0 : Double.Parse(var__main_i, cul)) + 2d).ToString(cul);
                            __main_sendcommandp("80", "2", "16", "37", "0", "0", "0", "0", "", "", "8", "0");
                            __main_sendcommandp("80", "2", "17", "37", __main_numspiralrate.Value.ToString(cul), "0", "0", "0", "", "", "8", "0");
                            __main_delayevents(((var__main_m == "" ? 0 : Double.Parse(var__main_m, cul)) * (var__main_c == "" ? 0 : Double.Parse(var__main_c, cul))).ToString(cul));
                            var__main__ = true;
                            break;
                        }
                        if (var_select1 == "3")
                        {
                            var__main_slewdir = "L";
                            var__main_c = ((var__main_i == "" ? 0 : Double.Parse(var__main_i, cul)) + 2d).ToString(cul);
                            __main_sendcommandp("80", "2", "17", "37", "0", "0", "0", "0", "", "", "8", "0");
                            __main_sendcommandp("80", "2", "16", "37", __main_numspiralrate.Value.ToString(cul), "0", "0", "0", "", "", "8", "0");
                            __main_delayevents(((var__main_m == "" ? 0 : Double.Parse(var__main_m, cul)) * (var__main_c == "" ? 0 : Double.Parse(var__main_c, cul))).ToString(cul));
                            var__main__ = true;
                            break;
                        }

                        // i % 4 always yields one of "0" to "3", so one of the branches above has
                        // already broken out before this line is reached.
                        if (var__main__ || var_select1 != "") {
                            break;
                        }

                        var_select1 = "0";
                    }

                    // Advancing i moves to the next direction and lengthens the later legs.
                    var__main_i = ((var__main_i == "" ? 0 : Double.Parse(var__main_i, cul)) + 1d).ToString(cul);
                }
                return "";
            }
            catch (Exception er)
            {
                ShowError(er, "__main_spiral");
                return "";
            }
        }
        /// <summary>
        /// Searches for a GPS device only when cPPC is "true" (the check ignores case) and selects
        /// the port it finds in __main_cmbgpsport. Otherwise it only shows a message box.
        /// </summary>
        private string __main_buttsearchgpsport_click()
        { 
            string var__main_x = "";
            try
            {
                // Scanning runs only when cPPC is "true". For any other value, the Windows message
                // in the else branch is shown.
                if (cPPC.ToLower(cul) == "true")
                {
                    // A non-empty result is read as a 1-based number. An empty result means
                    // nothing was found.
                    var__main_x = __main_scangps();
                    if (!LCompareEqual(var__main_x, ""))
                    {
                        ((int)System.Windows.Forms.MessageBox.Show(var__main_pnpid, " GPS Scan Result", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
                        // The dialog shows var__main_pnpid, not the scan result itself. The form
                        // is refreshed before the combo selection changes.
                        __main_frmlocation.Refresh();
                        // Converts the 1-based result to a 0-based index: "3" selects index 2. A
                        // value outside the list throws, which the catch reports.
                        __main_cmbgpsport.SelectedIndex = (int)((var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)) - 1d);
                    }
                    else
                    {
                        ((int)System.Windows.Forms.MessageBox.Show("No GPS device found.", " GPS Scan Result", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
                    }
                }
                else
                {
                    ((int)System.Windows.Forms.MessageBox.Show("Port scanning not supported in Windows.", " GPS Scan Result", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
                }
                // The MessageBox return values are cast and converted to strings but not used.
                return "";
            }
            catch (Exception er)
            {
                ShowError(er, "__main_buttsearchgpsport_click");
                return "";
            }
        }
        /// <summary>
        /// Treats r and d as angles already in radians and combines them with the shared fields
        /// var__main_sl and var__main_gb. It stores the elevation of the resulting vector in
        /// var__main_ho, in radians, and returns that value multiplied by var__main_rad.
        /// </summary>
        private string __main_checkaltitude(string var__main_r, string var__main_d)
        { 
            string var__main_x = "", var__main_z = "", var__main_y = "";
            try
            {
                // x, y and z are the components of one direction vector. The hour-type angle
                // enters as sl - r in both the sine and cosine terms.
                var__main_x = (0d - System.Math.Cos(var__main_d == "" ? 0 : Double.Parse(var__main_d, cul)) * System.Math.Sin((var__main_sl == "" ? 0 : Double.Parse(var__main_sl, cul)) - (var__main_r == "" ? 0 : Double.Parse(var__main_r, cul)))).ToString(cul);
                var__main_y = (System.Math.Sin(var__main_d == "" ? 0 : Double.Parse(var__main_d, cul)) * System.Math.Cos(var__main_gb == "" ? 0 : Double.Parse(var__main_gb, cul)) - System.Math.Cos(var__main_d == "" ? 0 : Double.Parse(var__main_d, cul)) * System.Math.Cos((var__main_sl == "" ? 0 : Double.Parse(var__main_sl, cul)) - (var__main_r == "" ? 0 : Double.Parse(var__main_r, cul))) * System.Math.Sin(var__main_gb == "" ? 0 : Double.Parse(var__main_gb, cul))).ToString(cul);
                var__main_z = (System.Math.Sin(var__main_d == "" ? 0 : Double.Parse(var__main_d, cul)) * System.Math.Sin(var__main_gb == "" ? 0 : Double.Parse(var__main_gb, cul)) + System.Math.Cos(var__main_d == "" ? 0 : Double.Parse(var__main_d, cul)) * System.Math.Cos((var__main_sl == "" ? 0 : Double.Parse(var__main_sl, cul)) - (var__main_r == "" ? 0 : Double.Parse(var__main_r, cul))) * System.Math.Cos(var__main_gb == "" ? 0 : Double.Parse(var__main_gb, cul))).ToString(cul);
                // The square root is never negative, so Atan gives a value between -π/2 and π/2.
                // If x and y are both 0, dividing by 0.0 gives ±Infinity, and Atan then returns
                // ±π/2 instead of throwing.
                var__main_ho = System.Math.Atan((var__main_z == "" ? 0 : Double.Parse(var__main_z, cul)) / System.Math.Sqrt((var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)) * (var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)) + (var__main_y == "" ? 0 : Double.Parse(var__main_y, cul)) * (var__main_y == "" ? 0 : Double.Parse(var__main_y, cul)))).ToString(cul);
                // var__main_ho itself stays in radians. Only the returned value is scaled by
                // var__main_rad.
                return ((var__main_ho == "" ? 0 : Double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul))).ToString(cul);
            }
            catch (Exception er)
            {
                ShowError(er, "__main_checkaltitude");
                return "";
            }
        }
        /// <summary>
        /// Takes the first six characters of x and inserts colons, so "123519.00" becomes "123519",
        /// then "12:3519", then "12:35:19".
        /// </summary>
        private string __main_gps2time(string var__main_x)
        { 
            string var__main_t = "";
            try
            {
                var__main_t = this.Other.SubString(var__main_x, 0, 6);
                var__main_t = var__main_t.Insert(2, ":");
                // Index 5, not 4, because the first colon already moved the later characters right
                // by one. If fewer than four characters come back, this Insert throws, and the
                // catch returns "".
                var__main_t = var__main_t.Insert(5, ":");
                return var__main_t;
            }
            catch (Exception er)
            {
                ShowError(er, "__main_gps2time");
                return "";
            }
        }
        /// <summary>
        /// Rebuilds __main_cmbobjconst from column 0 of the string[,] table var__main_cs and
        /// selects the first entry.
        /// </summary>
        private string __main_loadconstcombo()
        { 
            string var__main_x = "", var__main_i = "";
            double var__main_v = 0, var__main_c = 0;
            try
            {
                __main_cmbobjconst.Items.Clear();
                // var__main_cs is read right after this call and cast to string[,], so this call
                // must come first. A table of any other type makes the cast throw.
                __main_loadconstellations();
                var__main_i = "0";
                var__main_v = 87d;
                // c runs from 0 to 87 inclusive, which adds 88 items. The table needs at least 88
                // rows, or the index throws and the combo is left partly filled. var__main_i is
                // kept equal to c and is used as the row index.
                for (var__main_c = (var__main_i == "" ? 0 : Double.Parse(var__main_i, cul)); var__main_c <= var__main_v; )
                {
                    // A null cell is added as "", so each row still gets a combo entry and the
                    // positions stay aligned with the table rows.
                    __main_cmbobjconst.Items.Add((var__main_x = ((string[,])var__main_cs)[(int)(var__main_i == "" ? 0 : Double.Parse(var__main_i, cul)), 0]) == null ? "" : var__main_x);
                    var__main_c = var__main_c + 1;
                    var__main_i = var__main_c.ToString(cul);
                }
                // Index 0 requires at least one item. Since 88 items are always added when no
                // exception occurs, this holds.
                __main_cmbobjconst.SelectedIndex = 0;
                return "";
            }
            catch (Exception er)
            {
                ShowError(er, "__main_loadconstcombo");
                return "";
            }
        }
    }
}
