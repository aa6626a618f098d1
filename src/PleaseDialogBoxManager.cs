namespace ATV31FunctionsTools
{
	#region Using Directives

	using System.Drawing;
	using System.Windows.Forms;

	using DD.SysDev.Device;

	#endregion

	/// <summary>
	/// Shows the box that asks the user to wait while the drive's mode changes.
	/// </summary>
	public class PleaseDialogBoxManager
	{
		#region Data Members
		/// <summary>
		/// The wait box, while it is open.
		/// </summary>
		private Form waitDialogBox;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="systemDevice">the device whose mode changes</param>
		public PleaseDialogBoxManager(SystemDeviceBrick systemDevice)
		{
		}
		#endregion

		#region Wait dialog box management
		/// <summary>
		/// Shows the wait box and paints it at once, since the UI thread stays busy until it closes.
		/// </summary>
		public void LaunchWaitDialogBox()
		{
			waitDialogBox = new Form
			{
				Text = "Change mode",
				ClientSize = new Size(280, 60),
				FormBorderStyle = FormBorderStyle.FixedDialog,
				ControlBox = false,
				ShowInTaskbar = false,
				StartPosition = FormStartPosition.CenterScreen
			};
			waitDialogBox.Controls.Add(new Label
			{
				Text = "Please wait while the drive's mode changes...",
				Dock = DockStyle.Fill,
				TextAlign = ContentAlignment.MiddleCenter
			});
			waitDialogBox.Show();
			Application.DoEvents();
		}

		/// <summary>
		/// Closes the wait box.
		/// </summary>
		public void CloseWaitDialogBox()
		{
			waitDialogBox.Close();
			waitDialogBox.Dispose();
			waitDialogBox = null;
		}
		#endregion
	}
}
