// Stand-in for the host's DD libraries: the device, its parameters tree and its functions manager.
namespace DD.SysDev.Architecture
{
	using System.Collections.Generic;
	using ParametersManager.Valorizations.Attributes;

	public class ParametersNode<T>
	{
		readonly Dictionary<string, T> children = new Dictionary<string, T>();

		public T Add(string name, T child)
		{
			children[name] = child;
			return child;
		}

		protected T Get(string name)
		{
			T child;
			children.TryGetValue(name, out child);
			return child;
		}
	}

	public class ParametersTree : ParametersNode<Model>
	{
		public Model GetModel(string name) { return Get(name); }
	}

	public class Model : ParametersNode<Configuration>
	{
		public Configuration GetConfiguration(string name) { return Get(name); }
	}

	public class Configuration : ParametersNode<SubConfiguration>
	{
		public SubConfiguration GetSubConfiguration(string name) { return Get(name); }
	}

	public class SubConfiguration : ParametersNode<Parameter>
	{
		public Parameter GetParameter(string name) { return Get(name); }
	}

	public class Parameter : ParametersNode<IAttribute>
	{
		public IAttribute GetAttribute(string name) { return Get(name); }
	}
}

namespace DD.SysDev.Device
{
	using System.Collections.Generic;
	using ArchitectureLayer.Architecture;
	using DD.FM.Architecture;
	using DD.SysDev.Architecture;

	public class SystemDeviceBrick : IArchitectureElement
	{
		public FunctionsManagerBrick functionManager;

		public Kernel Kernel { get; } = new Kernel();
		public Dictionary<string, SystemDeviceBrick> SubDevices { get; } = new Dictionary<string, SystemDeviceBrick>();
		public ParametersTree ParametersManager { get; } = new ParametersTree();
		public bool ModeChangingBetweenStandardAndExpert { get; set; }
		public bool IsTopologyInitialized { get; private set; }

		public void ApplyTopology(bool option)
		{
			IsTopologyInitialized = true;
		}
	}
}

namespace DD.FM.Architecture
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using GUILibraryInterfaces.DialogBox;

	public class FunctionsManagerBrick
	{
		readonly Dictionary<string, Func<PSDialogBoxStandard>> dialogBoxes = new Dictionary<string, Func<PSDialogBoxStandard>>();
		readonly Dictionary<string, string> states = new Dictionary<string, string>();

		public void RegisterDialogBox(string name, Func<PSDialogBoxStandard> create)
		{
			dialogBoxes[name] = create;
		}

		public object[] DisplayComplexDialogBox(string name, object[] userData)
		{
			using (PSDialogBoxStandard dialogBox = dialogBoxes[name]())
			{
				dialogBox.SetUserData(userData);
				return dialogBox.ShowDialog() == DialogResult.OK ? dialogBox.Result as object[] : null;
			}
		}

		public void ChangeFunctionState(string group, string function, string state, string value)
		{
			states[group + "/" + function + "/" + state] = value;
		}

		public string GetFunctionState(string group, string function, string state)
		{
			string value;
			states.TryGetValue(group + "/" + function + "/" + state, out value);
			return value;
		}
	}
}
