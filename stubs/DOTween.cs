// Stand-in for the DOTween plugin (DG.Tweening): the jumps the scripts use, played by the iTween
// stand-in's tween component. The position goes to end over duration in numJumps hops of jumpPower
// height and ends exactly at end.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOJump(this Transform t, Vector3 end, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            iTween.Begin(t.gameObject, "jump", duration, 0, () => t.position, v => t.position = v, p => end, jumpPower, numJumps);

        public static void DOLocalJump(this Transform t, Vector3 end, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            iTween.Begin(t.gameObject, "localjump", duration, 0, () => t.localPosition, v => t.localPosition = v, p => end, jumpPower, numJumps);
    }
}
