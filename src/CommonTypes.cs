/*
 * Gathers the shared enums, delegates and small interfaces used by items, skills, crime-free
 * trading, crafting slots and aligned UI panels, so other files can refer to one set of types.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// No explicit values are given, so Alchemic is 0 and Jewelry is 10; a new member placed in the
/// middle shifts every later value.
/// </summary>
public enum ItemType{Alchemic, Potion, Weapon, Armor, BlacksmithMaterial, WeavingMaterial, Clothes,
                                FoodIngredient, Food, JewelryMaterial, Jewelry}
/// <summary>
/// None is 0, so it is the value of any unset MaterialAttribute field.
/// </summary>
public enum MaterialAttribute {None, Leather, Fabric, Fur, Metal, Gemstone, Spice,
                              RawMeat, Grain, Mushroom, Fish, Vegetable, AlchemicIngr, Thread}
/// <summary>
/// Values start at 326 and count up by one, so Fighting is 327 and JewelleryMaking is 332;
/// inserting a member changes every later number.
/// </summary>
public enum SkillName {Mercantile=326, Fighting, Alchemy, Smithing, Weaving, Cookery, JewelleryMaking}
public enum DressAttribute {Hat, Dress, Cuirass, Gloves, Boots, Greaves, Cloak}

/// <summary>
/// GetValue and SetValue form an int reader and writer pair that can be handed around in place of a
/// field.
/// </summary>
public delegate int GetValue();
public delegate void SetValue(int value);
/// <summary>
/// Reasons a request can be declined; ZeroCount is 0 because no values are given.
/// </summary>
public enum DeclineReason {ZeroCount, NotEnoughSpaceInContainer, TooGrey, AlreadyEquipped, NotAppropriateOnCurrentLevel,
                            MapLevel, LimitOver, NonManualUsage}

public interface IFilter
{
  bool ItemMatchesConditions(Item item);
}

public interface IAlignedPanel
{
  UiBorder generalBorderProp { get; }
  RectTransform rectTransform { get; }
}

public interface IBorder
{
  float left { get; }
  float right { get; }
  float top { get; }
  float bottom { get; }
  float middleX { get; }
  float middleY { get; }
  void FindBorders();
}

public interface IUVCContainer
{
  Container container { get; }
  bool viewOnly { get; }

  void OnSlotButtonPressed(SlotIcon button);
  void OnInfoButtonPressed(SlotIcon button);
}

/// <summary>
/// Ammo must have this interface and its Shoot() method
/// will be called when player throws knife,
/// flask or any other item.
/// </summary>
public interface IAmmo
{
  void Shoot(float direction);
}


public interface IUtility
{
  void FrameUpdate();
}

public interface ISliderStrategy
{
  /// <summary>
  /// Overflow returns a bool so a slider strategy can report that the value went past its limit.
  /// </summary>
  bool Overflow();
  void ExternalUpdate(float val);
  void Cancel();
  void ProceedAction(float value);
}

public interface IItemInfo
{
  int div { get; }
  void Apply(Item item);
  void Reset();
}

public interface IIntChanger
{
  int changingValue { get; set; }
  int initialValue { get; }  
}

public interface IObserver
{
  void OnStateUpdate();
}

public interface ITravellingBlockerStrategy
{
  bool blocked { get; }
  void Set(bool _willTravel);
  void Check();
}

public interface IShowStrategy
{  
  void Show();
}

public interface IItemCraftComparator
{
  /// <summary>
  /// The comparator holds the slots it checks against, and MatchesCondition tests one more slot
  /// against them.
  /// </summary>
  IList<SlotIcon> masterSlots {get;set;}

  bool MatchesCondition(SlotIcon checkingSlot);
}

public interface IEntityWithItemType
{
  ItemType itemType {get;}
  bool isLegal {get;}
}
