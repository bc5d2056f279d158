// Stand-in for the 2D sprite toolkit's types (not the toolkit's code): only the members the scripts use.
using UnityEngine;

public class tk2dSpriteCollectionData : Object
{
	public string[] spriteNames = new string[0];
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public Color color = Color.white;

	// That name's index in the collection, -1 when it has none.
	public int GetSpriteIdByName(string name) { return System.Array.IndexOf(Collection.spriteNames, name); }
}

public class tk2dSprite : tk2dBaseSprite { }
