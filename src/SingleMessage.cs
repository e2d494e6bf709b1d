/*
 * Serializable message data: heading and text ids, an icon and a UI prefab.
 */
using UnityEngine;

[System.Serializable]
public struct SingleMessage
{
  public int headingID;
  public int messageTextID;
  public Texture2D icon;

  public GameObject uiPrefab;
}
