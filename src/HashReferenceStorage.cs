/*
 * Saves a single scene-object field as its name, its type name and the object's instance id, or a
 * null id if the field is empty. Set then finds that object in the scene again and writes it back
 * into the field.
 */
using System;
using System.Reflection;

[Serializable]
public class HashReferenceStorage : IReflectionStorage
{
	string name;
	string typeName;
	int? hash;

	public HashReferenceStorage(FieldInfo field, UnityEngine.Object value)
	{
		name = field.Name;
		typeName = field.FieldType.AssemblyQualifiedName;
		hash = value == null ? (int?)null : value.GetInstanceID();
	}

	public string Name
	{
		get
		{
			return name;
		}
	}

	public Type fieldAttribute
	{
		get
		{
			return typeof(HashReference);
		}
	}

	public object FindObject()
	{
		return SerializationHashInfo.FindInScene(Type.GetType(typeName), hash);
	}

	public void Set(FieldInfo info, object obj)
	{
		info.SetValue(obj, FindObject());
	}
}
