// Stand-in for Unity's Quaternion: kept as the Euler angles it was made from.
namespace UnityEngine
{
    public struct Quaternion
    {
        private Vector3 _euler;

        public static Quaternion identity { get { return new Quaternion(); } }

        public Vector3 eulerAngles
        {
            get { return _euler; }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { _euler = new Vector3(x, y, z) };
        }

        public override string ToString() { return _euler.ToString(); }
    }
}
