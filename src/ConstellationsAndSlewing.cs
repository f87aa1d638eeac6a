/*
 * Helper routines for one form: a coordinate-to-command encoder, a registration prompt, a scan of
 * the driver registry for a GPS serial port, two tick-count delays, two angle helpers, a backlight
 * toggle and a constellation table loader. Numbers are passed around as strings, parsed with the
 * culture `cul`, and an empty string is read as 0 everywhere. Each method wraps its body in a
 * try/catch that hands any exception to `ShowError` with its own name and then returns "" instead
 * of throwing. The methods share state through class fields such as `var__main_lastcmd`,
 * `var__main_elapse`, `var__main_begin` and `var__main_cs`.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
namespace Dbasic
{
public partial class b4p
    {
        /// <summary>
        /// Turns `r` and `d` into one command string: a prefix letter, six hex digits of scaled
        /// `r`, "00,", six hex digits of scaled `d`, then "00". The string is uppercased and passed
        /// to `__main_sendcommand` with "1". The method itself always returns "".
        /// </summary>
        private string __main_slewtotarget(string var__main_r, string var__main_d, string var__main_z)
        {
            string _main_slewtotarget=null;
        String var__main_rd = "";
        String var__main_dec = "";
            try {
		// Both inputs are multiplied by the same factor and rounded to a whole number. For
		// example, `r` = "1" becomes "46603", and so does `d` = "1".
		var__main_r = Math.Round((var__main_r == "" ? 0 : double.Parse(var__main_r,cul)) * 46603.378, 0).ToString(cul);
		var__main_d = Math.Round((var__main_d == "" ? 0 : double.Parse(var__main_d,cul)) * 46603.378, 0).ToString(cul);
		// A negative `d` is wrapped into 24 bits by adding 16777216 (0x1000000), so the hex text
		// stays unsigned. For example, `d` = "-1" scales to -46603 and becomes 16730613, which is
		// FF49F5 in hex. `r` gets no such wrap.
		if ((var__main_d == "" ? 0 : double.Parse(var__main_d,cul)) < 0) {
			var__main_d = (16777216 + (var__main_d == "" ? 0 : double.Parse(var__main_d,cul))).ToString(cul);
			}
;
		var__main_rd = __main_bit.DecToHex((int)((var__main_r == "" ? 0 : double.Parse(var__main_r,cul))));
		// The value is left-padded with zeros and then only the last six characters are kept.
		// 46603 (B60B) becomes "00B60B". A value of 16777216 or more loses its high digit, so
		// 16777216 becomes "000000".
		var__main_rd = "000000" + var__main_rd;
		var__main_rd = Other.SubString(var__main_rd, (int)((((String)var__main_rd).Length) - 6), 6) + "00,";
		var__main_dec = __main_bit.DecToHex((int)((var__main_d == "" ? 0 : double.Parse(var__main_d,cul))));
		var__main_dec = "000000" + var__main_dec;
		var__main_dec = Other.SubString(var__main_dec, (int)((((String)var__main_dec).Length) - 6), 6) + "00";
		// `z` of "1", "2" or "3" selects the prefix "r", "b" or "s". Any other `z` leaves
		// `var__main_lastcmd` as it was, so the prefix from the previous call is reused.
		if (LCompareEqual(var__main_z , "1")) {
			var__main_lastcmd = "r";
			}
;
		if (LCompareEqual(var__main_z , "2")) {
			var__main_lastcmd = "b";
			}
;
		if (LCompareEqual(var__main_z , "3")) {
			var__main_lastcmd = "s";
			}
;
		// With `r` = `d` = "1" and `z` = "1", the text sent is "r00B60B00,00B60B00". The
		// uppercasing makes the hex digits capital whatever case `DecToHex` returns.
		__main_sendcommand(var__main_lastcmd + (var__main_rd + var__main_dec).ToUpper(cul), "1");
		_main_slewtotarget = "";
		return _main_slewtotarget;
			} catch (Exception e) {
				ShowError(e, "__main_slewtotarget");
				_main_slewtotarget = "";
				return _main_slewtotarget;
				}
    }
        /// <summary>
        /// Menu handler. It asks once for a registration key and compares it to
        /// `var__main_honyaku`. On a match it stores the key in the registry and disables the menu
        /// item; otherwise it shows an error for a non-empty key.
        /// </summary>
        private string __main_mnuregister_click()
        {
            string _main_mnuregister_click=null;
        String var__main_rk = "";
        bool var__main_b = false;
        String var__main_1 = "";
            try {
		// `__main_timerreg` is stopped while the input box is open. It is only restarted at the
		// end of the method, which the successful path never reaches because it returns early.
		__main_timerreg.Enabled = bool.Parse("false".ToLower(cul));
		var__main_rk = __main_input.Show("Please enter your registration key" + "\r\n" + "and press the [OK] button.", "Registration", "", -1, -1);
		var__main_b = false;
		// Every branch either sets `var__main_b` or leaves a non-empty key, so the break at the
		// bottom always fires and the loop body runs only once.
		while(true) {
			var__main_1 = var__main_rk;
			Boolean IsBreak = false;
			// This is a plain ordinal string comparison: case and surrounding spaces must match
			// exactly.
			if (var__main_1 == var__main_honyaku) {
				// 0x80000001 is the Windows value for HKEY_CURRENT_USER. The key is written as the
				// "Owner" value under the `var__main_regkey` path.
				__main_reg.RootKey(0x80000001u);
				__main_reg.SetStringValue(var__main_regkey, "Owner" , var__main_honyaku);
				System.Windows.Forms.MessageBox.Show("The software is now registered. Thank you!",  " Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk,System.Windows.Forms.MessageBoxDefaultButton.Button1).ToString(cul );
				// The menu item is disabled so the prompt cannot be opened again. The return that
				// follows leaves `__main_timerreg` disabled.
				__main_mnuregister.Enabled = bool.Parse("false".ToLower(cul));
				 {
					_main_mnuregister_click = "";
					return _main_mnuregister_click;
					}
				}
			else if (var__main_1 == "") {
				// An empty answer shows no message and simply falls through to restart the timer.
				var__main_b = true;
				}
			else {
				System.Windows.Forms.MessageBox.Show("Wrong registration key!",  " " + "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand,System.Windows.Forms.MessageBoxDefaultButton.Button1).ToString(cul );
				var__main_b = true;
				}
		if (var__main_b || var__main_1 != "") IsBreak = true;
		if (IsBreak) break;
		}
;
		__main_timerreg.Enabled = bool.Parse("true".ToLower(cul));
		_main_mnuregister_click = "";
		return _main_mnuregister_click;
			} catch (Exception e) {
				ShowError(e, "__main_mnuregister_click");
				_main_mnuregister_click = "";
				return _main_mnuregister_click;
				}
    }
        /// <summary>
        /// Reduces `x` into the range [0, pi2) for a positive `var__main_pi2` using x -
        /// floor(x/pi2)*pi2, and returns the result as a string. For example, with pi2 = 10, x = -3
        /// gives -3 - (-1)*10 = 7, and x = 23 gives 3.
        /// </summary>
        private string __main_pai(string var__main_x)
        {
            string _main_pai=null;

            try {
		// If `var__main_pi2` is empty it counts as 0. The division then produces Infinity or NaN
		// instead of throwing, and the method returns "NaN".
		_main_pai = ((var__main_x == "" ? 0 : double.Parse(var__main_x,cul)) - Math.Floor((double)((var__main_x == "" ? 0 : double.Parse(var__main_x,cul)) / (var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2,cul)))) * (var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2,cul))).ToString(cul);
		return _main_pai;
			} catch (Exception e) {
				ShowError(e, "__main_pai");
				_main_pai = "";
				return _main_pai;
				}
    }
        /// <summary>
        /// Walks every subkey of Drivers\Active under HKEY_LOCAL_MACHINE, looking for an entry
        /// whose "Name" starts with "COM" and whose "PnpId" contains "GPS". It returns the single
        /// character after "COM" for the first match, or "" when there is none.
        /// </summary>
        private string __main_scangps()
        {
            string _main_scangps=null;
        String var__main_subkey = "";
        String var__main_value = "";
        String var__main_key = "";
        String var__main_j = "";
        String _main_i = "";
        String var__main_p = "";
        int _main_l = 0;
        int var__main_n = 0;
            try {
		// 0x80000002 is the Windows value for HKEY_LOCAL_MACHINE. `var__main_subkeys`,
		// `var__main_values` and `var__main_pnpid` are class fields, so they keep the last scan's
		// data after this method returns.
		__main_reg.RootKey(0x80000002u);
		var__main_subkeys = __main_reg.GetSubKeyNames("Drivers\\Active");
		_main_i = "0";
		// The upper bound is length minus one, so an empty array gives -1 and the loop body is
		// skipped.
		_main_l = ((Array)var__main_subkeys).GetLength(0) - 1;
		{
		var _main_i_forvar = (int)(double.Parse(_main_i, cul));
		for (;_main_i_forvar <= _main_l ;_main_i_forvar = _main_i_forvar + 1 ) {
			_main_i = ((int)(_main_i_forvar)).ToString(cul);
			var__main_subkey = ((String[])var__main_subkeys)[(int)((_main_i == "" ? 0 : double.Parse(_main_i,cul)))];
			var__main_values = __main_reg.GetValueNames("Drivers\\Active\\" + var__main_subkey);
			var__main_j = "0";
			var__main_n = ((Array)var__main_values).GetLength(0) - 1;
			{
			var var__main_j_forvar = (int)(double.Parse(var__main_j, cul));
			for (;var__main_j_forvar <= var__main_n ;var__main_j_forvar = var__main_j_forvar + 1 ) {
				var__main_j = ((int)(var__main_j_forvar)).ToString(cul);
				var__main_key = ((String[])var__main_values)[(int)((var__main_j == "" ? 0 : double.Parse(var__main_j,cul)))];
				// Only the value named "Name" leads to any further reads. Other value names are
				// passed over.
				if (LCompareEqual(var__main_key , "Name")) {
					var__main_value = Other.GetStringFromObject(__main_reg.GetValue("Drivers\\Active\\" + var__main_subkey, "Name"));
					// A non-COM name breaks out of the inner loop, which moves the scan straight
					// on to the next driver subkey.
					if (!(Other.SubString(var__main_value, 0, 3) == "COM")) break;
					var__main_pnpid = Other.GetStringFromObject(__main_reg.GetValue("Drivers\\Active\\" + var__main_subkey, "PnpId"));
					// The PnpId is uppercased first, so "gps" matches too. A PnpId without it also
					// ends the inner loop for this subkey.
					if (!((var__main_pnpid.ToUpper(cul).IndexOf("GPS",0)).ToString(cul ) != (-1).ToString(cul ))) break;
					// Only one character is taken, so "COM7:" gives "7" and "COM12:" gives "1".
					var__main_p = Other.SubString(var__main_value, 3, 1);
					_main_scangps = var__main_p;
					return _main_scangps;
					}
				}
			}
		}
		}
		_main_scangps = "";
		return _main_scangps;
			} catch (Exception e) {
				ShowError(e, "__main_scangps");
				_main_scangps = "";
				return _main_scangps;
				}
    }
        /// <summary>
        /// Busy-waits until at least `ms` milliseconds have passed according to
        /// `__main_dz.GetTickCount`, without processing window messages.
        /// </summary>
        private string __main_delay(string var__main_ms)
        {
            string _main_delay=null;

            try {
		// The start tick and elapsed time are kept in class fields that `__main_delayevents` also
		// uses. Any code that calls either delay while this one is waiting resets the shared start
		// time.
		var__main_elapse = "0";
		var__main_begin = (__main_dz.GetTickCount()).ToString(cul);
		// An empty or zero `ms` makes the condition false at once, so the method returns without
		// waiting.
		while ((var__main_elapse == "" ? 0 : double.Parse(var__main_elapse,cul)) < (var__main_ms == "" ? 0 : double.Parse(var__main_ms,cul))) {
			var__main_elapse = (__main_dz.GetTickCount() - (var__main_begin == "" ? 0 : double.Parse(var__main_begin,cul))).ToString(cul);
			}
;
		_main_delay = "";
		return _main_delay;
			} catch (Exception e) {
				ShowError(e, "__main_delay");
				_main_delay = "";
				return _main_delay;
				}
    }
        /// <summary>
        /// Computes atan(x/y) and shifts it by `var__main_pi` or `var__main_pi2` depending on the
        /// signs, returning the angle as a string.
        /// </summary>
        private string __main_atnq(string var__main_x, string var__main_y)
        {
            string _main_atnq=null;
        String var__main_h = "";
            try {
		// When `y` is 0, x/y is plus or minus Infinity and atan gives plus or minus half of pi,
		// with no shift applied afterwards. When both are 0 the result is "NaN".
		var__main_h = Math.Atan((var__main_x == "" ? 0 : double.Parse(var__main_x,cul)) / (var__main_y == "" ? 0 : double.Parse(var__main_y,cul))).ToString(cul);
		// Negative `y`: the angle is moved by `var__main_pi`. With pi = 3.1416, x = 1 and y = -1
		// gives -0.7854 + 3.1416 = 2.3562.
		if ((var__main_y == "" ? 0 : double.Parse(var__main_y,cul)) < 0) {
			var__main_h = ((var__main_h == "" ? 0 : double.Parse(var__main_h,cul)) + (var__main_pi == "" ? 0 : double.Parse(var__main_pi,cul))).ToString(cul);
			}
;
		// Positive `y` with negative `x`: the angle is moved by `var__main_pi2`. With pi2 =
		// 6.2832, x = -1 and y = 1 gives -0.7854 + 6.2832 = 5.4978.
		if ((var__main_y == "" ? 0 : double.Parse(var__main_y,cul)) > 0) {
			if ((var__main_x == "" ? 0 : double.Parse(var__main_x,cul)) < 0) {
				var__main_h = ((var__main_h == "" ? 0 : double.Parse(var__main_h,cul)) + (var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2,cul))).ToString(cul);
				}
;
			}
;
		_main_atnq = var__main_h;
		return _main_atnq;
			} catch (Exception e) {
				ShowError(e, "__main_atnq");
				_main_atnq = "";
				return _main_atnq;
				}
    }
        /// <summary>
        /// Waits `ms` milliseconds like `__main_delay`, but keeps the form responsive by pumping
        /// window messages on every pass.
        /// </summary>
        private string __main_delayevents(string var__main_ms)
        {
            string _main_delayevents=null;

            try {
		var__main_elapse = "0";
		var__main_begin = (__main_dz.GetTickCount()).ToString(cul);
		while ((var__main_elapse == "" ? 0 : double.Parse(var__main_elapse,cul)) < (var__main_ms == "" ? 0 : double.Parse(var__main_ms,cul))) {
			// `DoEvents` can run other handlers in the middle of the wait. If one of them calls a
			// delay method, it overwrites the shared `var__main_begin` and `var__main_elapse`.
			System.Windows.Forms.Application.DoEvents();
			var__main_elapse = (__main_dz.GetTickCount() - (var__main_begin == "" ? 0 : double.Parse(var__main_begin,cul))).ToString(cul);
			}
;
		_main_delayevents = "";
		return _main_delayevents;
			} catch (Exception e) {
				ShowError(e, "__main_delayevents");
				_main_delayevents = "";
				return _main_delayevents;
				}
    }
        /// <summary>
        /// Menu handler that flips the stored backlight flag, applies it through `__main_hard`, and
        /// mirrors it in the menu check mark.
        /// </summary>
        private string __main_mnubacklight_click()
        {
            string _main_mnubacklight_click=null;

            try {
		// The flag is a string. Anything other than "true" (in any case) becomes "true", and
		// "true" becomes "false". The result is always lowercase, so the `bool.Parse` below
		// succeeds.
		var__main_backlight = (!(var__main_backlight.ToLower(cul) == "true".ToLower(cul))).ToString(cul).ToLower(cul);
		if (var__main_backlight.ToLower(cul) == "true".ToLower(cul)) {
			__main_hard.BackLightOn();
			}
		else {
			__main_hard.BackLightNormal();
			}
;
		__main_mnubacklight.Checked = bool.Parse(var__main_backlight.ToLower(cul));
		_main_mnubacklight_click = "";
		return _main_mnubacklight_click;
			} catch (Exception e) {
				ShowError(e, "__main_mnubacklight_click");
				_main_mnubacklight_click = "";
				return _main_mnubacklight_click;
				}
    }
        /// <summary>
        /// Fills `var__main_cs` with 88 rows, in alphabetical order. Column 0 holds the
        /// constellation name, column 1 its three-letter abbreviation, and column 2 the row index
        /// as text.
        /// </summary>
        private string __main_loadconstellations()
        {

            // The array must already be allocated with at least 88 rows and 3 columns. A smaller
            // array throws partway through, leaving earlier rows filled and the error reported
            // through `ShowError`.
            try {
		((string[,])var__main_cs)[0,0] = "Andromeda";
		((string[,])var__main_cs)[0,1] = "And";
		((string[,])var__main_cs)[0,2] = "0";
		((string[,])var__main_cs)[1,0] = "Antlia";
		((string[,])var__main_cs)[1,1] = "Ant";
		((string[,])var__main_cs)[1,2] = "1";
		((string[,])var__main_cs)[2,0] = "Apus";
		((string[,])var__main_cs)[2,1] = "Aps";
		((string[,])var__main_cs)[2,2] = "2";
		((string[,])var__main_cs)[3,0] = "Aquarius";
		((string[,])var__main_cs)[3,1] = "Aqr";
		((string[,])var__main_cs)[3,2] = "3";
		((string[,])var__main_cs)[4,0] = "Aquila";
		((string[,])var__main_cs)[4,1] = "Aql";
		((string[,])var__main_cs)[4,2] = "4";
		((string[,])var__main_cs)[5,0] = "Ara";
		((string[,])var__main_cs)[5,1] = "Ara";
		((string[,])var__main_cs)[5,2] = "5";
		((string[,])var__main_cs)[6,0] = "Aries";
		((string[,])var__main_cs)[6,1] = "Ari";
		((string[,])var__main_cs)[6,2] = "6";
		((string[,])var__main_cs)[7,0] = "Auriga";
		((string[,])var__main_cs)[7,1] = "Aur";
		((string[,])var__main_cs)[7,2] = "7";
		((string[,])var__main_cs)[8,0] = "Bootes";
		((string[,])var__main_cs)[8,1] = "Boo";
		((string[,])var__main_cs)[8,2] = "8";
		((string[,])var__main_cs)[9,0] = "Caelum";
		((string[,])var__main_cs)[9,1] = "Cae";
		((string[,])var__main_cs)[9,2] = "9";
		((string[,])var__main_cs)[10,0] = "Camelopardalis";
		((string[,])var__main_cs)[10,1] = "Cam";
		((string[,])var__main_cs)[10,2] = "10";
		((string[,])var__main_cs)[11,0] = "Cancer";
		((string[,])var__main_cs)[11,1] = "Cnc";
		((string[,])var__main_cs)[11,2] = "11";
		((string[,])var__main_cs)[12,0] = "Canes Venatici";
		((string[,])var__main_cs)[12,1] = "CVn";
		((string[,])var__main_cs)[12,2] = "12";
		((string[,])var__main_cs)[13,0] = "Canis Major";
		((string[,])var__main_cs)[13,1] = "CMa";
		((string[,])var__main_cs)[13,2] = "13";
		((string[,])var__main_cs)[14,0] = "Canis Minor";
		((string[,])var__main_cs)[14,1] = "CMi";
		((string[,])var__main_cs)[14,2] = "14";
		((string[,])var__main_cs)[15,0] = "Capricorn";
		((string[,])var__main_cs)[15,1] = "Cap";
		((string[,])var__main_cs)[15,2] = "15";
		((string[,])var__main_cs)[16,0] = "Carina";
		((string[,])var__main_cs)[16,1] = "Car";
		((string[,])var__main_cs)[16,2] = "16";
		((string[,])var__main_cs)[17,0] = "Cassiopeia";
		((string[,])var__main_cs)[17,1] = "Cas";
		((string[,])var__main_cs)[17,2] = "17";
		((string[,])var__main_cs)[18,0] = "Centaurus";
		((string[,])var__main_cs)[18,1] = "Cen";
		((string[,])var__main_cs)[18,2] = "18";
		((string[,])var__main_cs)[19,0] = "Cepheus";
		((string[,])var__main_cs)[19,1] = "Cep";
		((string[,])var__main_cs)[19,2] = "19";
		((string[,])var__main_cs)[20,0] = "Cetus";
		((string[,])var__main_cs)[20,1] = "Cet";
		((string[,])var__main_cs)[20,2] = "20";
		((string[,])var__main_cs)[21,0] = "Chamaeleon";
		((string[,])var__main_cs)[21,1] = "Cha";
		((string[,])var__main_cs)[21,2] = "21";
		((string[,])var__main_cs)[22,0] = "Circinus";
		((string[,])var__main_cs)[22,1] = "Cir";
		((string[,])var__main_cs)[22,2] = "22";
		((string[,])var__main_cs)[23,0] = "Columba";
		((string[,])var__main_cs)[23,1] = "Col";
		((string[,])var__main_cs)[23,2] = "23";
		((string[,])var__main_cs)[24,0] = "Coma Berenices";
		((string[,])var__main_cs)[24,1] = "Com";
		((string[,])var__main_cs)[24,2] = "24";
		((string[,])var__main_cs)[25,0] = "Corona Australis";
		((string[,])var__main_cs)[25,1] = "CrA";
		((string[,])var__main_cs)[25,2] = "25";
		((string[,])var__main_cs)[26,0] = "Corona Borealis";
		((string[,])var__main_cs)[26,1] = "CrB";
		((string[,])var__main_cs)[26,2] = "26";
		((string[,])var__main_cs)[27,0] = "Corvus";
		((string[,])var__main_cs)[27,1] = "Crv";
		((string[,])var__main_cs)[27,2] = "27";
		((string[,])var__main_cs)[28,0] = "Crater";
		((string[,])var__main_cs)[28,1] = "Crt";
		((string[,])var__main_cs)[28,2] = "28";
		((string[,])var__main_cs)[29,0] = "Crux";
		((string[,])var__main_cs)[29,1] = "Cru";
		((string[,])var__main_cs)[29,2] = "29";
		((string[,])var__main_cs)[30,0] = "Cygnus";
		((string[,])var__main_cs)[30,1] = "Cyg";
		((string[,])var__main_cs)[30,2] = "30";
		((string[,])var__main_cs)[31,0] = "Delphinus";
		((string[,])var__main_cs)[31,1] = "Del";
		((string[,])var__main_cs)[31,2] = "31";
		((string[,])var__main_cs)[32,0] = "Dorado";
		((string[,])var__main_cs)[32,1] = "Dor";
		((string[,])var__main_cs)[32,2] = "32";
		((string[,])var__main_cs)[33,0] = "Draco";
		((string[,])var__main_cs)[33,1] = "Dra";
		((string[,])var__main_cs)[33,2] = "33";
		((string[,])var__main_cs)[34,0] = "Equuleus";
		((string[,])var__main_cs)[34,1] = "Equ";
		((string[,])var__main_cs)[34,2] = "34";
		((string[,])var__main_cs)[35,0] = "Eridanus";
		((string[,])var__main_cs)[35,1] = "Eri";
		((string[,])var__main_cs)[35,2] = "35";
		((string[,])var__main_cs)[36,0] = "Fornax";
		((string[,])var__main_cs)[36,1] = "For";
		((string[,])var__main_cs)[36,2] = "36";
		((string[,])var__main_cs)[37,0] = "Gemini";
		((string[,])var__main_cs)[37,1] = "Gem";
		((string[,])var__main_cs)[37,2] = "37";
		((string[,])var__main_cs)[38,0] = "Grus";
		((string[,])var__main_cs)[38,1] = "Gru";
		((string[,])var__main_cs)[38,2] = "38";
		((string[,])var__main_cs)[39,0] = "Hercules";
		((string[,])var__main_cs)[39,1] = "Her";
		((string[,])var__main_cs)[39,2] = "39";
		((string[,])var__main_cs)[40,0] = "Horologium";
		((string[,])var__main_cs)[40,1] = "Hor";
		((string[,])var__main_cs)[40,2] = "40";
		((string[,])var__main_cs)[41,0] = "Hydra";
		((string[,])var__main_cs)[41,1] = "Hya";
		((string[,])var__main_cs)[41,2] = "41";
		((string[,])var__main_cs)[42,0] = "Hydrus";
		((string[,])var__main_cs)[42,1] = "Hyi";
		((string[,])var__main_cs)[42,2] = "42";
		((string[,])var__main_cs)[43,0] = "Indus";
		((string[,])var__main_cs)[43,1] = "Ind";
		((string[,])var__main_cs)[43,2] = "43";
		((string[,])var__main_cs)[44,0] = "Lacerta";
		((string[,])var__main_cs)[44,1] = "Lac";
		((string[,])var__main_cs)[44,2] = "44";
		((string[,])var__main_cs)[45,0] = "Leo";
		((string[,])var__main_cs)[45,1] = "Leo";
		((string[,])var__main_cs)[45,2] = "45";
		((string[,])var__main_cs)[46,0] = "Leo Minor";
		((string[,])var__main_cs)[46,1] = "LMi";
		((string[,])var__main_cs)[46,2] = "46";
		((string[,])var__main_cs)[47,0] = "Lepus";
		((string[,])var__main_cs)[47,1] = "Lep";
		((string[,])var__main_cs)[47,2] = "47";
		((string[,])var__main_cs)[48,0] = "Libra";
		((string[,])var__main_cs)[48,1] = "Lib";
		((string[,])var__main_cs)[48,2] = "48";
		((string[,])var__main_cs)[49,0] = "Lupus";
		((string[,])var__main_cs)[49,1] = "Lup";
		((string[,])var__main_cs)[49,2] = "49";
		((string[,])var__main_cs)[50,0] = "Lynx";
		((string[,])var__main_cs)[50,1] = "Lyn";
		((string[,])var__main_cs)[50,2] = "50";
		((string[,])var__main_cs)[51,0] = "Lyra";
		((string[,])var__main_cs)[51,1] = "Lyr";
		((string[,])var__main_cs)[51,2] = "51";
		((string[,])var__main_cs)[52,0] = "Mensa";
		((string[,])var__main_cs)[52,1] = "Men";
		((string[,])var__main_cs)[52,2] = "52";
		((string[,])var__main_cs)[53,0] = "Microscopium";
		((string[,])var__main_cs)[53,1] = "Mic";
		((string[,])var__main_cs)[53,2] = "53";
		((string[,])var__main_cs)[54,0] = "Monoceros";
		((string[,])var__main_cs)[54,1] = "Mon";
		((string[,])var__main_cs)[54,2] = "54";
		((string[,])var__main_cs)[55,0] = "Musca";
		((string[,])var__main_cs)[55,1] = "Mus";
		((string[,])var__main_cs)[55,2] = "55";
		((string[,])var__main_cs)[56,0] = "Norma";
		((string[,])var__main_cs)[56,1] = "Nor";
		((string[,])var__main_cs)[56,2] = "56";
		((string[,])var__main_cs)[57,0] = "Octans";
		((string[,])var__main_cs)[57,1] = "Oct";
		((string[,])var__main_cs)[57,2] = "57";
		((string[,])var__main_cs)[58,0] = "Ophiuchus";
		((string[,])var__main_cs)[58,1] = "Oph";
		((string[,])var__main_cs)[58,2] = "58";
		((string[,])var__main_cs)[59,0] = "Orion";
		((string[,])var__main_cs)[59,1] = "Ori";
		((string[,])var__main_cs)[59,2] = "59";
		((string[,])var__main_cs)[60,0] = "Pavo";
		((string[,])var__main_cs)[60,1] = "Pav";
		((string[,])var__main_cs)[60,2] = "60";
		((string[,])var__main_cs)[61,0] = "Pegasus";
		((string[,])var__main_cs)[61,1] = "Peg";
		((string[,])var__main_cs)[61,2] = "61";
		((string[,])var__main_cs)[62,0] = "Perseus";
		((string[,])var__main_cs)[62,1] = "Per";
		((string[,])var__main_cs)[62,2] = "62";
		((string[,])var__main_cs)[63,0] = "Phoenix";
		((string[,])var__main_cs)[63,1] = "Phe";
		((string[,])var__main_cs)[63,2] = "63";
		((string[,])var__main_cs)[64,0] = "Pictor";
		((string[,])var__main_cs)[64,1] = "Pic";
		((string[,])var__main_cs)[64,2] = "64";
		((string[,])var__main_cs)[65,0] = "Pisces";
		((string[,])var__main_cs)[65,1] = "Psc";
		((string[,])var__main_cs)[65,2] = "65";
		((string[,])var__main_cs)[66,0] = "Piscis Austrinus";
		((string[,])var__main_cs)[66,1] = "PsA";
		((string[,])var__main_cs)[66,2] = "66";
		((string[,])var__main_cs)[67,0] = "Puppis";
		((string[,])var__main_cs)[67,1] = "Pup";
		((string[,])var__main_cs)[67,2] = "67";
		((string[,])var__main_cs)[68,0] = "Pyxis";
		((string[,])var__main_cs)[68,1] = "Pyx";
		((string[,])var__main_cs)[68,2] = "68";
		((string[,])var__main_cs)[69,0] = "Reticulum";
		((string[,])var__main_cs)[69,1] = "Ret";
		((string[,])var__main_cs)[69,2] = "69";
		((string[,])var__main_cs)[70,0] = "Sagitta";
		((string[,])var__main_cs)[70,1] = "Sge";
		((string[,])var__main_cs)[70,2] = "70";
		((string[,])var__main_cs)[71,0] = "Sagittarius";
		((string[,])var__main_cs)[71,1] = "Sgr";
		((string[,])var__main_cs)[71,2] = "71";
		((string[,])var__main_cs)[72,0] = "Scorpius";
		((string[,])var__main_cs)[72,1] = "Sco";
		((string[,])var__main_cs)[72,2] = "72";
		((string[,])var__main_cs)[73,0] = "Sculptor";
		((string[,])var__main_cs)[73,1] = "Scl";
		((string[,])var__main_cs)[73,2] = "73";
		((string[,])var__main_cs)[74,0] = "Scutum";
		((string[,])var__main_cs)[74,1] = "Sct";
		((string[,])var__main_cs)[74,2] = "74";
		((string[,])var__main_cs)[75,0] = "Serpens";
		((string[,])var__main_cs)[75,1] = "Ser";
		((string[,])var__main_cs)[75,2] = "75";
		((string[,])var__main_cs)[76,0] = "Sextans";
		((string[,])var__main_cs)[76,1] = "Sex";
		((string[,])var__main_cs)[76,2] = "76";
		((string[,])var__main_cs)[77,0] = "Taurus";
		((string[,])var__main_cs)[77,1] = "Tau";
		((string[,])var__main_cs)[77,2] = "77";
		((string[,])var__main_cs)[78,0] = "Telescopium";
		((string[,])var__main_cs)[78,1] = "Tel";
		((string[,])var__main_cs)[78,2] = "78";
		((string[,])var__main_cs)[79,0] = "Triangulum";
		((string[,])var__main_cs)[79,1] = "Tri";
		((string[,])var__main_cs)[79,2] = "79";
		((string[,])var__main_cs)[80,0] = "Triangulum Australe";
		((string[,])var__main_cs)[80,1] = "TrA";
		((string[,])var__main_cs)[80,2] = "80";
		((string[,])var__main_cs)[81,0] = "Tucana";
		((string[,])var__main_cs)[81,1] = "Tuc";
		((string[,])var__main_cs)[81,2] = "81";
		((string[,])var__main_cs)[82,0] = "Ursa Major";
		((string[,])var__main_cs)[82,1] = "UMa";
		((string[,])var__main_cs)[82,2] = "82";
		((string[,])var__main_cs)[83,0] = "Ursa Minor";
		((string[,])var__main_cs)[83,1] = "UMi";
		((string[,])var__main_cs)[83,2] = "83";
		((string[,])var__main_cs)[84,0] = "Vela";
		((string[,])var__main_cs)[84,1] = "Vel";
		((string[,])var__main_cs)[84,2] = "84";
		((string[,])var__main_cs)[85,0] = "Virgo";
		((string[,])var__main_cs)[85,1] = "Vir";
		((string[,])var__main_cs)[85,2] = "85";
		((string[,])var__main_cs)[86,0] = "Volans";
		((string[,])var__main_cs)[86,1] = "Vol";
		((string[,])var__main_cs)[86,2] = "86";
		((string[,])var__main_cs)[87,0] = "Vulpecula";
		((string[,])var__main_cs)[87,1] = "Vul";
		((string[,])var__main_cs)[87,2] = "87";
		// The return value carries no data; callers read the table from `var__main_cs`.
		return "";
			} catch (Exception e) {
				ShowError(e, "__main_loadconstellations");
				return "";
				}
    }
    }
}
