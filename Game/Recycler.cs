/// <summary>
/// Base behaviour that lets subclasses return their own game object to Pool.
/// </summary>
public class Recycler : UnityEngine.MonoBehaviour {

    public bool isPooled;

    protected void Recycle() {
        Pool.Recycle(gameObject);
    }
}
