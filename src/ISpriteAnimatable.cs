using UnityEngine;

// Non Monobehavior interface that allows linked list tracking of lists
// for animating and doing the step on animation - as this way allows easy adding and removing from an animating list
public interface ISpriteAnimatable
{
	bool StepAnim( float time );
	
	/// <summary>
	/// A single prev and next means an item can sit in only one animating list at a time; unlink it
	/// before adding it elsewhere.
	/// </summary>
	ISpriteAnimatable prev { get; set; }
	ISpriteAnimatable next { get; set; }
}
