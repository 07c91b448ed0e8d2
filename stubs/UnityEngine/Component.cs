// Stand-in for the Unity engine (UnityEngine): components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the copy shares every list, array and object
        /// reference with the original, whereas Unity's cloning copies serialized lists and arrays
        /// and points references within the cloned hierarchy at the new objects.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour behaviour && gameObject.live) Engine.Switch(behaviour, value);
            }
        }

        public bool isActiveAndEnabled => isEnabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Calls the method of that name, whatever its access, after the delay.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, Time.time + time, methodName));

        /// <summary>Runs the routine up to its first yield now; it goes on with the frames while the object is active.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent) => SetParent(parent, true);

        /// <summary>Moves the transform under the parent, at the end of its children; by default it keeps its place in the world.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            Detach();
            parentTransform = parent;
            (parent == null ? Engine.roots : parent.children).Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScale = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
            }
            Engine.Refresh(gameObject);
        }

        internal void Detach()
        {
            (parentTransform == null ? Engine.roots : parentTransform.children).Remove(this);
            parentTransform = null;
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(localRotation) * (local - localPosition), localScale);
        }

        /// <summary>Turns the transform about its own axes.</summary>
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        /// <summary>Moves the transform along its own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>The position within the parent, the anchors being at the parent's centre.</summary>
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
