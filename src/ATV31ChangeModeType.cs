/*
 * Shows a dialog with OK and Cancel buttons and two radio buttons for choosing standard or expert
 * mode. SetUserData takes a boolean in userData[0], where true selects standard, and checks the
 * matching button. When the dialog validates, ValidateDialog writes the choice back into the first
 * slot of the Result array as a boolean.
 */
namespace ATV31ChangeModeType
{
	#region Using Directives

	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using GUILibraryInterfaces.Common.PropertyModel;
	using GUILibraryInterfaces.DialogBox;

	#endregion

	/// <summary>
	/// Dialog box to choose between standard and expert mode.
	/// </summary>
    public class ATV31ChangeModeType : PSDialogBoxStandard
    {
        #region Data Members
        private IContainer components;
        private RadioButton radioBtnStandard;
        private RadioButton radioBtnExpert;
        #endregion

        #region Constructors
        public ATV31ChangeModeType()
        {
            // Objet requis pour la prise en charge du Concepteur
            InitializeComponent();
        }
        #endregion

        #region dialogBox management
        /// <summary>
        /// Set the user data.
        /// </summary>
        /// <param name="userData">user data</param>
        public override void SetUserData(params object[] userData)
        {
            // userData[0] must be a boolean, or the cast throws. Both buttons share one parent, so
            // checking one clears the other.
            if((bool) userData[0] == true)
            radioBtnStandard.Checked = true;
            else
                radioBtnExpert.Checked = true;
            base.SetUserData(userData);
        }

        /// <summary>
        /// Validate the dialog.
        /// </summary>
        /// <returns>true : either choice is valid</returns>
        protected override bool ValidateDialog()
        {
            (Result as object[])[0] = radioBtnStandard.Checked && ! radioBtnExpert.Checked;
            // Either selection is accepted, so validation never rejects the dialog.
            return true;
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATV31ChangeModeType));
            this.radioBtnStandard = new System.Windows.Forms.RadioButton();
            this.radioBtnExpert = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioBtnStandard
            // 
            resources.ApplyResources(this.radioBtnStandard, "radioBtnStandard");
            this.radioBtnStandard.Name = "radioBtnStandard";
            this.radioBtnStandard.TabStop = true;
            this.radioBtnStandard.UseVisualStyleBackColor = true;
            // 
            // radioBtnExpert
            // 
            resources.ApplyResources(this.radioBtnExpert, "radioBtnExpert");
            this.radioBtnExpert.Name = "radioBtnExpert";
            this.radioBtnExpert.TabStop = true;
            this.radioBtnExpert.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioBtnExpert);
            this.Controls.Add(this.radioBtnStandard);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.OkButton | GUILibraryInterfaces.DialogBox.DialogBoxStyle.CancelButton;
            this.Name = "ChangeModeType";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.CurrentValue;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.CurrentValue;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.CurrentValue;
            this.Controls.SetChildIndex(this.radioBtnStandard, 0);
            this.Controls.SetChildIndex(this.radioBtnExpert, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
