/*
 * The program's small runtime: helpers (Other), the stream kinds kept in htStreams, the power
 * helper DDouble and the number comparer. Only the members the program calls are here.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;

namespace Dbasic {
	/// <summary>
	/// String, picture and process helpers of the runtime.
	/// </summary>
	public class Other {
		private b4p b;

		public Other(b4p b) {
			this.b = b;
		}

		public string SubString(string s, int start, int len) {
			return s.Substring(start, len);
		}

		/// <summary>
		/// A picture already loaded is copied; text is a file name relative to the program folder.
		/// </summary>
		public Bitmap GetBitmapFromString(object o) {
			if(o is Image) {
				return new Bitmap((Image)o);
			}
			using(Image i = Image.FromFile(b.FullPath((string)o))) {
				return new Bitmap(i);
			}
		}

		public string GetStringFromObject(object o) {
			return o == null ? "" : o.ToString();
		}

		/// <summary>
		/// 0 compares text case sensitive, 1 case insensitive, 2 as numbers.
		/// </summary>
		public IComparer GetComparar(int n) {
			return n == 0 ? b.caseCompare : n == 1 ? (IComparer)b.caseNotCompare : b.numbersCompare;
		}

		public void Shell(string file, string args) {
			System.Diagnostics.Process.Start(file.Replace('\\', Path.DirectorySeparatorChar), args);
		}
	}

	public partial class b4p {
		/// <summary>
		/// A file name of the program, relative to its folder, with the code's '\' separators.
		/// </summary>
		public string FullPath(string file) {
			return Path.Combine(b4pdir, file.Replace('\\', Path.DirectorySeparatorChar));
		}
	}

	public interface IStream {
		void Close();
	}

	public class CStreamWriter : StreamWriter, IStream {
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) {
		}
	}

	public class CStreamReader : StreamReader, IStream {
		public CStreamReader(string path, Encoding encoding) : base(path, encoding) {
		}
	}

	public class CStreamRandom : FileStream, IStream {
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access) {
		}
	}

	/// <summary>
	/// x * new DDouble(y) is x to the power y.
	/// </summary>
	public class DDouble {
		private double value;

		public DDouble(double value) {
			this.value = value;
		}

		public static double operator *(double x, DDouble y) {
			return Math.Pow(x, y.value);
		}
	}

	public class CCompareNumbers : IComparer {
		public int Compare(object x, object y) {
			return double.Parse(x.ToString(), b4p.cul).CompareTo(double.Parse(y.ToString(), b4p.cul));
		}
	}
}
