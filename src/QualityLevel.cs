/*
 * Applies the local player's saved quality level. It sets Unity's quality level, swaps the shader
 * on each material in unlitMaterials, and adjusts the first found light's shadows and the main
 * camera's culling mask. A lazily created singleton holds the Player reference, which a coroutine
 * polls for each frame after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QualityLevel : MonoBehaviour {
	private Player localPlayer;
	public Material[] unlitMaterials;
	public int prevCM = -1;

	private static QualityLevel _instance;
	public static QualityLevel instance
	{
		get
		{
			// AddComponent runs Awake at once, and Awake stores the new component in _instance, so
			// the getter returns it in the same call.
			if(_instance == null)
			{
				GameObject go = new GameObject("QualityManager");
				go.AddComponent<QualityLevel>();

				GameObject managerGO = GameObject.Find("_Manager");
				if(managerGO != null)
				{
					go.transform.parent = managerGO.transform;
				}
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		StartCoroutine(FindPlayer());
	}

	IEnumerator FindPlayer()
	{
		while(localPlayer == null)
		{
			yield return null;
			localPlayer = FindObjectOfType<Player>();
		}
	}

	public void ChangeQualitySetting()
	{
		if(localPlayer == null)
		{
			localPlayer = FindObjectOfType<Player>();
		}

		QualitySettings.SetQualityLevel(localPlayer._newPlayer.qualityLevel);
		// Levels 0 and 1 share the legacy cutout shader. Any other level switches to Standard set
		// up for alpha-test cutout: no blending, depth writes on, and the alpha-test render queue
		// 2450.
		if(localPlayer._newPlayer.qualityLevel == 0)
		{
			foreach(Material mat in unlitMaterials)
			{
				mat.shader = Shader.Find("Legacy Shaders/Transparent/Cutout/Diffuse");
			}
		}
		else if(localPlayer._newPlayer.qualityLevel == 1)
		{
			foreach(Material mat in unlitMaterials)
			{
				mat.shader = Shader.Find("Legacy Shaders/Transparent/Cutout/Diffuse");
			}
		}
		else
		{
			foreach(Material mat in unlitMaterials)
			{
				mat.shader = Shader.Find("Standard");
				mat.SetInt("_SrcBlend", 1);
				mat.SetInt("_DstBlend", 0);
				mat.SetInt("_ZWrite", 1);
				mat.EnableKeyword("_ALPHATEST_ON");
				mat.DisableKeyword("_ALPHABLEND_ON");
				mat.DisableKeyword("_ALPHAPREMULTIPLY_ON");
				mat.renderQueue = 2450;
			}
		}
	}

	public void changeCameraCM()
	{
		// This is the bit for layer 11 (2048). Levels 1 and 2 cull only that layer, while level 0
		// leaves the mask as it was.
		int exemptMask = 1 << 11;

		if(localPlayer._newPlayer.qualityLevel == 1)
		{
			FindObjectOfType<Light>().shadows = LightShadows.Hard;
			Camera.main.cullingMask = ~exemptMask;
		}
		else if(localPlayer._newPlayer.qualityLevel == 2)
		{
			FindObjectOfType<Light>().shadows = LightShadows.Soft;
			Camera.main.cullingMask = ~exemptMask;
		}
		else if(localPlayer._newPlayer.qualityLevel == 0)
		{
			FindObjectOfType<Light>().shadows = LightShadows.None;
		}
	}

	public void DelayCheck()
	{
		// Calls changeCameraCM by name after 0.3 s, so renaming that method breaks the call
		// without a compile error.
		Invoke("changeCameraCM", .3f);
	}

	IEnumerator cameraCM()
	{
		yield return new WaitUntil(() => Camera.main != null);
		if(prevCM == -1)
		{
			prevCM = Camera.main.cullingMask;
		}
		else
		{
			Camera.main.cullingMask = prevCM;
		}
	}
}
