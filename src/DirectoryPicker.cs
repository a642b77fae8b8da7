/*
 * Wraps the design-time folder browser so other code can ask the user for a directory: the
 * constructor fixes a desktop start and a typed-path text box, Description sets the prompt, and
 * ShowDialog returns the chosen path.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
namespace IRC_PLUS
{
	public class DirectoryPicker : FolderNameEditor
	{
		private FolderNameEditor.FolderBrowser fBrowser;
		public DirectoryPicker()
		{
			this.fBrowser = new FolderNameEditor.FolderBrowser();
			this.fBrowser.StartLocation = FolderBrowserFolder.Desktop;
			this.fBrowser.Style = FolderBrowserStyles.ShowTextBox;
		}

		~DirectoryPicker()
		{
			this.fBrowser.Dispose();
		}

		public string ShowDialog()
		{
			// キャンセルでは空の文字列を返す
			if(this.fBrowser.ShowDialog() != DialogResult.OK)
				return("");
			return(this.fBrowser.DirectoryPath);
		} 

		public string Description
		{
			get
			{
				return(this.fBrowser.Description);
			}
			set
			{
				this.fBrowser.Description = value;
			}
		}
	}
}
