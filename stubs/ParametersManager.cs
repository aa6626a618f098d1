// Stand-in for the host's ParametersManager library: the attributes that hold parameter values.
namespace ParametersManager.Valorizations.Attributes
{
	public interface IAttribute
	{
		string AsString();
		void ChangeFrom(object source, string value);
	}

	public class StringAttribute : IAttribute
	{
		string value;

		public StringAttribute(string value)
		{
			this.value = value;
		}

		public string AsString()
		{
			return value;
		}

		public void ChangeFrom(object source, string value)
		{
			this.value = value;
		}
	}
}
