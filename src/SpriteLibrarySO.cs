/*
 * Serves as a Unity asset that holds UI sprites: fixed icons, music and sound toggle images, and
 * sprite arrays looked up by level number or by maze shape and size. Both lookups return null for
 * out-of-range or unassigned data.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu]
public class SpriteLibrarySO : ScriptableObject
{
    public Sprite Lock, Unlock, Picto_Timer, Picto_Tile, Picto_Collectible, Picto_Tunnel, Picto_Dark, Picto_Star, Death;
    [SerializeField]
    private Sprite[] LevelSprites;
    [SerializeField]
    private Sprite[] TriangleMazeSprites, SquareMazeSprites, HexagonMazeSprites, CircularMazeSprites, ShapeMazeSprites;
    [Space]
    public Sprite MusicOnSprite;
    public Sprite MusicOffSprite;
    [Space]
    public Sprite SoundOnSprite;
    public Sprite SoundOffSprite;

    public Sprite GetLevelSprite(int level)
    {
        // A level outside the array gives null; with ten sprites, level 10 or -1 returns null.
        if (!(level > -1 && level < LevelSprites.Length)) return null;
        return LevelSprites[level];
    }
    public Sprite GetMazeSprite(MazeShapeEnum shape, MazeSizeEnum size)
    {
        // The size enum's integer value is used as the array index, so each shape array must be
        // ordered by size.
        int index = (int)size;
        if (index < 0 || index > (int)MazeSizeEnum.XL)
            return null;

        Sprite[] sprites;

        switch (shape)
        {
            case MazeShapeEnum.Tr:
                sprites = TriangleMazeSprites;
                break;
            case MazeShapeEnum.Sq:
                sprites = SquareMazeSprites;
                break;
            case MazeShapeEnum.He:
                sprites = HexagonMazeSprites;
                break;
            case MazeShapeEnum.Ci:
                sprites = CircularMazeSprites;
                break;
            // Any shape other than the four listed uses ShapeMazeSprites.
            default:
                sprites = ShapeMazeSprites;
                break;
        }
        if (sprites == null)
            return null;
        return sprites[index];
    }

}
