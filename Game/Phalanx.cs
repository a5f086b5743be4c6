using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid of copies of its item, width by height apart, named by their index: Reset lays out count
/// of them, at most rows by cols, keeping the copies it already has.
/// </summary>
public class Phalanx : MonoBehaviour
{
    public GameObject item;
    public float width, height;
    public List<GameObject> items = new List<GameObject>();

    /// <summary>
    /// The distance between two items of a row.
    /// </summary>
    public float spacing
    {
        get { return width; }
    }

    public void Reset(int rows, int cols, int count)
    {
        count = Mathf.Min(count, rows * cols);
        while (items.Count > count)
        {
            Destroy(items[items.Count - 1]);
            items.RemoveAt(items.Count - 1);
        }
        while (items.Count < count)
        {
            GameObject copy = Instantiate(item);
            copy.name = item.name + items.Count;
            copy.transform.SetParent(transform, false);
            copy.SetActive(true);
            items.Add(copy);
        }
        for (int i = 0; i < count; i++)
        {
            items[i].transform.localPosition = new Vector3(i % cols * width, -(i / cols) * height, 0);
        }
    }
}
