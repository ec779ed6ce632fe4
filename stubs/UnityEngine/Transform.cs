// Stand-in of the Unity engine: Transform (hierarchy and position math), RectTransform and RectTransformUtility.
using System;
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 m_Pos;
        Quaternion m_Rot = Quaternion.identity;
        Vector3 m_Scale = Vector3.one;
        [NonSerialized] Transform m_Parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool was = gameObject.activeInHierarchy;
            Detach();
            m_Parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                localScale = p == null ? ws : Div(ws, p.lossyScale);
            }
            if (was != gameObject.activeInHierarchy) Runtime.Refresh(gameObject);
        }
        internal void Detach()
        {
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = null;
        }
        // AddComponent<RectTransform>: the RectTransform takes this Transform's place.
        internal void MoveTo(Transform t)
        {
            t.m_Pos = m_Pos; t.m_Rot = m_Rot; t.m_Scale = m_Scale; t.m_Parent = m_Parent;
            if (m_Parent != null) m_Parent.children[m_Parent.children.IndexOf(this)] = t;
            t.children = children;
            foreach (var c in children) c.m_Parent = t;
            children = new List<Transform>();
            m_Parent = null;
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 localPosition { get { return m_Pos; } set { m_Pos = value; } }
        public Vector3 localScale { get { return m_Scale; } set { m_Scale = value; } }
        public Vector3 position
        {
            get { return m_Parent == null ? m_Pos : m_Parent.TransformPoint(m_Pos); }
            set { m_Pos = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_Parent == null ? m_Rot : m_Parent.rotation * m_Rot; }
            set { m_Rot = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }
        public Vector3 lossyScale { get { return m_Parent == null ? m_Scale : Vector3.Scale(m_Parent.lossyScale, m_Scale); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = m_Rot * Vector3.Scale(m_Scale, p) + m_Pos;
            return m_Parent == null ? v : m_Parent.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_Parent != null) p = m_Parent.InverseTransformPoint(p);
            return Div(Quaternion.Inverse(m_Rot) * (p - m_Pos), m_Scale);
        }
        static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(D(a.x, b.x), D(a.y, b.y), D(a.z, b.z)); }
        static float D(float a, float b) { return b == 0 ? 0 : a / b; }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, Vector3.up);
        }
    }

    // anchoredPosition is the local x, y (anchors and pivot at the parent's centre); sizeDelta is kept.
    public sealed class RectTransform : Transform
    {
        Vector2 m_SizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            float z = rect.position.z;
            // With a camera, the stub takes the point at the rect's depth along the camera's z.
            // Unity instead intersects the screen ray with the rectangle's plane.
            Vector3 world = cam == null ? new Vector3(screenPoint.x, screenPoint.y, z)
                : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, z - cam.transform.position.z));
            localPoint = rect.InverseTransformPoint(world);
            // This stub always returns true. Unity returns false when the screen ray does not meet
            // the rectangle's plane.
            return true;
        }
    }
}
