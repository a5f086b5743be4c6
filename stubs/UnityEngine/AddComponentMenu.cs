// Stand-in for Unity's AddComponentMenu: an editor menu entry, nothing at run time.
namespace UnityEngine
{
    public sealed class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
