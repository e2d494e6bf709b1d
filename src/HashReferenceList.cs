/*
 * Marks a list field whose scene objects are saved by their instance ids.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
public sealed class HashReferenceList : Attribute
{
}
