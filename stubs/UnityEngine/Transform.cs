// Stand-in for the Unity engine: a transform with a world position, rotation and scale, and its
// place in the hierarchy. Children follow their parent's moves; turns are not passed on.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        Vector3 worldPosition;

        public Vector3 position
        {
            get { return worldPosition; }
            set
            {
                Vector3 shift = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position += shift;
            }
        }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// This scale is never combined with a parent's: BoxCollider takes it as the box's full
        /// world size, where Unity would multiply in the ancestors' scales.
        /// </summary>
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return (parent == null ? rotation : Quaternion.Inverse(parent.rotation) * rotation).eulerAngles; }
            set { rotation = parent == null ? Quaternion.Euler(value) : parent.rotation * Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            if ((object)parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if ((object)newParent != null) newParent.children.Add(this);
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(eulers);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }
    }
}
