// Stand-in for the host's ArchitectureLayer library: elements, kernel and services.
namespace ArchitectureLayer.Architecture
{
	using System;
	using System.Collections.Generic;

	public interface IArchitectureElement
	{
		Kernel Kernel { get; }
	}

	public class Kernel
	{
		public ElementsProvider ElementsProvider { get; } = new ElementsProvider();
		public ServicesManager ServicesManager { get; } = new ServicesManager();
	}

	public class ElementsProvider
	{
		readonly Dictionary<string, object> elements = new Dictionary<string, object>();

		public void RegisterElement(string id, object element)
		{
			elements[id] = element;
		}

		public T GetElement<T>(string id)
		{
			return (T)elements[id];
		}
	}

	public class ServicesManager
	{
		readonly Dictionary<string, Action<object[]>> services = new Dictionary<string, Action<object[]>>();

		public void RegisterInternalService(string name, Action<object[]> service)
		{
			services[name] = service;
		}

		public void ExecuteInternalService(string name, object[] arguments)
		{
			services[name](arguments);
		}
	}
}

namespace ArchitectureLayer.Services
{
	using ArchitectureLayer.Architecture;

	public abstract class Service
	{
		public Kernel kernel;

		protected Service(IArchitectureElement serviceOwner)
		{
			kernel = serviceOwner.Kernel;
		}
	}

	public abstract class FunctionService : Service
	{
		protected FunctionService(string functionModelId, string serviceId, IArchitectureElement serviceOwner) : base(serviceOwner)
		{
		}

		public virtual bool BeforeRun(params object[] arguments)
		{
			return true;
		}

		protected abstract bool ExecuteFunction();

		public virtual object[] AfterRun(bool interupted, params object[] arguments)
		{
			return arguments;
		}

		public object[] Run(params object[] arguments)
		{
			bool started = BeforeRun(arguments);
			bool done = started && ExecuteFunction();
			return AfterRun(!done, arguments);
		}
	}
}
