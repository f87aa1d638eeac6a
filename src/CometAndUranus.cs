/*
 * Computes positions for comets and for one planet, and handles two small form events. The comet
 * routine labels the orbit by eccentricity and gets the eccentric anomaly from
 * __main_keplerorbitcomet. It then rotates the orbital position into heliocentric and geocentric
 * ecliptic coordinates using the shared sun fields and hands longitude and latitude to
 * __main_ecliptic2equator. The planet routine builds heliocentric longitude, latitude and distance
 * from a linear term plus periodic corrections in a century-type time variable, then runs
 * __main_planetphysdata, __main_ecliptic2equator, __main_magnitudes and __main_physephem in that
 * order. Both routines write results into shared var__main_ fields, return "", and send exceptions
 * to ShowError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
namespace Dbasic
{
    using System.Globalization;
    
    public partial class b4p
    {
        /// <summary>
        /// Needs var__main_jd, var__main_r_sun and var__main_l_sun set before the call. Its results
        /// are var__main_cometorbit, var__main_x0, var__main_y0, var__main_r_p, var__main_l_p,
        /// var__main_b_p, var__main_re, var__main_el and var__main_mv, plus whatever
        /// __main_ecliptic2equator writes. var__main_q, the angle parameters and var__main_jda are
        /// parsed under cul, with "" read as 0, like everything else here.
        /// </summary>
        private string __main_cometephem(string var__main_jda, string var__main_q, string var__main_ecc, string var__main_ic, string var__main_kn, string var__main_wn, string var__main_mvh, string var__main_mvk)
        {
            // var__main_px/py/pz first hold the heliocentric ecliptic position. They are then
            // overwritten with the geocentric one after the sun's vector at zero latitude
            // (var__main_r_sun, var__main_l_sun) is added. var__main_alpha holds the eccentric
            // anomaly from the solver at first and the geocentric longitude later.
            string var__main_cometephem, var__main_px, var__main_py, var__main_pz, var__main_alpha;
            // var__main_t here is the mean anomaly. Declared locally, it hides the class field of
            // the same name that __main_riseset reads, so that field is left unchanged.
            // var__main_ecc2 is the eccentricity actually used in every formula; var__main_ecc is
            // used only for the orbit label and the cap.
            string var__main_delta, var__main_k, var__main_ecc2, var__main_a, var__main_t;
            try
            {
                var__main_px = "";
                var__main_py = "";
                var__main_pz = "";
                var__main_alpha = "";
                var__main_delta = "";
                var__main_k = "";
                var__main_ecc2 = "";
                var__main_a = "";
                var__main_t = "";
                // The three labels are set by independent tests. An empty var__main_ecc parses as
                // 0 and gives "Periodic", and exactly 1 fails both the < and > tests, leaving only
                // the equality test to fire.
                if ((var__main_ecc == "" ? 0 : double.Parse(var__main_ecc, cul)) < 1)
                {
                    var__main_cometorbit = "Periodic";
                }
                if (LCompareEqual(var__main_ecc, "1"))
                {
                    var__main_cometorbit = "Parabolic";
                }
                if ((var__main_ecc == "" ? 0 : double.Parse(var__main_ecc, cul)) > 1)
                {
                    var__main_cometorbit = "Hyperbolic";
                }
                // For var__main_q = 1 and any eccentricity of 1 or more, var__main_ecc2 becomes
                // 0.99999999 and the semi-major axis below becomes 1/0.00000001 = 100000000.
                // Parabolic and hyperbolic comets are therefore computed as a very long ellipse.
                if ((var__main_ecc == "" ? 0 : double.Parse(var__main_ecc, cul)) >= 1)
                {
                    // hyperbolic or poarabolic orbit
                    // eccentricity must no be 1.0
                    var__main_ecc2 = "0.99999999";
                }
                else
                {
                    var__main_ecc2 = var__main_ecc;
                }
                // From a, the mean motion is √(0.000295912208/a³), and the mean anomaly is that
                // rate times var__main_jd − var__main_jda. For a = 1 the rate is about 0.0172, so
                // 100 days gives about 1.72. The solver's result E then gives x0 = a(cos E − ecc2)
                // and y0 = a√(1 − ecc2²)·sin E in the shared var__main_x0 and var__main_y0.
                // Rotation by var__main_kn, var__main_wn and var__main_ic follows, with no
                // obliquity term, unlike __main_asteroidephem.
                var__main_a = ((var__main_q == "" ? 0 : double.Parse(var__main_q, cul))/(1 - (var__main_ecc2 == "" ? 0 : double.Parse(var__main_ecc2, cul)))).ToString(cul);
                // semi-major axis
                var__main_k = Math.Sqrt(0.000295912208/((var__main_a == "" ? 0 : double.Parse(var__main_a, cul))
                                                        *(var__main_a == "" ? 0 : double.Parse(var__main_a, cul))*(var__main_a == "" ? 0 : double.Parse(var__main_a, cul)))).ToString(cul);
                // mean motion
                var__main_t = ((var__main_k == "" ? 0 : double.Parse(var__main_k, cul))*((var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul)) -
                                                               (var__main_jda == "" ? 0 : double.Parse(var__main_jda, cul)))).ToString(cul);
                // https:////en.wikipedia.org/wiki/Mean_anomaly
                //  mean anomaly
                var__main_alpha = __main_keplerorbitcomet(var__main_t, var__main_ecc2);
                // eccentric anomaly
                var__main_x0 = ((var__main_a == "" ? 0 : double.Parse(var__main_a, cul))*(Math.Cos((var__main_alpha == "" ? 0 : double.Parse(var__main_alpha, cul))) -
                                                                (var__main_ecc2 == "" ? 0 : double.Parse(var__main_ecc2, cul)))).ToString(cul);
                // position of comet in x-axis (orbital coordinate) unit : AU
                var__main_y0 = ((var__main_a == "" ? 0 : double.Parse(var__main_a, cul))*
                                Math.Sqrt(1 - (var__main_ecc2 == "" ? 0 : double.Parse(var__main_ecc2, cul))*(var__main_ecc2 == "" ? 0 : double.Parse(var__main_ecc2, cul)))*
                                Math.Sin((var__main_alpha == "" ? 0 : double.Parse(var__main_alpha, cul)))).ToString(cul);
                // position of comet in y-axis (orbital coordinate) unit : AU
                // https:////en.wikipedia.org/wiki/Orbital_elements
                // #.........(Perifocal coordinates to heliocentric coordinates)...............
                // conversion of orbital elements into heliocentric cartesian coordinates
                var__main_px = ((var__main_x0 == "" ? 0 : double.Parse(var__main_x0, cul))*(Math.Cos((var__main_kn == "" ? 0 : double.Parse(var__main_kn, cul)))*
                                                                 Math.Cos((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul))) -
                                                                 Math.Sin((var__main_kn == "" ? 0 : double.Parse(var__main_kn, cul)))*
                                                                 Math.Cos((var__main_ic == "" ? 0 : double.Parse(var__main_ic, cul)))*
                                                                 Math.Sin((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul)))) -
                               (var__main_y0 == "" ? 0 : double.Parse(var__main_y0, cul))*(Math.Cos((var__main_kn == "" ? 0 : double.Parse(var__main_kn, cul)))*
                                                                Math.Sin((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul))) +
                                                                Math.Sin((var__main_kn == "" ? 0 : double.Parse(var__main_kn, cul)))*
                                                                Math.Cos((var__main_ic == "" ? 0 : double.Parse(var__main_ic, cul)))*
                                                                Math.Cos((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul))))).ToString(cul);
                // position of comet in X axis ( Heliocentric coordinates ) unit: AU
                var__main_py = ((var__main_x0 == "" ? 0 : double.Parse(var__main_x0, cul))*(Math.Sin((var__main_kn == "" ? 0 : double.Parse(var__main_kn, cul)))*
                                                                 Math.Cos((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul))) +
                                                                 Math.Cos((var__main_kn == "" ? 0 : double.Parse(var__main_kn, cul)))*
                                                                 Math.Cos((var__main_ic == "" ? 0 : double.Parse(var__main_ic, cul)))*
                                                                 Math.Sin((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul)))) -
                               (var__main_y0 == "" ? 0 : double.Parse(var__main_y0, cul))*(Math.Sin((var__main_kn == "" ? 0 : double.Parse(var__main_kn, cul)))*
                                                                Math.Sin((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul))) -
                                                                Math.Cos((var__main_kn == "" ? 0 : double.Parse(var__main_kn, cul)))*
                                                                Math.Cos((var__main_ic == "" ? 0 : double.Parse(var__main_ic, cul)))*
                                                                Math.Cos((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul))))).ToString(cul);
                // position of comet in Y axis ( Heliocentric coordinates ) unit: AU
                var__main_pz = ((var__main_x0 == "" ? 0 : double.Parse(var__main_x0, cul))*(Math.Sin((var__main_ic == "" ? 0 : double.Parse(var__main_ic, cul)))*
                                                                 Math.Sin((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul)))) +
                               (var__main_y0 == "" ? 0 : double.Parse(var__main_y0, cul))*(Math.Sin((var__main_ic == "" ? 0 : double.Parse(var__main_ic, cul)))*
                                                                Math.Cos((var__main_wn == "" ? 0 : double.Parse(var__main_wn, cul))))).ToString(cul);
                // position of comet in Z axis ( Heliocentric coordinates ) unit: AU
                // #...........(some calculation for planets also).........
                var__main_r_p = Math.Sqrt((var__main_px == "" ? 0 : double.Parse(var__main_px, cul))*(var__main_px == "" ? 0 : double.Parse(var__main_px, cul)) +
                                         (var__main_py == "" ? 0 : double.Parse(var__main_py, cul))*(var__main_py == "" ? 0 : double.Parse(var__main_py, cul)) +
                                         (var__main_pz == "" ? 0 : double.Parse(var__main_pz, cul))*(var__main_pz == "" ? 0 : double.Parse(var__main_pz, cul))).ToString(cul);
                // distance of comet from Sun unit: AU
                var__main_l_p = __main_atnq(var__main_py, var__main_px);
                // heliocentric ecliptic longitude of comet unit : radian
                var__main_b_p = (Math.Asin((var__main_pz == "" ? 0 : double.Parse(var__main_pz, cul))/(var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)))).ToString(cul);
                // heliocentric ecliptic latitude of comet unit : radian
                // -Math.Pi/2 < var__main_b_p <= Math.Pi/2
                
                // Convert to geocentric ecliptic longitude and ecliptic latitude
                var__main_px = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul))*Math.Cos((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)))*Math.Cos((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul))) +
                               (var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul))*Math.Cos((var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul)))).ToString(cul);
                // position of comet in X axis ( Geocentric coordinates ) unit : AU
                var__main_py = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul))*Math.Cos((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)))*
                               Math.Sin((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul))) +
                               (var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul))*Math.Sin((var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul)))).ToString(cul);
                // position of comet in Y axis ( Geocentric coordinates ) unit : AU
                var__main_pz = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul))*Math.Sin((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)))).ToString(cul);
                // position of comet in Z axis ( Geocentric coordinates ) unit : AU
                var__main_re = Math.Sqrt((var__main_px == "" ? 0 : double.Parse(var__main_px, cul))*(var__main_px == "" ? 0 : double.Parse(var__main_px, cul)) +
                                        (var__main_py == "" ? 0 : double.Parse(var__main_py, cul))*(var__main_py == "" ? 0 : double.Parse(var__main_py, cul)) +
                                        (var__main_pz == "" ? 0 : double.Parse(var__main_pz, cul))*(var__main_pz == "" ? 0 : double.Parse(var__main_pz, cul))).ToString(cul);
                // distance from comet to Earth unit : AU
                var__main_alpha = __main_atnq(var__main_py, var__main_px);
                // geocentric ecliptic longitude of comet unit : radian
                var__main_delta = Math.Asin((var__main_pz == "" ? 0 : double.Parse(var__main_pz, cul))/(var__main_re == "" ? 0 : double.Parse(var__main_re, cul))).ToString(cul);
                // geocentric ecliptic latitude of comet unit : radian
                // Convert from ecliptic longitude and latitude to right ascension and declination
                __main_ecliptic2equator(var__main_alpha, var__main_delta);
                
                // Elongation uses the ecliptic var__main_alpha and var__main_delta, not the
                // equatorial output: cos el = cos(delta)·cos(alpha − l_sun). With delta = 0 and
                // alpha − l_sun = π/2, el = π/2.
                var__main_el = Math.Acos(Math.Cos((var__main_delta == "" ? 0 : double.Parse(var__main_delta, cul)))*Math.Cos((var__main_alpha == "" ? 0 : double.Parse(var__main_alpha, cul)) - (var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul)))).ToString(cul);
                // Magnitude is var__main_mvh + 5·log10(re) + var__main_mvk·log10(r_p). With re = 1
                // and r_p = 10 it is var__main_mvh + var__main_mvk.
                var__main_mv = ((var__main_mvh == "" ? 0 : double.Parse(var__main_mvh, cul)) + 5*Math.Log10((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))) + (var__main_mvk == "" ? 0 : double.Parse(var__main_mvk, cul))*Math.Log10((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)))).ToString(cul);
                var__main_cometephem = "";
                
            }
            catch (Exception e)
            {
                ShowError(e, "__main_cometephem");
                var__main_cometephem = "";
            }
            
            return var__main_cometephem;
        }

        /// <summary>
        /// The round trip through lower-cased "true"/"false" and bool.Parse amounts to negating
        /// __main_pantest.Visible, so each call flips the test panel.
        /// </summary>
        private string __main_mnusettings_click()
        {
            string var__main_mnusettings_click;
            try
            {
                __main_pantest.Visible = bool.Parse((!bool.Parse(__main_pantest.Visible.ToString(cul).ToLower(cul).ToLower(cul)))
                                                    .ToString(cul).ToLower(cul).ToLower(cul));
                var__main_mnusettings_click = "";
                
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnusettings_click");
                var__main_mnusettings_click = "";
            }
            
            return var__main_mnusettings_click;
        }

        /// <summary>
        /// var__main_x and var__main_y are not used. Any press on the test panel sends the same
        /// "M", "0" command as __main_buttabortslew_click.
        /// </summary>
        private string __main_pantest_mousedown(string var__main_x, string var__main_y)
        {
                string var__main_pantest_mousedown;
                try
                {
                    __main_sendcommand("M", "0");
                    var__main_pantest_mousedown = "";
                    
                }
                catch (Exception e)
                {
                    ShowError(e, "__main_pantest_mousedown");
                    var__main_pantest_mousedown = "";
                }
                
                return var__main_pantest_mousedown;
            
        }

        /// <summary>
        /// Builds heliocentric longitude var__main_l_p, latitude var__main_b_p and distance
        /// var__main_r_p, each as a linear part plus cosine terms. Every cosine argument is in
        /// degrees and is divided by var__main_rad before Math.Cos. It also sets var__main_sd0 and
        /// var__main_sma, then runs the shared conversion chain. var__main_jd must be set before
        /// the call.
        /// </summary>
        private string __main_uranusposition()
        {
            // var__main_t is declared locally, so the class field of the same name read by
            // __main_riseset keeps its value.
            string var__main_uranusposition, var__main_t;
            try
            {
                //  Code adapted from "Small Scope Astronomy"
                // Sky & Telescope, August 1977, pp. 127
                // Sky & Telescope, December 1976, inside back cover.
                // Sky & Telescope, September 1979, pp. 230
                var__main_t = (((var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul)) - 2451545 + 0.00074074)/36525).ToString(cul);
                var__main_sd0 = "35.02"; // Equatorial semi-diameter of Uranus
                var__main_sma = "19.19126393";
                // At T = 0 only the terms without a T factor count. The longitude then sums to
                // about 316.42 degrees: 313.33676, plus about 3.526 from this next term, minus
                // about 0.583 from the 0.58964 term, plus small remainders.
                var__main_l_p = (313.33676 + 428.7288*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 5.35857*
                                Math.Cos((460.61987*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 48.85031)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // Terms multiplied by T grow with distance from the epoch of T and vanish at T =
                // 0. The 0.00015 term further down is of the same kind.
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 3.20671*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))*
                                Math.Cos((705.15539*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 114.0274)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 2.69325*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))*
                                Math.Cos((597.77389*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 317.7651)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.58964*
                                Math.Cos((919.0429*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 188.3245)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.12397*
                                Math.Cos((1065.1192*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 354.5935)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.01475*
                                Math.Cos((2608.702*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 351.028)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // Coefficients fall from 0.0009 to 0.00014 degrees in these last terms, so each
                // changes the longitude by well under a thousandth of a degree.
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.0009*
                                Math.Cos((1968.3*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 247.7)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.00036*
                                Math.Cos((5647.4*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 10.4)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.00017*
                                Math.Cos((2356.6*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 183.6)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.00017*
                                Math.Cos((2873.2*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 321.9)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.00015*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))*
                                Math.Cos((3798.6*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 313.4)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + 0.00014*
                                Math.Cos((3157.9*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 308.1)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // The degree sum is normalised by __main_ang and then divided by var__main_rad. A
                // negative result gets var__main_pi2 added once.
                var__main_l_p = (double.Parse(__main_ang(var__main_l_p), cul)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                if ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) < 0)
                {
                    var__main_l_p = ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul)) + (var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul);
                }
                // At T = 0 the latitude terms sum to about -0.6846 degrees: -0.02997, about -0.713
                // from the 1.15483 term, about +0.043 and +0.016 from the next two, and small
                // remainders.
                var__main_b_p = (-0.02997 + 1.78488*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))*
                                Math.Cos((507.52281*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 188.32394)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = ((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)) + 1.15483*
                                Math.Cos((419.91739*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 128.15303)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = ((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)) + 0.67756*
                                Math.Cos((652.9504*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 273.6644)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = ((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)) + 0.56518*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))*
                                Math.Cos((892.2869*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 354.9571)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = ((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)) + 0.1349*
                                Math.Cos((998.0302*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 83.3517)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = ((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)) + 0.00036*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))*
                                Math.Cos((1526.5*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 263)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = ((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul)) + 0.00025*
                                Math.Cos((3030.9*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 194.2)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // Latitude is only divided by var__main_rad, with no wrap step, because the sum
                // stays within a few degrees.
                var__main_b_p = ((var__main_b_p == "" ? 0 : double.Parse(var__main_b_p, cul))/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                // At T = 0 the distance sums to about 19.92: 19.20303, plus about 0.697 from the
                // 0.90579 term, about 0.024 from the 0.06271 term, and under 0.001 from each of
                // the rest. The distance is not divided by var__main_rad.
                var__main_r_p = (19.20303 + 0.042617*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.90579*
                                Math.Cos((408.729*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 320.313)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.361949*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))*
                                Math.Cos((440.702*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 19.879)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.166685*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul))*
                                Math.Cos((702.024*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 307.419)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.06271*
                                Math.Cos((799.95*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 67.99)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.004897*
                                Math.Cos((2913.7*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 80.4)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.000656*
                                Math.Cos((1527*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 202)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.000223*
                                Math.Cos((2120*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 321)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.000205*
                                Math.Cos((3104*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 37)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = ((var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)) + 0.00012*
                                Math.Cos((5652*(var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 100)/(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // The order matters: __main_planetphysdata runs first, and __main_ecliptic2equator
                // then reads var__main_geo_l and var__main_geo_b, which this method does not set
                // itself. Its var__main_raz and var__main_dez then feed __main_physephem after
                // __main_magnitudes.
                __main_planetphysdata();
                __main_ecliptic2equator(var__main_geo_l, var__main_geo_b);
                __main_magnitudes("7");
                __main_physephem("7", var__main_raz, var__main_dez);
                var__main_uranusposition = "";
                
            }
            catch (Exception e)
            {
                ShowError(e, "__main_uranusposition");
                var__main_uranusposition = "";
            }
            
            return var__main_uranusposition;
        }
    }
}
