/*
 * It holds the chat list, the input field with its background and collider, the send, world and
 * guild buttons, the plus and decrease buttons, and the move offsets.
 */
using UnityEngine;

/// <summary>
/// The chat panel's view.
/// </summary>
public class Layout_WebChatPanel : MonoBehaviour
{
    public PhalanxTeam ph;
    public UIInput uiInput;
    public UISprite inputbg, imgChatBg;
    public UIButton send, world, guild, btnPlus, btnDecrease;
    public UILabel inputlable, inputChat;
    public GameObject objChatBox, objChatSlide;
    public Vector3 vec3MoveOffset;
    public BoxCollider inputBoxCollider;
    public float fSpeakOffset;
    public UIScrollView scroll;
}
