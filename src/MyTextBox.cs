using System.Windows.Forms;

namespace BRIRIVIO
{
/// <summary>
/// Text box that ignores Ctrl+V and the context menu, so text cannot be pasted by keyboard or menu.
/// </summary>
internal class MyTextBox : TextBox
{
	public MyTextBox()
	{
	}

	protected override bool ProcessCmdKey(ref Message m, Keys keyData) //renew v1.00.25 貼り付け禁止の為
	{
		// Any Ctrl+V combination, with or without Shift or Alt, and Shift+Insert are swallowed by
		// returning true.
		if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.V
			|| keyData == (Keys.Shift | Keys.Insert))
		{
			return true;
		}
		else
		{
			return base.ProcessCmdKey(ref m, keyData);
		}
	}

	//★ Windowx Message Start ★

	protected override void WndProc(ref Message m)
	{
		// Message 0x7B is not passed on, so no context menu opens.
		if (0x7B == m.Msg)
		{
			//WM_CONTEXTMENU
			//Null
		}
		else
		{
			base.WndProc(ref m);
		}
	}

	//★ Windowx Message End ★
}
}
