/*
 * Draws the moon plot on the __main_frmgalilean canvas and handles two telescope-control inputs: a
 * right-slew button and hardware keys that change two rate spinners. __main_plotmoonorbits prints
 * date, time and angle readouts, then draws the four bodies either as a top-down orbit view or as
 * an oriented sky view. It reads var__main_uj, var__main_rd, var__main_jx and var__main_jy, and it
 * writes each drawn position into var__main_xy. Two methods share a resume pattern. After a marked
 * step, an exception is stored in lastError, the err__ field is set, locals go into localVars, and
 * the method calls itself. The re-entry sees the flag, clears it and skips the remaining work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
namespace Dbasic {
    public partial class b4p {
        /// <summary>
        /// A format starting with 'd' truncates the value to int first. For example,
        /// FormatNumber(7.9, "d2") gives (int)7.9 = 7 and then "07". Other formats format the
        /// double directly. The format must be non-empty, since its first character is read. The
        /// callers here pass lowercased "n1"/"n2", so they take the double path.
        /// </summary>
        private static string FormatNumber(double value, string format) {
            return format[0] != 'd' ? value.ToString(format, cul) : ((int)value).ToString(format, cul);
        }
        /// <summary>
        /// Redraws the whole moon panel centred on (xc, yc). It chooses the top-down orbit view or
        /// the oriented view from var__main_orbit, and it records each body's pixel position in
        /// var__main_xy[i,1] and var__main_xy[i,2].
        /// </summary>
        private string __main_plotmoonorbits(string var__main_xc, string var__main_yc) {
            string xRaw3 = "";
            string moonAngleRaw = "";
            string xRaw2 = "";
            string posX = "";
            string azFormat = "";
            string moonLabel = "";
            string scale = "";
            string orbitLabel = "";
            string yRaw2 = "";
            string radiusForX = "";
            string angleForX = "";
            string parFormat = "";
            string rotation = "";
            string moonAngle = "";
            string aboveFormat = "";
            string radiusForY = "";
            string angleForY = "";
            string tiltFormat = "";
            string xRaw1 = "";
            string moonIndex = "";
            string cmFormat = "";
            string xRaw4 = "";
            string yRaw1 = "";
            string posY = "";
            string orbitRadius = "";
            string clatFormat = "";
            string yRaw3 = "";
            string belowFormat = "";
            string yRaw4 = "";
            // Stays 0 until the oriented-view loop starts. Only exceptions raised after that point
            // take the resume path, and all others are reported through ShowError.
            int step = 0;
            double orbitLast;
            double orbitCounter;
            double moonLast;
            double moonCounter;
            bool matched = false;
            string orientCase;
            string result = "";
            try {
                bool resumed = false;
                // On re-entry after a caught exception, the 29 locals are restored from localVars
                // in the same index order in which the catch block stored them.
                if (err__main_plotmoonorbits > 0) {
                    yRaw4 = localVars[28];
                    belowFormat = localVars[27];
                    yRaw3 = localVars[26];
                    clatFormat = localVars[25];
                    orbitRadius = localVars[24];
                    posY = localVars[23];
                    yRaw1 = localVars[22];
                    xRaw4 = localVars[21];
                    cmFormat = localVars[20];
                    moonIndex = localVars[19];
                    xRaw1 = localVars[18];
                    tiltFormat = localVars[17];
                    angleForY = localVars[16];
                    radiusForY = localVars[15];
                    aboveFormat = localVars[14];
                    moonAngle = localVars[13];
                    rotation = localVars[12];
                    parFormat = localVars[11];
                    angleForX = localVars[10];
                    radiusForX = localVars[9];
                    yRaw2 = localVars[8];
                    orbitLabel = localVars[7];
                    scale = localVars[6];
                    moonLabel = localVars[5];
                    azFormat = localVars[4];
                    posX = localVars[3];
                    xRaw2 = localVars[2];
                    moonAngleRaw = localVars[1];
                    xRaw3 = localVars[0];
                    // Flag value 1, the only value the catch block writes, marks a resumed call.
                    // The flag is cleared and the drawing below is skipped entirely, so the bodies
                    // not yet drawn stay missing until the next call.
                    if (err__main_plotmoonorbits == 1) {
                        err__main_plotmoonorbits = 0;
                        resumed = true;
                    }
                }
                if (!resumed) {
                    __main_frmgalilean.line(__main_frmgalilean.graphics, 0, 0, 240, 270, Color.FromArgb(-16777216), true, true);
                    // var__main_lnow is read as a tick count for DateTime. The date and the time
                    // are drawn on two lines from that same value.
                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, new System.DateTime((long)ParseNumber(var__main_lnow)).ToString(dateFormat, cul), 8.00d, 5, 50, 400, 400, Color.FromArgb(-3750970));
                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, new System.DateTime((long)ParseNumber(var__main_lnow)).ToString(timeFormat, cul), 8.00d, 5, 65, 400, 400, Color.FromArgb(-3750970));
                    // Lowercasing gives "n1", which FormatNumber treats as a double format, so one
                    // decimal place is shown.
                    cmFormat = "N1".ToLower(cul);
                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, "CM-II: " + FormatNumber(ParseNumber(var__main_cm) * ParseNumber(var__main_rad), cmFormat) + '°', 8.00d, 5, 190, 400, 400, Color.FromArgb(-3750970));
                    // Both bounds are exclusive. A value of 100 degrees prints "visible", while
                    // exactly 30 or 210 prints "hidden".
                    if (ParseNumber(var__main_cm) * ParseNumber(var__main_rad) > 30 && ParseNumber(var__main_cm) * ParseNumber(var__main_rad) < 210) {
                        __main_frmgalilean.drawString(__main_frmgalilean.graphics, "GRS: visible", 8.00d, 5, 205, 400, 400, Color.FromArgb(-3750970));
                    } else {
                        __main_frmgalilean.drawString(__main_frmgalilean.graphics, "GRS: hidden", 8.00d, 5, 205, 400, 400, Color.FromArgb(-3750970));
                    }
                    // __main_nextgrstransit receives the same degree value that was just printed,
                    // formatted with cul.
                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, "Next transit in: " + __main_nextgrstransit((ParseNumber(var__main_cm) * ParseNumber(var__main_rad)).ToString(cul)), 8.00d, 5, 220, 400, 400, Color.FromArgb(-3750970));
                    azFormat = "N1".ToLower(cul);
                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, "Azimuth: " + FormatNumber(ParseNumber(var__main_az) * ParseNumber(var__main_rad), azFormat) + '°', 8.00d, 160, 205, 400, 400, Color.FromArgb(-3750970));
                    // A height of exactly 0 falls into the else branch and prints "0.0° below
                    // horizon". For negative values the absolute value is printed.
                    if (ParseNumber(var__main_ho) > 0) {
                        aboveFormat = "N1".ToLower(cul);
                        __main_frmgalilean.drawString(__main_frmgalilean.graphics, FormatNumber(ParseNumber(var__main_ho) * ParseNumber(var__main_rad), aboveFormat) + '°' + " above horizon", 8.00d, 135, 220, 400, 400, Color.FromArgb(-3750970));
                    } else {
                        belowFormat = "N1".ToLower(cul);
                        __main_frmgalilean.drawString(__main_frmgalilean.graphics, FormatNumber(Math.Abs(ParseNumber(var__main_ho)) * ParseNumber(var__main_rad), belowFormat) + '°' + " below horizon", 8.00d, 135, 220, 400, 400, Color.FromArgb(-3750970));
                    }
                    // The orbit flag is compared case-insensitively with "true". Any other string
                    // selects the oriented view with scale 4.5 instead of 2.5.
                    if (var__main_orbit.ToLower(cul) == "true") {
                        __main_frmgalilean.drawString(__main_frmgalilean.graphics, "View on North", 8.00d, 165, 50, 400, 400, Color.FromArgb(-3750970));
                        __main_frmgalilean.circle(__main_frmgalilean.graphics, (int)ParseNumber(var__main_xc), (int)ParseNumber(var__main_yc), 4, Color.FromArgb(-10496), true);
                        scale = "2.5";
                        moonIndex = "1";
                        orbitLast = 4;
                        orbitCounter = double.Parse(moonIndex, cul);
                        while (orbitCounter <= orbitLast) {
                            angleForX = ((string[])var__main_uj)[(int)ParseNumber(moonIndex)];
                            radiusForX = ((string[])var__main_rd)[(int)ParseNumber(moonIndex)];
                            // Top-down placement: x = xc + sin(angle) * distance * scale, and y =
                            // yc + cos(angle) * distance * scale. For angle 0, distance 6, scale
                            // 2.5 and a centre of 120, 130, the body lands at 120, 145.
                            posX = (ParseNumber(var__main_xc) + Math.Sin(ParseNumber(angleForX ?? "")) * ParseNumber(radiusForX ?? "") * ParseNumber(scale)).ToString(cul);
                            angleForY = ((string[])var__main_uj)[(int)ParseNumber(moonIndex)];
                            radiusForY = ((string[])var__main_rd)[(int)ParseNumber(moonIndex)];
                            posY = (ParseNumber(var__main_yc) + Math.Cos(ParseNumber(angleForY ?? "")) * ParseNumber(radiusForY ?? "") * ParseNumber(scale)).ToString(cul);
                            orbitRadius = ((string[])var__main_rd)[(int)ParseNumber(moonIndex)];
                            // The orbit ring radius is distance * scale + 1, truncated to int. A
                            // distance of 5.9 at scale 2.5 gives 15.75, so a radius of 15.
                            __main_frmgalilean.circle(__main_frmgalilean.graphics, (int)ParseNumber(var__main_xc), (int)ParseNumber(var__main_yc), (int)(ParseNumber(orbitRadius ?? "") * ParseNumber(scale) + 1), Color.FromArgb(-3750970), false);
                            __main_frmgalilean.circle(__main_frmgalilean.graphics, (int)ParseNumber(posX), (int)ParseNumber(posY), 2, Color.FromArgb(-1), true);
                            // The label comes from column 1 of var__main_mparam and is drawn just
                            // below and left of the body.
                            orbitLabel = ((string[,])var__main_mparam)[(int)ParseNumber(moonIndex), 1];
                            __main_frmgalilean.drawString(__main_frmgalilean.graphics, orbitLabel == null ? "" : orbitLabel, 8.00d, (int)(ParseNumber(posX) - 2), (int)(ParseNumber(posY) + 2), 400, 400, Color.FromArgb(-1));
                            ((string[,])var__main_xy)[(int)ParseNumber(moonIndex), 1] = posX;
                            ((string[,])var__main_xy)[(int)ParseNumber(moonIndex), 2] = posY;
                            // The string index and the double counter advance together, as in the
                            // computing loop, covering indices 1 to 4.
                            moonIndex = (orbitCounter = orbitCounter + 1).ToString(cul);
                        }
                    } else {
                        scale = "4.5";
                        tiltFormat = "N2".ToLower(cul);
                        __main_frmgalilean.drawString(__main_frmgalilean.graphics, "Tilt " + FormatNumber(ParseNumber(var__main_rot) * ParseNumber(var__main_rad), tiltFormat) + '°', 8.00d, 175, 65, 400, 400, Color.FromArgb(-3750970));
                        clatFormat = "N2".ToLower(cul);
                        __main_frmgalilean.drawString(__main_frmgalilean.graphics, "CLat " + FormatNumber(ParseNumber(var__main_pde) * ParseNumber(var__main_rad), clatFormat) + '°', 8.00d, 175, 80, 400, 400, Color.FromArgb(-3750970));
                        // When var__main_pag is "true", the parallactic angle is subtracted before
                        // __main_pai is applied, and that angle is also printed. Otherwise the
                        // tilt is used alone.
                        if (var__main_pag.ToLower(cul) == "true") {
                            rotation = __main_pai((ParseNumber(var__main_rot) - double.Parse(__main_parallacticangle(var__main_raz, var__main_dez), cul)).ToString(cul));
                            parFormat = "N2".ToLower(cul);
                            __main_frmgalilean.drawString(__main_frmgalilean.graphics, "ParA " + FormatNumber(double.Parse(__main_parallacticangle(var__main_raz, var__main_dez), cul) * ParseNumber(var__main_rad), parFormat) + '°', 8.00d, 172, 190, 400, 400, Color.FromArgb(-3750970));
                        } else {
                            rotation = __main_pai(var__main_rot);
                        }
                        __main_frmgalilean.circle(__main_frmgalilean.graphics, (int)ParseNumber(var__main_xc), (int)ParseNumber(var__main_yc), 4, Color.FromArgb(-10496), true);
                        moonIndex = "1";
                        moonLast = 4;
                        moonCounter = double.Parse(moonIndex, cul);
                        // Oriented view: each body's jx/jy offset is scaled and rotated, then
                        // placed by a sign pattern chosen by var__main_orient.
                        while (moonCounter <= moonLast) {
                            // From here on, an exception triggers the resume path instead of an
                            // error dialog.
                            step = 1;
                            matched = false;
                            orientCase = var__main_orient;
                            // The inner loop runs at most twice. A nonempty unmatched value breaks
                            // at once, and an empty value becomes "0", which is unmatched and
                            // nonempty, so the loop breaks. In both unmatched cases posX and posY
                            // keep their values from the previous body.
                            while (true) {
                                if (orientCase == "1") {
                                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, "North is up", 8.00d, 175, 50, 400, 400, Color.FromArgb(-3750970));
                                    xRaw1 = ((string[])var__main_jx)[(int)ParseNumber(moonIndex)];
                                    posX = (ParseNumber(xRaw1 ?? "") * ParseNumber(scale)).ToString(cul);
                                    yRaw1 = ((string[])var__main_jy)[(int)ParseNumber(moonIndex)];
                                    posY = (ParseNumber(yRaw1 ?? "") * ParseNumber(scale)).ToString(cul);
                                    // The rotated point is read back from var__main_xg and
                                    // var__main_yg, not from posX and posY. Case "1" adds xg and
                                    // subtracts yg from the centre.
                                    __main_rotatepoint(posX, "0", posY, "0", "0", rotation);
                                    posX = (ParseNumber(var__main_xc) + ParseNumber(var__main_xg)).ToString(cul);
                                    posY = (ParseNumber(var__main_yc) - ParseNumber(var__main_yg)).ToString(cul);
                                    matched = true;
                                } else if (orientCase == "2") {
                                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, "South is up", 8.00d, 175, 50, 400, 400, Color.FromArgb(-3750970));
                                    xRaw2 = ((string[])var__main_jx)[(int)ParseNumber(moonIndex)];
                                    posX = (ParseNumber(xRaw2 ?? "") * ParseNumber(scale)).ToString(cul);
                                    yRaw2 = ((string[])var__main_jy)[(int)ParseNumber(moonIndex)];
                                    posY = (ParseNumber(yRaw2 ?? "") * ParseNumber(scale)).ToString(cul);
                                    __main_rotatepoint(posX, "0", posY, "0", "0", rotation);
                                    posX = (ParseNumber(var__main_xc) - ParseNumber(var__main_xg)).ToString(cul);
                                    posY = (ParseNumber(var__main_yc) + ParseNumber(var__main_yg)).ToString(cul);
                                    matched = true;
                                } else if (orientCase == "3") {
                                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, "South is up", 8.00d, 175, 50, 400, 400, Color.FromArgb(-3750970));
                                    xRaw3 = ((string[])var__main_jx)[(int)ParseNumber(moonIndex)];
                                    posX = (ParseNumber(xRaw3 ?? "") * ParseNumber(scale)).ToString(cul);
                                    yRaw3 = ((string[])var__main_jy)[(int)ParseNumber(moonIndex)];
                                    posY = (ParseNumber(yRaw3 ?? "") * ParseNumber(scale)).ToString(cul);
                                    __main_rotatepoint(posX, "0", posY, "0", "0", rotation);
                                    posX = (ParseNumber(var__main_xc) + ParseNumber(var__main_xg)).ToString(cul);
                                    posY = (ParseNumber(var__main_yc) + ParseNumber(var__main_yg)).ToString(cul);
                                    matched = true;
                                } else if (orientCase == "4") {
                                    __main_frmgalilean.drawString(__main_frmgalilean.graphics, "North is up", 8.00d, 175, 50, 400, 400, Color.FromArgb(-3750970));
                                    xRaw4 = ((string[])var__main_jx)[(int)ParseNumber(moonIndex)];
                                    posX = (ParseNumber(xRaw4 ?? "") * ParseNumber(scale)).ToString(cul);
                                    yRaw4 = ((string[])var__main_jy)[(int)ParseNumber(moonIndex)];
                                    posY = (ParseNumber(yRaw4 ?? "") * ParseNumber(scale)).ToString(cul);
                                    __main_rotatepoint(posX, "0", posY, "0", "0", rotation);
                                    posX = (ParseNumber(var__main_xc) - ParseNumber(var__main_xg)).ToString(cul);
                                    posY = (ParseNumber(var__main_yc) - ParseNumber(var__main_yg)).ToString(cul);
                                    matched = true;
                                }
                                if (matched || orientCase != "") {
                                    break;
                                }
                                orientCase = "0";
                            }
                            // The angle is passed through __main_pai, and then a window between 3
                            // and 3.3, both exclusive, picks a different colour pair for the
                            // marker.
                            moonAngleRaw = ((string[])var__main_uj)[(int)ParseNumber(moonIndex)];
                            moonAngle = __main_pai(moonAngleRaw == null ? "" : moonAngleRaw);
                            // The marker colour depends on whether the bitmap pixel under the body
                            // matches the pixel at (var__main_x0, var__main_y0). When called from
                            // the key handler, that point is also the plot centre. Bitmap.GetPixel
                            // throws for coordinates outside the bitmap, which here leads into the
                            // resume path.
                            if (ParseNumber(moonAngle) > 3 && ParseNumber(moonAngle) < 3.3) {
                                if (__main_frmgalilean.bitmap.GetPixel((int)ParseNumber(posX), (int)ParseNumber(posY)).ToArgb().ToString(cul) == __main_frmgalilean.bitmap.GetPixel((int)ParseNumber(var__main_x0), (int)ParseNumber(var__main_y0)).ToArgb().ToString(cul)) {
                                    __main_frmgalilean.circle(__main_frmgalilean.graphics, (int)ParseNumber(posX), (int)ParseNumber(posY), 1, Color.FromArgb(-10496), true);
                                } else {
                                    __main_frmgalilean.circle(__main_frmgalilean.graphics, (int)ParseNumber(posX), (int)ParseNumber(posY), 1, Color.FromArgb(-1), true);
                                }
                            } else if (__main_frmgalilean.bitmap.GetPixel((int)ParseNumber(posX), (int)ParseNumber(posY)).ToArgb().ToString(cul) == __main_frmgalilean.bitmap.GetPixel((int)ParseNumber(var__main_x0), (int)ParseNumber(var__main_y0)).ToArgb().ToString(cul)) {
                                // Outside the window, a matching pixel gives the same colour value
                                // used in the first canvas call. A differing pixel gives the same
                                // colour as the labels.
                                __main_frmgalilean.circle(__main_frmgalilean.graphics, (int)ParseNumber(posX), (int)ParseNumber(posY), 1, Color.FromArgb(-16777216), true);
                            } else {
                                __main_frmgalilean.circle(__main_frmgalilean.graphics, (int)ParseNumber(posX), (int)ParseNumber(posY), 1, Color.FromArgb(-1), true);
                            }
                            ((string[,])var__main_xy)[(int)ParseNumber(moonIndex), 1] = posX;
                            ((string[,])var__main_xy)[(int)ParseNumber(moonIndex), 2] = posY;
                            // Here the label sits further below the body (+10) than in the
                            // top-down view (+2).
                            moonLabel = ((string[,])var__main_mparam)[(int)ParseNumber(moonIndex), 1];
                            __main_frmgalilean.drawString(__main_frmgalilean.graphics, moonLabel == null ? "" : moonLabel, 8.00d, (int)(ParseNumber(posX) - 3), (int)(ParseNumber(posY) + 10), 400, 400, Color.FromArgb(-1));
                            moonIndex = (moonCounter = moonCounter + 1).ToString(cul);
                        }
                    }
                }
                result = "";
            } catch (Exception ex) {
                // Only step 1 exists. Re-entry with flag 1 restores the locals and then skips all
                // drawing, so the call returns an empty string.
                if (step > 0) {
                    this.lastError = ex;
                    err__main_plotmoonorbits = step;
                    // The order here fixes the indices read at the top of the method. Adding or
                    // removing a local means changing both lists together.
                    localVars = new string[] {
                        xRaw3,
                        moonAngleRaw,
                        xRaw2,
                        posX,
                        azFormat,
                        moonLabel,
                        scale,
                        orbitLabel,
                        yRaw2,
                        radiusForX,
                        angleForX,
                        parFormat,
                        rotation,
                        moonAngle,
                        aboveFormat,
                        radiusForY,
                        angleForY,
                        tiltFormat,
                        xRaw1,
                        moonIndex,
                        cmFormat,
                        xRaw4,
                        yRaw1,
                        posY,
                        orbitRadius,
                        clatFormat,
                        yRaw3,
                        belowFormat,
                        yRaw4
                    };
                    // The recursive call's result becomes this call's result. It re-enters with
                    // the same centre arguments.
                    result = __main_plotmoonorbits(var__main_xc, var__main_yc);
                } else {
                    ShowError(ex, "__main_plotmoonorbits");
                    result = "";
                }
            }
            return result;
        }
        /// <summary>
        /// Starts a right slew unless var__main_busy is "true" (compared case-insensitively), in
        /// which case nothing is sent.
        /// </summary>
        private string __main_imgbuttright_buttondown() {
            try {
                if (var__main_busy.ToLower(cul) == "true") {
                    return "";
                }
                var__main_slewdir = "R";
                // The status text puts the rate on a second line, separated by a carriage return
                // and line feed.
                __main_displayhc("Slewing right" + '\r'.ToString(cul) + '\n'.ToString(cul) + "Rate " + __main_numrateh.Value.ToString(cul));
                // Two commands go out in this order: "T" followed by a NUL character, then the
                // parameter command carrying the horizontal rate as its fifth argument.
                __main_sendcommand("T" + '\0'.ToString(cul), "0");
                __main_sendcommandp("80", "2", "16", "36", __main_numrateh.Value.ToString(cul), "0", "0", "0", "", "", "8", "0");
                return "";
            } catch (Exception ex) {
                ShowError(ex, "__main_imgbuttright_buttondown");
                return "";
            }
        }
        /// <summary>
        /// Maps hardware arrow keys to the two rate spinners, wrapping within 0 to 9. Enter runs
        /// the stop handler. The labels are refreshed afterwards.
        /// </summary>
        private string __main_hk_hardkeypressed() {
            int step = 0;
            try {
                // A value of 1 means this is the re-entry after a caught exception. The flag is
                // cleared and the key is ignored.
                if (err__main_hk_hardkeypressed == 1) {
                    err__main_hk_hardkeypressed = 0;
                } else {
                    step = 1;
                    bool handled = false;
                    string key = __main_hk.KeyPressed.ToString(cul);
                    while (true) {
                        if (key == __main_hk.KeyUp.ToString(cul)) {
                            // Up adds 1 modulo 10, so 9 wraps to 0. Down below adds 9 modulo 10,
                            // which steps back one and wraps 0 to 9.
                            __main_numratev.Value = (decimal)(int)(((double)__main_numratev.Value + 1) % 10);
                            handled = true;
                        } else if (key == __main_hk.KeyDown.ToString(cul)) {
                            __main_numratev.Value = (decimal)(int)(((double)__main_numratev.Value + 9) % 10);
                            handled = true;
                        } else if (key == __main_hk.KeyLeft.ToString(cul)) {
                            // Left and Right do the same for the horizontal rate: +9 modulo 10
                            // steps down and +1 modulo 10 steps up.
                            __main_numrateh.Value = (decimal)(int)(((double)__main_numrateh.Value + 9) % 10);
                            handled = true;
                        } else if (key == __main_hk.KeyRight.ToString(cul)) {
                            __main_numrateh.Value = (decimal)(int)(((double)__main_numrateh.Value + 1) % 10);
                            handled = true;
                        } else if (key == __main_hk.KeyEnter.ToString(cul)) {
                            // Enter returns right after the stop handler, so the rate labels are
                            // not refreshed on this path.
                            __main_imgbuttstop_click();
                            return "";
                        }
                        // As in the plot code, the loop runs at most twice. An unmatched nonempty
                        // key breaks at once and leaves both spinners unchanged.
                        if (handled || key != "") {
                            break;
                        }
                        key = "0";
                    }
                    // Both labels are refreshed from the spinners even when neither value changed.
                    __main_labrateh.Text = __main_numrateh.Value.ToString(cul);
                    __main_labratev.Text = __main_numratev.Value.ToString(cul);
                }
                return "";
            } catch (Exception ex) {
                // Exceptions after step 1, such as a spinner rejecting a value outside its range,
                // set the flag and re-enter with an empty localVars. That call clears the flag and
                // returns without refreshing the labels.
                if (step > 0) {
                    this.lastError = ex;
                    err__main_hk_hardkeypressed = step;
                    localVars = new string[] {
                        };
                    return __main_hk_hardkeypressed();
                } else
                    ShowError(ex, "__main_hk_hardkeypressed");
                return "";
            }
        }
    }
}
