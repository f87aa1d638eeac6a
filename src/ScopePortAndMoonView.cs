/*
 * Scope communication and the moon window. Commands go out through __main_sendcommand, which sends
 * each character as one byte and records the first letter in var__main_lastcmd. When a reply
 * length is given, it hands off to __main_readscopeport, which waits for the bytes, parses them by
 * var__main_lastcmd into var__main_sresponse and shared fields, and shows the text. var__main_busy
 * is "true" while a reply is awaited, and sendcommand and the slew presses do nothing then. The
 * moon menu reads one image from a data file chosen by the moon's age and lists position and
 * rise/set figures.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Imaging;
using Serial;
using Bitwise;
using BinaryFile;

namespace Dbasic {
	public partial class b4p {
		
		private string __main_buttlocation_click() {
			try {
				__main_frmlocation.show();
				
				return "";
			}
			catch (Exception ex) {
				ShowError(ex, "__main_buttlocation_click");
				return "";
			}
		}
		
		/// <summary>
		/// Ends a downward slew with the same bytes as the stop button's "D" case, then restores
		/// tracking from the combo. Because the reply count is "0", the tracking reply is waited
		/// out and discarded.
		/// </summary>
		private string __main_imgbuttdown_buttonup() {
			try {
				__main_sendcommandp("80", "2", "17", "37", "0", "0", "0", "0", "", "", "8", "0");
				
				__main_sendcommand("T" + ((char) __main_cmbtrackmode.SelectedIndex).ToString(cul), "0");
				__main_getneweqtcoordinates();
				
				return "";
			}
			catch (Exception ex) {
				ShowError(ex, "__main_imgbuttdown_buttonup");
				return "";
			}
		}
		
		private string __main_mnumoon_click() {
			string info="";
			string imageIndex="";
			string maxElevation="";
			try {
				Cursor.Current = Cursors.WaitCursor;
				
				// These run before anything below reads the age, position and phase fields.
				__main_juliandate();
				__main_sunposition();
				__main_moonposition();
				// The stream and the BinaryFile are registered under fixed keys. The Remove before
				// the control Add, and removing the stream after use, keep Hashtable.Add from
				// meeting a duplicate key on a later click.
				htStreams.Add("_main_p1", new CStreamRandom(Path.Combine(b4pdir, "images\\moon.dat"), FileMode.OpenOrCreate, FileAccess.ReadWrite));
				htControls.Remove("__main_bin");
				__main_bin = new BinaryFile.BinaryFile((Stream) htStreams["_main_p1"], true);
				htControls.Add("__main_bin", __main_bin);
				if(!CEnhancedObject.htShemotAzamim.Contains(__main_bin))
					CEnhancedObject.htShemotAzamim.Add(__main_bin, "__main_bin");
				
				imageIndex="0";
				// Images are read one after another, so the loop skips floor(age) of them and the
				// next read is the one shown. Age 5.7 skips five and shows index 5, and an age
				// below 1 shows the first image.
				for( ; double.Parse(imageIndex, NumberStyles.Any, cul) <= Math.Floor((var__main_mage==""?0:double.Parse(var__main_mage, NumberStyles.Any, cul))) - 1; imageIndex = (double.Parse(imageIndex, NumberStyles.Any, cul) + 1).ToString(cul)){
					__main_bin.RetrieveImage();
				}
				__main_imagelist1.Add(Other.GetBitmapFromString(__main_bin.RetrieveImage()));
				
				__main_frmmoon.drawImage(__main_frmmoon.graphics, Other.GetBitmapFromString(__main_imagelist1[0]), 130, 30, 230, 130);
				__main_imagelist1.Clear();
				
				// The stream is closed and unregistered here and again in the catch, so a failed
				// draw does not leave the key behind for the next Add.
				if (htStreams.Contains("_main_p1")) {
					((IStream)htStreams["_main_p1"]).Close();
					htStreams.Remove("_main_p1");
					
					System.GC.Collect();
				}
				
				info="Age"+": "+(var__main_mage=="" ? 0 : double.Parse(var__main_mage, NumberStyles.Any, cul)).ToString(("N2").ToLower(cul), cul) + " days\r\n";
				// The size field is divided by 60 and marked with a prime. Phase, azimuth and
				// altitude are scaled by var__main_rad before printing.
				info=info + "Size"+": "+((var__main_sd=="" ? 0 : double.Parse(var__main_sd, NumberStyles.Any, cul)) / 60).ToString(("N2").ToLower(cul), cul) + "'\r\n";
				info=info + "Mag"+": "+(var__main_mv=="" ? 0 : double.Parse(var__main_mv, NumberStyles.Any, cul)).ToString(("N2").ToLower(cul), cul) + " mv\r\n";
				info=info + "Phase"+": "+((var__main_ph=="" ? 0 : double.Parse(var__main_ph, NumberStyles.Any, cul)) * (var__main_rad=="" ? 0 : double.Parse(var__main_rad, NumberStyles.Any, cul))).ToString(("N2").ToLower(cul), cul) + '°'.ToString(cul) + "\r\n";
				__main_azimuth(var__main_raz, var__main_dez);
				// The rise and set lines below read var__main_lrt and var__main_lst after this
				// call.
				__main_riseset(var__main_raz, var__main_dez, "0.83333", "50");
				info=info + ("\r\n" + "Rise" + ": " + __main_hours2hhmm(var__main_lrt) + "\r\n");
				info=info + ("Set" + ": " + __main_hours2hhmm(var__main_lst) + "\r\n");
				info=info + "Azimuth"+": "+((var__main_az=="" ? 0 : double.Parse(var__main_az, NumberStyles.Any, cul)) * (var__main_rad=="" ? 0 : double.Parse(var__main_rad, NumberStyles.Any, cul))).ToString(("N1").ToLower(cul), cul) + '°'.ToString(cul) + "\r\n";
				info=info + ("Altitude" + ": " + ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, NumberStyles.Any, cul)) * (var__main_rad=="" ? 0 : double.Parse(var__main_rad, NumberStyles.Any, cul))).ToString(("N1").ToLower(cul), cul) + '°'.ToString(cul) + "\r\n");
				info=info + ("Max elevation"+": ");
				// Max elevation uses latitude gb and declination dez, both scaled by
				// var__main_rad. For gb above 0 it is 90 - gb + dez, otherwise 90 + gb - dez. For
				// example, 50 and 20 give 60, while 10 and 25 give 105, which is folded below to
				// 180 - 105 = 75.
				if ((var__main_gb=="" ? 0 : double.Parse(var__main_gb, NumberStyles.Any, cul)) > 0) {
					maxElevation = (90 - (var__main_gb=="" ? 0 : double.Parse(var__main_gb, NumberStyles.Any, cul)) * (var__main_rad=="" ? 0 : double.Parse(var__main_rad, NumberStyles.Any, cul)) + (var__main_dez=="" ? 0 : double.Parse(var__main_dez, NumberStyles.Any, cul)) * (var__main_rad=="" ? 0 : double.Parse(var__main_rad, NumberStyles.Any, cul))).ToString(cul);
				}
				else {
					maxElevation = (90 + (var__main_gb=="" ? 0 : double.Parse(var__main_gb, NumberStyles.Any, cul)) * (var__main_rad=="" ? 0 : double.Parse(var__main_rad, NumberStyles.Any, cul)) - (var__main_dez=="" ? 0 : double.Parse(var__main_dez, NumberStyles.Any, cul)) * (var__main_rad=="" ? 0 : double.Parse(var__main_rad, NumberStyles.Any, cul))).ToString(cul);
				}
				if (double.Parse(maxElevation, NumberStyles.Any, cul) > 90) {
					maxElevation = (180 - double.Parse(maxElevation, NumberStyles.Any, cul)).ToString(cul);
				}
				// "n1" does not start with 'd', so the double branch formats the value with one
				// decimal.
				info=info + (
					(Equals("N1".ToLower(cul)[0], 'd') ? ((int) double.Parse(maxElevation, NumberStyles.Any, cul)).ToString(("N1").ToLower(cul), cul) : (double.Parse(maxElevation, NumberStyles.Any, cul)).ToString(("N1").ToLower(cul), cul)) + '°'.ToString(cul) + "\r\n");
				
				__main_labmoon.Text =  info;
				
				__main_frmmoon.show();
				
				Cursor.Current = Cursors.Default;
				
				return "";
			}
			catch (Exception ex) {
				if (htStreams.Contains("_main_p1")) {
					((IStream)htStreams["_main_p1"]).Close();
					htStreams.Remove("_main_p1");
				}
				ShowError(ex, "__main_mnumoon_click");
				return "";
			}
		}
		
		private string __main_imgbuttup_buttondown() {
			try {
				// Ignored while a reply is pending. Otherwise it records "U" for the stop handler,
				// sends tracking code 0 and starts the slew at the vertical rate.
				if(var__main_busy.ToLower(cul)=="true") return "";
				var__main_slewdir = "U";
				__main_displayhc("Slewing up" + "\r\n" + "Rate" + " " + __main_numratev.Value.ToString(cul));
				__main_sendcommand("T" + '\0'.ToString(cul), "0");
				__main_sendcommandp("80", "2", "17", "36", __main_numratev.Value.ToString(cul), "0", "0", "0", "", "", "8", "0");
				
				return "";
			}
			catch (Exception ex) {
				ShowError(ex, "__main_imgbuttup_buttondown");
				return "";
			}
		}
		
		/// <summary>
		/// Waits for var__main_zret reply bytes, decodes them by var__main_lastcmd and displays the
		/// result. Both the no-response path and the normal end clear var__main_lastcmd and
		/// var__main_busy.
		/// </summary>
		private string __main_readscopeport(string var__main_zret) {
			string var__main_trigasimtext2 = "";
			string var__main_trigasimtext3 = "";
			string var__main_trigbtimtext3 = "";
			string var__main_degsec3 = "";
			string var__main_degminr2 = "";
			string var__main_degsec2 = "";
			string var__main_trigatimtext2 = "";
			string var__main_degminr = "";
			string var__main_degmind = "";
			string var__main_degsecr = "";
			string var__main_trigbtimtext2 = "";
			string var__main_degminr3 = "";
			string var__main_degsecr2 = "";
			string var__main_degsecr3 = "";
			string var__main_degmind2 = "";
			string var__main_degmind3 = "";
			string var__main_trigatimtext3 = "";
			string var__main_degsec = "";
			int step = 0;
			bool matched;
			string command;
			
			try {
				// Re-entry after an exception past step 1: the saved locals are restored and, with
				// the flag at 1, the reply is dropped silently with lastcmd and busy cleared.
				if (err__main_readscopeport > 0) {
					var__main_degsec=localVars[17];
					var__main_trigatimtext3=localVars[16];
					var__main_degmind3=localVars[15];
					var__main_degmind2=localVars[14];
					var__main_degsecr3=localVars[13];
					var__main_degsecr2=localVars[12];
					var__main_degminr3=localVars[11];
					var__main_trigbtimtext2=localVars[10];
					var__main_degsecr=localVars[9];
					var__main_degmind=localVars[8];
					var__main_degminr=localVars[7];
					var__main_trigatimtext2=localVars[6];
					var__main_degsec2=localVars[5];
					var__main_degminr2=localVars[4];
					var__main_degsec3=localVars[3];
					var__main_trigbtimtext3=localVars[2];
					var__main_trigasimtext3=localVars[1];
					var__main_trigasimtext2=localVars[0];
					if (err__main_readscopeport == 1) {
						err__main_readscopeport = 0;
						var__main_lastcmd = "";
						var__main_busy = "false";
						return "";
					}
				}
				// Busy stays "true" during the wait, while DoEvents lets other UI events run, so
				// handlers that check it stand back.
				var__main_busy = "true";
				double waitStart = __main_dz.GetTickCount();
				// Polls until enough bytes arrive or 3000 ticks of __main_dz.GetTickCount pass. An
				// empty var__main_zret needs 0 bytes, so the loop ends at once.
				while (__main_serial2.InBufferCount < (var__main_zret==""?0:double.Parse(var__main_zret, NumberStyles.Any, cul)) && __main_dz.GetTickCount() - waitStart < 3000) {
					Application.DoEvents();
				}
				// The byte count is compared with var__main_zret by RCompareEqual. On a mismatch
				// the input is drained and no response is reported.
				if(RCompareEqual(__main_serial2.InBufferCount.ToString(cul), var__main_zret))
					var__main_nex = __main_serial2.InputArray();
				else {
					var__main_dum = __main_serial2.InputString();
					var__main_busy = "false";
					var__main_lastcmd = "";
					__main_displayhc("No response" + "\r\n" + "to previous command(s)");
					return "";
				}
				// From here on, any exception re-enters the method with the flag at 1.
				step = 1;
				matched = false;
				command = var__main_lastcmd;
				while (true) {
					if(command == "K") {
						// Accepts only the two reply bytes that read as "7#". Anything else closes
						// the port.
						var__main_trigasimtext3 = ((char) double.Parse((((byte[]) var__main_nex)[0]).ToString(cul), NumberStyles.Any, cul)).ToString(cul) + ((char) double.Parse((((byte[]) var__main_nex)[1]).ToString(cul), NumberStyles.Any, cul)).ToString(cul);
						if (!LCompareEqual(var__main_trigasimtext3, "7#")) {
							MessageBox.Show("No response from the scope. Closing the port. Try to reconnect.", "Scope Status", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1).ToString(cul);
							__main_closescopeport();
						}
						else {
							var__main_sresponse = "NexStar Ready";
						}
						matched = true;
					}
					else if(command == "t") {
						var__main_trackmode = ((byte[]) var__main_nex)[0].ToString(cul);
						// The reply byte is kept as var__main_trackmode and also indexes the
						// var__main_track name table.
						var__main_sresponse = ((string[]) var__main_track)[(int)(var__main_trackmode=="" ? 0 : double.Parse(var__main_trackmode, NumberStyles.Any, cul))] ?? "";
						matched = true;
					}
					else if(command == "m") {
						var__main_sresponse = ((string[]) var__main_md)[(int)(double) ((((byte[]) var__main_nex)[0]))] ?? "";
						var__main_m_scope = ((string[]) var__main_md)[(int)(double) ((((byte[]) var__main_nex)[0]))] ?? "";
						matched = true;
					}
					else if(command == "PH") {
						// Version bytes combine as major + minor/100: bytes 4 and 10 give "4.1",
						// and 4 and 21 give "4.21".
						var__main_trigatimtext3 = ((((byte[]) var__main_nex)[0]) + (((byte[]) var__main_nex)[1]) / 100d).ToString(cul);
						var__main_sresponse = "Azm motor ver" + ": " + var__main_trigatimtext3;
						matched = true;
					}
					else if(command == "PV") {
						var__main_trigasimtext3 = ((((byte[]) var__main_nex)[0]) + (((byte[]) var__main_nex)[1]) / 100d).ToString(cul);
						var__main_sresponse = var__main_sresponse + ("\r\n" + "Alt motor ver" + ": " + var__main_trigasimtext3);
						matched = true;
					}
					else if(command == "J") {
						var__main_trigatimtext3 = ((string[]) var__main_aln)[(int)(double) ((((byte[]) var__main_nex)[0]))] ?? "";
						var__main_sresponse = var__main_trigatimtext3;
						matched = true;
					}
					else if(command == "L") {
						// Byte 49 (the character '1') sets var__main_isslewing to "1", and any
						// other byte sets "0".
						if (LCompareEqual((((byte[]) var__main_nex)[0]).ToString(cul), "49"))
							var__main_isslewing = "1";
						else
							var__main_isslewing = "0";
						matched = true;
					}
					else if(command == "w") {
						// Bytes 0-2 and 4-6 are degree, minute and second groups, with the last
						// two of each padded by "d2" (5 becomes "05"). Bytes 3 and 7 pick the
						// hemisphere suffix from columns 0 and 1 of var__main_hem.
						var__main_trigasimtext3 = (((byte[]) var__main_nex)[0]).ToString(cul) + '°'.ToString(cul) + (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[1].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[1]))).ToString(("D2").ToLower(cul), cul)) + "'" + (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[2].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[2]))).ToString(("D2").ToLower(cul), cul)) + '"' + ((string[,]) var__main_hem)[(int)(double) ((((byte[]) var__main_nex)[3])),0] + "\r\n" + (((byte[]) var__main_nex)[4]).ToString(cul) + '°'.ToString(cul) + (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[5].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[5]))).ToString(("D2").ToLower(cul), cul)) + "'" + (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[6].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[6]))).ToString(("D2").ToLower(cul), cul)) + '"' + ((string[,]) var__main_hem)[(int)(double) ((((byte[]) var__main_nex)[7])),1]))));
						var__main_sresponse = var__main_trigasimtext3;
						matched = true;
					}
					else if(command == "h") {
						var__main_dum = ((byte[]) var__main_nex)[6].ToString(cul);
						// The zone byte is unsigned, so values above 12 are read as negative: 251
						// - 256 = -5.
						if ((var__main_dum=="" ? 0 : double.Parse(var__main_dum, NumberStyles.Any, cul)) > 12) {
							var__main_dum = ((var__main_dum=="" ? 0 : double.Parse(var__main_dum, NumberStyles.Any, cul)) - 256).ToString(cul);
						}
						// Bytes 3 and 4 are joined by '/', and byte 5 gets a "20" prefix. Then
						// bytes 0-2 form a colon-separated time, and byte 7 follows "DST".
						var__main_trigasimtext3 = (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[3].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[3]))).ToString(("D2").ToLower(cul), cul)) + '/' + (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[4].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[4]))).ToString(("D2").ToLower(cul), cul)) + "/20" + (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[5].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[5]))).ToString(("D2").ToLower(cul), cul)) + ' ')));
						var__main_trigasimtext3 = var__main_trigasimtext3 + ((
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[0].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[0]))).ToString(("D2").ToLower(cul), cul)) + ':' + (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[1].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[1]))).ToString(("D2").ToLower(cul), cul)) + ':' + (
							(Equals("D2".ToLower(cul)[0], 'd') ? ((byte[]) var__main_nex)[2].ToString(("D2").ToLower(cul), cul) : ((int) (double) ((((byte[]) var__main_nex)[2]))).ToString(("D2").ToLower(cul), cul)) + "\r\n" + "Zone"
							+ " " + var__main_dum + " DST " + ((byte[]) var__main_nex)[7].ToString(cul)))));
						var__main_sresponse = var__main_trigasimtext3;
						matched = true;
					}
					else if(command == "W" || command == "H") {
						// Byte 35 is '#'. On a successful write nothing changes, so the previous
						// text is shown again.
						if (!LCompareEqual((((byte[]) var__main_nex)[0]).ToString(cul), "35"))
							var__main_sresponse = "Error writing data";
						matched = true;
					}
					else if(command == "V") {
						var__main_trigasimtext3 = ((((byte[]) var__main_nex)[0]) + (((byte[]) var__main_nex)[1]) / 100d).ToString(cul);
						var__main_m_ver = var__main_trigasimtext3;
						// Versions below 2.2 or above 100 close the port and return without
						// displaying anything or clearing var__main_lastcmd.
						if ((var__main_m_ver=="" ? 0 : double.Parse(var__main_m_ver, NumberStyles.Any, cul)) < 2.2 || (var__main_m_ver=="" ? 0 : double.Parse(var__main_m_ver, NumberStyles.Any, cul)) > 100) {
							MessageBox.Show("Hand control firmware version" + " " + var__main_m_ver + " " + "is not supported. You need firmware version 2.2 or later. Ver 100.x HCs for GT mounts are not supported." + "", " Version Check", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1).ToString(cul);
							__main_closescopeport();
							var__main_busy = "false";
							return "";
						}
						
						var__main_sresponse = "HC Ver" + " " + var__main_trigasimtext3;
						matched = true;
					}
					else if(command == "e" || command == "z") {
						// Six hex characters from offset 0 and six from offset 9 are converted to
						// numbers and divided by the same constant. A second value of 270 or more
						// wraps down, so 300 becomes -60.
						var__main_trigasimtext3 = __main_bit.BytesToString((byte[]) var__main_nex, 0, 6);
						var__main_read_r = (__main_bit.HexToDec(var__main_trigasimtext3) / 46603.378).ToString(cul);
						var__main_trigasimtext3 = __main_bit.BytesToString((byte[]) var__main_nex, 9, 6);
						var__main_read_d = (__main_bit.HexToDec(var__main_trigasimtext3) / 46603.378).ToString(cul);
						if (double.Parse(var__main_read_d, NumberStyles.Any, cul) >= 270) {
							var__main_read_d = (double.Parse(var__main_read_d, NumberStyles.Any, cul) - 360).ToString(cul);
						}
						// The same decoded pair is shown as RA/Dec for "e" and as azimuth/altitude
						// to three decimals for "z".
						if (LCompareEqual(var__main_lastcmd, "e"))
							var__main_sresponse = (("RA"+": ")+__main_degreera(var__main_read_r)) + ("\r\n" + "Dec" + ": " + __main_degreede(var__main_read_d)) + "";
						if (LCompareEqual(var__main_lastcmd, "z"))
							var__main_sresponse = "Azm" + ": " + ((
								(Equals("N3".ToLower(cul)[0], 'd') ? ((int) double.Parse(var__main_read_r, NumberStyles.Any, cul)).ToString(("N3").ToLower(cul), cul) : (double.Parse(var__main_read_r, NumberStyles.Any, cul)).ToString(("N3").ToLower(cul), cul)) + '°' + ("\r\n" + "Alt" + ": " + (
								(Equals("N3".ToLower(cul)[0], 'd') ? ((int) double.Parse(var__main_read_d, NumberStyles.Any, cul)).ToString(("N3").ToLower(cul), cul) : (double.Parse(var__main_read_d, NumberStyles.Any, cul)).ToString(("N3").ToLower(cul), cul)) + '°' + ""))));
						matched = true;
					}
					else if(command == "r" || command == "b") {
						var__main_sresponse = "Slewed to" + "\r\n" + var__main_lastobject;
						matched = true;
					}
					else if(command == "s") {
						var__main_sresponse = "Scope synchronized on" + "\r\n" + var__main_lastobject;
						matched = true;
					}
					// The loop runs at most twice: an empty command becomes "0", which matches
					// nothing but ends the loop. An unmatched command leaves var__main_sresponse
					// as it was, so the last text is shown again.
					if((matched || command != "")) break;
					command = "0";
				}
				__main_displayhc(var__main_sresponse);
				var__main_lastcmd = "";
				var__main_busy = "false";
				
				return "";
			}
			catch (Exception ex) {
				if (step > 0) {
					lastError = ex;
					err__main_readscopeport = step;
					// Saved under the same indexes that the restore at the top reads back.
					localVars = new string[18] {var__main_trigasimtext2,var__main_trigasimtext3,var__main_trigbtimtext3,var__main_degsec3,var__main_degminr2,var__main_degsec2,var__main_trigatimtext2,var__main_degminr,var__main_degmind,var__main_degsecr,var__main_trigbtimtext2,var__main_degminr3,var__main_degsecr2,var__main_degsecr3,var__main_degmind2,var__main_degmind3,var__main_trigatimtext3,var__main_degsec};
					return __main_readscopeport(var__main_zret);
				}
				ShowError(ex, "__main_readscopeport");
				return "";
			}
		}
		
		private string __main_scopeconnected() {
			try {
				// Shows a message and returns "false" when the port is closed. Callers compare
				// against "true", so the "" returned on an exception also counts as not connected.
				if ((__main_serial2.PortOpen.ToString(cul)).ToLower(cul) == "false") {
					MessageBox.Show("Scope is not connected." + "", " Scope Status", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1).ToString(cul);
					return "false";
				}
				return "true";
			}
			catch (Exception ex) {
				ShowError(ex, "__main_scopeconnected");
				return "";
			}
		}
		
		private string __main_sendcommand(string var__main_cmd, string var__main_retbytes) {
			string var__main_item = "";
			string var__main_trigatimtext1 = "";
			try {
				if (((!(__main_scopeconnected().ToLower(cul) == "true")).ToString(cul)).ToLower(cul).ToLower(cul) == "true")
					return "";
				// While busy, the command is dropped without a message.
				if ((((!(var__main_busy.ToLower(cul) == "true")).ToString(cul)).ToLower(cul).ToLower(cul) == "true")) {
					// Stale input is drained before sending, so the reply count starts from zero.
					var__main_dum = __main_serial2.InputString();
					// Only the first letter is kept, and __main_readscopeport dispatches on it.
					var__main_lastcmd = Other.SubString(var__main_cmd, 0, 1);
					var__main_trigatimtext1 = (var__main_cmd.Length).ToString(cul);
					var__main_send = new byte[(int) double.Parse(var__main_trigatimtext1, NumberStyles.Any, cul)];
					// Each character is cast to one byte, keeping only its low 8 bits: "T" plus
					// character code 2 sends 84, 2.
					for(
						var__main_item="0";
						double.Parse(var__main_item, NumberStyles.Any, cul) <= double.Parse(var__main_trigatimtext1, NumberStyles.Any, cul) - 1;
						var__main_item = (double.Parse(var__main_item, NumberStyles.Any, cul) + 1).ToString(cul)
					) {
						((byte[]) var__main_send)[(int) double.Parse(var__main_item, NumberStyles.Any, cul)] = (byte) Other.SubString(var__main_cmd, (int) double.Parse(var__main_item, NumberStyles.Any, cul), 1)[0];
					}
					__main_serial2.Output((byte[]) var__main_send);
					
					// A nonzero count parses the reply now. A count of "0" waits 300 and discards
					// whatever came back.
					if (! LCompareEqual(var__main_retbytes, "0"))
						__main_readscopeport(var__main_retbytes);
					else {
						__main_delay("300");
						var__main_dum = __main_serial2.InputString();
					}
				}
				return "";
			}
			catch (Exception ex) {
				ShowError(ex, "__main_sendcommand");
				return "";
			}
		}
		
		private string __main_cmbtrackmode_selectionchanged(string var__main_index, string var__main_value) {
			try {
				// The combo index becomes the character after "T", with one reply byte expected.
				// An empty index sends code 0.
				__main_sendcommand("T" + ((char) (var__main_index=="" ? 0 : double.Parse(var__main_index, NumberStyles.Any, cul))).ToString(cul), "1");
				
				return "";
			}
			catch (Exception ex) {
				ShowError(ex, "__main_cmbtrackmode_selectionchanged");
				return "";
			}
		}
	}
}
