/*
 * Merges the meshes of a parent's enabled child MeshFilters into one mesh on the parent and hides
 * the merged children's renderers. It adds a MeshFilter and MeshRenderer to the parent if they are
 * missing, and gives the parent a copy of the first usable filter's material.
 */
using UnityEngine;
public class MeshCombine
{
    public MeshCombine()
    {
    }

    public void combineMeshes(
        GameObject parent
    )
    {
        MeshFilter parentMeshFilter = null;
        parentMeshFilter = parent.GetComponent<MeshFilter>();
        if (parentMeshFilter == null)
        {
            parentMeshFilter = parent.AddComponent<MeshFilter>();
        }

        MeshRenderer parentMeshRenderer = null;
        parentMeshRenderer = parent.GetComponent<MeshRenderer>();
        if (parentMeshRenderer == null)
        {
            parentMeshRenderer = parent.AddComponent<MeshRenderer>();
        }

        // GetComponentsInChildren also returns the parent's own filter, along with the filters on
        // active descendants.
        MeshFilter[] childMeshFilters = parent.GetComponentsInChildren<MeshFilter>();

        CombineInstance[] combiners = new CombineInstance[childMeshFilters.Length];

        int combinerIndex = 0;

        int copyMaterialSource = -1;

        for (int i = 0; i < childMeshFilters.Length; i++)
        {
            if (childMeshFilters[i].sharedMesh == null)
            {
                continue;
            }
            if (!childMeshFilters[i].renderer.enabled)
            {
                continue;
            }

            // The material comes from the first filter with a mesh and an enabled renderer. This
            // check runs before the parent test, so that filter can be the parent's own.
            if (copyMaterialSource == -1)
            {
                copyMaterialSource = i;
            }

            if (childMeshFilters[i].Equals(parentMeshFilter))
            {
                continue;
            }

            combiners[combinerIndex].mesh = childMeshFilters[i].sharedMesh;
            combiners[combinerIndex++].transform
                = childMeshFilters[i].transform.localToWorldMatrix;

            // Hiding each merged child keeps its geometry from being drawn twice, and a later call
            // on the same parent then skips that child.
            childMeshFilters[i].renderer.enabled = false;
        }

        // Only the filled entries are merged.
        System.Array.Resize(ref combiners, combinerIndex);
        parentMeshFilter.mesh.CombineMeshes(combiners);

        // If no filter had a mesh and an enabled renderer, the parent keeps its material.
        // renderer.material returns an instanced copy.
        if (copyMaterialSource != -1)
        {
            parentMeshRenderer.material
                = childMeshFilters[copyMaterialSource].renderer.material;
        }
    }
}
