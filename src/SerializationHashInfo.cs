/*
 * Captures each field marked HashReference or HashReferenceList, searching the object's base
 * classes too, as storages of instance ids. RestoreFieldsTo later writes the matching scene
 * objects back into the same-named fields. FindInScene searches every loaded object of a type,
 * inactive ones included, and a null id gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[Serializable]
public class SerializationHashInfo
{
	List<IReflectionStorage> storages = new List<IReflectionStorage>();

	public SerializationHashInfo(object owner)
	{
		foreach (var field in FieldsWith(owner.GetType(), typeof(HashReference)))
		{
			storages.Add(new HashReferenceStorage(field, field.GetValue(owner) as UnityEngine.Object));
		}
		foreach (var field in FieldsWith(owner.GetType(), typeof(HashReferenceList)))
		{
			storages.Add(new HashReferenceListStorage(field, field.GetValue(owner) as System.Collections.IEnumerable));
		}
	}

	public void RestoreFieldsTo(object owner)
	{
		foreach (var storage in storages)
		{
			// Finds the field by name among the fields that carry the storage's attribute, and
			// First throws if the owner type no longer has that field.
			var field = FieldsWith(owner.GetType(), storage.fieldAttribute).First(x => x.Name == storage.Name);
			storage.Set(field, owner);
		}
	}

	public static IEnumerable<FieldInfo> FieldsWith(Type type, Type attribute)
	{
		// The walk stops before object, and DeclaredOnly on each level lists every field once,
		// private fields of base classes included.
		for (; type != null && type != typeof(object); type = type.BaseType)
		{
			foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsDefined(attribute, false))
				{
					yield return field;
				}
			}
		}
	}

	public static UnityEngine.Object FindInScene(Type type, int? hash)
	{
		if (hash == null)
		{
			return null;
		}
		return UnityEngine.Object.FindObjectsOfType(type, true).FirstOrDefault(x => x.GetInstanceID() == hash);
	}
}
