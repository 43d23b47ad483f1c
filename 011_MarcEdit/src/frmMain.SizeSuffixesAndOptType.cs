/*
 * Adds to frmMain a byte-size unit table, ordered from bytes up to YB, and a private enum naming
 * kinds of options.
 */
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Shell;
using ICSharpCode.SharpZipLib.Zip;

namespace MarcEdit
{
	public partial class frmMain : Form
	{
		private static readonly string[] SizeSuffixes = {"bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB"};


		private enum opt_type
		{
			breaker,
			maker,
			mxml,
			xmarc,
			tools,
			mergeconvert
		}
	}
}
