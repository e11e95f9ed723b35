// Stand-ins for the outside packages that the scripts name: SWS (the waypoint mover), Standard
// Assets' cameras, the FPS player, and DOTween and Unity Ads, which the scripts name by a using only.
// Nothing walks a path or moves a camera here.
using UnityEngine;

namespace SWS
{
    /// <summary>Moves its object along a waypoint path; no path is walked here.</summary>
    public class splineMove : MonoBehaviour
    {
        /// <summary>Nothing moves here, so there is nothing to pause.</summary>
        public void Pause(float seconds) { }
    }

    public class MoveAnimator : MonoBehaviour
    {
    }
}

namespace UnityStandardAssets.Cameras
{
    public class ProtectCameraFromWallClip : MonoBehaviour
    {
    }
}

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints;
}

// Empty to the scripts: a namespace exists for another assembly only through a type, so each holds
// an internal placeholder.
namespace DG.Tweening
{
    class Placeholder
    {
    }
}

namespace UnityEngine.Advertisements
{
    class Placeholder
    {
    }
}
