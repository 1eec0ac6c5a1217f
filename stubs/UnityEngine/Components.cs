// Stand-in for the Unity engine's components and attributes that the scripts use (audio, particles,
// sprites, animator, rigidbody, colliders, UnityEngine.UI, UnityEngine.EventSystems): they hold what the
// scripts set; Play counts its calls. Nothing is rendered, simulated or heard.
using System;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int plays;

        public void Play() => plays++;
    }

    public class ParticleSystem : Component
    {
        public int plays;

        public void Play() => plays++;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Animator : Behaviour { }

    public class Rigidbody : Component
    {
        public bool useGravity;

        public void AddForce(Vector3 force) { }
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        public bool OverlapPoint(Vector2 point) => enabled && gameObject.activeInHierarchy && Host.Inside(gameObject, size, point);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    // AddComponent adds the required component first when the object lacks it.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    // Host calls OnPointerDown on the object pressed, beside OnMouseDown.
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
