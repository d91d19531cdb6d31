using UnityEngine;

/// The level up shown to the player: its gauge and the stars that its effect pops.
public class LevelUpUIController : MonoBehaviour
{
	private static LevelUpUIController _instance;

	public GaugeUIController Gauge;
	public Sprite MazeChangedStar;
	public Sprite MazeNewStar;

	public static LevelUpUIController Instance()
	{
		if (_instance == null)
			_instance = FindObjectOfType<LevelUpUIController>();
		return _instance;
	}
}
