/*
 * Saves and loads objects with BinaryFormatter through LocalPathFinder. When loading, it restricts
 * which types the data may name.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

public class SerializerGate
{
	public void Serialize(object memento, string path)
	{
		BinaryFormatter serializer = new BinaryFormatter ();
		LocalPathFinder.SaveBinary (serializer, path, memento);
	}

	public object Deserialize(string path)
	{
		BinaryFormatter serializer = new BinaryFormatter ();
		serializer.Binder = new MementoBinder ();
		return LocalPathFinder.LoadBinary(serializer, path);
	}

	private sealed class MementoBinder : SerializationBinder
	{
		/// <summary>
		/// Resolves the named type, and rejects unresolved or disallowed types with a
		/// SerializationException.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = Type.GetType (typeName + ", " + assemblyName);
			if(type != null && IsAllowed (type))
			{
				return type;
			}
			throw new SerializationException ("Unexpected type in save data: " + typeName);
		}

		static bool IsAllowed(Type type)
		{
			// Arrays are judged by their element type, so int[] passes because int is primitive.
			// Allowed types are those from this assembly, primitives and string.
			while(type.IsArray)
			{
				type = type.GetElementType ();
			}
			return type.Assembly == typeof(SerializerGate).Assembly
				|| type.IsPrimitive
				|| type == typeof(string);
		}
	}
}
