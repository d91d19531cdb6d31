using UnityEngine;

/// <summary>The visual theme of the maze, loaded from the game's resources.</summary>
public class ThemeManager
{
	public class PathVisuals
	{
		public Material BackgroundMaterial => Resources.Load<Material>("Themes/Path/BackgroundMaterial");
		public Mesh TunnelMesh01 => Resources.Load<Mesh>("Themes/Path/TunnelMesh01");
		public Mesh TunnelMesh02 => Resources.Load<Mesh>("Themes/Path/TunnelMesh02");
		public Mesh TunnelMesh03 => Resources.Load<Mesh>("Themes/Path/TunnelMesh03");
	}

	public class PathTheme
	{
		public PathVisuals Visuals = new PathVisuals();
	}

	public class Theme
	{
		public PathTheme PathTheme = new PathTheme();
	}

	private static ThemeManager _instance;

	public static ThemeManager I => _instance ??= new ThemeManager();

	public Theme CurrentTheme { get; } = new Theme();
}
