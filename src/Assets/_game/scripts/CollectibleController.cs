using UnityEngine;

/// <summary>A collectible standing on a maze point until the hero takes it.</summary>
public class CollectibleController : MonoBehaviour
{
	public LatticePoint LatticePoint { get; private set; }

	public void Setup(LatticePoint point)
	{
		LatticePoint = point;
		point.tile.name = TileEmitter.TILE_NAME_COLLECTIBLE;
		point.tile.Show();
		transform.localPosition = new Vector3(point.Position.x, point.Position.y, 0f);
		gameObject.SetActive(true);
	}

	public void Collect()
	{
		LatticePoint.tile.name = TileEmitter.TILE_NAME_PATH;
		Hide();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
