// Stand-in for Unity's UnityEngine.Serialization.FormerlySerializedAsAttribute (engine not available
// here): the field's old name; Resources.Load also accepts it as a JSON key.
using System;

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName)
		{
			this.oldName = oldName;
		}

		public string oldName { get; }
	}
}
