/// <summary>
/// Scriptable asset that stores a serialized list of name strings.
/// </summary>
public class RecyclerRef : UnityEngine.ScriptableObject {

    public System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();

}
