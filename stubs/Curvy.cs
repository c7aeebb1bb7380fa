// Stand-in for the Curvy Splines package: a spline through its child transforms, in its own space,
// straight from point to point; tf runs from 0 at the first point to 1 at the last. The other
// types are only declared, since nothing calls them.
using System;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public interface ICurvyMetadata
    {
    }

    public class CurvySpline : MonoBehaviour
    {
        public Vector3 GetTangent(float tf)
        {
            Vector3 from;
            Vector3 to;
            Segment(tf, out from, out to);
            return (to - from).normalized;
        }

        // The point at tf, moved by radius along the up direction turned angle degrees about the tangent.
        public Vector3 GetExtrusionPointFast(float tf, float radius, float angle)
        {
            Vector3 from;
            Vector3 to;
            float f = Segment(tf, out from, out to);
            return Vector3.Lerp(from, to, f) + Quaternion.AngleAxis(angle, to - from) * Vector3.up * radius;
        }

        float Segment(float tf, out Vector3 from, out Vector3 to)
        {
            float at = Math.Clamp(tf, 0, 1) * (transform.children.Count - 1);
            int i = Math.Min((int)at, transform.children.Count - 2);
            from = transform.children[i].localPosition;
            to = transform.children[i + 1].localPosition;
            return at - i;
        }
    }
}

namespace FluffyUnderware.Curvy.Generator
{
    public class CGData
    {
    }

    public class CGModule
    {
    }

    public class CGModuleInputSlot
    {
    }

    public class CGModuleOutputSlot
    {
    }

    public class CGDataRequestParameter
    {
    }
}
