/*
 * Records a scene object's instance id and the values of its fields marked SerializedDirectly.
 * GetObjectInScene finds the object again by that id and writes the values back. Values are stored
 * as they are, so a reference-type value is shared with the object rather than copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class SceneObjectMemento<T> : IMonoMemento where T : UnityEngine.Object, IMonoSerializable
{
	protected int? hash;
	Dictionary<string, object> fields = new Dictionary<string, object>();

	public SceneObjectMemento(T obj)
	{
		hash = obj.hash;
		foreach (var field in SerializationHashInfo.FieldsWith(typeof(T), typeof(SerializedDirectly)))
		{
			fields[field.Name] = field.GetValue(obj);
		}
	}

	public virtual IConnectedToMono GetObjectInScene()
	{
		return Restore((T)SerializationHashInfo.FindInScene(typeof(T), hash));
	}

	protected T Restore(T obj)
	{
		foreach (var field in SerializationHashInfo.FieldsWith(typeof(T), typeof(SerializedDirectly)))
		{
			// Looks each value up by field name, so a field renamed since the snapshot makes the
			// lookup throw.
			field.SetValue(obj, fields[field.Name]);
		}
		return obj;
	}
}
