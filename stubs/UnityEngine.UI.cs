// Stand-in for Unity's UI (UnityEngine.UI): texts, images, a slider and mesh effects, with no mesh drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material = new Material();
        /// <summary>
        /// Does nothing here; in Unity it schedules a mesh rebuild that calls each BaseMeshEffect's
        /// ModifyMesh.
        /// </summary>
        public void SetVerticesDirty() { }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public TextAnchor alignment;
    }

    public class Image : Graphic { }

    public class Slider : MonoBehaviour { public float value; }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }
        public bool IsActive() { return gameObject.activeInHierarchy; }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class VertexHelper
    {
        readonly List<UIVertex> stream = new List<UIVertex>();
        public void GetUIVertexStream(List<UIVertex> verts) { verts.Clear(); verts.AddRange(stream); }
        public void Clear() { stream.Clear(); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { stream.AddRange(verts); }
    }
}
