/*
 * Computes a planet's ecliptic longitude, latitude and radius from the Julian date in var__main_jd
 * and stores them in the shared fields var__main_l_p, var__main_b_p and var__main_r_p. A time
 * value t in years drives sums of periodic sine terms that build meanAnomaly, then trueAnomaly,
 * and the three outputs are derived from trueAnomaly and t. Every intermediate is stored as a
 * string and parsed back with the same culture cul. Four helpers then run in a fixed order and
 * exchange further shared fields, and the method returns an empty string whether it succeeds or
 * fails.
 */
using System;
using System.Windows.Forms;

namespace Dbasic
{
	public partial class b4p
	{
		private string __main_saturnposition()
		{
			string result;
			string years = "";
			string trueAnomaly = "";
			string meanAnomaly = "";
			string correction = "";

			try
			{
                // t counts Julian years of 365.25 days from a fixed date, and an empty
                // var__main_jd counts as 0. For example, jd 2442777.75 gives (365.25 + 0.00074074)
                // / 365.25, about 1.000002.
                years = (((var__main_jd == "" ? 0 : Double.Parse(var__main_jd, cul)) - 2442412.5 + 0.00074074) / 365.25).ToString(cul);
                // Both fields are only set here and are not read again in this method.
                var__main_sd0 = "82.73";
                var__main_sma = "9.53707032";
                double t = years == "" ? 0 : Double.Parse(years, cul);
                // Every angle below is divided by rad before Sin or Cos and multiplied by rad
                // after Asin, so rad acts as degrees per radian and the series work in degrees.
                double rad = var__main_rad == "" ? 0 : Double.Parse(var__main_rad, cul);

                meanAnomaly = (12.3042 + 12.22117 * t).ToString(cul);
                meanAnomaly = (Double.Parse(meanAnomaly, cul) + (0.0934 + 0.00075 * t) * System.Math.Sin((12.221 * t + 250.29) / rad)).ToString(cul);
                meanAnomaly = (Double.Parse(meanAnomaly, cul) + 0.0008 + (0.0057 + 0.00005 * t) * System.Math.Sin((-11.81 * t + 265.8) / rad)).ToString(cul);
                meanAnomaly = (Double.Parse(meanAnomaly, cul) + (0.0049 + 0.00004 * t) * System.Math.Sin((0.38 * t + 162.7) / rad)).ToString(cul);
                meanAnomaly = (Double.Parse(meanAnomaly, cul) + (0.0019 + 0.00002 * t) * System.Math.Sin((24.44 * t + 262) / rad)).ToString(cul);

                double[] meanAnomalyAmplitudes = { 0.8081, 0.19, 0.1173, 0.0093, 0.0089, 0.008, 0.0078, 0.0074, 0.0073, 0.0064, 0.0048, 0.0034, 0.0034, 0.0025, 0.0022, 0.0021, 0.002, 0.0018, 0.0017, 0.0014, 0.0013, 0.0009, 0.0009, 0.0008, 0.0007, 0.0007, 0.0007, 0.0005, 0.0005, 0.0005, 0.0005, 0.0004, 0.0004, 0.0004, 0.0004, 0.0003, 0.0003, 0.0003, 0.0003, 0.0003, 0.0003, 0.0003 };
                double[] meanAnomalyRates = { 0.385, -11.813, -5.907, 6.31, -36.26, -0.23, 0.63, 0.77, -24.03, -11.59, -19.34, -30.35, -15.87, -11.41, -7.94, -3.65, -18.13, -54.38, -5.5, -5.91, -42.16, -29.9, -17.7, -48.5, 24.4, 12.2, 12.6, -12.4, -10, 12.6, -72.5, -60.3, -23.8, -23.6, 720, -0.2, -7.3, 4.3, -7.9, 6.3, -24, -20.1 };
                double[] meanAnomalyPhases = { 342.74, 3.57, 224.52, 176.6, 218.5, 10.4, 56.8, 325.4, 209.4, 202, 248.6, 105.2, 23.6, 348.4, 102.5, 53.5, 220.4, 326.7, 173, 165.5, 307.9, 292, 287, 299, 146, 155, 237, 199, 146, 6, 75, 57, 137, 187, 198, 255, 202, 182, 122, 87, 116, 111 };
                // The three arrays are parallel: term i adds amplitude[i] * sin(rate[i] * t +
                // phase[i]). The loop bound comes from the amplitude array alone, so the other two
                // arrays must be at least as long.
                for (int i = 0; i < meanAnomalyAmplitudes.Length; i++)
                {
                    meanAnomaly = (Double.Parse(meanAnomaly, cul) + meanAnomalyAmplitudes[i] * System.Math.Sin((meanAnomalyRates[i] * t + meanAnomalyPhases[i]) / rad)).ToString(cul);
                }

                meanAnomaly = __main_ang(meanAnomaly);
                // A single +360 lifts a negative result into range. For example, -15 becomes 345.
                if (Double.Parse(meanAnomaly, cul) < 0)
                {
                    meanAnomaly = (Double.Parse(meanAnomaly, cul) + 360).ToString(cul);
                }
                // trueAnomaly is meanAnomaly M plus harmonics in sin(kM) for k = 1 to 4.
                trueAnomaly = (Double.Parse(meanAnomaly, cul) + 6.4215 * System.Math.Sin(Double.Parse(meanAnomaly, cul) / rad) + 0.2248 * System.Math.Sin(Double.Parse(meanAnomaly, cul) * 2 / rad)).ToString(cul);
                trueAnomaly = (Double.Parse(trueAnomaly, cul) + 0.0109 * System.Math.Sin(Double.Parse(meanAnomaly, cul) * 3 / rad) + 0.0006 * System.Math.Sin(Double.Parse(meanAnomaly, cul) * 4 / rad)).ToString(cul);
                trueAnomaly = __main_ang(trueAnomaly);
                if (Double.Parse(trueAnomaly, cul) < 0)
                {
                    trueAnomaly = (Double.Parse(trueAnomaly, cul) + 360).ToString(cul);
                }
                correction = (0.0272 * System.Math.Sin((2 * Double.Parse(trueAnomaly, cul) + 135.53) / rad)).ToString(cul);
                var__main_l_p = (Double.Parse(trueAnomaly, cul) + Double.Parse(correction, cul) + 91.856 + 0.01396 * t).ToString(cul);
                // The longitude is wrapped by __main_ang while still in degrees and only then
                // converted to radians.
                var__main_l_p = (Double.Parse(__main_ang(var__main_l_p), cul) / rad).ToString(cul);
                var__main_b_p = (0.043519 * System.Math.Sin((Double.Parse(trueAnomaly, cul) + 337.763) / rad)).ToString(cul);
                var__main_b_p = (System.Math.Asin(Double.Parse(var__main_b_p, cul)) * rad).ToString(cul);
                var__main_b_p = (Double.Parse(var__main_b_p, cul) + (0.0286 + 0.00023 * t) * System.Math.Sin((Double.Parse(trueAnomaly, cul) + 77.06) / rad)).ToString(cul);
                var__main_b_p = (Double.Parse(var__main_b_p, cul) + 0.0024 * System.Math.Sin((-11.81 * t + 3.9) / rad)).ToString(cul);
                var__main_b_p = (Double.Parse(var__main_b_p, cul) + 0.0008 * System.Math.Sin((-5.9 * t + 269) / rad)).ToString(cul);
                var__main_b_p = (Double.Parse(var__main_b_p, cul) + 0.0005 * System.Math.Sin((-30.3 * t + 135) / rad)).ToString(cul);
                var__main_b_p = (Double.Parse(var__main_b_p, cul) / rad).ToString(cul);

                var__main_r_p = ((0.0000028 * t + 0.000354) * System.Math.Cos((12.22 * t + 70.28) / rad) + 0.000183).ToString(cul);
                var__main_r_p = (Double.Parse(var__main_r_p, cul) + (0.0000002 * t + 0.000021) * System.Math.Cos((-11.81 * t + 265.8) / rad)).ToString(cul);

                double[] radiusAmplitudes = { 0.000701, 0.000378, 0.000244, 0.000114, 0.000064, 0.000042, 0.000024, 0.000024, 0.000019, 0.000015, 0.00001, 0.00001, 0.000009, 0.000008, 0.000006, 0.000006, 0.000006, 0.000005, 0.000005 };
                double[] radiusRates = { -11.813, -18.128, -5.907, 0.383, -36.26, -24.03, -11.59, -6.31, 12.22, -54.38, -42.16, 24.44, -11.4, -30.3, -29.9, -48.5, -7.9, 24.4, -15.9 };
                double[] radiusPhases = { 3.43, 110.54, 219.13, 158.22, 218.1, 215.8, 201.8, 1.3, 307.7, 326.3, 311.1, 83.2, 348, 129, 295, 148, 103, 318, 24 };
                for (int i = 0; i < radiusAmplitudes.Length; i++)
                {
                    var__main_r_p = (Double.Parse(var__main_r_p, cul) + radiusAmplitudes[i] * System.Math.Cos((radiusRates[i] * t + radiusPhases[i]) / rad)).ToString(cul);
                }

                // The cosine sum is scaled by 10 before the orbit-shape step.
                var__main_r_p = (10 * new DDouble(Double.Parse(var__main_r_p, cul))).ToString(cul);
                // The scale factor is divided by 1 + 0.056061 * cos(trueAnomaly). At trueAnomaly 0
                // the factor is 9.508863 / 1.056061, about 9.004.
                var__main_r_p = (Double.Parse(var__main_r_p, cul) * 9.508863 / (1 + 0.056061 * System.Math.Cos(Double.Parse(trueAnomaly, cul) / rad))).ToString(cul);
                __main_planetphysdata();
                // The geo_l, geo_b, raz and dez fields are not set in this method and are read
                // only after the preceding calls have run, so keep this call order.
                __main_ecliptic2equator(var__main_geo_l, var__main_geo_b);
                __main_magnitudes("6");
                __main_physephem("6", var__main_raz, var__main_dez);
                result = "";
			}
			catch (Exception excep)
			{
				// The error goes to ShowError, and the return value is the same empty string as on
				// success, so callers cannot tell the two apart by it.
				ShowError(excep, "__main_saturnposition");
				result = "";
				return result;
			}
			return result;
		}
	}
}
