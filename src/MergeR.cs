/*
 * Merges every mesh on this object and its children into one new mesh on this object at Start,
 * then hides the source objects.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class MergeR : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        MeshFilter[] meshFilter = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilter.Length];

        for (int i = 0; i < meshFilter.Length; i++)
        {
            combine[i].mesh = meshFilter[i].sharedMesh;
            combine[i].transform = meshFilter[i].transform.localToWorldMatrix;
            meshFilter[i].gameObject.SetActive(false);
        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);

        // GetComponentsInChildren also returns this object's own filter, so the loop deactivated
        // this object too; this line reactivates it.
        transform.gameObject.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
