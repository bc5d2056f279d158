using UnityEngine;

// These are interfaces that will allow us to implement 2 only full texture objects with no UVs 
// and objects mapping only a portion of the texture. 2 different items source their UVs from different places.
public delegate string PathFromGUIDDelegate(string path);
public delegate Object LoadAssetDelegate(string path, System.Type type);
public delegate string GUIDFromPathDelegate(string path);

public interface ISpriteAggregator
{
    //adds ALL objects in p2 to this aggregator, then pack it
    void Aggregate(PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid);

    /// <summary>
    /// Only textures referenced by the frames are expected here; their order is the order they are
    /// packed in.
    /// </summary>
    Texture2D[] SourceTextures { get; }

    //these are all the references to the Sprite frames that need UV mapping, EXCEPT default frame
    CSpriteFrame[] SpriteFrames { get; }

    /// <summary>
    /// Failure text comes back through errString rather than an exception.
    /// </summary>
    Material GetPackedMaterial(out string errString); 

    /// <summary>
    /// Kept apart from SpriteFrames, which leaves it out, so any UV pass must handle this frame on
    /// its own.
    /// </summary>
    CSpriteFrame DefaultFrame { get; }
    /// <summary>
    /// Takes the UV rect for objects that map only part of the packed texture.
    /// </summary>
    void SetUVs(Rect uvs);
    GameObject gameObject { get; }

    bool DoNotTrimImages { get; }
}
