/*
 * Maps a sprite to its name and back: GetBy loads every sprite under a Resources path and returns
 * the first with that name, or null.
 */
using System.Linq;
using UnityEngine;

public static class SpriteResources
{
	public static string NameOf(Sprite sprite)
	{
		return sprite == null ? null : sprite.name;
	}

	public static Sprite GetBy(string path, string name)
	{
		return Resources.LoadAll<Sprite>(path).FirstOrDefault(x => x.name == name);
	}
}
