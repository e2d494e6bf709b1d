/*
 * Sets up a visitor's inventory by running two initializers taken from assigned game objects: the
 * equipment one, after which the character's equipment is updated, then the unequipment one with
 * icon updates blocked. It then may add random magic effects, makes the character owner of every
 * inventory item and initialises each intention.
 */
using UnityEngine;

public class VisitorContainerInitializer : MonoBehaviour, IContainerInitializer
{
    int eachThingMaxCost;

    Character character;

    public GameObject equipmentInitializerGO;

    public GameObject unequipmentInitializerGO;

    public bool setMagic = true;

    /// <summary>
    /// GetComponent runs on every access; nothing is cached.
    /// </summary>
    IContainerInitializer equipmentInitialiser { get { return equipmentInitializerGO.GetComponent<IContainerInitializer>(); } }

    IContainerInitializer unequipmentInitialiser { get { return unequipmentInitializerGO.GetComponent<IContainerInitializer>(); } }

    public void Initialize(Character _character)
    {
        character = _character;

        equipmentInitialiser.Initialize(character);
        character.UpdateEquipment(character.inventory);

        character.inventory.iconUpdater.blockUpdates = true;

        unequipmentInitialiser.Initialize(character);

        character.inventory.iconUpdater.blockUpdates = false;

        if (setMagic)
        {
            SetMagicEffects();
        }

        SetOwner();

        foreach (Intention intention in character.intentions)
        {
            intention.Initialise();
        }
    }

    void SetMagicEffects()
    {
        foreach (Item item in character.inventory.slots)
        {
            SetRandomMagicEffect(item);
        }
    }

    void SetRandomMagicEffect(Item item)
    {
        CraftOrderTemplate template = item.templateWithMagicEffects;

        // Items without a magic template fall back to a fixed chance; otherwise the template's own
        // magicProbability decides.
        if(template == null)
        {
            if (Probability.Arises(0, 101, 5))
            {
                item.SetRandomMagicEffects();
            }

            return;
        }

        if (Probability.Arises(0f, 1f, template.magicProbability))
        {
            item.SetRandomMagicEffects();
        }
    }

    void SetOwner()
    {
        foreach (Item item in character.inventory.slots)
        {
            item.owner = character;
        }
    }
}
