using UnityEngine;

public class VertexColor : MonoBehaviour {

	public Color color;

	// Update is called once per frame
	void Update () {
		// MeshFilter.mesh clones the shared mesh on first use and returns that same clone after,
		// so each frame paints every vertex of one copy and assigns it back.
		Mesh _msh = GetComponent<MeshFilter> ().mesh;

		Color[] tmpColors = new Color[_msh.vertices.Length];
		Debug.Log (tmpColors.Length);
		for (int i = 0; i < tmpColors.Length; i++) {
			tmpColors [i] = color;
		}
		_msh.colors = tmpColors;
		GetComponent<MeshFilter>().sharedMesh = _msh;
	}
}
