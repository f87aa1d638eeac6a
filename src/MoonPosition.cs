/*
 * Computes the Moon's ecliptic position for the date in the shared jd field and writes every
 * result into shared string fields of b4p instead of returning it. __main_moonposition turns jd
 * into centuries T and sums cosine series in degrees for longitude, latitude and parallax. It
 * converts each sum to radians through rad, and only then calls __main_ecliptic2equator,
 * __main_pai, __main_angdist and __main_magnitudes. It reads l_sun, r_sun, ras, des, au, rad and
 * pi2 but never assigns them, so those fields must already hold values for the same date before
 * the call. Every number round-trips as text formatted and parsed with cul, an empty field reads
 * as 0, and any exception goes to ShowError.
 */
using System;
using System.Windows.Forms;

namespace Dbasic
{
    public partial class b4p
    {
        // moon

        String __main_moonposition()
        {
            // This is the only local. T is kept as text so that every term reads it through the
            // same empty-check-and-parse pattern as the shared fields. Its empty start value would
            // read as 0 if anything parsed it before T is assigned.
            String var__main_T_jd = "";
            // One try block covers every step, so an exception stops the method at that step.
            // Fields written before it keep their new values, fields after it keep whatever they
            // held before the call, and the caller sees nothing beyond ShowError.
            try
            {
                // Days from JD 2451545, plus a fixed 0.00074074-day offset, are divided by 36525
                // days per Julian century. An empty jd reads as 0 and gives T ≈ −67.12. Example:
                // jd = 2455197.5 gives (3652.5 + 0.00074074) / 36525 ≈ 0.10000002.
                double t_jd = ((Convert.ToDouble(var__main_jd == "" ? 0: Double.Parse(var__main_jd, cul)) - 2451545) + 0.00074074) / 36525;
                // Formatted with cul because every read below parses with cul. The two must agree,
                // or the decimal separator of T would be misread by each term.
                var__main_T_jd = t_jd.ToString(cul);
                // Mean longitude in degrees, a quadratic in T: 218.3166 + 481267.8811·T −
                // 0.0015·T². It advances one full turn every 360/481267.8811 centuries, about
                // 27.32 days. It is left unreduced (at T = 0.1 it is already 48345.10°), so the
                // periodic terms are added to a large number and the wrap to one turn happens only
                // after the last term.
                var__main_l_moon = (218.3166 + 481267.8811 * Convert.ToDouble(var__main_T_jd == "" ? 0: Double.Parse(var__main_T_jd, cul)) - 0.0015 * Convert.ToDouble(var__main_T_jd == "" ? 0: Double.Parse(var__main_T_jd, cul)) * Convert.ToDouble(var__main_T_jd == "" ? 0: Double.Parse(var__main_T_jd, cul))).ToString(cul);
                // Each following line adds one term A·cos((f·T + φ)/rad), with amplitude A and
                // phase φ in degrees and rate f in degrees per century. Dividing the degree
                // argument by rad yields the radians Math.Cos expects, provided rad holds degrees
                // per radian. At T = 0 this term is 6.2888·cos(44.963°) ≈ 4.449°, and its argument
                // repeats every 360/477198.868 centuries, about 27.55 days.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 6.2888 * Math.Cos((477198.868 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 44.963) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // The terms are independent, so their order does not change the sum beyond
                // rounding, and adding or removing a term touches only its own line of amplitude,
                // rate and phase. This one cycles about every 31.81 days and adds
                // 1.274·cos(10.74°) ≈ 1.252° at T = 0.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 1.274 * Math.Cos((413335.35 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 10.74) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // Terms can pull the longitude either way. At T = 0 this one adds
                // 0.6583·cos(145.7°) ≈ −0.544°, and its period is 360/890534.22 centuries, about
                // 14.77 days.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.6583 * Math.Cos((890534.22 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 145.7) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // Every term re-parses both l_moon and T from text and formats the new sum back
                // with cul. Between any two terms, the shared field therefore holds a valid
                // partial sum.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.2136 * Math.Cos((954397.74 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 179.93) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // Terms are listed by falling amplitude, not by rate. This rate of 35999.05 gives
                // a period of about 365.26 days, far slower than its neighbours.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.1851 * Math.Cos((35999.05 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 87.53) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.1144 * Math.Cos((966404 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 276.5) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // A rate of 63863.5 gives a period of about 205.9 days, while the next term's rate
                // of 377336.3 gives about 34.85 days.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0588 * Math.Cos((63863.5 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 124.2) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0571 * Math.Cos((377336.3 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 13.2) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // Arguments are not reduced to one turn before Math.Cos. At T = 0.1 this one is
                // 1367733.1·0.1 + 280.7 = 137054.0°, about 2392 rad, which Math.Cos takes
                // directly.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0533 * Math.Cos((1367733.1 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 280.7) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0458 * Math.Cos((854535.2 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 148.2) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0409 * Math.Cos((441199.8 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 47.4) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // A rate of 445267.1 degrees per century gives a period of 360/445267.1 centuries,
                // about 29.53 days.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0347 * Math.Cos((445267.1 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 27.9) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0304 * Math.Cos((513197.9 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 222.5) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // From this term on, rates and phases are whole degrees and amplitudes are 0.0154°
                // or less.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0154 * Math.Cos((75870 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 41) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0125 * Math.Cos((1443603 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 52) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.011 * Math.Cos((489205 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 142) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0107 * Math.Cos((1303870 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 246) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.01 * Math.Cos((1431597 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 315) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // An amplitude caps its term's effect. This one moves the longitude by at most
                // ±0.0085°, which is about ±0.00015 rad once the sum is divided by rad.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0085 * Math.Cos((826671 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 111) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0079 * Math.Cos((449334 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 188) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0068 * Math.Cos((926533 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 323) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0052 * Math.Cos((31932 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 107) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.005 * Math.Cos((481266 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 205) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.004 * Math.Cos((1331734 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 283) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.004 * Math.Cos((1844932 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 56) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // A rate of 133 degrees per century is the slowest in the series, one cycle in
                // about 2.7 centuries. Over a few years this term stays close to 0.004·cos(29°) ≈
                // 0.0035°.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.004 * Math.Cos((133 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 29) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0038 * Math.Cos((1781068 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 21) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0037 * Math.Cos((541062 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 259) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // A rate of 1934 degrees per century gives a period of 360/1934 centuries, about
                // 6,799 days.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0028 * Math.Cos((1934 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 145) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0027 * Math.Cos((918399 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 182) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0026 * Math.Cos((1379739 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 17) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0024 * Math.Cos((99863 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 122) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0023 * Math.Cos((922466 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 163) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0022 * Math.Cos((818536 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 151) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0021 * Math.Cos((990397 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 357) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // The three 0.0021° terms in a row are separate terms with distinct rates and
                // phases, not repeats. The same holds for the other runs of equal amplitude in all
                // three series.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0021 * Math.Cos((71998 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 85) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0021 * Math.Cos((341337 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 16) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0018 * Math.Cos((401329 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 274) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0016 * Math.Cos((1856938 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 152) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0012 * Math.Cos((1267871 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 249) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0011 * Math.Cos((1920802 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 186) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0009 * Math.Cos((858602 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 129) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0008 * Math.Cos((1403732 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 98) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0007 * Math.Cos((790672 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 114) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0007 * Math.Cos((405201 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 50) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0007 * Math.Cos((485333 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 186) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // A rate of 27864 is among the slowest here, one cycle in about 471.9 days.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0007 * Math.Cos((27864 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 127) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0006 * Math.Cos((111869 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 38) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // A rate of 2258267 is the fastest in the longitude series, one cycle in about
                // 5.82 days.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0006 * Math.Cos((2258267 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 156) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0005 * Math.Cos((1908795 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 90) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0005 * Math.Cos((1745069 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 24) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0005 * Math.Cos((509131 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 242) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0004 * Math.Cos((39871 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 223) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // This is the last of 54 longitude terms. Their amplitudes add up to 9.2027°, so
                // the periodic part always stays within ±9.2027° of the mean longitude.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + 0.0004 * Math.Cos((12006 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 187) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // This converts the degree sum to radians with the same divisor used inside the
                // cosines. If rad holds degrees per radian (about 57.2958), a sum of 400° becomes
                // 6.9813 rad.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul))).ToString(cul);
                // This reduces the angle to one turn by subtracting floor(l/pi2) whole turns.
                // Example: 6.9813 / 6.2832 = 1.111, floor 1, result 0.6981 rad. Because floor
                // rounds down, a negative input also lands in range: −1.0 gives floor(−0.159) = −1
                // and a result of 5.2832.
                var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) - Math.Floor(Convert.ToDouble((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) / (var__main_pi2 == "" ? 0 : Double.Parse(var__main_pi2, cul)))) * (var__main_pi2 == "" ? 0 : Double.Parse(var__main_pi2, cul))).ToString(cul);
                // This keeps the stored longitude non-negative: a value below 0 is raised by one
                // pi2 before __main_ecliptic2equator and the later differences read it.
                if ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) < 0) var__main_l_moon = ((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) + (var__main_pi2 == "" ? 0 : Double.Parse(var__main_pi2, cul))).ToString(cul);
                // The latitude series starts directly with its largest term, with no constant and
                // no term linear in T, and stays in degrees until its last line. At T = 0 this
                // term is 5.1281·cos(3.273°) ≈ 5.120°, with a period of about 27.21 days.
                var__main_b_moon = (5.1281 * Math.Cos((483202.019 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 3.273) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.2806 * Math.Cos((960400.89 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 138.24) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // A rate of 6003.15 gives a period of 360/6003.15 centuries, about 2,190 days,
                // much slower than the terms on either side.
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.2777 * Math.Cos((6003.15 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 48.31) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.1733 * Math.Cos((407332.2 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 52.43) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0554 * Math.Cos((896537.4 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 104) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0463 * Math.Cos((69866.7 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 82.5) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0326 * Math.Cos((1373736.2 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 239) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0172 * Math.Cos((1437599.8 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 273.2) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0093 * Math.Cos((884531 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 187) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0088 * Math.Cos((471196 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 87) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0082 * Math.Cos((371333 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 55) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // Like the longitude terms, these are ordered by falling amplitude, and the runs
                // of equal amplitude further down (three at 0.0018°, three at 0.0015°) are
                // distinct terms.
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0043 * Math.Cos((547066 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 217) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0042 * Math.Cos((1850935 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 14) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0034 * Math.Cos((443331 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 230) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0025 * Math.Cos((860538 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 106) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0022 * Math.Cos((481268 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 308) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0022 * Math.Cos((1337737 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 241) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0021 * Math.Cos((105866 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 80) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0019 * Math.Cos((924402 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 141) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0018 * Math.Cos((820668 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 153) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0018 * Math.Cos((519201 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 181) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0018 * Math.Cos((1449606 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 10) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0015 * Math.Cos((42002 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 46) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0015 * Math.Cos((928469 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 121) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0015 * Math.Cos((996400 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 316) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0014 * Math.Cos((29996 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 129) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0013 * Math.Cos((447203 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 6) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0013 * Math.Cos((37935 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 65) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0011 * Math.Cos((1914799 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 48) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.001 * Math.Cos((1297866 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 288) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0009 * Math.Cos((1787072 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 340) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0008 * Math.Cos((972407 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 235) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0007 * Math.Cos((1309873 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 205) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0006 * Math.Cos((559072 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 134) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0006 * Math.Cos((1361730 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 322) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0005 * Math.Cos((848532 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 190) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0005 * Math.Cos((419339 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 149) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0005 * Math.Cos((948395 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 222) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // A rate of 2328134 is the fastest in the latitude series, one cycle in about 5.65
                // days.
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0004 * Math.Cos((2328134 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 149) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) + 0.0004 * Math.Cos((1024264 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 352) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // This converts the 40-term sum to radians. Its amplitudes add up to 6.0822°, so
                // the latitude always lies within ±0.1062 rad (with rad near 57.2958), and no wrap
                // like the longitude's is needed.
                var__main_b_moon = ((var__main_b_moon == "" ? 0 : Double.Parse(var__main_b_moon, cul)) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul))).ToString(cul);
                // Unlike the other two series, parallax starts from a constant 0.950725°. It is
                // stored as text so the next line parses it like any other partial sum.
                var__main_p_moon = "0.950725";
                // The phase is the matching longitude term's phase plus 90° (134.963 = 44.963 +
                // 90), and cos(x + 90°) = −sin(x), so these terms act as negative sines of the
                // longitude arguments. At T = 0 this one adds 0.05182·cos(134.963°) ≈ −0.0366°.
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.05182 * Math.Cos((477198.868 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 134.963) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.00953 * Math.Cos((413335.35 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 100.74) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.007842 * Math.Cos((890534.22 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 235.7) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.002824 * Math.Cos((954397.74 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 269.93) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // The same +90° pattern wraps past a full turn here: 280.7 + 90 = 370.7, which is
                // written as 10.7.
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000858 * Math.Cos((1367733.1 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 10.7) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000531 * Math.Cos((854535.2 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 238.2) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.0004 * Math.Cos((377336.3 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 103.2) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000319 * Math.Cos((441199.8 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 137.4) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000271 * Math.Cos((445267 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 118) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000263 * Math.Cos((513198 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 312) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000197 * Math.Cos((489205 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 232) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000173 * Math.Cos((1431597 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 45) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000167 * Math.Cos((1303870 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 336) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // The slow term with a rate of 35999 appears here too. Its phase of 178 is the
                // longitude's 87.53 + 90, rounded.
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000111 * Math.Cos((35999 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 178) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000103 * Math.Cos((826671 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 201) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000084 * Math.Cos((63864 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 214) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000083 * Math.Cos((926533 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 53) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000078 * Math.Cos((1844932 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 146) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000078 * Math.Cos((1781068 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 111) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000064 * Math.Cos((1331734 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 13) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000063 * Math.Cos((449334 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 278) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000041 * Math.Cos((481266 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 295) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000034 * Math.Cos((918399 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 272) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000033 * Math.Cos((541062 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 349) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000031 * Math.Cos((922466 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 253) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.00003 * Math.Cos((75870 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 131) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000029 * Math.Cos((990397 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 87) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000026 * Math.Cos((818536 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 241) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000023 * Math.Cos((553069 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 266) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000019 * Math.Cos((1267871 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 339) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000013 * Math.Cos((1403732 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 188) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000013 * Math.Cos((341337 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 106) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000013 * Math.Cos((401329 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 4) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000012 * Math.Cos((2258267 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 246) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000011 * Math.Cos((1908795 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 180) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.000011 * Math.Cos((858602 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 219) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // This is the last of 37 parallax terms. Their amplitudes add up to 0.076208°, so
                // the parallax stays between 0.874517° and 1.026933° and is always positive.
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) + 0.00001 * Math.Cos((1745069 * Convert.ToDouble(var__main_T_jd == "" ? 0 : Double.Parse(var__main_T_jd, cul)) + 114) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // This converts the parallax to radians, which gives about 0.015263 to 0.017923
                // rad with rad near 57.2958. Its sine is therefore never zero when it is divided
                // into 6378.14 below.
                var__main_p_moon = ((var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul))).ToString(cul);

                // The call runs only after both angles are in radians and the longitude is
                // wrapped. Its return value is not used, so whatever it produces must reach later
                // steps through shared fields.
                __main_ecliptic2equator(var__main_l_moon, var__main_b_moon);
                // The distance is 6378.14 divided by the sine of the parallax, in the unit of
                // 6378.14. The constant 0.950725° alone (0.0165933 rad, sine 0.0165925) gives
                // about 384,400. The full parallax range gives about 355,900 to 417,900.
                var__main_re = (6378.14 / Math.Sin(var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul))).ToString(cul);
                // The longitude difference is handed to __main_pai as text built with cul. l_moon
                // is in radians here, so l_sun must be in radians too for the difference to mean
                // anything.
                var__main_mage = __main_pai(((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) - (var__main_l_sun == "" ? 0 : Double.Parse(var__main_l_sun, cul))).ToString(cul));
                // raz and dez are not assigned anywhere in this method, and
                // __main_ecliptic2equator is the only step run between the series and this read.
                // Unlike the field reads, the returned text is parsed without the empty check, so
                // an empty result throws FormatException and lands in the catch below.
                var__main_el = (Double.Parse(__main_angdist(var__main_raz, var__main_dez, var__main_ras, var__main_des), cul) / (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul))).ToString(cul);
                // acos(cos(x)) folds any angle into [0, π]. Example: mage = 4.0 gives cos =
                // −0.6536 and ph = 2.2832, which is 2π − 4; −1.0 gives 1.0. This must run before
                // the next line rescales mage, or ph would fold the scaled value instead.
                var__main_ph = Math.Acos(Math.Cos(var__main_mage == "" ? 0 : Double.Parse(var__main_mage, cul))).ToString(cul);
                // mage is overwritten with itself divided by 0.21276871038558. Anything that reads
                // mage after this point sees the scaled value, not the result of __main_pai.
                var__main_mage = ((var__main_mage == "" ? 0 : Double.Parse(var__main_mage, cul)) / 0.21276871038558).ToString(cul);
                // The parallax in radians times rad times 3600, times 0.272493, times 2. Since
                // only multiplications are involved, their order does not matter. Example: the
                // constant 0.950725° gives 3422.61 × 0.272493 × 2 ≈ 1865.3.
                var__main_sd = ((0.272493 * (var__main_p_moon == "" ? 0 : Double.Parse(var__main_p_moon, cul)) * 3600) * (var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul)) * 2).ToString(cul);

                // This is called only after re, mage, el, ph and sd have been written for this
                // date. The argument is the string "9", not a number.
                __main_magnitudes("9");

                // r_sun·au minus re·cos(l_moon − l_sun), divided by au, which puts the result back
                // in units of au; au must be in re's unit for the subtraction to balance. Example:
                // with au = 1000, r_sun = 1 and re = 10, a difference of 0 gives 0.99 and a
                // difference of π gives 1.01.
                var__main_r_p = ((((var__main_r_sun == "" ? 0 : Double.Parse(var__main_r_sun, cul)) * (var__main_au == "" ? 0 : Double.Parse(var__main_au, cul))) - (var__main_re == "" ? 0 : Double.Parse(var__main_re, cul)) * Math.Cos((var__main_l_moon == "" ? 0 : Double.Parse(var__main_l_moon, cul)) - (var__main_l_sun == "" ? 0 : Double.Parse(var__main_l_sun, cul)))) / (var__main_au == "" ? 0 : Double.Parse(var__main_au, cul))).ToString(cul);
                
                // Success returns an empty string, so callers get every result through the shared
                // fields, never through the return value.
                return "";
            }
            catch (Exception ex)
            {
                // ShowError receives the exception and this method's name. No field is reset, so
                // values written before the failure remain.
                ShowError(ex, "__main_moonposition");
                // This is the same empty string as the success path, so the return value alone
                // cannot tell a caller whether the computation finished.
                return "";
            }

        }



    }
}
