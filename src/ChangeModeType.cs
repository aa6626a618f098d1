namespace ATV31ChangeModeType
{
	using System;
	using ArchitectureLayer.Architecture;
	using ArchitectureLayer.Services;
	using DD.FM.Architecture;
	using DD.SysDev.Device;
	using DD.SysDev.Architecture;
	using ParametersManager.Valorizations.Attributes;
	
	/// <summary>
	/// Function service that lets the user switch the drive
	/// between standard and expert mode.
	/// </summary>
	public class ChangeModeType : FunctionService
	{
		/// <summary>
		/// The function model's id.
		/// </summary>
		const string _FunctionModelId = "ChangeModeTypeService";
		/// <summary>
		/// The service's id.
		/// </summary>
		const string _ServiceId = "ChangeModeTypeService";
		
		
        //The following readonly field gets the instance of DeviceBrick class casted from the service owner
        readonly SystemDeviceBrick systemDevice;
        FunctionsManagerBrick functionManager;
        string _DriveName = "DriveAtv312";
		
		/// <summary>
		/// Constructor - The service owner is specified
		/// and its service id and its model id too.
		/// </summary>
		/// <param name="serviceOwner">
		/// The owner of this service.
		/// </param>
        public ChangeModeType(IArchitectureElement serviceOwner) : base(_FunctionModelId, _ServiceId, serviceOwner) 
        {
            systemDevice = (SystemDeviceBrick)serviceOwner;
        }

        /// <summary>
        /// Keeps the default name "DriveAtv312" unless a sub-device name ends in "31", so no
        /// sub-devices means the default stays. The first match wins. The name prefixes every
        /// lookup key, e.g. "DriveAtv31_IsStandardMode".
        /// </summary>
        void SetCurrentDriveInformation()
        {
            if (systemDevice.SubDevices.Count > 0)
            {
                foreach (string name in systemDevice.SubDevices.Keys)
                {
                    if (name.EndsWith("31"))
                    {
                        _DriveName = "DriveAtv31";
                        break;
                    }
                }
            }
        }

		public override bool BeforeRun(params object[] arguments) 
		{
            // Fetched here and cleared in AfterRun, so ExecuteFunction relies on BeforeRun having
            // run first.
            functionManager = systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("ATV31#FunctionModule#FunctionModule.DD.UserFunctions");

			return base.BeforeRun(arguments);
		}

		/// <summary>
		/// Represents the function to excute.
		/// </summary>
		/// <returns>
		/// returns a value indicating if the execution
		/// has been successful
		/// </returns>
        protected override bool ExecuteFunction()
		{
            SetCurrentDriveInformation();
            //Get configuration value
            IAttribute IsStandardMode = systemDevice.ParametersManager.GetModel("Topology").GetConfiguration("System_Current").GetSubConfiguration(_DriveName + "_Current").GetParameter(_DriveName + "_Identification").GetAttribute(_DriveName + "_IsStandardMode");
            if (IsStandardMode != null )
            {
                bool isStandard = false;
                // Only "YES", in any case, means standard mode; any other text is treated as
                // expert.
                if (IsStandardMode.AsString().Equals("YES", StringComparison.OrdinalIgnoreCase)) isStandard = true;

                //Launch Change mode dialogbox
                object[] objret = functionManager.DisplayComplexDialogBox("ChangeModeType", new object[] { isStandard });

                //Apply Configuration if the chosen value on temp is different from the configuration value
                if (objret != null && objret[0] is bool)
                {
                    // The current configuration is read but the temp configuration is written.
                    // Choosing the mode already in use changes nothing.
                    IAttribute paramAttr = systemDevice.ParametersManager.GetModel("Topology").GetConfiguration("System_Temp").GetSubConfiguration(_DriveName + "_Temp").GetParameter(_DriveName + "_Identification").GetAttribute(_DriveName + "_IsStandardMode");
                    if (isStandard != (bool)objret[0])
                    {
                        if ((bool)objret[0]) paramAttr.ChangeFrom(this, "YES");
                        else paramAttr.ChangeFrom(this, "NO");

                        // The wait dialog stays open through the topology reapply and the tab
                        // hiding, and closes only after both.
                        ATV31FunctionsTools.PleaseDialogBoxManager WaitDialogBox = new ATV31FunctionsTools.PleaseDialogBoxManager(systemDevice);
                        WaitDialogBox.LaunchWaitDialogBox();
                        systemDevice.ModeChangingBetweenStandardAndExpert = true;
                        systemDevice.ApplyTopology(false);
                        do { } while (! systemDevice.IsTopologyInitialized);

                        // A true result means standard mode, and only then are the scope tab and
                        // oscilloscope hidden. Switching to expert does not show them again.
                        if ((bool)objret[0])
                        {
                            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ShowTab", new object[] { "System", "ScopeTabPage", false });
                            systemDevice.functionManager.ChangeFunctionState("SystemFunctions", "Oscilloscope", "Status.hidden", "true");
                        }
                        WaitDialogBox.CloseWaitDialogBox();
                    }
                }
            }

            // Returns true even when the attribute is missing or the dialog returns no bool.
            return true;
		}

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            this.functionManager = null;

            return base.AfterRun(interupted, arguments);
        }
	}
}
