using System;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Drawing;
using dzHW;
using System.CodeDom.Compiler;

namespace Dbasic {
    public partial class b4p {
        private string __main_buttobjinfo_click() {
            string aa = "";
            string ae = "";
            string af = "";
            string aj = "";
            string ak = "";
            Boolean an;
            string ao;
            string _result;
            try {
                DataGridCell dg = __main_tblobj.CurrentCell;
                int row = dg.RowNumber;
                aj = row.ToString(cul);
                aa = ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[2].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))).ToUpper(cul) + "\r\n";
                an = false;
                ao = ((ListControl) __main_cmbobjgroup).SelectedIndex.ToString(cul);
                while (true) {
                    if (ao == "0") {
                        aa = aa + "RA: " + __main_degreera(((var__main_raz == "" ? 0 : double.Parse(var__main_raz, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        aa = aa + "Dec: " + __main_degreede(((var__main_dez == "" ? 0 : double.Parse(var__main_dez, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        aa = aa + "Magnitude: " + (var__main_mv == "" ? 0 : double.Parse(var__main_mv, cul)).ToString("N2", cul) + "\r\n";
                        if (LCompareEqual(var__main_lastobject, "Moon")) {
                            aa = aa + "Size: " + ((var__main_sd == "" ? 0 : double.Parse(var__main_sd, cul))/60).ToString("N1", cul) + "'\r\n";
                            aa = aa + "Moon age: " + (var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul)).ToString("N2", cul) + "\r\n";
                            aa = aa + "Earth distance: " + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)).ToString("N0", cul) + " km\r\n";
                            aa = aa + "Sun distance: " + (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)).ToString("N5", cul) + " AU\r\n";
                            aa = aa + "Light time: " + __main_degreetime(((((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))/173.14463348442)*(var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul)))/(var__main_au == "" ? 0 : double.Parse(var__main_au, cul))).ToString(cul)) + "\r\n";
                        } else {
                            aa = aa + "Size: " + (var__main_sd == "" ? 0 : double.Parse(var__main_sd, cul)).ToString("N1", cul) + '"'.ToString() + "\r\n";
                            aa = aa + "Heliocentric: " + ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                            aa = aa + "Earth distance: " + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)).ToString("N5", cul) + " AU\r\n";
                            aa = aa + "Sun distance: " + (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)).ToString("N5", cul) + " AU\r\n";
                            aa = aa + "Light time: " + __main_degreetime((((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))/173.14463348442)*(var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul)) + "\r\n";
                            aa = aa + "Rotation axis: " + ((var__main_rot == "" ? 0 : double.Parse(var__main_rot, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                            aa = aa + "Central meridian: " + ((var__main_cm == "" ? 0 : double.Parse(var__main_cm, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                            aa = aa + "Central latitude: " + ((var__main_pde == "" ? 0 : double.Parse(var__main_pde, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        }
                        aa = aa + "Phase: " + ((var__main_ph == "" ? 0 : double.Parse(var__main_ph, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N2", cul) + '°'.ToString() + "\r\n";
                        aa = aa + "Elongation: " + ((var__main_el == "" ? 0 : double.Parse(var__main_el, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N2", cul) + '°'.ToString() + "\r\n";
                        an = true;
                    } else if (ao == "1") {
                        aa = aa + "RA: " + __main_degreera(((var__main_raz == "" ? 0 : double.Parse(var__main_raz, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        aa = aa + "Dec: " + __main_degreede(((var__main_dez == "" ? 0 : double.Parse(var__main_dez, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        aa = aa + "Magnitude: " + (var__main_mv == "" ? 0 : double.Parse(var__main_mv, cul)).ToString("N1", cul) + "\r\n";
                        aa = aa + "Heliocentric: " + ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        aa = aa + "Earth distance: " + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)).ToString("N5", cul) + " AU\r\n";
                        aa = aa + "Sun distance: " + (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)).ToString("N5", cul) + " AU\r\n";
                        aa = aa + "Light time: " + __main_degreetime((((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))/173.14463348442)*(var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul)) + "\r\n";
                        aa = aa + "Phase: " + ((var__main_ph == "" ? 0 : double.Parse(var__main_ph, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        aa = aa + "Elongation: " + ((var__main_el == "" ? 0 : double.Parse(var__main_el, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        an = true;
                    } else if (ao == "2") {
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[13].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "RA: " + __main_degreera(((var__main_raz == "" ? 0 : double.Parse(var__main_raz, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        aa = aa + "Dec: " + __main_degreede(((var__main_dez == "" ? 0 : double.Parse(var__main_dez, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul)) + "\r\n";
                        aa = aa + "Magnitude: " + (var__main_mv == "" ? 0 : double.Parse(var__main_mv, cul)).ToString("N1", cul) + "\r\n";
                        aa = aa + "Heliocentric: " + ((var__main_l_p == "" ? 0 : double.Parse(var__main_l_p, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        aa = aa + "Earth distance: " + (var__main_re == "" ? 0 : double.Parse(var__main_re, cul)).ToString("N5", cul) + " AU\r\n";
                        aa = aa + "Sun distance: " + (var__main_r_p == "" ? 0 : double.Parse(var__main_r_p, cul)).ToString("N5", cul) + " AU\r\n";
                        aa = aa + "Light time: " + __main_degreetime((((var__main_re == "" ? 0 : double.Parse(var__main_re, cul))/173.14463348442)*(var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul)) + "\r\n";
                        aa = aa + "Elongation: " + ((var__main_el == "" ? 0 : double.Parse(var__main_el, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                        aa = aa + "Orbit: " + var__main_cometorbit + "\r\n";
                        an = true;
                    } else if ((ao == "3") | (ao == "4")) {
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "RA [1991.25]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Dec [1991.25]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "mv\r\n";
                        aa = aa + "Distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + " ly\r\n";
                        aa = aa + "BV-Color: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Spectral class: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "HIP " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "SAO " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[12].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        an = true;
                    } else if (ao == "5") {
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "RA [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Dec [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "mv\r\n";
                        aa = aa + "Distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + " ly\r\n";
                        aa = aa + "Spectral class: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Period: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + " yrs\r\n";
                        aa = aa + "Position angle: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[16].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + '°'.ToString() + "\r\n";
                        aa = aa + "Angular distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[17].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + '"'.ToString() + "\r\n";
                        aa = aa + "HIP " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[18].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "SAO " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[19].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        an = true;
                    } else if (ao == "6") {
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "RA [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Dec [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "H-Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "mv\r\n";
                        aa = aa + "L-Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "mv\r\n";
                        aa = aa + "Period: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "yrs\r\n";
                        aa = aa + "Distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "ly\r\n";
                        aa = aa + "Spectrum: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "HIP " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        an = true;
                    } else if (ao == "7") {
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "NexStar: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "SAO: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "mv\r\n";
                        aa = aa + "Spectral class: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        an = true;
                    } else if (ao == "8") {
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Alf Star: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[12].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Area: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "sqr deg\r\n";
                        aa = aa + "20H Meridian: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Genitive: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "English: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "French: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "German: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Italian: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Japanese: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        an = true;
                    } else if (ao == "9") {
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "RA [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Dec [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "mv\r\n";
                        aa = aa + "Distance: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + " ly\r\n";
                        aa = aa + "Spectral class: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[13].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Star mass: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "xSun\r\n";
                        aa = aa + "Planet mass: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "xJup\r\n";
                        aa = aa + "Period: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + " days\r\n";
                        aa = aa + "Semi-major axis: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "AU\r\n";
                        aa = aa + "Eccentricity: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[12].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        an = true;
                    } else if ((ao == "10") | (ao == "11") | (ao == "12") | (ao == "13")) {
                        aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[3].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "RA [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[4].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Dec [2000]: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[5].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        if (((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) != "") {
                            aa = aa + "Popular: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[6].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        }
                        aa = aa + "Type: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[7].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        aa = aa + "Magnitude: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[8].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "mpho\r\n";
                        aa = aa + "Size: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[9].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "'\r\n";
                        if (((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) != "0") {
                            aa = aa + "Position Angle: " + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[10].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + '°'.ToString() + "\r\n";
                        }
                        if (((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) != "NGC N/A") {
                            aa = aa + ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[11].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true))) + "\r\n";
                        }
                        an = true;
                    }
                    if (((an) | !(ao == ""))) break;
                    ao = "0";
                }
                __main_juliandate();
                ae = ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[0].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true)));
                af = ((string) (__main_tblobj.GetCell(__main_tblobj.TableStyles[0].GridColumnStyles[1].MappingName, (int) (aj == "" ? 0 : Convert.ToDouble(aj)), true)));
                __main_azimuth(ae, af);
                __main_riseset(ae, af, "0", "50");
                if (LCompareEqual(var__main_lrt, "0")) {
                    aa = aa + "circumpolar\r\n";
                } else {
                    aa = aa + "\r\nRise: " + __main_hours2hhmm(var__main_lrt) + "  Set: " + __main_hours2hhmm(var__main_lst) + "\r\n";
                }
                aa = aa + "Azm: " + ((var__main_az == "" ? 0 : double.Parse(var__main_az, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "  Alt: " + ((var__main_ho == "" ? 0 : double.Parse(var__main_ho, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString("N1", cul) + '°'.ToString() + "\r\n";
                aa = aa + "Maximum elevation: ";
                if ((var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul)) > 0) {
                    ak = (90 - (var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)) + (af == "" ? 0 : double.Parse(af, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                } else {
                    ak = (90 + (var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)) - (af == "" ? 0 : double.Parse(af, cul))*(var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                }
                if ((ak == "" ? 0 : double.Parse(ak, cul)) > 90) {
                    ak = (180 - (ak == "" ? 0 : double.Parse(ak, cul))).ToString(cul);
                }
                aa = aa + (ak == "" ? 0 : double.Parse(ak, cul)).ToString("N1", cul) + '°'.ToString();
                __main_txtobjinfo.Text = aa;
                __main_txtobjinfo.Visible = (Boolean) (Boolean.Parse("true".ToLower(cul)));
                __main_mnumenu.Enabled = (Boolean) (Boolean.Parse("false".ToLower(cul)));
                _result = "";
            } catch (Exception _exception) {
                ShowError(_exception, "__main_buttobjinfo_click");
                _result = "";
            }
            return _result;
        }

    }
}
