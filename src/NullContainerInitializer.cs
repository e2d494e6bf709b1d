/*
 * Initializer that does nothing, leaving the container's slots as they are.
 */
using UnityEngine;


public class NullContainerInitializer : MonoBehaviour, IContainerInitializer
{
	public void Initialize(Character character)
	{
		//DO NOTHING
	}

}
