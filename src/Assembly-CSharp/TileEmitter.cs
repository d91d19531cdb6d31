using UnityEngine;

/// <summary>The tile standing on a lattice point: its kind (name), whether it is shown, its material.</summary>
public class TileEmitter
{
    public const string TILE_NAME_PATH = "Path";
    public const string TILE_NAME_ROCK = "Rock";
    public const string TILE_NAME_COLLECTIBLE = "Collectible";
    public const string TILE_NAME_TUNNEL_ENTRANCE = "TunnelEntrance";
    public const string TILE_NAME_TUNNEL_EXIT = "TunnelExit";
    public const string TILE_NAME_END_POINT = "EndPoint";

    public string name;

    public LatticePoint LatticePoint { get; }
    public bool IsShown { get; private set; }
    public string MaterialName { get; private set; }
    public Color MaterialColor { get; private set; }

    public TileEmitter(LatticePoint point, string name)
    {
        LatticePoint = point;
        this.name = name;
    }

    public void Show()
    {
        IsShown = true;
    }

    public void Hide()
    {
        IsShown = false;
    }

    public void SetMaterial(string materialName, Color color)
    {
        MaterialName = materialName;
        MaterialColor = color;
    }
}
