/*
 * Computes a planet's heliocentric position from the Julian-date text in var__main_jd, and handles
 * two menu actions: listing serial ports found in the registry and opening a download in the
 * browser. The position code writes var__main_l_p, var__main_b_p and var__main_r_p, which the
 * object-info display labels as heliocentric longitude and Sun distance. It then hands off to
 * shared routines that derive coordinates, magnitude and physical data. Every numeric value lives
 * in a shared string field, formatted and parsed with cul, and an empty string reads as 0 wherever
 * it is parsed. The port scan fills the shared list __main_al1, sorts it, copies it into the list
 * box and empties it again.
 */
using System;
using Control = System.Windows.Forms.Control;

namespace Dbasic
{
    public partial class b4p
    {
        /// <summary>
        /// Evaluates three trigonometric series in t and leaves the results in shared fields
        /// instead of returning them. var__main_l_p and var__main_b_p end up in radians, and
        /// var__main_r_p is a plain number that the info display shows in AU. The return value is
        /// the empty string both on success and on failure.
        /// </summary>
        string __main_mercuryposition()
        {
            string variableReturn;
            try
            {
                // t = (jd − 2451545 + 0.74074E-3) / 36525. For example, jd 2488070 gives t ≈
                // 1.0000000203, and jd 2451545 gives a tiny positive t rather than exactly zero.
                string t = ((((var__main_jd == "") ? 0 : double.Parse(var__main_jd, cul)) - 2451545 + 0.74074E-3) / 36525.0).ToString(cul);
                // Two fixed values are written to shared fields here; this method does not read
                // them again.
                var__main_sd0 = "3.36";
                var__main_sma = "0.38709893";
                // The longitude starts from a mean term in degrees that grows without limit with
                // t. For t = 1 it is 252.2502 + 149474.0714 = 149726.3216 degrees, and nothing in
                // this method reduces it to one turn before the __main_ang call below.
                var__main_l_p = (252.2502 + 149474.0714 * ((t == "") ? 0 : double.Parse(t, cul))).ToString(cul);
                // Each following line parses the running sum, adds one term
                // amplitude·cos(argument) and stores the sum as a string again. Arguments are in
                // degrees, and dividing by var__main_rad turns them into radians for Math.Cos; the
                // info display multiplies by the same field to get degrees back. This term and the
                // next have amplitudes that also grow with t.
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + (23.4405 + 0.0023 * ((t == "") ? 0 : double.Parse(t, cul))) * Math.Cos((149472.5153 * ((t == "") ? 0 : double.Parse(t, cul)) + 84.7947) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + (2.9818 + 0.0006 * ((t == "") ? 0 : double.Parse(t, cul))) * Math.Cos((298945.031 * ((t == "") ? 0 : double.Parse(t, cul)) + 259.589) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // From here the amplitudes are fixed numbers, ordered from large to small: they
                // fall from 0.5258 to 0.0003 degrees over the remaining twenty terms.
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.5258 * Math.Cos((448417.55 * ((t == "") ? 0 : double.Parse(t, cul)) + 74.38) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.1796 * Math.Cos((298945.77 * ((t == "") ? 0 : double.Parse(t, cul)) + 137.84) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.1061 * Math.Cos((597890.1 * ((t == "") ? 0 : double.Parse(t, cul)) + 249.2) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.085 * Math.Cos((149473.3 * ((t == "") ? 0 : double.Parse(t, cul)) + 143) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.076 * Math.Cos((448418.3 * ((t == "") ? 0 : double.Parse(t, cul)) + 312.6) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0256 * Math.Cos((597890.8 * ((t == "") ? 0 : double.Parse(t, cul)) + 127.4) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.023 * Math.Cos((747362.6 * ((t == "") ? 0 : double.Parse(t, cul)) + 64) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0081 * Math.Cos((747363 * ((t == "") ? 0 : double.Parse(t, cul)) + 302) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0069 * Math.Cos((1 * ((t == "") ? 0 : double.Parse(t, cul)) + 148) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0052 * Math.Cos((896835 * ((t == "") ? 0 : double.Parse(t, cul)) + 239) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0023 * Math.Cos((896836 * ((t == "") ? 0 : double.Parse(t, cul)) + 117) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0019 * Math.Cos((6356 * ((t == "") ? 0 : double.Parse(t, cul)) + 85) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0011 * Math.Cos((1046308 * ((t == "") ? 0 : double.Parse(t, cul)) + 54) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.001 * Math.Cos((32437 * ((t == "") ? 0 : double.Parse(t, cul)) + 234) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0009 * Math.Cos((143403 * ((t == "") ? 0 : double.Parse(t, cul)) + 171) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0006 * Math.Cos((155828 * ((t == "") ? 0 : double.Parse(t, cul)) + 268) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0005 * Math.Cos((1046308 * ((t == "") ? 0 : double.Parse(t, cul)) + 292) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0004 * Math.Cos((143117 * ((t == "") ? 0 : double.Parse(t, cul)) + 84) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0003 * Math.Cos((181909 * ((t == "") ? 0 : double.Parse(t, cul)) + 63) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0003 * Math.Cos((123392 * ((t == "") ? 0 : double.Parse(t, cul)) + 288) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + 0.0003 * Math.Cos((448419 * ((t == "") ? 0 : double.Parse(t, cul)) + 11) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // The degree sum goes through __main_ang, and its result is divided by
                // var__main_rad, so from here var__main_l_p holds radians. The string from
                // __main_ang is parsed directly, without the empty-string guard used on the other
                // fields.
                var__main_l_p = (double.Parse(__main_ang(var__main_l_p), cul) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                // A negative angle gets var__main_pi2 added once; there is no loop, so only one
                // addition is ever made.
                if (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) < 0)
                    var__main_l_p = (((var__main_l_p == "") ? 0 : double.Parse(var__main_l_p, cul)) + ((var__main_pi2 == "") ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul);
                // The second series has no constant part and sums 17 cosine terms in degrees; the
                // first three amplitudes grow with t.
                var__main_b_p = ((6.7057 + 0.0017 * ((t == "") ? 0 : double.Parse(t, cul))) * Math.Cos((149472.886 * ((t == "") ? 0 : double.Parse(t, cul)) + 113.919) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + (1.4396 + 0.0005 * ((t == "") ? 0 : double.Parse(t, cul))) * Math.Cos((0.37 * ((t == "") ? 0 : double.Parse(t, cul)) + 119.12) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + (1.3643 + 0.0005 * ((t == "") ? 0 : double.Parse(t, cul))) * Math.Cos((298945.4 * ((t == "") ? 0 : double.Parse(t, cul)) + 288.71) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.3123 * Math.Cos((448417.92 * ((t == "") ? 0 : double.Parse(t, cul)) + 103.51) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0753 * Math.Cos((597890.4 * ((t == "") ? 0 : double.Parse(t, cul)) + 278.3) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0367 * Math.Cos((149472.1 * ((t == "") ? 0 : double.Parse(t, cul)) + 55.7) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0187 * Math.Cos((747362.9 * ((t == "") ? 0 : double.Parse(t, cul)) + 93.1) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.005 * Math.Cos((298945 * ((t == "") ? 0 : double.Parse(t, cul)) + 230) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0047 * Math.Cos((896835 * ((t == "") ? 0 : double.Parse(t, cul)) + 268) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0028 * Math.Cos((448419 * ((t == "") ? 0 : double.Parse(t, cul)) + 342) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0023 * Math.Cos((298946 * ((t == "") ? 0 : double.Parse(t, cul)) + 347) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.002 * Math.Cos((597891 * ((t == "") ? 0 : double.Parse(t, cul)) + 157) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0012 * Math.Cos((1046308 * ((t == "") ? 0 : double.Parse(t, cul)) + 83) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0009 * Math.Cos((747364 * ((t == "") ? 0 : double.Parse(t, cul)) + 331) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0009 * Math.Cos((448417 * ((t == "") ? 0 : double.Parse(t, cul)) + 45) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0005 * Math.Cos((149474 * ((t == "") ? 0 : double.Parse(t, cul)) + 352) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) + 0.0003 * Math.Cos((896836 * ((t == "") ? 0 : double.Parse(t, cul)) + 146) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // The whole sum is converted to radians as it stands, with no wrap. At t = 0 its
                // terms can add up to at most about 9.97 degrees.
                var__main_b_p = (((var__main_b_p == "") ? 0 : double.Parse(var__main_b_p, cul)) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                // The distance series gets no unit conversion. It starts from 0.395283 +
                // 0.000002·t and adds six cosine terms; the largest moves it by about ±0.078.
                var__main_r_p = (0.395283 + 0.2E-5 * ((t == "") ? 0 : double.Parse(t, cul))).ToString(cul);
                var__main_r_p = (((var__main_r_p == "") ? 0 : double.Parse(var__main_r_p, cul)) + (0.078341 + 0.8E-5 * ((t == "") ? 0 : double.Parse(t, cul))) * Math.Cos((149472.515 * ((t == "") ? 0 : double.Parse(t, cul)) + 354.795) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = (((var__main_r_p == "") ? 0 : double.Parse(var__main_r_p, cul)) + (0.007955 + 0.2E-5 * ((t == "") ? 0 : double.Parse(t, cul))) * Math.Cos((298945.03 * ((t == "") ? 0 : double.Parse(t, cul)) + 169.59) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = (((var__main_r_p == "") ? 0 : double.Parse(var__main_r_p, cul)) + 0.001214 * Math.Cos((448417.55 * ((t == "") ? 0 : double.Parse(t, cul)) + 344.38) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = (((var__main_r_p == "") ? 0 : double.Parse(var__main_r_p, cul)) + 0.000218 * Math.Cos((597890.1 * ((t == "") ? 0 : double.Parse(t, cul)) + 159.2) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = (((var__main_r_p == "") ? 0 : double.Parse(var__main_r_p, cul)) + 0.42E-4 * Math.Cos((747363 * ((t == "") ? 0 : double.Parse(t, cul)) + 334) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                var__main_r_p = (((var__main_r_p == "") ? 0 : double.Parse(var__main_r_p, cul)) + 0.6E-5 * Math.Cos((896835 * ((t == "") ? 0 : double.Parse(t, cul)) + 149) / ((var__main_rad == "") ? 0 : double.Parse(var__main_rad, cul)))).ToString(cul);
                // The follow-up routines read the shared fields as they stand at each call.
                // var__main_geo_l and var__main_geo_b are not set in this method, and
                // var__main_raz and var__main_dez are passed only after __main_ecliptic2equator
                // has run. __main_magnitudes and __main_physephem both get the same literal "2".
                __main_planetphysdata();
                __main_ecliptic2equator(var__main_geo_l, var__main_geo_b);
                __main_magnitudes("2");
                __main_physephem("2", var__main_raz, var__main_dez);
                // The results are only in the fields; the empty string is returned either way.
                variableReturn = "";
            }
            catch (Exception e)
            {
                // An exception from any parse or call is reported through ShowError. Fields
                // written before the failure keep their partial values.
                ShowError(e, "__main_mercuryposition");
                variableReturn = "";
            }
            return variableReturn;
        }
        /// <summary>
        /// Menu handler that opens the scan form and lists device entries found under
        /// Drivers\Active of the local-machine hive. It then appends a second section read from a
        /// Bluetooth connections key. __main_al1 serves as a scratch buffer for sorting each
        /// section and is emptied at the end.
        /// </summary>
        string __main_mnuscancom_click()
        {
            // Handle value of the local-machine registry root, given to __main_reg.RootKey so that
            // the relative key paths below resolve under it.
            const uint HKEY_LOCAL_MACHINE = 0x80000002;
            try
            {
                // The scratch list is cleared first so that entries left from an earlier scan do
                // not mix into this one.
                __main_al1.Clear();
                // The list height is set and the form shown before the registry is read, so the
                // form is already visible if the scan then fails.
                __main_lbcom.Height = 255;
                __main_frmscancomports.show();
                __main_reg.RootKey(HKEY_LOCAL_MACHINE);
                // The returned object is cast to string[]; any other type throws, and the outer
                // handler catches it.
                var__main_subkeys = __main_reg.GetSubKeyNames("Drivers\\Active");
                string[] subkeys = (string[])var__main_subkeys;
                for (int i = 0; i < subkeys.Length; i++)
                {
                    string key = "Drivers\\Active\\" + subkeys[i];
                    var__main_values = __main_reg.GetValueNames(key);
                    string[] values = (string[])var__main_values;
                    for (int n = 0; n < values.Length; n++)
                    {
                        // Only the Name value marks an entry to read. The break after handling it
                        // leaves the value loop, so each subkey adds at most one line.
                        if (LCompareEqual(values[n] ?? "", "Name"))
                        {
                            string name = Other.GetStringFromObject(__main_reg.GetValue(key, "Name"));
                            // Names that do not start with "COM" are skipped; the break moves
                            // straight on to the next subkey.
                            if (Other.SubString(name, 0, 3) != "COM")
                                break;
                            string devKey = Other.GetStringFromObject(__main_reg.GetValue(key, "Key"));
                            string friendly = Other.GetStringFromObject(__main_reg.GetValue(key, "FriendlyName"));
                            string pnpId = Other.GetStringFromObject(__main_reg.GetValue(key, "PnpId"));
                            // The label is FriendlyName, or Key when FriendlyName is empty, unless
                            // PnpId is non-empty, in which case the label is the PnpId alone. Name
                            // "COM3:", FriendlyName "", Key "K", PnpId "" gives "COM3: K"; with
                            // PnpId "P" it gives "COM3: P".
                            if (LCompareEqual(friendly, ""))
                                friendly = devKey;
                            if (pnpId.Length > 0)
                                friendly = "";
                            __main_al1.Add(name + " " + friendly + pnpId);
                            break;
                        }
                    }
                }
                // The first section is sorted with the comparer from Other.GetComparar(1) and
                // copied into the cleared list box as strings.
                __main_al1.Sort(Other.GetComparar(1));
                __main_lbcom.Items.Clear();
                for (int i = 0; i < __main_al1.Count; i++)
                    __main_lbcom.Items.Add(__main_al1[i].ToString());
                // The Bluetooth section has its own handler, and any exception here is stored in
                // lastError with no message. The COM section already listed stays shown, along
                // with whichever header lines were added before the failure.
                try
                {
                    __main_lbcom.Items.Add("");
                    __main_lbcom.Items.Add("Bluetooth Serial Connections:");
                    // The scratch list is reused for the second section, so it is emptied before
                    // filling.
                    __main_al1.Clear();
                    var__main_subkeys = __main_reg.GetSubKeyNames("Software\\Widcomm\\Connections");
                    subkeys = (string[])var__main_subkeys;
                    // With no subkeys nothing more is listed, and the header stays with no lines
                    // under it.
                    if (!(subkeys.Length < 1))
                    {
                        for (int i = 0; i < subkeys.Length; i++)
                        {
                            string key = "Software\\Widcomm\\Connections\\" + subkeys[i];
                            var__main_values = __main_reg.GetValueNames(key);
                            string[] values = (string[])var__main_values;
                            for (int n = 0; n < values.Length; n++)
                            {
                                // An entry is listed only if it has a ComPortNumber value. The
                                // line is "COM" + port + ": " + BDName, so port "5" and name "GPS"
                                // give "COM5: GPS".
                                if (LCompareEqual(values[n] ?? "", "ComPortNumber"))
                                {
                                    string name = Other.GetStringFromObject(__main_reg.GetValue(key, "BDName"));
                                    string port = Other.GetStringFromObject(__main_reg.GetValue(key, "ComPortNumber"));
                                    __main_al1.Add("COM" + port + ": " + name);
                                    break;
                                }
                            }
                        }
                        __main_al1.Sort(Other.GetComparar(1));
                        for (int i = 0; i < __main_al1.Count; i++)
                            __main_lbcom.Items.Add(__main_al1[i].ToString());
                    }
                }
                catch (Exception ex)
                {
                    lastError = ex;
                }
                // The list is emptied on the success path only; if the outer handler catches an
                // exception, __main_al1 keeps whatever was added to it.
                __main_al1.Clear();
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnuscancom_click");
                return "";
            }
        }
        /// <summary>
        /// Opens var__main_browser with one of two download addresses, chosen by cPPC.
        /// </summary>
        string __main_mnuupdate_click()
        {
            try
            {
                // cPPC is compared as text after lower-casing, so "True" and "TRUE" both pick the
                // first address. Any other text, including the empty string, picks the second.
                if (cPPC.ToLower(cul) == "true")
                {
                    Other.Shell(var__main_browser, "http://downloads.example/pnsc/pnsc5.cab");
                }
                else
                {
                    Other.Shell(var__main_browser, "http://downloads.example/pnsc/pnsc-desktop-setup.exe");
                }
                return "";
            }
            catch (Exception e)
            {
                ShowError(e, "__main_mnuupdate_click");
                return "";
            }
        }
    }
}
