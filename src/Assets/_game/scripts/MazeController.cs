using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The maze being played: its points and tiles, its end point and the way a hint shows.</summary>
public class MazeController : MonoBehaviour
{
	private const string HINT_MATERIAL = "HintMaterial";

	[SerializeField] private EndPointController _endPointController;

	private Coroutine _hideWayCoroutine;
	private List<LatticePoint> _shownWay = new List<LatticePoint>();

	public MazeData MazeToSolve { get; private set; }

	public EndPointController EndPoint => _endPointController;

	/// <summary>The seconds of the timer: those of the pack being played, 0 for none.</summary>
	public int TimerDuration => App.Instance.GameManager.NbSecondToCompleteCurrentPack;

	public int NbMovesToGenerate => MazeToSolve.NbTileToComplete;

	/// <summary>The way from the hero through the collectibles left to the end point, as the hint shows it.</summary>
	public List<LatticePoint> HintPath { get; private set; } = new List<LatticePoint>();

	public bool IsWayShown { get; private set; }

	public int NbExploredTiles => MazeToSolve.latticePointMatrixFlat.FindAll(p => p.CurrentState == LatticePointStateEnum.Explored).Count;

	public void Setup(MazeData maze)
	{
		MazeToSolve = maze;
		foreach (LatticePoint point in maze.latticePointMatrixFlat)
		{
			point.tile.Hide();
			point.CurrentState = LatticePointStateEnum.Unexplored;
			point.OccupancyStatus = OccupancyStatusEnum.WITHOUT_CHARACTER;
		}
		HintPath = new List<LatticePoint>();
		_shownWay = new List<LatticePoint>();
		IsWayShown = false;
		_endPointController.Setup(maze.GetEndPoint().tile, true);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		foreach (LatticePoint point in MazeToSolve.latticePointMatrixFlat)
		{
			if (point.tile.name != TileEmitter.TILE_NAME_END_POINT)
				point.tile.Show();
		}
	}

	public LatticePoint GetEndPoint()
	{
		return MazeToSolve.GetEndPoint();
	}

	/// <summary>Finds the way the next hint will show, from where the hero stands.</summary>
	public void PrepareNextMazeGeneration()
	{
		MazeExplorer explorer = MazeToSolve.Explorer;
		LatticePoint from = FindObjectOfType<CharacterHeroController>().CurrentLatticePoint;
		List<LatticePoint> targets = MazeToSolve.latticePointMatrixFlat.FindAll(p => p.tile.name == TileEmitter.TILE_NAME_COLLECTIBLE);
		List<LatticePoint> path = new List<LatticePoint>();
		while (targets.Count > 0)
		{
			List<LatticePoint> nearest = null;
			foreach (LatticePoint target in targets)
			{
				List<LatticePoint> way = explorer.FindShortestPath(from, target);
				if (way != null && (nearest == null || way.Count < nearest.Count))
					nearest = way;
			}
			if (nearest == null)
				break;
			path.AddRange(nearest.ConvertAll(MazeToSolve.PointOf));
			from = path[path.Count - 1];
			targets.Remove(from);
		}
		path.AddRange(explorer.FindShortestPath(from, GetEndPoint()).ConvertAll(MazeToSolve.PointOf));
		HintPath = path;
	}

	public bool CheckHintCanBeDisplayed()
	{
		return MazeToSolve != null && !IsWayShown;
	}

	/// <summary>Shows a way for some seconds: its points become the next ones to explore.</summary>
	public void ShowWay(List<LatticePoint> way, float duration, Color color)
	{
		HideWay();
		IsWayShown = true;
		_shownWay = way;
		foreach (LatticePoint point in way)
		{
			if (point.CurrentState != LatticePointStateEnum.Explored)
				point.CurrentState = LatticePointStateEnum.Next;
			point.tile.SetMaterial(HINT_MATERIAL, color);
			point.tile.Show();
		}
		if (_hideWayCoroutine != null)
			StopCoroutine(_hideWayCoroutine);
		_hideWayCoroutine = StartCoroutine(DoHideWayLater(duration));
	}

	public void HideWay()
	{
		IsWayShown = false;
		foreach (LatticePoint point in _shownWay)
		{
			if (point.CurrentState == LatticePointStateEnum.Next)
				point.CurrentState = LatticePointStateEnum.Unexplored;
			if (point.tile.MaterialName == HINT_MATERIAL)
				point.tile.SetMaterial(null, Color.white);
		}
	}

	private IEnumerator DoHideWayLater(float duration)
	{
		yield return new WaitForSeconds(duration);
		HideWay();
	}

	/// <summary>The maze point under a screen position, the maze filling the screen.</summary>
	public LatticePoint GetNearestPositionfromScreentoMazeCoordinate(Vector2 screenPosition)
	{
		int width = MazeToSolve.Lattice.width;
		int height = MazeToSolve.Lattice.height;
		int i = Mathf.Clamp(Mathf.RoundToInt(screenPosition.x / Screen.width * (width - 1)), 0, width - 1);
		int j = Mathf.Clamp(Mathf.RoundToInt((1f - screenPosition.y / Screen.height) * (height - 1)), 0, height - 1);
		return MazeToSolve.latticePointMatrixFlat.Find(p => p.coordinateX == i && p.coordinateY == j);
	}
}
