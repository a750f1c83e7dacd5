/*
 * Declares a component with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;


public class RebornManager : MonoBehaviour
{
   
}
