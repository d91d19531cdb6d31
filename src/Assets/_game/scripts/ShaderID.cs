using UnityEngine;

/// <summary>The shader properties the game sets.</summary>
public static class ShaderID
{
	public class Property
	{
		public Property(string name)
		{
			Name = name;
			ID = Shader.PropertyToID(name);
		}

		public string Name { get; }
		public int ID { get; }
	}

	public static readonly Property GAME_ObjectDayNightColorHelper = new Property("_ObjectDayNightColorHelper");
}
