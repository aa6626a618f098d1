namespace Example
{
	#region Using Directives

	using System;
	using System.Linq;

	using ATV31ChangeModeType;
	using DD.FM.Architecture;
	using DD.SysDev.Architecture;
	using DD.SysDev.Device;
	using ParametersManager.Valorizations.Attributes;

	#endregion

	/// <summary>
	/// Does the host's part: builds an ATV31 device, runs the service on it and prints what changed.
	/// </summary>
	public static class Program
	{
		#region Data Members
		/// <summary>
		/// What the ShowTab service was told last, or null.
		/// </summary>
		public static object[] ShownTab;
		#endregion

		#region Host
		/// <summary>
		/// Builds a device with the given sub-devices, whose configurations hold the given mode
		/// (null for none) for both drives, with the functions manager and services it uses.
		/// </summary>
		public static SystemDeviceBrick CreateDevice(string mode, params string[] subDeviceNames)
		{
			SystemDeviceBrick device = new SystemDeviceBrick();
			foreach (string name in subDeviceNames)
			{
				device.SubDevices[name] = new SystemDeviceBrick();
			}
			Model topology = device.ParametersManager.Add("Topology", new Model());
			foreach (string state in new[] { "Current", "Temp" })
			{
				Configuration configuration = topology.Add("System_" + state, new Configuration());
				foreach (string drive in new[] { "DriveAtv31", "DriveAtv312" })
				{
					Parameter identification = configuration.Add(drive + "_" + state, new SubConfiguration()).Add(drive + "_Identification", new Parameter());
					if (mode != null) identification.Add(drive + "_IsStandardMode", new StringAttribute(mode));
				}
			}
			FunctionsManagerBrick functionManager = new FunctionsManagerBrick();
			functionManager.RegisterDialogBox("ChangeModeType", () => new ATV31ChangeModeType());
			device.Kernel.ElementsProvider.RegisterElement("ATV31#FunctionModule#FunctionModule.DD.UserFunctions", functionManager);
			device.functionManager = functionManager;
			ShownTab = null;
			device.Kernel.ServicesManager.RegisterInternalService("DeviceView.TabsPanel.ShowTab", arguments => ShownTab = arguments);
			return device;
		}

		/// <summary>
		/// Reads a drive's IsStandardMode in the temp configuration, or null when there is none.
		/// </summary>
		public static string TempMode(SystemDeviceBrick device, string drive)
		{
			return device.ParametersManager.GetModel("Topology").GetConfiguration("System_Temp").GetSubConfiguration(drive + "_Temp").GetParameter(drive + "_Identification").GetAttribute(drive + "_IsStandardMode")?.AsString();
		}
		#endregion

		#region Main
		/// <summary>
		/// Runs the change-mode service: Example.exe [MODE [SUBDEVICE...]].
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			SystemDeviceBrick device = CreateDevice(args.FirstOrDefault(), args.Skip(1).ToArray());
			new ChangeModeType(device).Run();
			foreach (string drive in new[] { "DriveAtv31", "DriveAtv312" })
			{
				Console.WriteLine(drive + " temp IsStandardMode: " + TempMode(device, drive));
			}
			Console.WriteLine("ModeChangingBetweenStandardAndExpert: " + device.ModeChangingBetweenStandardAndExpert);
			if (ShownTab != null) Console.WriteLine("ShowTab: " + string.Join(" ", ShownTab));
			string hidden = device.functionManager.GetFunctionState("SystemFunctions", "Oscilloscope", "Status.hidden");
			if (hidden != null) Console.WriteLine("Oscilloscope Status.hidden: " + hidden);
		}
		#endregion
	}
}
