/*
 * A component that only holds a reference to a container view.
 */
using UnityEngine;

public class ContainerButton : MonoBehaviour
{
	public ContainerUVCController controller;
}
