// Stand-in for Unity's Transform and RectTransform (UnityEngine): the hierarchy and local/world position,
// rotation and scale through the parent chain; a RectTransform's size comes from sizeDelta and its anchors.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> _children = new List<Transform>();
        internal Vector3 _lp, _ls = Vector3.one;
        internal Quaternion _lr = Quaternion.identity;

        internal void CopyFrom(Transform o) { _go = o._go; _parent = o._parent; _children = o._children; _lp = o._lp; _ls = o._ls; _lr = o._lr; }
        internal Transform root => _parent is null ? this : _parent.root;
        internal Vector3 LossyScale => _parent is null ? _ls : Vector3.Scale(_parent.LossyScale, _ls);

        public Vector3 localPosition { get => _lp; set => _lp = value; }
        public Vector3 localScale { get => _ls; set => _ls = value; }
        public Vector3 localEulerAngles { get => _lr.eulerAngles; set => _lr = Quaternion.Euler(value); }
        public Vector3 position { get => TransformPoint(Vector3.zero); set => _lp = _parent is null ? value : _parent.InverseTransformPoint(value); }
        public Quaternion rotation
        {
            get => _parent is null ? _lr : _parent.rotation * _lr;
            set => _lr = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 TransformPoint(Vector3 p)
        {
            p = _lp + _lr * Vector3.Scale(_ls, p);
            return _parent is null ? p : _parent.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (_parent is not null) p = _parent.InverseTransformPoint(p);
            p = Quaternion.Inverse(_lr) * (p - _lp);
            return new Vector3(Div(p.x, _ls.x), Div(p.y, _ls.y), Div(p.z, _ls.z));
        }
        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public int childCount => _children.Count;
        public Transform GetChild(int index) => _children[index];
        /// <summary>With worldPositionStays the world position, rotation and scale are kept, else the local ones.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent)) return;
            bool was = _go.activeInHierarchy;
            Vector3 wp = position, ws = LossyScale;
            Quaternion wr = rotation;
            _parent?._children.Remove(this);
            _parent = p;
            p?._children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                var ps = p is null ? Vector3.one : p.LossyScale;
                _ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            if (was != _go.activeInHierarchy) World.Sync(_go);
        }
        /// <summary>A direct child by name, or a path of names ("a/b"); inactive children too.</summary>
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
                if ((t = t._children.FirstOrDefault(c => c.name == part)) is null) return null;
            return t;
        }
        public int GetSiblingIndex() => _parent is null ? 0 : _parent._children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            if (_parent is null) return;
            _parent._children.Remove(this);
            _parent._children.Insert(Mathf.Clamp(index, 0, _parent._children.Count), this);
        }
    }

    /// <summary>anchoredPosition is localPosition's x and y; rect's size is sizeDelta plus the parent's size between the anchors.</summary>
    public partial class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        /// <summary>A new RectTransform gets a portrait screen's size, so that laid canvases and panels have a size.</summary>
        public Vector2 sizeDelta { get; set; } = new Vector2(1080f, 1920f);
        public Vector2 anchoredPosition { get => new Vector2(_lp.x, _lp.y); set => _lp = new Vector3(value.x, value.y, _lp.z); }
        public Rect rect
        {
            get
            {
                var parent = _parent is RectTransform p ? p.rect.size : Vector2.zero;
                var s = sizeDelta + Vector2.Scale(parent, anchorMax - anchorMin);
                return new Rect(-pivot.x * s.x, -pivot.y * s.y, s.x, s.y);
            }
        }
    }
}
