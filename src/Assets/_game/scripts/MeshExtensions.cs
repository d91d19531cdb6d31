using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>Scales a mesh around its centre, from the vertices it had before its first change.</summary>
public static class MeshExtensions
{
	private static readonly ConditionalWeakTable<Mesh, Vector3[]> OriginalVertices = new ConditionalWeakTable<Mesh, Vector3[]>();

	public static void Shrink(this Mesh mesh, float factor)
	{
		Scale(mesh, factor);
	}

	public static void Expand(this Mesh mesh, float factor)
	{
		Scale(mesh, factor);
	}

	private static void Scale(Mesh mesh, float factor)
	{
		Vector3[] original = OriginalVertices.GetValue(mesh, m => m.vertices);
		Vector3 center = Vector3.zero;
		foreach (Vector3 vertex in original)
			center += vertex;
		if (original.Length > 0)
			center /= original.Length;
		Vector3[] vertices = new Vector3[original.Length];
		for (int i = 0; i < original.Length; i++)
			vertices[i] = center + (original[i] - center) * factor;
		mesh.vertices = vertices;
	}
}
