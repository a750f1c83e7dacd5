using UnityEngine;
using UnityEngine.UI;
using Google2u;


/// <summary>
/// Holds a Misc row id and a string id. Update does nothing.
/// </summary>
public class TranslateableMiscUI : MonoBehaviour
{
    public Misc.rowIds languague;
	public int IDstring;


    // Update is called once per frame
    void Update()
    {
        
    }

}
