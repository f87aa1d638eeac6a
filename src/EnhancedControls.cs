/*
 * The runtime's controls: each one keeps the subs joined to its events by AddRunTimeEvent and
 * runs them through CEnhancedObject, passing the event's values as text. Forms draw on a
 * background layer and an optional fore layer whose transColor pixels are transparent.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls {
	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}

	/// <summary>
	/// Names the program's objects and runs the subs joined to their events.
	/// </summary>
	public class CEnhancedObject {
		public static CEnhancedObject Current;
		public Hashtable htShemotAzamim = new Hashtable();
		private Hashtable subs = new Hashtable();
		private b4p b;

		public CEnhancedObject(b4p b) {
			this.b = b;
			Current = this;
		}

		/// <summary>
		/// Runs a sub of the program with the event's values.
		/// </summary>
		public string Run(string subName, params string[] args) {
			if(subName == null) {
				return "";
			}
			return (string)typeof(b4p).GetMethod(subName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(b, args);
		}

		/// <summary>
		/// Event handler of the objects that are not controls: runs the sub joined to the sender,
		/// else the one named after it (__main_gps runs __main_gps_gpsdecoded).
		/// </summary>
		public void MetapelEruim(object sender, EventArgs e) {
			string sub = (string)subs[sender];
			if(sub == null) {
				string prefix = htShemotAzamim[sender] + "_";
				foreach(MethodInfo m in typeof(b4p).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)) {
					if(m.Name.StartsWith(prefix) && m.GetParameters().Length == 0) {
						sub = m.Name;
					}
				}
			}
			Run(sub);
		}

		public void AddRunTimeEvent(object o, string name, string eventName, string subName) {
			subs[o] = subName;
			EventInfo ev = o.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
			ev.AddEventHandler(o, new EventHandler(MetapelEruim));
		}

		public object GetControlStringOrRef(string module, string name) {
			return b.htControls["__" + module + "_" + name.ToLower()];
		}
	}

	/// <summary>
	/// The subs joined to one control's events.
	/// </summary>
	public class CEvents {
		private Hashtable subs = new Hashtable();

		public void AddRunTimeEvent(string eventName, string subName) {
			subs[eventName.ToLower()] = subName;
		}

		public string Fire(string eventName, params string[] args) {
			return CEnhancedObject.Current.Run((string)subs[eventName], args);
		}

		public bool Joined(string eventName) {
			return subs[eventName] != null;
		}
	}

	public class CEnhancedForm : Form, IEnhancedControl {
		public CEvents events = new CEvents();
		public Bitmap bitmap = new Bitmap(240, 300);
		public Graphics graphics;
		public Bitmap foreBitmap;
		public Graphics foreGraphics;
		public bool cancelClose;
		private b4p b;

		public CEnhancedForm(b4p b, string text) {
			this.b = b;
			Text = text;
			Menu = new MainMenu();
			KeyPreview = true;
			graphics = Graphics.FromImage(bitmap);
			graphics.Clear(Color.White);
			KeyDown += delegate(object s, KeyEventArgs e) { events.Fire("keypress", ((int)e.KeyCode).ToString(b4p.cul)); };
			MouseDown += delegate(object s, MouseEventArgs e) { events.Fire("mousedown", e.X.ToString(b4p.cul), e.Y.ToString(b4p.cul)); };
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			events.AddRunTimeEvent(eventName, subName);
		}

		/// <summary>
		/// On a form with a keypress sub the arrow and Enter keys are the device's direction keys:
		/// they reach the sub instead of moving the focus or pressing the focused button.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) {
			if(events.Joined("keypress") && (keyData == Keys.Enter || (keyData >= Keys.Left && keyData <= Keys.Down))) {
				events.Fire("keypress", ((int)keyData).ToString(b4p.cul));
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// The first form shown is the one the message loop runs; later calls show the form.
		/// </summary>
		public void show() {
			if(b.shownForm == null) {
				b.shownForm = this;
				b.mainForm = this;
			}
			else {
				WindowState = FormWindowState.Normal;
				Show();
				Activate();
			}
			events.Fire("show");
		}

		public bool ForeLayer {
			get { return foreBitmap != null; }
			set {
				if(value && foreBitmap == null) {
					foreBitmap = new Bitmap(240, 300);
					foreGraphics = Graphics.FromImage(foreBitmap);
					foreGraphics.Clear(b.transColor);
				}
			}
		}

		/// <summary>
		/// Set once the menu bar is in place, so Mono keeps the whole drawing area below it.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			ClientSize = new Size(240, 300);
			base.OnLoad(e);
		}

		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.DrawImage(bitmap, 0, 0);
			if(foreBitmap != null) {
				ImageAttributes ia = new ImageAttributes();
				ia.SetColorKey(b.transColor, b.transColor);
				e.Graphics.DrawImage(foreBitmap, new Rectangle(0, 0, 240, 300), 0, 0, 240, 300, GraphicsUnit.Pixel, ia);
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// A line, or with box a rectangle between the two corners, filled with fill.
		/// </summary>
		public void line(Graphics g, int x1, int y1, int x2, int y2, Color color, bool box, bool fill) {
			if(!box) {
				g.DrawLine(new Pen(color), x1, y1, x2, y2);
			}
			else if(fill) {
				g.FillRectangle(new SolidBrush(color), Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1) + 1, Math.Abs(y2 - y1) + 1);
			}
			else {
				g.DrawRectangle(new Pen(color), Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
			}
			Invalidate();
		}

		public void circle(Graphics g, int x, int y, int r, Color color, bool fill) {
			if(fill) {
				g.FillEllipse(new SolidBrush(color), x - r, y - r, 2 * r, 2 * r);
			}
			else {
				g.DrawEllipse(new Pen(color), x - r, y - r, 2 * r, 2 * r);
			}
			Invalidate();
		}

		public void drawString(Graphics g, string text, double size, int x1, int y1, int x2, int y2, Color color) {
			g.DrawString(text, new Font(FontFamily.GenericSansSerif, (float)size), new SolidBrush(color), new RectangleF(x1, y1, x2 - x1, y2 - y1));
			Invalidate();
		}

		public void drawImage(Graphics g, Image img, int x, int y) {
			g.DrawImage(img, x, y, img.Width, img.Height);
			Invalidate();
		}

		/// <summary>
		/// Draws the image into the rectangle between the two corners.
		/// </summary>
		public void drawImage(Graphics g, Image img, int x1, int y1, int x2, int y2) {
			g.DrawImage(img, x1, y1, x2 - x1, y2 - y1);
			Invalidate();
		}

		/// <summary>
		/// A close sub may keep the form open with cancelClose. Forms other than the main form are
		/// hidden, to be shown again; closing the main form ends the program.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e) {
			if(b.quitFlag) {
				return;
			}
			cancelClose = false;
			events.Fire("close");
			if(cancelClose || this != b.mainForm) {
				e.Cancel = true;
				if(!cancelClose) {
					Hide();
				}
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
			if(this == b.mainForm) {
				b.CloseProgram();
			}
		}
	}

	public class CEnhancedImageButton : Button, IEnhancedControl {
		public CEvents events = new CEvents();

		public CEnhancedImageButton() {
			Click += delegate { events.Fire("click"); };
			MouseDown += delegate { events.Fire("buttondown"); };
			MouseUp += delegate { events.Fire("buttonup"); };
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			events.AddRunTimeEvent(eventName, subName);
		}

		public Bitmap MyBitmap {
			get { return (Bitmap)Image; }
			set { Image = value; }
		}
	}

	public class CEnhancedImage : PictureBox, IEnhancedControl {
		public CEvents events = new CEvents();

		public CEnhancedImage() {
			Click += delegate { events.Fire("click"); };
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			events.AddRunTimeEvent(eventName, subName);
		}

		public Bitmap MyBitmap {
			get { return (Bitmap)Image; }
			set { Image = value; }
		}
	}

	public class CEnhancedPanel : Panel, IEnhancedControl {
		public CEvents events = new CEvents();

		public CEnhancedPanel() {
			MouseDown += delegate(object s, MouseEventArgs e) { events.Fire("mousedown", e.X.ToString(b4p.cul), e.Y.ToString(b4p.cul)); };
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			events.AddRunTimeEvent(eventName, subName);
		}
	}

	public class CEnhancedCombo : ComboBox, IEnhancedControl {
		public CEvents events = new CEvents();

		public CEnhancedCombo() {
			DropDownStyle = ComboBoxStyle.DropDownList;
			SelectedIndexChanged += delegate { events.Fire("selectionchanged", SelectedIndex.ToString(b4p.cul), SelectedIndex < 0 ? "" : Items[SelectedIndex].ToString()); };
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			events.AddRunTimeEvent(eventName, subName);
		}
	}

	public class CEnhancedMenu : MenuItem, IEnhancedControl {
		public CEvents events = new CEvents();

		public CEnhancedMenu(string text) : base(text) {
			Click += delegate { events.Fire("click"); };
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			events.AddRunTimeEvent(eventName, subName);
		}
	}

	public class CEnhancedTimer : Timer, IEnhancedControl {
		public CEvents events = new CEvents();

		public CEnhancedTimer() {
			Tick += delegate { events.Fire("tick"); };
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			events.AddRunTimeEvent(eventName, subName);
		}
	}

	public class CEnhancedLabel : Label {
	}

	public class CEnhancedTextBox : TextBox {
	}

	public class CEnhancedNumUpDown : NumericUpDown {
	}

	public class CEnhancedListBox : ListBox {
	}

	/// <summary>
	/// A column of CEnhancedTable: a negative width hides it.
	/// </summary>
	public class CEnhancedColumn : DataGridTextBoxColumn {
		public override int Width {
			get { return base.Width; }
			set { base.Width = Math.Max(value, 0); }
		}
	}

	/// <summary>
	/// A grid over dataTable, loaded from and saved to CSV files of the program folder.
	/// </summary>
	public class CEnhancedTable : DataGrid, IEnhancedControl {
		public CEvents events = new CEvents();
		public DataTable dataTable = new DataTable("table");
		private b4p b;

		public CEnhancedTable(b4p b) {
			this.b = b;
			CaptionVisible = false;
			DataSource = dataTable;
			// Mono's grid follows neither a changed cell nor a sorted or filtered view by itself: it
			// redraws, and shows the view's rows anew from a fresh binding, on the same cell.
			dataTable.DefaultView.ListChanged += delegate(object s, System.ComponentModel.ListChangedEventArgs e) {
				if(e.ListChangedType == System.ComponentModel.ListChangedType.Reset && DataSource != null) {
					DataGridCell c = CurrentCell;
					DataSource = null;
					DataSource = dataTable;
					if(IsHandleCreated && dataTable.DefaultView.Count > 0) {
						CurrentCell = new DataGridCell(Math.Min(c.RowNumber, dataTable.DefaultView.Count - 1), c.ColumnNumber);
					}
				}
				Invalidate();
			};
			CurrentCellChanged += delegate {
				if(TableStyles.Count > 0 && CurrentCell.ColumnNumber < TableStyles[0].GridColumnStyles.Count) {
					events.Fire("selectionchanged", TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber].MappingName, CurrentCell.RowNumber.ToString(b4p.cul));
				}
			};
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			events.AddRunTimeEvent(eventName, subName);
		}

		/// <summary>
		/// The grid's own setting, which only a grid without a table style follows: the one that
		/// LoadCSV makes shows its column headers.
		/// </summary>
		public new bool ColumnHeadersVisible { get; set; }

		/// <summary>
		/// Without a header row the columns are Column1 to ColumnN. create makes the columns anew.
		/// </summary>
		public void LoadCSV(string file, char sep, bool headers, bool create) {
			string[] lines = File.ReadAllLines(b.FullPath(file), Encoding.UTF8);
			int first = headers ? 1 : 0;
			if(create) {
				DataSource = null;
				TableStyles.Clear();
				dataTable.DefaultView.Sort = "";
				dataTable.Rows.Clear();
				dataTable.Columns.Clear();
				string[] names = lines[0].Split(sep);
				DataGridTableStyle ts = new DataGridTableStyle();
				ts.MappingName = dataTable.TableName;
				for(int i = 0; i < names.Length; i++) {
					DataColumn c = dataTable.Columns.Add(headers ? names[i] : "Column" + (i + 1).ToString(b4p.cul));
					DataGridTextBoxColumn cs = new CEnhancedColumn();
					cs.MappingName = c.ColumnName;
					cs.HeaderText = c.ColumnName;
					ts.GridColumnStyles.Add(cs);
				}
				TableStyles.Add(ts);
			}
			for(int i = first; i < lines.Length; i++) {
				if(lines[i] != "") {
					AddRow(lines[i].Split(sep));
				}
			}
			if(create) {
				DataSource = dataTable;
			}
		}

		public void SaveCSV(string file, char sep, bool headers) {
			StringBuilder sb = new StringBuilder();
			if(headers) {
				string[] names = new string[dataTable.Columns.Count];
				for(int i = 0; i < names.Length; i++) {
					names[i] = dataTable.Columns[i].ColumnName;
				}
				sb.AppendLine(string.Join(sep.ToString(), names));
			}
			foreach(DataRow r in dataTable.Rows) {
				sb.AppendLine(string.Join(sep.ToString(), Array.ConvertAll(r.ItemArray, Convert.ToString)));
			}
			File.WriteAllText(b.FullPath(file), sb.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// The cell of a row of the shown view: text when asString, else a number.
		/// </summary>
		public object GetCell(string column, int row, bool asString) {
			string s = dataTable.DefaultView[row][column].ToString();
			if(asString) {
				return s;
			}
			return s == "" ? 0d : double.Parse(s, b4p.cul);
		}

		public void SetCell(string column, int row, string value) {
			dataTable.DefaultView[row][column] = value;
		}

		public void AddRow(params string[] values) {
			DataRow r = dataTable.NewRow();
			for(int i = 0; i < values.Length && i < dataTable.Columns.Count; i++) {
				r[i] = values[i];
			}
			dataTable.Rows.Add(r);
		}
	}
}
