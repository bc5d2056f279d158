using UnityEngine;

public interface ISpriteMesh
{
    //holding a reference to the current sprite being rendered
    SpriteRoot sprite { get; set; }

    /// <summary>
    /// The mesh exposes its buffers so callers can read them; UpdateVerts and UpdateUVs rebuild
    /// them.
    /// </summary>
    Texture texture { get; }
    Material material { get; }
    Vector3[] vertices { get; }
    Vector2[] uvs { get; }
    Vector2[] uvs2 { get; }
    /// <summary>
    /// uvs2 matters only while UseUV2 is true.
    /// </summary>
    bool UseUV2 { get; set; }
    void Init(); //inits vertices and uvs for the mesh

    void UpdateVerts();
    void UpdateUVs();
    void UpdateColors(Color color);
	
	void Hide(bool tf);
    bool IsHidden();
}
