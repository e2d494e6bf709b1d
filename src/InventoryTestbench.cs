/*
 * Ticking save or load in the inspector runs that call once on the InventoryLegacy of the same
 * object, then clears the flag.
 */
using UnityEngine;

public class InventoryTestbench : MonoBehaviour {
	InventoryLegacy inventory;
	public bool save;
	public bool load;

	void Start () {
		inventory = GetComponent<InventoryLegacy> ();
	}
	
	void Update () {
		if(save)
		{
			save = false;
			inventory.Save();
		}
		if(load)
		{
			load = false;
			inventory.Load();
		}
	}

}
