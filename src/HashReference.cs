/*
 * Marks a field whose scene object is saved by its instance id.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
public sealed class HashReference : Attribute
{
}
