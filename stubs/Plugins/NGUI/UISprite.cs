// Stand-in for NGUI's UISprite: its art is the sprite's name.
public class UISprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
        Advanced
    }

    public string spriteName;
    public Type type;
}
