// Stand-in for the 2D toolkit (tk2d sprites, clipped sprites, text meshes, fonts and UI items). The toolkit is not
// on these machines: these keep what the scripts set and draw nothing; a UI item's click sends its message.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;
    public Color color = new Color(1, 1, 1, 1);

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dClippedSprite : tk2dSprite
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dFontData : UnityEngine.Object
{
    public tk2dFontData(string name)
    {
        this.name = name;
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
    public Color color = new Color(1, 1, 1, 1);
    public tk2dFontData font;

    public void Commit()
    {
    }
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName;

    /// <summary>
    /// Stand-in only: the player presses the item; its message goes to the target with the item as the argument.
    /// </summary>
    public bool Click()
    {
        return Engine.Send(sendMessageTarget, SendMessageOnClickMethodName, this);
    }
}
