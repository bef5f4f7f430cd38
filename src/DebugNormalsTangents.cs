/*
 * Draws each mesh vertex's normal and sign-scaled tangent as debug lines at this object, every
 * frame, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DebugNormalsTangents : MonoBehaviour
{
    [SerializeField]
    private Mesh _target;
    [SerializeField, Range(0.1f, 5f)]
    private float _lineLength = 1f;

    public Mesh target
    {
        set
        {
            _target = value;
        }
    }

    private void Update()
    {
        if (_target == null)
        {
            return;
        }

        var vertices = _target.vertices;
        var normals = _target.normals;
        var tangents = _target.tangents;

        // The minimum keeps indexing in bounds; a mesh without normals or tangents gives zero
        // lines.
        var count = Mathf.Min(_target.vertexCount, normals.Length, tangents.Length);

        Color colorNormal = new Color(0f, 1f, 0.2f, 0.3f);
        Color colorTangent = new Color(1f, 0f, 0.2f, 0.3f);

        for (int i = 0; i < count; i++)
        {
            // Only the object's position is added, so rotation and scale aren't applied.
            var position = transform.position + vertices[i];
            var normal = normals[i];
            var tangent = tangents[i];
            // Multiplying by w flips the tangent when w is -1; the cast drops w.
            var signedTangent = (Vector3)(tangent * tangent.w);
            // Lines last 0.01 s, are redrawn each Update and ignore depth.
            Debug.DrawLine(position, position + normal * _lineLength, colorNormal, 0.01f, false);
            Debug.DrawLine(position, position + signedTangent * _lineLength, colorTangent, 0.01f, false);
        }
    }
}
