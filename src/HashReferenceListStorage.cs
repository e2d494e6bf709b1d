/*
 * Saves a list field of scene objects as the field name, the element type name and each element's
 * instance id. FindObject later rebuilds a List of that element type by looking up each id in the
 * scene, and Set assigns that list to the field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

[Serializable]
public class HashReferenceListStorage : IReflectionStorage
{
	string name;
	string elementTypeName;
	List<int> hashes = new List<int>();

	public HashReferenceListStorage(FieldInfo field, IEnumerable values)
	{
		name = field.Name;
		elementTypeName = field.FieldType.GetGenericArguments()[0].AssemblyQualifiedName;
		if (values == null)
		{
			return;
		}
		// Every element must be a UnityEngine.Object, and a null element throws on GetInstanceID.
		foreach (UnityEngine.Object value in values)
		{
			hashes.Add(value.GetInstanceID());
		}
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
			return typeof(HashReferenceList);
		}
	}

	public object FindObject()
	{
		Type elementType = Type.GetType(elementTypeName);
		var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
		foreach (int hash in hashes)
		{
			// An id that is no longer in the scene adds null, so the list keeps its original
			// length and order.
			list.Add(SerializationHashInfo.FindInScene(elementType, hash));
		}
		return list;
	}

	public void Set(FieldInfo info, object obj)
	{
		info.SetValue(obj, FindObject());
	}
}
