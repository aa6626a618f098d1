// Stand-in for the host's GUILibraryInterfaces library: property bindings and the standard dialog box.
namespace GUILibraryInterfaces.Common.PropertyModel
{
	public enum OperationValue
	{
		CurrentValue
	}

	public class PSPropertyBinding
	{
		public string AttributeName { get; set; }
		public string AttributeType { get; set; }
		public OperationValue Operation { get; set; }
	}
}

namespace GUILibraryInterfaces.DialogBox
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using GUILibraryInterfaces.Common.PropertyModel;

	[Flags]
	public enum DialogBoxStyle
	{
		OkButton = 1,
		CancelButton = 2
	}

	public class PSDialogBoxStandard : Form
	{
		DialogBoxStyle dialogBoxStyle;

		public object Result { get; protected set; }
		public PSPropertyBinding PSBackColor { get; } = new PSPropertyBinding();
		public PSPropertyBinding PSVisible { get; } = new PSPropertyBinding();
		public PSPropertyBinding PSWidgetIdentifer { get; } = new PSPropertyBinding();

		public DialogBoxStyle DialogBoxStyle
		{
			get { return dialogBoxStyle; }
			set
			{
				dialogBoxStyle = value;
				int top = 0;
				foreach (Control control in Controls)
				{
					top = Math.Max(top, control.Bottom);
				}
				Point location = new Point(12, top + 12);
				if ((value & DialogBoxStyle.OkButton) != 0)
				{
					Button ok = AddButton("OK", ref location);
					ok.Click += (sender, e) => { if (ValidateDialog()) DialogResult = DialogResult.OK; };
					AcceptButton = ok;
				}
				if ((value & DialogBoxStyle.CancelButton) != 0)
				{
					CancelButton = AddButton("Cancel", ref location);
					((Button)CancelButton).DialogResult = DialogResult.Cancel;
				}
			}
		}

		Button AddButton(string text, ref Point location)
		{
			Button button = new Button { Text = text, Location = location };
			Controls.Add(button);
			location.X = button.Right + 6;
			return button;
		}

		public virtual void SetUserData(params object[] userData)
		{
			Result = userData;
		}

		protected virtual bool ValidateDialog()
		{
			return true;
		}
	}
}
