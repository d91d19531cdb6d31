// Stand-in for Unity's rendering objects (UnityEngine): Shader ids, Material, MaterialPropertyBlock, Mesh, MeshFilter,
// Renderer, MeshRenderer, Sprite, Light, Camera, ParticleSystem. They hold their data; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Shader : Object
    {
        static readonly Dictionary<string, int> _ids = new Dictionary<string, int>();
        /// <summary>One stable id per property name.</summary>
        public static int PropertyToID(string name) { lock (_ids) return _ids.TryGetValue(name, out var id) ? id : _ids[name] = _ids.Count + 1; }
    }

    /// <summary>Property values kept in dictionaries by property id (a copied material gets copies).</summary>
    [Serializable]
    public partial class MaterialPropertyBlock
    {
        Dictionary<int, float> _floats = new Dictionary<int, float>();
        Dictionary<int, Vector4> _vectors = new Dictionary<int, Vector4>();
        static int Id(string n) => Shader.PropertyToID(n);
        public void SetFloat(int id, float v) => _floats[id] = v;
        public void SetFloat(string n, float v) => SetFloat(Id(n), v);
        public float GetFloat(int id) => _floats.TryGetValue(id, out var v) ? v : 0f;
        public float GetFloat(string n) => GetFloat(Id(n));
        public void SetVector(int id, Vector4 v) => _vectors[id] = v;
        public void SetVector(string n, Vector4 v) => SetVector(Id(n), v);
        public Vector4 GetVector(int id) => _vectors.TryGetValue(id, out var v) ? v : Vector4.zero;
        public Vector4 GetVector(string n) => GetVector(Id(n));
        public void SetColor(int id, Color c) => _vectors[id] = new Vector4(c.r, c.g, c.b, c.a);
        public void SetColor(string n, Color c) => SetColor(Id(n), c);
        public Color GetColor(int id) { var v = GetVector(id); return new Color(v.x, v.y, v.z, v.w); }
        public Color GetColor(string n) => GetColor(Id(n));
    }

    public partial class Material : Object
    {
        MaterialPropertyBlock _p = new MaterialPropertyBlock();
        public void SetFloat(string n, float v) => _p.SetFloat(n, v);
        public float GetFloat(string n) => _p.GetFloat(n);
        public void SetVector(string n, Vector4 v) => _p.SetVector(n, v);
        public Vector4 GetVector(string n) => _p.GetVector(n);
        public void SetColor(string n, Color c) => _p.SetColor(n, c);
        public Color GetColor(string n) => _p.GetColor(n);
    }

    public sealed partial class Sprite : Object { }

    /// <summary>Mesh data; the vertices are copied in and out, as in Unity. Nothing is drawn, so no normals are computed.</summary>
    public sealed partial class Mesh : Object
    {
        Vector3[] _vertices = new Vector3[0];
        public Vector3[] vertices { get => (Vector3[])_vertices.Clone(); set => _vertices = (Vector3[])value.Clone(); }
        public void RecalculateNormals() { }
    }

    /// <summary>mesh gives the filter its own copy of the shared mesh on first read, as in Unity.</summary>
    public sealed partial class MeshFilter : Component
    {
        [NonSerialized] Mesh _own;
        public Mesh sharedMesh { get; set; }
        public Mesh mesh
        {
            get { if (sharedMesh != null && !ReferenceEquals(sharedMesh, _own)) sharedMesh = _own = Instantiate(sharedMesh); return sharedMesh; }
            set => sharedMesh = _own = value;
        }
    }

    /// <summary>material gives the renderer its own copy of the shared material on first read, as in Unity.</summary>
    public partial class Renderer : Component
    {
        [NonSerialized] Material _own;
        public Material sharedMaterial { get; set; }
        public Material material
        {
            get { if (sharedMaterial != null && !ReferenceEquals(sharedMaterial, _own)) sharedMaterial = _own = Instantiate(sharedMaterial); return sharedMaterial; }
            set => sharedMaterial = _own = value;
        }
    }

    public partial class MeshRenderer : Renderer { }

    public sealed partial class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public sealed partial class Camera : Behaviour { }

    /// <summary>No particles are simulated.</summary>
    public sealed partial class ParticleSystem : Component { }
}
