// Stand-in for the Unity engine: transforms in the canvas plane. World positions go through each
// parent's position, z rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Vector3 localEuler;
        Vector3 localScl = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            // The world position, z rotation and scale are kept, as the engine does.
            set
            {
                Vector3 world = position;
                float angle = WorldAngle();
                Vector3 scale = WorldScale();
                SetParentRaw(value);
                float parentAngle = parentTransform is null ? 0 : parentTransform.WorldAngle();
                Vector3 parentScale = parentTransform is null ? Vector3.one : parentTransform.WorldScale();
                localEuler = new Vector3(localEuler.x, localEuler.y, Normalize(angle - parentAngle));
                localScl = new Vector3(Divide(scale.x, parentScale.x), Divide(scale.y, parentScale.y), Divide(scale.z, parentScale.z));
                position = world;
                Engine.Refresh(gameObject);
            }
        }

        internal void SetParentRaw(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }

        public Vector3 localScale { get => localScl; set => localScl = value; }

        // Read back in [0, 360).
        public Vector3 localEulerAngles
        {
            get => localEuler;
            set => localEuler = new Vector3(Normalize(value.x), Normalize(value.y), Normalize(value.z));
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPos : parentTransform.TransformPoint(localPos);
            set => localPos = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
        }

        internal Vector3 TransformPoint(Vector3 local)
        {
            // Only the z angle turns points in this stub, unlike Unity, which also applies the x
            // and y rotations.
            Vector3 p = Rotate(new Vector3(local.x * localScl.x, local.y * localScl.y, local.z * localScl.z), localEuler.z) + localPos;
            return parentTransform is null ? p : parentTransform.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = parentTransform is null ? world : parentTransform.InverseTransformPoint(world);
            p = Rotate(p - localPos, -localEuler.z);
            return new Vector3(Divide(p.x, localScl.x), Divide(p.y, localScl.y), Divide(p.z, localScl.z));
        }

        // Moves along the local axes: the world rotation turns the step, the scale does not.
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position = position + (relativeTo == Space.Self ? Rotate(translation, WorldAngle()) : translation);
        }

        // Children by name path ("a/b"), inactive ones too.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t is null)
                {
                    return null;
                }
            }
            return t;
        }

        float WorldAngle() => localEuler.z + (parentTransform is null ? 0 : parentTransform.WorldAngle());

        Vector3 WorldScale()
        {
            Vector3 p = parentTransform is null ? Vector3.one : parentTransform.WorldScale();
            return new Vector3(localScl.x * p.x, localScl.y * p.y, localScl.z * p.z);
        }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180;
            double cos = Math.Cos(r);
            double sin = Math.Sin(r);
            return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
        }

        static float Normalize(float degrees)
        {
            float d = degrees % 360;
            return d < 0 ? d + 360 : d;
        }

        static float Divide(float a, float b) => b == 0 ? 0 : a / b;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        // The local x and y.
        public Vector2 anchoredPosition
        {
            // Unity measures anchoredPosition from the anchors, so there it equals the local x and
            // y only when the anchors meet at the parent's pivot.
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public static class RectTransformUtility
    {
        // The screen's centre is the world origin and one world unit is a pixel.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // In this stub the cam argument is ignored and the result is always true, unlike
            // Unity, which uses the camera on non-overlay canvases and returns false when the
            // point misses the rectangle's plane.
            Vector3 world = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
