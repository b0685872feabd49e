using UnityEngine;
using com.unity3d.plugin.local.notification;
using IntOps.Ads.PluginV4;

#if UNITY_IPHONE
#endif

public class iapManager : MonoBehaviour {

}
