/*
 * Startup builds the program's runtime objects, loads the site table, calls the setup routines and
 * shows the main form, while __main_riseset turns one position plus shared site and time fields
 * into local rise and set times. Every device or helper object is created the same way: the old
 * entry under its key in htControls is dropped, the object is constructed and stored under that
 * key, and it is registered once in CEnhancedObject.htShemotAzamim. The tray icon, notifier and
 * icon list are built only when cPPC reads "true"; otherwise three menu items are disabled.
 * __main_riseset reads fields such as var__main_gb, var__main_gl, var__main_t, var__main_zt and
 * var__main_sv, and it writes var__main_lrt and var__main_lst instead of returning them.
 */
namespace Dbasic
{
	public partial class b4p
	{
		private string __main_app_start()
		{
		string __main_app_start;
		try
		{
		string __com = "";
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Removing the key before Add leaves htControls pointing at the newly built instance
			// even if app_start already stored one under that name. The Contains check keeps the
			// same object from being registered twice in htShemotAzamim.
			htControls.Remove("__main_reg");
			__main_reg = new Registry.Registry();
			htControls.Add("__main_reg", __main_reg);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_reg))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_reg, "__main_reg");
		};
			// 2147483649 is the decimal form of 0x80000001, the same root key that
			// __main_registerpath sets before it writes.
			__main_reg.RootKey(2147483649);
			htControls.Remove("__main_input");
			__main_input = new ControlsExDevice.InputBox();
			htControls.Add("__main_input", __main_input);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_input))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_input, "__main_input");
		};
			// __main_registration runs only after __main_reg and __main_input exist and the root
			// key is set, so it can use both.
			__main_registration();
			htControls.Remove("__main_dz");
			__main_dz = new dzHW.dzHW();
			htControls.Add("__main_dz", __main_dz);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_dz))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_dz, "__main_dz");
		};
			htControls.Remove("__main_hard");
			__main_hard = new System.Hardware();
			htControls.Add("__main_hard", __main_hard);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_hard))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_hard, "__main_hard");
		};
			__main_hard.GCCollect();
			htControls.Remove("__main_bit");
			__main_bit = new Bitwise.Bitwise();
			htControls.Add("__main_bit", __main_bit);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_bit))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_bit, "__main_bit");
		};
			htControls.Remove("__main_hk");
			// The hard keys are tied to the form returned for "main"/"frmNexstar", cast to Form.
			// Their event goes to the shared CEnhancedObject.MetapelEruim handler, as the GPS and
			// tray-icon events below do.
			__main_hk = new System.HardKeys((System.Windows.Forms.Form)(object)CEnhancedObject.GetControlStringOrRef("main", "frmNexstar"), false, false, true);
			htControls.Add("__main_hk", __main_hk);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_hk))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_hk, "__main_hk");
		};
			__main_hk.HardKeyPressed += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			htControls.Remove("__main_serial1");
			__main_serial1 = new Serial.Serial();
			htControls.Add("__main_serial1", __main_serial1);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_serial1))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_serial1, "__main_serial1");
		};
			htControls.Remove("__main_serial2");
			__main_serial2 = new Serial.Serial();
			htControls.Add("__main_serial2", __main_serial2);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_serial2))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_serial2, "__main_serial2");
		};
			// Only the second port gets explicit settings: 9600 bit/s, parity "N" and one stop
			// bit. The first port keeps whatever Serial.Serial starts with.
			__main_serial2.BitRate = 9600;
			__main_serial2.Parity = "N";
			__main_serial2.StopBits = 1;
			htControls.Remove("__main_gps");
			__main_gps = new DecodeGPS.GPS();
			htControls.Add("__main_gps", __main_gps);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_gps))
		{
		CEnhancedObject.htShemotAzamim.Add(__main_gps, "__main_gps");
		};
			__main_gps.GPSDecoded += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			// These lower bounds let the location spinners accept negative zone offsets and
			// southern or western coordinates, down to -12, -90 and -180.
			__main_locnumzt.Minimum = -12;
			__main_locnumztdec.Increment = 25;
			__main_locnumlatdeg.Minimum = -90;
			__main_locnumlondeg.Minimum = -180;
			// The bool from File.Exists is compared as lower-cased text, so this only tests
			// whether sites.csv exists in b4pdir. When it does not, the table is seeded from
			// firstsite.csv.
			if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, "sites.csv")).ToString(cul).ToLower(cul) == "true")
			{
				__main_tblloc.LoadCSV("sites.csv", ","[0], false, true);
			}
			else
			{
				__main_tblloc.LoadCSV("firstsite.csv", ","[0], false, true);
			}
			// Sorting the default view on Column1 orders the site list by its first column.
			__main_tblloc.dataTable.DefaultView.Sort = "Column1 ASC";
			// __main_readinifile runs after the site table is loaded and sorted.
			__main_readinifile();
			// cPPC is compared after lower-casing, so "True" and "true" both take this branch.
			if (cPPC.ToLower(cul) == "true")
			{
				htControls.Remove("__main_ni");
				__main_ni = new NotifyIconNS.NotifyIcon();
				htControls.Add("__main_ni", __main_ni);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_ni))
			{
			CEnhancedObject.htShemotAzamim.Add(__main_ni, "__main_ni");
			};
				__main_ni.Click += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
				__main_ni.Add();
				// __com is still "" at this point, so the folder index passed to GetSpecialFolder
				// is 0.
				var__main_browser = __main_hard.GetSpecialFolder((int)(__com == "" ? 0 : double.Parse(__com, cul))) + "\\iexplore.exe";
				htControls.Remove("__main_notifier");
				__main_notifier = new ControlsExDevice.Notification();
				htControls.Add("__main_notifier", __main_notifier);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_notifier))
			{
			CEnhancedObject.htShemotAzamim.Add(__main_notifier, "__main_notifier");
			};
				htControls.Remove("__main_iconlist");
				__main_iconlist = new ControlsExDevice.IconList();
				htControls.Add("__main_iconlist", __main_iconlist);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_iconlist))
			{
			CEnhancedObject.htShemotAzamim.Add(__main_iconlist, "__main_iconlist");
			};
				// OpenOrCreate creates an empty file when the icon file is missing instead of
				// failing. The stream stays in htStreams only long enough for the icon list to
				// read it; then it is closed and removed.
				htStreams.Add("_main_stream", new CStreamRandom(System.IO.Path.Combine(b4pdir, b4pdir + "\\pnsc5.ico"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
				__main_iconlist.Add((System.IO.Stream)htStreams["_main_stream"]);
				if (htStreams.Contains("_main_stream"))
				{
					((IStream)htStreams["_main_stream"]).Close();
					htStreams.Remove("_main_stream");
					System.GC.Collect();
				}
				// The notifier takes item 0 of the list, which is the icon just loaded from the
				// file.
				__main_notifier.Icon = __main_iconlist.Item(0);
			}
			else
			{
				// Outside the cPPC branch the notifier is never created, so
				// __main_mnuminimize_click, which uses it, is disabled here along with scanning
				// and the backlight.
				__main_mnuscancom.Enabled = false;
				__main_mnuminimize.Enabled = false;
				__main_mnubacklight.Enabled = false;
				var__main_browser = "c:\\program files\\internet explorer\\iexplore.exe";
			}
			((string[])var__main_test)[0] = "Echo Test";
			((string[])var__main_test)[1] = "NexStar Model";
			((string[])var__main_test)[2] = "HC Version";
			((string[])var__main_test)[3] = "Motor Versions";
			((string[])var__main_test)[4] = "Check Aligned";
			((string[])var__main_test)[5] = "Track Mode";
			((string[])var__main_test)[6] = "Get Equatorial";
			((string[])var__main_test)[7] = "Get Horizontal";
			((string[])var__main_test)[8] = "Get Coordinates";
			((string[])var__main_test)[9] = "Get Date and Time";
			// __main_fillnexstararrays runs after the ten test labels are written into
			// var__main_test.
			__main_fillnexstararrays();
			// The header image is drawn 240 by 115 at y = -15, and __main_pantest is then placed
			// at top 115, right under the image's drawn height.
			__main_frmnexstar.drawImage(__main_frmnexstar.graphics, this.Other.GetBitmapFromString("images\\hctop.gif"), 0, -15, 240, 115);
			__main_numspiralrate.Minimum = 1;
			__main_loadconstcombo();
			__main_fillobjgroupcombo();
			__main_pantest.Left = 0;
			__main_pantest.Top = 115;
			__main_frmnexstar.show();
			if (!(System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir, "kml"))))
			{
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir, "kml"));
			}
			// Lower-casing and then replacing m with M turns "dd/mm/yyyy" into "dd/MM/yyyy". The
			// time pattern "HH:mm:ss" has no uppercase M, S or T, so its replacements leave it
			// unchanged.
			dateFormat = "dd/mm/yyyy".ToLower(cul).Replace("m", "M");
			timeFormat = "HH:mm:ss".Replace("M", "m").Replace("S", "s").Replace("T", "t");
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			__main_app_start = "";
		}
		catch (System.Exception __CatchException0)
		{
			// If startup fails while the icon stream is still registered, the stream is closed and
			// removed so the file does not stay open. The error is shown and "" is returned, just
			// as on success.
			if (htStreams.Contains("_main_stream"))
			{
				((IStream)htStreams["_main_stream"]).Close();
				htStreams.Remove("_main_stream");
			}
			ShowError(__CatchException0, "__main_app_start");
			__main_app_start = "";
		};return __main_app_start;
}
/// <summary>
/// Computes the hour angle H from cos H = −tan(var__main_gb)·tan(__main_de) −
/// sin(h)/(cos(__main_de)·cos(var__main_gb)), where h is a depression angle built from __main_rf
/// and __main_al. H is turned into hours and combined with the hour form of __main_rb, the
/// longitude, and a sidereal time derived from var__main_t. Returns "" on every path; the results
/// live in var__main_lrt and var__main_lst.
/// </summary>
private string __main_riseset(string __main_rb, string __main_de, string __main_rf, string __main_al)
{
string __main_riseset;
try
{
string __altitude = "";
string __lonHours = "";
string __siderealTime = "";
string __hourAngle = "";
string __raHours = "";
string __poleRatio = "";
__poleRatio = (System.Math.Sin(__main_de == "" ? 0 : double.Parse(__main_de, cul)) / System.Math.Cos(var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))).ToString(cul);
if (System.Math.Abs(__poleRatio == "" ? 0 : double.Parse(__poleRatio, cul)) > 0.99)
{
var__main_lrt = "0";
var__main_lst = "0";
__main_riseset = "";
return __main_riseset;
};__altitude = (((__main_rf == "" ? 0 : double.Parse(__main_rf, cul)) + 0.585556 + 0.03534 * System.Math.Sqrt(__main_al == "" ? 0 : double.Parse(__main_al, cul))) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
// The depression angle set just above is __main_rf + 0.585556 + 0.03534·√__main_al, divided by
// var__main_rad. Here the angle __main_rb and the longitude are multiplied by var__main_rad and
// divided by 15 to get hours, and the longitude's sign is flipped.
__raHours = ((__main_rb == "" ? 0 : double.Parse(__main_rb, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)) / 15).ToString(cul);
__lonHours = (0 - (var__main_gl == "" ? 0 : double.Parse(var__main_gl, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)) / 15).ToString(cul);
// sin(h) is subtracted, so a positive h lowers the threshold below the horizon and lengthens the
// arc. acos of the result, scaled by var__main_rad/15, gives H in hours.
__hourAngle = (0 - System.Math.Tan(var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul)) * System.Math.Tan(__main_de == "" ? 0 : double.Parse(__main_de, cul)) - System.Math.Sin(__altitude == "" ? 0 : double.Parse(__altitude, cul)) / System.Math.Cos(__main_de == "" ? 0 : double.Parse(__main_de, cul)) / System.Math.Cos(var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))).ToString(cul);
__hourAngle = (System.Math.Acos(__hourAngle == "" ? 0 : double.Parse(__hourAngle, cul)) * (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)) / 15).ToString(cul);
// The sidereal term is a quadratic in var__main_t, normalised by __main_hrs. With var__main_t = 0
// it is just __main_hrs("6.697374558").
__siderealTime = __main_hrs((6.697374558 + 2400.051336 * (var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) + 0.000025862 * (var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) * (var__main_t == "" ? 0 : double.Parse(var__main_t, cul))).ToString(cul));
// Rise time starts from 24 + RA − H in hours. It then gets the longitude hours added and the
// sidereal term subtracted, is scaled by 0.9972695663, has var__main_zt and var__main_sv added,
// and is wrapped by __main_hrs.
var__main_lrt = (24 + (__raHours == "" ? 0 : double.Parse(__raHours, cul)) - (__hourAngle == "" ? 0 : double.Parse(__hourAngle, cul))).ToString(cul);
var__main_lrt = ((var__main_lrt == "" ? 0 : double.Parse(var__main_lrt, cul)) + (__lonHours == "" ? 0 : double.Parse(__lonHours, cul))).ToString(cul);
var__main_lrt = (((var__main_lrt == "" ? 0 : double.Parse(var__main_lrt, cul)) - (__siderealTime == "" ? 0 : double.Parse(__siderealTime, cul))) * 0.9972695663).ToString(cul);
var__main_lrt = __main_hrs(((var__main_lrt == "" ? 0 : double.Parse(var__main_lrt, cul)) + (var__main_zt == "" ? 0 : double.Parse(var__main_zt, cul)) + (var__main_sv == "" ? 0 : double.Parse(var__main_sv, cul))).ToString(cul));
// Set time runs through the same chain starting from RA + H, so rise and set differ only in the
// sign of H and the leading 24.
var__main_lst = ((__raHours == "" ? 0 : double.Parse(__raHours, cul)) + (__hourAngle == "" ? 0 : double.Parse(__hourAngle, cul))).ToString(cul);
var__main_lst = ((var__main_lst == "" ? 0 : double.Parse(var__main_lst, cul)) + (__lonHours == "" ? 0 : double.Parse(__lonHours, cul))).ToString(cul);
var__main_lst = (((var__main_lst == "" ? 0 : double.Parse(var__main_lst, cul)) - (__siderealTime == "" ? 0 : double.Parse(__siderealTime, cul))) * 0.9972695663).ToString(cul);
var__main_lst = __main_hrs(((var__main_lst == "" ? 0 : double.Parse(var__main_lst, cul)) + (var__main_zt == "" ? 0 : double.Parse(var__main_zt, cul)) + (var__main_sv == "" ? 0 : double.Parse(var__main_sv, cul))).ToString(cul));
__main_riseset = "";
}
catch (System.Exception __CatchException0)
{
	ShowError(__CatchException0, "__main_riseset");
	__main_riseset = "";
};return __main_riseset;
}
}
}
