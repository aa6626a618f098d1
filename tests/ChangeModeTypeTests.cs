/*
 * Runs the ChangeModeType dialog and service the way the host would, with Answer acting as the
 * user. Answer hooks Application.Idle, which fires inside the modal loop of ShowDialog, so a run
 * that opens the dialog gets it answered and can return. Each test builds a fresh device through
 * Program.CreateDevice, runs the service or the dialog, and checks the temp IsStandardMode, the
 * device flags, the ShowTab arguments and the function state. Parallel runs are off because the
 * tests share the static Program.ShownTab, Application.Idle and Application.OpenForms.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	#region Using Directives

	using System;
	using System.Windows.Forms;

	using ATV31ChangeModeType;
	using DD.FM.Architecture;
	using DD.SysDev.Device;
	using Example;
	using Xunit;

	#endregion

	/// <summary>
	/// Runs the dialog and the service as the host does, answering the dialog as a user would.
	/// </summary>
	public class ChangeModeTypeTests
	{
		#region Helpers
		/// <summary>The dialog's radio buttons.</summary>
		const string Standard = "radioBtnStandard", Expert = "radioBtnExpert";

		/// <summary>
		/// Runs what may open the dialog, and answers it: checks the choice, then presses OK or Cancel,
		/// and closes it if it stays open.
		/// Gives back the radio button checked when it opened, or null when none opened.
		/// </summary>
		static string Answer(Action run, string choice, bool ok)
		{
			// Stays null unless the dialog opened, so a null return means no dialog appeared.
			string checkedAtOpen = null;
			EventHandler answer = (sender, e) =>
			{
				Form dialog = Application.OpenForms["ChangeModeType"];
				// Idle also fires when no dialog is open or before it is shown, and those calls do
				// nothing.
				if (dialog == null || !dialog.Visible) return;
				// A dialog still open after the first answer is closed here, so run returns
				// instead of waiting forever.
				if (checkedAtOpen != null) { dialog.Close(); return; }
				// Controls are looked up by name, so the radio buttons must sit directly on the
				// form.
				checkedAtOpen = ((RadioButton)dialog.Controls[Standard]).Checked ? Standard : Expert;
				((RadioButton)dialog.Controls[choice]).Checked = true;
				(ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
			};
			Application.Idle += answer;
			try
			{
				run();
			}
			finally
			{
				// Removed in finally, so a run that throws does not leave the handler answering
				// later tests.
				Application.Idle -= answer;
			}
			return checkedAtOpen;
		}

		/// <summary>Runs the service on a device, as the host does.</summary>
		static string RunService(SystemDeviceBrick device, string choice, bool ok = true)
		{
			return Answer(() => new ChangeModeType(device).Run(), choice, ok);
		}
		#endregion

		#region The jobs
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void DialogOpensWithTheGivenModeAndGivesBackTheChoice(bool standard)
		{
			object[] chosen = null;
			FunctionsManagerBrick functionManager = Program.CreateDevice("YES").functionManager;
			// For example, with standard true the box must open on radioBtnStandard, the user
			// picks Expert, and the result is { false }.
			Assert.Equal(standard ? Standard : Expert, Answer(() => chosen = functionManager.DisplayComplexDialogBox("ChangeModeType", new object[] { standard }), standard ? Expert : Standard, true));
			Assert.Equal(new object[] { !standard }, chosen);
		}

		[Fact]
		public void ChoosingExpertFromStandardWritesTheTempModeAndReappliesTheTopology()
		{
			SystemDeviceBrick device = Program.CreateDevice("YES");
			// With no sub-devices the drive is DriveAtv312, so that is where NO must land.
			// ShownTab stays null because CreateDevice reset it and nothing called ShowTab.
			RunService(device, Expert);
			Assert.Equal("NO", Program.TempMode(device, "DriveAtv312"));
			Assert.True(device.ModeChangingBetweenStandardAndExpert);
			Assert.True(device.IsTopologyInitialized);
			Assert.Null(Program.ShownTab);
		}
		#endregion

		#region The rules
		[Fact]
		public void ChoosingStandardFromExpertHidesTheScopeBehindTheWaitBox()
		{
			SystemDeviceBrick device = Program.CreateDevice("NO");
			string waitBox = null;
			device.Kernel.ServicesManager.RegisterInternalService("DeviceView.TabsPanel.ShowTab", arguments =>
			{
				Program.ShownTab = arguments;
				// Reads the first control of the first open form when ShowTab runs, which must be
				// the wait box's label, so the tab is hidden while that box is up.
				waitBox = Application.OpenForms[0].Controls[0].Text;
			});
			RunService(device, Standard);
			Assert.Equal("YES", Program.TempMode(device, "DriveAtv312"));
			Assert.Equal(new object[] { "System", "ScopeTabPage", false }, Program.ShownTab);
			Assert.Equal("true", device.functionManager.GetFunctionState("SystemFunctions", "Oscilloscope", "Status.hidden"));
			Assert.Contains("wait", waitBox);
			// Both the wait box and the dialog must be closed by the time the service returns.
			Assert.Empty(Application.OpenForms);
		}

		[Theory]
		[InlineData(Standard, true)]
		[InlineData(Expert, false)]
		public void TheModeInUseOrCancelChangesNothing(string choice, bool ok)
		{
			SystemDeviceBrick device = Program.CreateDevice("YES");
			// Picking the mode already in use with OK, or Expert with Cancel, leaves the temp mode
			// and the topology alone. In both cases the box opens on Standard.
			Assert.Equal(Standard, RunService(device, choice, ok));
			Assert.Equal("YES", Program.TempMode(device, "DriveAtv312"));
			Assert.False(device.IsTopologyInitialized);
		}

		[Fact]
		public void AMissingAttributeShowsNoDialog()
		{
			// With no IsStandardMode attribute no dialog opens, so Answer gives back null.
			Assert.Null(RunService(Program.CreateDevice(null), Expert));
		}

		[Theory]
		[InlineData("DriveAtv31", new[] { "ATV61", "ATV31" })]
		[InlineData("DriveAtv312", new[] { "ATV312" })]
		[InlineData("DriveAtv312", new string[0])]
		public void TheDriveIsAtv31OnlyWhenASubDeviceNameEndsIn31(string drive, string[] subDevices)
		{
			SystemDeviceBrick device = Program.CreateDevice("YES", subDevices);
			RunService(device, Expert);
			// ATV312 ends in 312, not 31, so only the ATV31 case picks DriveAtv31. With no
			// sub-devices the drive is DriveAtv312.
			Assert.Equal("NO", Program.TempMode(device, drive));
		}

		[Fact]
		public void YesInAnyCaseIsStandard()
		{
			// A lowercase yes must still open the box on Standard.
			Assert.Equal(Standard, RunService(Program.CreateDevice("yes"), Standard));
		}
		#endregion
	}
}
