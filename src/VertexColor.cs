using UnityEngine;

public class VertexColor : MonoBehaviour {

	public Color color;

	// Update is called once per frame
	void Update () {
		// Each frame clones the current shared mesh, paints every vertex, and assigns the clone
		// back.
		Mesh _msh = Instantiate (GetComponent<MeshFilter> ().sharedMesh) as Mesh;

		Color[] tmpColors = new Color[_msh.vertices.Length];
		Debug.Log (tmpColors.Length);
		for (int i = 0; i < tmpColors.Length; i++) {
			tmpColors [i] = color;
		}
		_msh.colors = tmpColors;
		GetComponent<MeshFilter>().sharedMesh = _msh;
	}
}
