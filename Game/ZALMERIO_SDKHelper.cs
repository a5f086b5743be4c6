/*
 * Channel helper with Facebook help turned on and Chartboost and JPush turned off.
 */
using UnityEngine;

public class ZALMERIO_SDKHelper : SDKParent
{
    protected override bool _useChartboost { get { return false; } }

    protected override bool _useFacebookHelp { get { return true; } }

    protected override bool _useJPush { get { return false; } }
}
