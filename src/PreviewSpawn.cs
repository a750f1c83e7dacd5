/*
 * Spawns a copy of knightSword under this object's first child, 100 units back and scaled by 450.
 * It then recursively moves the copy and every descendant to layer 9.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreviewSpawn : MonoBehaviour {

	public GameObject knightSword;
	
	public void SpawnSword()
	{
		GameObject go = Instantiate(knightSword);
		go.transform.SetParent(this.transform.GetChild(0));
		go.transform.localPosition = new Vector3(0f, 0f, -100f);
		go.transform.localScale = new Vector3(450f, 450f, 450f);
		SetChildrenToLayer(go.transform);
	}

	void SetChildrenToLayer(Transform trans)
	{
		trans.gameObject.layer = 9;

		if(trans.childCount > 0)
		{
			foreach(Transform t in trans)
			{
				SetChildrenToLayer(t);
			}
		}
	}
}
