// Stand-in for tk2d's tk2dTextMesh: keeps its text.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
