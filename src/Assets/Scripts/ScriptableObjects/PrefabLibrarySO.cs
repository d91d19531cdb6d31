/*
 * Asset holding prefab references for gameplay objects and tiles, which can be created in the
 * editor through the asset menu entry below.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PrefabLibrary", menuName = "FruitMazeEscape/PrefabLibrary", order = 1)]
public class PrefabLibrarySO : ScriptableObject
{
    [Header("Gameplay")]
	public GameObject HeroPrefab;
	public GameObject EndPointPrefab;
	public GameObject CollectiblePrefab;
	public GameObject TunnelPrefab;
	
	[Header("Tiles")]
	public GameObject TilePrefab;
	public GameObject TileIndicatorPrefab;
}
