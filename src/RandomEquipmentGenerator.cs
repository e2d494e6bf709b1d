/*
 * Dresses a character with the first of two equippers, warrior then citizen, that reports itself
 * appropriate. Initialize rebuilds the list and hands every equipper the character before
 * GenerateDress asks them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomEquipmentGenerator : MonoBehaviour, IContainerInitializer {

    internal IList<DressEquipper> equippers;

    public void Initialize(Character _character)
    {
        equippers = new List<DressEquipper>()
        {
            new WarriorDressEquipper(),
            new CitizenDressEquipper()
        };

        SetEquippers(_character);

        GenerateDress();
    }

    public void SetEquippers(Character character)
    {
        foreach(DressEquipper equipper in equippers)
        {
            equipper.Set(character);
        }
    }

    public void GenerateDress()
    {
        foreach(DressEquipper equipper in equippers)
        {
            if(equipper.IsAppropriate())
            {
                equipper.GenerateDress();
                // Stopping here gives earlier equippers precedence; if none matches, nothing is
                // generated.
                return;
            }
        }
    }
}
