using UnityEngine;

public class TankTranslator : MonoBehaviour
{
    public float TranslateDistance;
    public bool TrailTranslationEnabled = false;
	// Update is called once per frame
	void Update () 
	{
        Vector3 translationVector = Vector3.zero;
	    // If both keys go down in the same frame, A wins. A moves along right and D along left.
	    if (Input.GetKeyDown(KeyCode.A))
	        translationVector = transform.right*TranslateDistance;
	    else if (Input.GetKeyDown(KeyCode.D))
	        translationVector = -transform.right*TranslateDistance;

	    if (translationVector != Vector3.zero)
	    {
		    // The vector is in world space (transform.right), so it is applied in world space.
		    transform.Translate(translationVector, Space.World);
            if(TrailTranslationEnabled)
                foreach (PigeonCoopToolkit.Effects.Trails.TrailRenderer_Base eachTrail in GetComponentsInChildren<PigeonCoopToolkit.Effects.Trails.TrailRenderer_Base>())
                {
                   // When enabled, trails get the same offset as the tank.
                   eachTrail.Translate(translationVector); 
                }
	    }
	}
}
