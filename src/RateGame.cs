/*
 * Opens this app's store page, built from its bundle identifier.
 */
using UnityEngine;

class RateGame : MonoBehaviour {

    public void rate () {
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }
}
