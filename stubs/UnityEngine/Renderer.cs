// Stand-in for Unity's Renderer: holds its own copy of the material.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField]
        private Material _material;

        public bool enabled = true;

        public Material material
        {
            get
            {
                if (_material == null)
                {
                    _material = new Material();
                }
                return _material;
            }
            set { _material = value; }
        }
    }
}
