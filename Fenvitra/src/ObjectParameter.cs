using System;

namespace Fenvitra
{
	/// <summary>
	/// A named value of a ProgramObject.
	/// </summary>
	[Serializable]
	public class ObjectParameter
	{
		private string name;
		private object value;

		public ObjectParameter(string name, object value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name { get { return name; } }
		public object Value { get { return value; } set { this.value = value; } }
	}
}
