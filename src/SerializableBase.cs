using System;
using System.Reflection;
using System.Runtime.Serialization;

/// <summary>
/// Base of the hook's tables that travel between AppDomains. It serializes the derived class's properties by
/// name, and its deserialization constructor restores them, so derived classes only pass the call on.
/// </summary>
[Serializable]
internal abstract class SerializableBase : ISerializable
{
	private const BindingFlags PropertyFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	protected SerializableBase()
	{
	}

	protected SerializableBase(SerializationInfo info, StreamingContext context)
	{
		foreach (PropertyInfo property in GetType().GetProperties(PropertyFlags))
		{
			if (property.CanRead && property.CanWrite)
			{
				property.SetValue(this, info.GetValue(property.Name, property.PropertyType));
			}
		}
	}

	public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		foreach (PropertyInfo property in GetType().GetProperties(PropertyFlags))
		{
			if (property.CanRead && property.CanWrite)
			{
				info.AddValue(property.Name, property.GetValue(this), property.PropertyType);
			}
		}
	}
}
