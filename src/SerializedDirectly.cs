/*
 * Marks a field whose value SceneObjectMemento saves and restores as it is.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializedDirectly : Attribute
{
}
