/*
 * Turns the shared Julian date string var__main_jd into Jupiter's heliocentric position and stores
 * it in the shared string fields var__main_l_p, var__main_b_p (both in radians) and var__main_r_p.
 * Every intermediate value is kept as a string formatted with cul and read back through
 * parseOrZero, so all arithmetic passes through text. A mean anomaly built from periodic terms
 * becomes a true anomaly, which then drives longitude, latitude and distance. Only after all three
 * fields are written does it call the shared routines, in a fixed order.
 */
using System;

namespace Dbasic {
    public partial class b4p {

        /// <summary>
        /// Only the empty string becomes zero; null or malformed text goes to double.Parse and
        /// throws, which the calling method's catch block reports through ShowError.
        /// </summary>
        static double parseOrZero(string value) {
            return value == "" ? 0d : double.Parse(value, cul);
        }

        /// <summary>
        /// Reads var__main_jd and var__main_rad from shared state, and its output is the shared
        /// fields it writes, not its return value.
        /// </summary>
        string  __main_jupiterposition() {
            string returnValue = "";
            string trueAnomaly = "";
            string meanAnomaly = "";
            string correction = "";
            string years = "";
          try {
            // Counts Julian years of 365.25 days from a fixed epoch, shifted by a small constant,
            // so var__main_jd of 2442412.5 gives 0.00074074/365.25, about 0.000002. An empty
            // var__main_jd parses as zero and yields a large negative year count instead of an
            // error. The next statement stores two fixed values in var__main_sd0 and var__main_sma
            // before any routine below runs.
            years=( (parseOrZero(var__main_jd)-2442412.5+0.00074074)/365.25).ToString(cul) ; 
            //variables Jupiter
             var__main_sd0="98.44";var__main_sma="5.20336301";
             // Starts the mean anomaly in degrees and overwrites any earlier value. Each following
             // line adds amplitude*sin((rate*years+phase)/var__main_rad), with rate in degrees per
             // year and phase in degrees, and the division hands Math.Sin radians. If
             // var__main_rad is empty it parses as zero, every argument becomes infinite and the
             // sum turns into NaN.
             meanAnomaly=(parseOrZero(years)*30.34907+341.52080).ToString(cul) ;
             // Near the epoch, where years is about zero, this term is 0.035*sin(245.94°), roughly
             // -0.032 degrees, and its amplitude grows slowly with years.
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.035 +0.00028* parseOrZero(years))*Math.Sin((0 -30.349*(parseOrZero(years))+245.94)/parseOrZero(var__main_rad))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+0.0004 - (0.0019+0.00002* parseOrZero(years))* Math.Sin(( (0.38* parseOrZero(years)+162.78)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.3323* Math.Sin((0.385*parseOrZero(years)+162.78)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0541* Math.Sin((0 -36.256*parseOrZero(years)+38.46)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0447* Math.Sin((0 -29.941*parseOrZero(years)+293.42)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0342* Math.Sin((0 -5.907*parseOrZero(years)+44.5)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.023* Math.Sin((0 -24.035*parseOrZero(years)+201.25)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0222* Math.Sin((0 -18.128*parseOrZero(years)+109.99)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0048* Math.Sin((0 -19.34*parseOrZero(years)+248.6)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0047* Math.Sin((0 -11.81*parseOrZero(years)+184.6)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0045* Math.Sin((0 -54.38*parseOrZero(years)+150.1)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0042* Math.Sin((0 -42.16*parseOrZero(years)+130.7)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0039* Math.Sin((6.31*parseOrZero(years)+7.6)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0031* Math.Sin((12.22*parseOrZero(years)+163.2)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0031* Math.Sin((0.77*parseOrZero(years)+145.6)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0024* Math.Sin((0 -0.23*parseOrZero(years)+191.3)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0019* Math.Sin((24.44*parseOrZero(years)+148.4)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0017* Math.Sin((0 -29.941*parseOrZero(years)+197.9)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.001* Math.Sin((36.66*parseOrZero(years)+307.9)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.001* Math.Sin((0 -72.51*parseOrZero(years)+252.6)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.001* Math.Sin((0 -60.29*parseOrZero(years)+269)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.001* Math.Sin((0 -29.53*parseOrZero(years)+278.7)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0008* Math.Sin((0 -66.6*parseOrZero(years)+52)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0008* Math.Sin((0 -35.8*parseOrZero(years)+24)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0005* Math.Sin((0 -5.5*parseOrZero(years)+356)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0005* Math.Sin((0 -23.6*parseOrZero(years)+186)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0004* Math.Sin((0 -5.9*parseOrZero(years)+344)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0004* Math.Sin((0 -48.1*parseOrZero(years)+222)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0004* Math.Sin((720*parseOrZero(years)+198)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0004* Math.Sin((48.5*parseOrZero(years)+140)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0004* Math.Sin((0 -24*parseOrZero(years)+104)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0003* Math.Sin((0 -30.3*parseOrZero(years)+317)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0003* Math.Sin((0 -17.7*parseOrZero(years)+280)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0003* Math.Sin((0 -60.7*parseOrZero(years)+262)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0003* Math.Sin((0 -26.1*parseOrZero(years)+211)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0003* Math.Sin((42.6*parseOrZero(years)+209)/parseOrZero(var__main_rad)))).ToString(cul) ;
             meanAnomaly=(parseOrZero(meanAnomaly)+  (0.0003* Math.Sin((0 -90.6*parseOrZero(years)+1)/parseOrZero(var__main_rad)))).ToString(cul) ; 
           // After __main_ang reduces the sum, 360 is added once to a negative result, so the
           // true-anomaly series receives a non-negative angle for ordinary inputs.
           meanAnomaly=__main_ang(meanAnomaly) ;
          if (  parseOrZero(meanAnomaly)<    0    ) {
             meanAnomaly=(parseOrZero(meanAnomaly)+360).ToString(cul) ;
         }
        // Converts mean anomaly M into true anomaly with sine terms in M, 2M, 3M and 4M, all taken
        // from meanAnomaly. For M = 90° the two lines give 90 + 5.528 + 0 - 0.007 + 0 = 95.521°.
        trueAnomaly=(parseOrZero(meanAnomaly)+   5.528*Math.Sin(parseOrZero(meanAnomaly)/parseOrZero(var__main_rad))+  .1666*Math.Sin(parseOrZero(meanAnomaly)*2/parseOrZero(var__main_rad))).ToString(cul) ;
        trueAnomaly=(parseOrZero(trueAnomaly)+ .007*Math.Sin(parseOrZero(meanAnomaly)*3/parseOrZero(var__main_rad))+ .0003*Math.Sin(parseOrZero(meanAnomaly)*4/parseOrZero(var__main_rad))).ToString(cul) ;
        trueAnomaly=__main_ang(trueAnomaly) ;
        if (  parseOrZero(trueAnomaly)<    0    ) {
             trueAnomaly=(parseOrZero(trueAnomaly)+360).ToString(cul) ;
        }
         // A small longitude correction driven by twice the true anomaly. At a true anomaly of 0
         // it is 0.0075*sin(5.94°), about 0.00078 degrees.
         correction=( .00750*(Math.Sin((2*(parseOrZero(trueAnomaly))+5.94)/parseOrZero(var__main_rad))  )  ).ToString(cul) ; 
         // The sum is reduced with __main_ang while still in degrees, and only then divided by
         // var__main_rad.
         var__main_l_p=(parseOrZero(trueAnomaly)+ (parseOrZero(correction)) + 13.6526 + 0.01396*(parseOrZero(years))).ToString(cul) ; var__main_l_p=(double.Parse(__main_ang(var__main_l_p),cul)/parseOrZero(var__main_rad)).ToString(cul) ; 

            // Math.Asin of this ratio, times var__main_rad on the next line, puts the latitude in
            // degrees, so the following corrections can be added in degrees before the final
            // division converts the whole value to radians.
            var__main_b_p=(.022889*Math.Sin((parseOrZero(trueAnomaly)+272.975)/parseOrZero(var__main_rad))).ToString(cul) ; 
            var__main_b_p=(Math.Asin(parseOrZero(var__main_b_p))*parseOrZero(var__main_rad)).ToString(cul) ;
            var__main_b_p=(parseOrZero(var__main_b_p)+ (.0128+   .0001*parseOrZero(years))*Math.Sin((parseOrZero(trueAnomaly)+35.52)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_b_p=((parseOrZero(var__main_b_p)+ (.0010* Math.Sin((0 -29.94*parseOrZero(years)+291.9)/parseOrZero(var__main_rad))))).ToString(cul) ;
            var__main_b_p=((parseOrZero(var__main_b_p)+ ( .0003* Math.Sin((0 -24*parseOrZero(years)+196)/parseOrZero(var__main_rad))))).ToString(cul) ;
            var__main_b_p=((parseOrZero(var__main_b_p)/parseOrZero(var__main_rad))).ToString(cul) ;
            // Starts a fresh sum, overwriting any earlier var__main_r_p, with a term linear in
            // years plus cosine terms of the same rate-and-phase form as the mean-anomaly series.
            var__main_r_p=(0.0000011*parseOrZero(years)+0.000132 *Math.Cos((0 -30.349*parseOrZero(years)+245.93)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.00023  *Math.Cos((0 -36.256*parseOrZero(years)+38.47)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000168 *Math.Cos((0 -29.941*parseOrZero(years)+293.36)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000074 *Math.Cos((0 -24.03*parseOrZero(years)+200.5)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000055 *Math.Cos((0 -18.13*parseOrZero(years)+110.00000)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000038 *Math.Cos((0 -5.91*parseOrZero(years)+39.3)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000024 *Math.Cos((0 -54.38*parseOrZero(years)+150.9)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000023 *Math.Cos((0 +.41*parseOrZero(years)+336.4)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000019 *Math.Cos((0 -42.16*parseOrZero(years)+131.7)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000009 *Math.Cos((0 -11.8*parseOrZero(years)+180)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000007 *Math.Cos((0 -60.3*parseOrZero(years)+277)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000006 *Math.Cos((0 +24.4*parseOrZero(years)+330)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000006 *Math.Cos((0 -66.6*parseOrZero(years)+53)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000006  *Math.Cos((0 +6.3*parseOrZero(years)+188)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000006 *Math.Cos((0 -72.5*parseOrZero(years)+251)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000006 *Math.Cos((0 -29.9*parseOrZero(years)+198)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=(parseOrZero(var__main_r_p)+   0.000005 *Math.Cos((0 +12.22*parseOrZero(years)+353.5)/parseOrZero(var__main_rad))).ToString(cul) ;
            var__main_r_p=( 10d * new DDouble(parseOrZero(var__main_r_p))).ToString(cul) ;
            // Scales the value from the line above by 5.190688 and divides by 1 +
            // 0.048254*cos(true anomaly). The divisor is 1.048254 at a true anomaly of 0 and
            // 0.951746 at 180°, so for a positive numerator the distance is smallest at 0 and
            // largest at 180°.
            var__main_r_p=((parseOrZero(var__main_r_p)*5.190688)/(1+(.048254*Math.Cos(parseOrZero(trueAnomaly)/parseOrZero(var__main_rad))))).ToString(cul) ;
                                   // Each call's arguments are evaluated when that call runs,
                                   // after the calls before it. Reordering the calls therefore
                                   // changes the values of var__main_geo_l, var__main_geo_b,
                                   // var__main_raz and var__main_dez that each one receives.
                                   __main_planetphysdata();
            __main_ecliptic2equator(var__main_geo_l,var__main_geo_b);
            __main_magnitudes("5");
            __main_physephem("5",var__main_raz,var__main_dez);
            // This path and the catch path both return the empty string. A failure shows only
            // through ShowError, and any shared fields written before the exception keep their new
            // values.
            returnValue = "";

        } catch (System.Exception e) {    ShowError(e, "__main_jupiterposition");    return "";   }
        return returnValue;
    }
}
}
