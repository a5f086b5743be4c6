using UnityEngine;

/// <summary>
/// A Phalanx whose items draw themselves from data: Build gives each item its element.
/// </summary>
public class AsynPhalanx : Phalanx
{
    public void Build<TItem, TData>(int rows, int cols, TData[] data) where TItem : MonoBehaviour, IAsynPhalanxItem<TData>
    {
        Reset(rows, cols, data.Length);
        for (int i = 0; i < items.Count; i++)
        {
            Pool.GetComponent<TItem>(items[i]).data = data[i];
        }
    }
}
