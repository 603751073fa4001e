/*
 * A UI mesh effect that shifts the x position of its graphic's first four vertices, vertex n by
 * deltan.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageModifier : BaseMeshEffect
{

    public float delta1 = 0.0f;
    public float delta2 = 0.0f;
    public float delta3 = 0.0f;
    public float delta4 = 0.0f;
    public override void ModifyMesh(VertexHelper vh)
    {
        int _vertexCount = vh.currentVertCount;
        // Inactive effects and empty meshes are left unchanged. Otherwise the mesh is expected to
        // hold at least four vertices, as a quad does.
        if (!IsActive() || _vertexCount == 0)
        {
            return;
        }
        
        UIVertex _vertex = new UIVertex();
        vh.PopulateUIVertex(ref _vertex, 0);
        // Example: delta1 = 5 moves vertex 0 from x = -50 to x = -45 in local space.
        _vertex.position.x += delta1;
        vh.SetUIVertex(_vertex, 0);

        UIVertex _vertex2 = new UIVertex();
        vh.PopulateUIVertex(ref _vertex2, 1);
        _vertex2.position.x += delta2;
        vh.SetUIVertex(_vertex2, 1);

        UIVertex _vertex3 = new UIVertex();
        vh.PopulateUIVertex(ref _vertex3, 2);
        _vertex3.position.x += delta3;
        vh.SetUIVertex(_vertex3, 2);

        UIVertex _vertex4 = new UIVertex();
        vh.PopulateUIVertex(ref _vertex4, 3);
        _vertex4.position.x += delta4;
        vh.SetUIVertex(_vertex4, 3);
    }
}
