/*
 * Restores a container by looking it up by hash. When none is found and a prefab name was saved,
 * it instantiates the matching prefab from the Containers resources and makes it the vehicle of
 * the character found by the saved host hash, showing that character's vehicle button. State is
 * then restored into the result.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class ContainerMemento : SceneObjectMemento<Container>
{
	string prefabName;
	int? hostCharacterHash;

	public ContainerMemento(Container container, string _prefabName, int? _hostCharacterHash) : base(container)
	{
		prefabName = _prefabName;
		hostCharacterHash = _hostCharacterHash;
	}

	public override IConnectedToMono GetObjectInScene()
	{
		Container container = (Container)SerializationHashInfo.FindInScene(typeof(Container), hash);
		if (container == null && !string.IsNullOrEmpty(prefabName))
		{
			container = UnityEngine.Object.Instantiate(Resources.LoadAll<Container>("Containers").First(x => x.prefabName == prefabName));
			var host = (Character)SerializationHashInfo.FindInScene(typeof(Character), hostCharacterHash);
			host.vehicle = container;
			host.SetVehicleButton();
		}
		return Restore(container);
	}
}
