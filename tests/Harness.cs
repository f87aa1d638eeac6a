// Starts the program as Main does, on a thread of its own, and drives it as a user does: clicks,
// choices, keys, and answers to the boxes it shows.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Pnsc : IDisposable {
	public static readonly string Dir = Path.GetDirectoryName(typeof(b4p).Assembly.Location);
	public b4p b;
	private Thread thread;
	private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

	/// <summary>
	/// A fresh start: no saved sites or settings, unless prepare writes them.
	/// </summary>
	public Pnsc(Action prepare = null) {
		File.Delete(Path.Combine(Dir, "sites.csv"));
		File.Delete(Path.Combine(Dir, "pnsc.ini"));
		if(prepare != null) {
			prepare();
		}
		CEnhancedObject.Current = null;
		thread = new Thread(() => new b4p(new string[0]));
		thread.SetApartmentState(ApartmentState.STA);
		thread.IsBackground = true;
		thread.Start();
		Until(() => CEnhancedObject.Current != null && (b = (b4p)typeof(CEnhancedObject).GetField("b", All).GetValue(CEnhancedObject.Current)) != null
			&& b.shownForm != null && b.shownForm.IsHandleCreated);
	}

	public void Dispose() {
		try {
			b.mainForm.BeginInvoke((Action)(() => {
				b.quitFlag = true;
				foreach(Form f in new ArrayList(Application.OpenForms)) {
					if(f.Modal) {
						f.Close();
					}
				}
				b.mainForm.Close();
			}));
		}
		catch(Exception) {
		}
		thread.Join(10000);
	}

	public static void Until(Func<bool> done, int ms = 30000) {
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while(!done()) {
			Assert.True(DateTime.Now < end, "timed out");
			Thread.Sleep(50);
		}
	}

	public T F<T>(string name) {
		return (T)typeof(b4p).GetField(name, All).GetValue(b);
	}

	public void Set(string name, object value) {
		Ui(() => typeof(b4p).GetField(name, All).SetValue(b, value));
	}

	public object Call(string sub, params object[] args) {
		object r = null;
		Ui(() => r = typeof(b4p).GetMethod(sub, All).Invoke(b, args));
		return r;
	}

	public T C<T>(string name) {
		return (T)b.htControls[name];
	}

	/// <summary>
	/// Runs a on the program's thread and answers each box it shows with the next button
	/// ("" for the input box's text then OK). Returns the boxes' texts, one a line.
	/// </summary>
	public string Do(Action a, params string[] answers) {
		string said = "";
		Form ui = b.mainForm;
		IAsyncResult r = ui.BeginInvoke(a);
		int n = 0;
		DateTime end = DateTime.Now.AddSeconds(60);
		while(!r.IsCompleted) {
			Form box = null;
			try {
				ui.BeginInvoke((Action)(() => {
					foreach(Form f in Application.OpenForms) {
						if(!(f is CEnhancedForm) && f.Visible && f.Modal) {
							box = f;
						}
					}
				})).AsyncWaitHandle.WaitOne(2000);
			}
			catch(InvalidOperationException) {
				break; // the program has ended
			}
			if(box != null) {
				FieldInfo text = box.GetType().GetField("msgbox_text", All);
				string line = text != null ? (string)text.GetValue(box) : box.Text;
				Assert.True(n < answers.Length, "unexpected box: " + line);
				said += line + "\n";
				string answer = answers[n++];
				ui.Invoke((Action)(() => Answer(box, answer)));
				Until(() => !box.Visible);
			}
			Assert.True(DateTime.Now < end, "timed out");
			Thread.Sleep(50);
		}
		r.AsyncWaitHandle.WaitOne(10000);
		ui.EndInvoke(r);
		Assert.True(n == answers.Length, "boxes shown: " + said);
		return said;
	}

	private static void Answer(Form box, string answer) {
		ArrayList buttons = new ArrayList();
		foreach(Control c in box.Controls) {
			if(c is TextBox && box.GetType().GetField("msgbox_text", All) == null) {
				c.Text = answer;
				answer = "OK";
			}
			buttons.Add(c);
		}
		foreach(Control c in buttons) {
			if(c is Button && c.Text.Replace("&", "") == answer) {
				((Button)c).PerformClick();
				return;
			}
		}
		Assert.True(false, "no button " + answer);
	}

	public void Ui(Action a) {
		Do(a);
	}

	public void Click(string name) {
		Ui(() => {
			object c = b.htControls[name];
			if(c is MenuItem) {
				((MenuItem)c).PerformClick();
			}
			else {
				Raise(c, "OnClick", EventArgs.Empty);
			}
		});
	}

	/// <summary>
	/// Raises an event of a control as the control itself does.
	/// </summary>
	public static void Raise(object c, string on, EventArgs e) {
		c.GetType().GetMethod(on, All, null, new Type[] { e.GetType() }, null).Invoke(c, new object[] { e });
	}

	/// <summary>
	/// Runs a stand-in of stubs/ behind a pseudo-terminal (socat) and points the setting COMn at it.
	/// </summary>
	public static System.Diagnostics.Process Device(int n, string script, string args) {
		string link = Path.Combine(Path.GetTempPath(), "pnsc-com" + n + "-" + Guid.NewGuid().ToString("N"));
		string stubs = Path.GetFullPath(Path.Combine(Dir, "..", "..", "..", "..", "stubs"));
		System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("socat",
			"pty,raw,echo=0,link=" + link + " \"EXEC:python3 " + Path.Combine(stubs, script) + " " + args + ",pty,raw,echo=0\"") { UseShellExecute = false });
		Until(() => File.Exists(link));
		Thread.Sleep(500);
		Environment.SetEnvironmentVariable("COM" + n, link);
		return p;
	}

	/// <summary>
	/// Whether the hand-controller display at the top of the main window shows text.
	/// </summary>
	public bool Shows(string text) {
		bool same = true;
		Ui(() => {
			CEnhancedForm f = C<CEnhancedForm>("__main_frmnexstar");
			System.Drawing.Bitmap exp = new System.Drawing.Bitmap(240, 300);
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(exp);
			g.Clear(System.Drawing.Color.White);
			f.drawImage(g, F<Other>("Other").GetBitmapFromString("images\\hctop.gif"), 0, -15, 240, 115);
			f.drawString(g, text, 10, 48, 32, 400, 400, System.Drawing.Color.Black);
			for(int y = 0; y < 110; y += 1) {
				for(int x = 0; x < 240; x += 1) {
					same = same && exp.GetPixel(x, y) == f.bitmap.GetPixel(x, y);
				}
			}
		});
		return same;
	}
}
