/*
 * A serializable pairing of a character prefab with a game time.
 */
using UnityEngine;

#region structures
[System.Serializable]
public struct TutorialFactoryUnit
{
  public Character prefab;
  public GameTime time;
}

#endregion
