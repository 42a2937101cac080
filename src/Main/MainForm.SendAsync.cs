/*
 * Runs string and file writes to the terminal transmitter on a thread-pool task, returning to the
 * caller before they finish.
 */
namespace Main
{
	using System;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	
	public partial class MainForm : System.Windows.Forms.Form
	{       
		internal static async void SendStringAsync(string stringData) => await Task.Run(() => AntiTerm.TermTx.WriteString(stringData));
		
		internal static async void SendFilesAsync(string[] files) => await Task.Run(() => AntiTerm.TermTx.WriteFiles(files));
	}
}
