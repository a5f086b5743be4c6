/*
 * Declares two classes with no members. TownMediator fetches FacebookBind as a pooled UI
 * component.
 */
using UnityEngine;
using PureMVC.Patterns;
using Config;
using NetProtocol;
using Basic.Managers;
using Basic.Components.UI;


public class FaceBookAppEvent
{
}

public class FacebookBind : MonoBehaviour
{
}
