/*
 * Starts the Windows Forms application: setLanguage fixes the UI culture and font names in Define
 * first, then running copies of the process are counted to decide whether to start normally, start
 * read-only or stop, and finally the Main form runs, given the first command-line argument when
 * there is one.
 */
using System;
using System.Diagnostics;
using System.Drawing.Text;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BRIRIVIO.Constant;

namespace BRIRIVIO
{
static class Program
{
	/// <summary>
	/// アプリケーションのメイン エントリ ポイントです。
	/// </summary>
	[STAThread]
	static private void Main(string[] args)
	{
		//★ 言語参照 & 使用フォント指定 Start ★
		setLanguage();
		//★ 言語参照 & 使用フォント指定 End ★

		//★ Application Construction Start ★
		//★ Application 複数起動チェック Start ★
		const int WARNING = 2; //★ 文字固定値 ★

		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);

		// The count includes this process itself, so a count of 1 means no other copy is running.
		int processCount = 0;
		foreach (Process p in Process.GetProcessesByName("BRIRIVIO"))
		{
			processCount++;
		}

		if (1 == processCount)
		{
			//Null
		}
		//★ Application Multiples Start ★
		else if (WARNING == processCount)
		{
			// A second copy still starts after the warning, but with Define.ReadOnly set.
			MessageManager mManager = new MessageManager();
			mManager.ShowErrorMessageBox(306, MessageType.Warning, MessageButton.OKOnly); //MSG_0068 Message No.⇒306
			Define.ReadOnly = true;
		}
		//★ Application Multiples End ★
		else
		{
			// Three or more copies show an error and return before any form is created.
			MessageManager mManager = new MessageManager();
			mManager.ShowErrorMessageBox(84, MessageType.Error, MessageButton.OKOnly);
			return;
		}
		//★ Application 複数起動チェック End ★
		if (args.Length != 0)
		{
			Main mainPage = new Main(args[0]);
			Application.Run(mainPage);
		}
		else
		{
			Main mainWindow = new Main();
			Application.Run(mainWindow);
		}
		//★ Application Construction End ★
	}

	private static void setLanguage()
	{
		//★ 言語参照 & 使用フォント指定 Start ★
		bool isFontExist = false;

		// Culture and font names are fixed values; the font scan below only records whether each
		// font is installed with a regular style.
		Thread.CurrentThread.CurrentUICulture =
		new CultureInfo("en"); //★ 名称固定値 ★

		Define.FontType = "Courier New"; //★ 名称固定値 ★
		Define.PFontType = "Tahoma"; //★ 名称固定値 ★

		var installedFontCollection = new InstalledFontCollection();
		var fontFamilies = installedFontCollection.Families;

		bool isPFontExist = false;
		foreach (var family in fontFamilies)
		{
			if (family.IsStyleAvailable(System.Drawing.FontStyle.Regular))
			{
				if (family.Name == Define.PFontType)
				{
					isPFontExist = true;
				}

				if (family.Name == Define.FontType)
				{
					isFontExist = true;
				}
			}
		}
		installedFontCollection.Dispose();

		if (!isPFontExist) Define.PFontType = "Tahoma";
		if (!isFontExist) Define.FontType = "Courier New";
	}
}
}
