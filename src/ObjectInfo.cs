/*
 * Builds a multi-line description of the row selected in the object table and shows it in a text
 * box, choosing the lines by the index selected in the group combo box. For indexes 0 to 2 the
 * figures come from shared fields left by earlier position calculations, stored in radians and
 * scaled to degrees with var__main_rad for display. For the other indexes they are cell texts read
 * straight from fixed column positions of the table's first style. Rise and set times, current
 * azimuth and altitude and the highest elevation are then appended, all worked out from the cell
 * texts in columns 0 and 1. Finally the text box is shown and the menu disabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using dzHW;

namespace Dbasic {
    public partial class b4p {
        /// <summary>
        /// Every cell read converts rowText back to the row index, casts the cell to string and
        /// appends it under a label. A cell that is not a string, or a numeric text that fails to
        /// parse, throws; the method then ends through ShowError without touching the text box.
        /// </summary>
        private string __main_buttobjinfo_click() {
            string info = "";
            string ra = "";
            string dec = "";
            string rowText = "";
            string maxElevation = "";
            Boolean matched;
            string group;
            string _result;
            try {
                int row = __main_tblobj.CurrentCell.RowNumber;
                rowText = row.ToString(cul);
                // The opening line is the text of column 2, upper-cased with cul.
                info = ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[2].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))).ToUpper(cul) + "\r\n";
                matched = false;
                // The group is the combo box's selected index as text, so index 3 becomes "3".
                // With nothing selected it is "-1", which matches no branch below and adds no
                // group lines.
                group = __main_cmbobjgroup.SelectedIndex.ToString(cul);
                while (true) {
                    // Index 0 reads the computed fields rather than the table. RA and Dec are
                    // scaled from radians to degrees before __main_degreera and __main_degreede
                    // format them, and the remaining lines depend on whether var__main_lastobject
                    // equals "Moon".
                    if (group == "0") {
                        info = info + "RA: " + __main_degreera(((var__main_raz == "" ? 0 : double.Parse(var__main_raz, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        info = info + "Dec: " + __main_degreede(((var__main_dez == "" ? 0 : double.Parse(var__main_dez, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        // Magnitude gets two decimals here; indexes 1 and 2 show it with one.
                        info = info + "Magnitude: " + (var__main_mv == "" ? 0 : double.Parse(var__main_mv, cul)).ToString("N2", cul) + "\r\n";
                        if (LCompareEqual(var__main_lastobject, "Moon")) {
                            // In the Moon case var__main_sd is divided by 60 and shown with a
                            // minute mark, so 930 becomes 15.5'. The Earth distance is shown in km
                            // with no decimals.
                            info = info + "Size: " + ((var__main_sd == "" ? 0 : double.Parse(var__main_sd, cul))/60).ToString("N1", cul) + "'\r\n";
                            info = info + "Moon age: " + (var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul)).ToString("N2", cul) + "\r\n";
                            info = info + "Earth distance: " + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)).ToString("N0", cul) + " km\r\n";
                            info = info + "Sun distance: " + (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)).ToString("N5", cul) + " AU\r\n";
                            // Light time for the Moon has an extra division by var__main_au
                            // compared with the other branches, in line with its distance being
                            // labelled km here and AU elsewhere; the result is formatted by
                            // __main_degreetime.
                            info = info + "Light time: " + __main_degreetime(((((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))/173.14463348442)*(var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul)))/(var__main_au == "" ? 0 : double.Parse(var__main_au, cul))).ToString(cul)) + "\r\n";
                        } else {
                            // For other objects of this group the size is shown unscaled with a
                            // seconds mark. Rotation axis, central meridian and central latitude
                            // come from var__main_rot, var__main_cm and var__main_pde, each scaled
                            // from radians to degrees.
                            info = info + "Size: " + (var__main_sd == "" ? 0 : double.Parse(var__main_sd, cul)).ToString("N1", cul) + '"'.ToString() + "\r\n";
                            info = info + "Heliocentric: " + ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                            info = info + "Earth distance: " + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)).ToString("N5", cul) + " AU\r\n";
                            info = info + "Sun distance: " + (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)).ToString("N5", cul) + " AU\r\n";
                            info = info + "Light time: " + __main_degreetime((((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))/173.14463348442)*(var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul)) + "\r\n";
                            info = info + "Rotation axis: " + ((var__main_rot == "" ? 0 : double.Parse(var__main_rot, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                            info = info + "Central meridian: " + ((var__main_cm == "" ? 0 : double.Parse(var__main_cm, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                            info = info + "Central latitude: " + ((var__main_pde == "" ? 0 : double.Parse(var__main_pde, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        }
                        // Phase and elongation are appended in both cases with two decimals.
                        info = info + "Phase: " + ((var__main_ph == "" ? 0 : double.Parse(var__main_ph, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N2", cul) + '°'.ToString() + "\r\n";
                        info = info + "Elongation: " + ((var__main_el == "" ? 0 : double.Parse(var__main_el, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N2", cul) + '°'.ToString() + "\r\n";
                        matched = true;
                    } else if (group == "1") {
                        info = info + "RA: " + __main_degreera(((var__main_raz == "" ? 0 : double.Parse(var__main_raz, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        info = info + "Dec: " + __main_degreede(((var__main_dez == "" ? 0 : double.Parse(var__main_dez, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        info = info + "Magnitude: " + (var__main_mv == "" ? 0 : double.Parse(var__main_mv, cul)).ToString("N1", cul) + "\r\n";
                        info = info + "Heliocentric: " + ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        info = info + "Earth distance: " + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)).ToString("N5", cul) + " AU\r\n";
                        info = info + "Sun distance: " + (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)).ToString("N5", cul) + " AU\r\n";
                        info = info + "Light time: " + __main_degreetime((((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))/173.14463348442)*(var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul)) + "\r\n";
                        info = info + "Phase: " + ((var__main_ph == "" ? 0 : double.Parse(var__main_ph, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        info = info + "Elongation: " + ((var__main_el == "" ? 0 : double.Parse(var__main_el, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        matched = true;
                    } else if (group == "2") {
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[13].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "RA: " + __main_degreera(((var__main_raz == "" ? 0 : double.Parse(var__main_raz, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        info = info + "Dec: " + __main_degreede(((var__main_dez == "" ? 0 : double.Parse(var__main_dez, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        info = info + "Magnitude: " + (var__main_mv == "" ? 0 : double.Parse(var__main_mv, cul)).ToString("N1", cul) + "\r\n";
                        info = info + "Heliocentric: " + ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        info = info + "Earth distance: " + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)).ToString("N5", cul) + " AU\r\n";
                        info = info + "Sun distance: " + (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)).ToString("N5", cul) + " AU\r\n";
                        info = info + "Light time: " + __main_degreetime((((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))/173.14463348442)*(var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul)) + "\r\n";
                        info = info + "Elongation: " + ((var__main_el == "" ? 0 : double.Parse(var__main_el, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        info = info + "Orbit: " + var__main_cometorbit + "\r\n";
                        matched = true;
                    } else if ((group == "3") | (group == "4")) {
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "RA [1991.25]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Dec [1991.25]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "mv\r\n";
                        info = info + "Distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + " ly\r\n";
                        info = info + "BV-Color: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Spectral class: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "HIP " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "SAO " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[12].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        matched = true;
                    } else if (group == "5") {
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "RA [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Dec [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "mv\r\n";
                        info = info + "Distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + " ly\r\n";
                        info = info + "Spectral class: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Period: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + " yrs\r\n";
                        info = info + "Position angle: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[16].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + '°'.ToString() + "\r\n";
                        info = info + "Angular distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[17].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + '"'.ToString() + "\r\n";
                        info = info + "HIP " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[18].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "SAO " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[19].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        matched = true;
                    } else if (group == "6") {
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "RA [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Dec [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "H-Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "mv\r\n";
                        info = info + "L-Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "mv\r\n";
                        info = info + "Period: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "yrs\r\n";
                        info = info + "Distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "ly\r\n";
                        info = info + "Spectrum: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "HIP " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        matched = true;
                    } else if (group == "7") {
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "NexStar: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "SAO: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "mv\r\n";
                        info = info + "Spectral class: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        matched = true;
                    } else if (group == "8") {
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Alf Star: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[12].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Area: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "sqr deg\r\n";
                        info = info + "20H Meridian: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Genitive: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "English: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "French: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "German: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Italian: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Japanese: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        matched = true;
                    } else if (group == "9") {
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "RA [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Dec [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "mv\r\n";
                        info = info + "Distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + " ly\r\n";
                        info = info + "Spectral class: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[13].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Star mass: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "xSun\r\n";
                        info = info + "Planet mass: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "xJup\r\n";
                        info = info + "Period: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + " days\r\n";
                        info = info + "Semi-major axis: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "AU\r\n";
                        info = info + "Eccentricity: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[12].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        matched = true;
                    } else if ((group == "10") | (group == "11") | (group == "12") | (group == "13")) {
                        info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "RA [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Dec [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        // The Popular line is added only when column 6 is not empty.
                        if (((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) != "") {
                            info = info + "Popular: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        }
                        info = info + "Type: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        info = info + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "mpho\r\n";
                        info = info + "Size: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "'\r\n";
                        // Position angle is skipped only when column 10 reads exactly "0". Because
                        // this is a string comparison, a text such as "0.0" is still shown.
                        if (((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) != "0") {
                            info = info + "Position Angle: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + '°'.ToString() + "\r\n";
                        }
                        // Column 11 is printed on its own line unless it reads exactly "NGC N/A".
                        if (((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) != "NGC N/A") {
                            info = info + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true))) + "\r\n";
                        }
                        matched = true;
                    }
                    // An index with no branch still leaves here, because its text is non-empty.
                    // The output then holds only the title before the sky lines.
                    if (((matched) | !(group == ""))) break;
                    group = "0";
                }
                // The Julian date is refreshed first, then azimuth and then rise and set are
                // computed. These steps take the cell texts of columns 0 and 1, not the
                // var__main_raz and var__main_dez fields used in the display lines above.
                __main_juliandate();
                // Columns 0 and 1 must hold numeric text. Column 1 is scaled by var__main_rad
                // below in the same way as the radian fields.
                ra = ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[0].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true)));
                dec = ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[1].MappingName, (int) (rowText == "" ? 0 : Convert.ToDouble(rowText)), true)));
                __main_azimuth(ra, dec);
                // Besides the coordinates, __main_riseset gets the fixed arguments "0" and "50".
                __main_riseset(ra, dec, "0", "50");
                // The circumpolar case is a string test on var__main_lrt being "0". The rise/set
                // branch starts with an extra line break, so a blank line separates it from the
                // group lines, while the circumpolar text follows them directly.
                if (LCompareEqual(var__main_lrt, "0")) {
                    info = info + "circumpolar\r\n";
                } else {
                    info = info + "\r\nRise: " + __main_hours2hhmm(var__main_lrt) + "  Set: " + __main_hours2hhmm(var__main_lst) + "\r\n";
                }
                // Azimuth and altitude are read from var__main_az and var__main_ho after
                // __main_azimuth has run, and scaled from radians to degrees with one decimal.
                info = info + "Azm: " + ((var__main_az == "" ? 0 : double.Parse(var__main_az, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "  Alt: " + ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                info = info + "Maximum elevation: ";
                // Maximum elevation is worked in degrees from var__main_gb and the Dec cell, both
                // scaled by var__main_rad. For positive gb it is 90 − gb + dec; otherwise it is 90
                // + gb − dec. With gb 50° and dec 10° this gives 50°, and with gb −30° and dec
                // −20° it gives 80°.
                if ((var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul)) > 0) {
                    maxElevation = (90 - (var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)) + (dec == "" ? 0 : double.Parse(dec, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                } else {
                    maxElevation = (90 + (var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)) - (dec == "" ? 0 : double.Parse(dec, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                }
                // Values above 90 are folded back as 180 − value, so gb 50° with dec 60° first
                // gives 100 and then 80°.
                if ((maxElevation == "" ? 0 : double.Parse(maxElevation, cul)) > 90) {
                    maxElevation = (180 - (maxElevation == "" ? 0 : double.Parse(maxElevation, cul))).ToString(cul);
                }
                info = info + (maxElevation == "" ? 0 : double.Parse(maxElevation, cul)).ToString("N1", cul) + '°'.ToString();
                // The text replaces any earlier content, the box is made visible and the menu is
                // disabled; this method does not enable the menu again.
                __main_txtobjinfo.Text = info;
                __main_txtobjinfo.Visible = true;
                __main_mnumenu.Enabled = false;
                _result = "";
            } catch (Exception _exception) {
                // On an exception the error is reported and the text box keeps its earlier text
                // and visibility.
                ShowError(_exception, "__main_buttobjinfo_click");
                _result = "";
            }
            return _result;
        }

    }
}
