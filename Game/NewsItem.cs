using NetProtocol;
using UnityEngine;

/// <summary>
/// A chat message of the list: who said what.
/// </summary>
public class NewsItem : MonoBehaviour
{
    public UILabel content;

    public Get_msgDown data
    {
        set { content.text = value.name + ": " + value.content; }
    }
}
