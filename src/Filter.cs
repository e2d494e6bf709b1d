/*
 * Base component for filters; each subclass decides whether a given item meets its conditions.
 */
using UnityEngine;

public abstract class Filter : MonoBehaviour, IFilter
{
    public abstract bool ItemMatchesConditions(Item item);
}
