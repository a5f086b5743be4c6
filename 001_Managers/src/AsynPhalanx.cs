using UnityEngine;

/// <summary>
/// A Phalanx built from data: one item for each entry, each given its entry.
/// </summary>
public class AsynPhalanx : Phalanx
{
    public void Build<TItem, TData>(int rows, int cols, TData[] data) where TItem : Component, IAsynPhalanxItem<TData>
    {
        Reset(rows, cols, data.Length);
        for (int i = 0; i < items.Count; i++)
        {
            Pool.GetComponent<TItem>(items[i]).data = data[i];
        }
    }
}
