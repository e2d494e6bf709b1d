/*
 * Inspector-set data for an equippable item: two sprites, a dress attribute and three flags.
 */
using UnityEngine;

public class EquippableItem : MonoBehaviour
{
    public Sprite itemImage;
    public Sprite haircutImage;

    public DressAttribute dressAttribute;

    public bool universal;
    public bool male;

    public bool noGreaves = false;
}
