/*
 * A menu entry exposes a text id and reacts to being pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IMenuAcceptor
{
  int textId { get; }
  void OnButtonPressed();
}
