/*
 * A saved state that hands back its matching object in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IMonoMemento
{
  IConnectedToMono GetObjectInScene();
}
