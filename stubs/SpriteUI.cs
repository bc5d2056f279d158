// Stand-in for the sprite/UI library's types (not the library's code): declarations only, since nothing in
// the scripts calls a member of them.
public class SpriteRoot
{
	public enum ANCHOR_METHOD { }
}

public class CSpriteFrame { }

public class TextureAnim { }

public interface IEZDragDrop { }

public interface IUIObject { }
