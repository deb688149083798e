// Plain stand-in for 2D Toolkit's tk2dBaseSprite / tk2dSprite (a paid Unity asset, not served by any registry).
// No art: a sprite only remembers its tint colour and which sprite of its collection it shows.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    // Sprite names seen so far, in first-seen order: a name's index is its sprite id.
    static readonly List<string> spriteNames = new List<string>();

    Color _color = Color.white;
    int _spriteId;
    string _spriteName;

    public Color color
    {
        get { return _color; }
        set { _color = value; }
    }

    public int spriteId
    {
        get { return _spriteId; }
        set { SetSprite(value); }
    }

    // The name last shown (null when only a number was given that no name maps to).
    public string CurrentSpriteName
    {
        get { return _spriteName; }
    }

    public void SetSprite(int newSpriteId)
    {
        _spriteId = newSpriteId;
        _spriteName = newSpriteId >= 0 && newSpriteId < spriteNames.Count ? spriteNames[newSpriteId] : null;
    }

    public bool SetSprite(string spriteName)
    {
        int id = spriteNames.IndexOf(spriteName);
        if (id < 0)
        {
            id = spriteNames.Count;
            spriteNames.Add(spriteName);
        }
        _spriteId = id;
        _spriteName = spriteName;
        return true;
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}
