/*
 * A map point reports whether it is central and places its icon.
 */
using UnityEngine;

public interface IMapPoint
{
  bool central { get; }
  RectTransform rectTransform { get; }

  void AssignIcon();
}
