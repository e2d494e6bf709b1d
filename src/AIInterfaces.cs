/*
 * Declares small contracts that scene objects implement: receiving a room, initializing a
 * container for a character, reacting to a device's time running out or a test use, reacting to
 * being switched on or off, reading and writing files in binary or XML form, and storing reflected
 * field values under a name.
 */
using UnityEngine;
using System;

public interface IRoomReceiver
{
  void GetRoom(Room r);
}

public interface IContainerInitializer
{
  void Initialize(Character character);
}

public interface IDestroyableDevice
{
  void OnTimeOver();
  void TestUse(CharacterState characterState);
}

public interface IOpeningObject
{
  void OnSwitchOn();
  void OnSwitchOff();
}

public interface IPathManager
{
  string[] GetFiles(string localPath, string searchPattern);

  /// <summary>
  /// Both binary methods take the formatter from the caller instead of making one, and persistent
  /// is false whenever the caller leaves it out.
  /// </summary>
  void SaveBinary(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormat, string localPath, object graph, bool persistent=false);
  object LoadBinary(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormat, string localPath, bool persistent=false);

  void LoadXmlTo(System.Xml.XmlDocument xmlDocument, string localPath, bool persistent=false);
  void SaveXmlTo(System.Xml.XmlDocument xmlDocument, string localPath, bool persistent=false);

  byte[] ReadAllBytes(string localPath);
  bool PersistentFileExists(string localPath);

  void Delete(string localPath);
}

public interface IReflectionStorage
{
  void Set(System.Reflection.FieldInfo info, object obj);
  string Name { get; }
  object FindObject();
  Type fieldAttribute { get; }
}
