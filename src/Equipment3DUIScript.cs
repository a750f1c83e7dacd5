/*
 * Shows a 3D preview of the equipment in eqpData, which EquipmentButton.PopOutWindow sets before
 * the preview opens. Opening finds the active main camera, disables it, activates the 3D camera,
 * hides the 2D canvases, shows only preview slot 3 and fills in the stat text. Closing reverses
 * those steps using the remembered camera index. The spawn methods replace the previous preview
 * model, and SetNewEquipment hands eqpData to Player.TryEquipItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class Equipment3DUIScript : MonoBehaviour
{

    public GameObject[] canvas2D;

    public GameObject Camera3D;

    public Camera[] mainCamera;

    private int cameraSelected;

    private Player localPlayer;

    public GameObject[] previewPosition;

    public EquipmentData eqpData;

    public Image cardImage;

    public Text descText;

    public void OpenEqp3DCanvas()
    {
        GetComponent<Canvas>().enabled = true;
        // If several cameras are enabled, the last one wins. If none is enabled, cameraSelected
        // keeps its previous value, which starts at 0.
        for (int i = 0; i < mainCamera.Length; i++)
        {
            if (mainCamera[i].enabled)
            {
                cameraSelected = i;
            }
        }

        if (localPlayer == null)
        {
            localPlayer = FindObjectOfType<Player>();
        }

        Camera3D.SetActive(true);
        mainCamera[cameraSelected].enabled = false;
        // OffEqp3DCanvas does not restore tapping; EquipmentButton.CloseWindow sets canTap back to
        // true.
        localPlayer.canTap = false;

        foreach (GameObject go in canvas2D)
        {
            go.SetActive(false);
        }

        previewPosition[3].SetActive(true);
        previewPosition[2].SetActive(false);
        previewPosition[0].SetActive(false);
        previewPosition[1].SetActive(false);
        previewPosition[4].SetActive(false);

        // The multipliers are fractions turned into percents: a DamageMultiplerPercent of 0.25
        // shows as "+25% Damage".
        descText.text = "+" + eqpData.DamageMultiplerPercent * 100 + "% Damage\n+" + eqpData.GoldMultiplerPercent * 100 + "% Gold Multiplier\n+" + eqpData.BaseDamageIncrement + " Base Damage";

    }

    public void OffEqp3DCanvas()
    {
        GetComponent<Canvas>().enabled = false;
        if (localPlayer == null)
        {
            localPlayer = FindObjectOfType<Player>();
        }
        Camera3D.SetActive(false);
        mainCamera[cameraSelected].enabled = true;
        foreach (GameObject go in canvas2D)
        {
            go.SetActive(true);
        }
    }

    public void SpawnArmorVisual()
    {
        previewPosition[3].transform.eulerAngles = Vector3.zero;
        // Child 0 of slot 3 is kept, and only child 1, the previously spawned armor, is replaced.
        if (previewPosition[3].transform.childCount > 1)
        {
            Destroy(previewPosition[3].transform.GetChild(1).gameObject);
        }

        GameObject newEquipment = Instantiate(eqpData.visualPrefab3D);
        newEquipment.transform.SetParent(previewPosition[3].transform);
        newEquipment.transform.localPosition = Vector3.zero;
        newEquipment.transform.localScale = Vector3.one;

    }

    /// <summary>
    /// Clears the socket's first child before spawning a new one. It resets slot 3's rotation even
    /// though the weapon is spawned under weaponSocket.
    /// </summary>
    public void SpawnWeaponVisual(Transform weaponSocket) {
        previewPosition[3].transform.eulerAngles = Vector3.zero;
        if (weaponSocket.childCount > 0) {
            Destroy(weaponSocket.GetChild(0).gameObject);
        }

        GameObject newEquipment = Instantiate(eqpData.visualPrefab3D);
        newEquipment.transform.SetParent(weaponSocket);
        newEquipment.transform.localPosition = Vector3.zero;
        newEquipment.transform.localEulerAngles = Vector3.zero;
        newEquipment.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }

    public void SetNewEquipment()
    {
        if (localPlayer == null)
        {
            localPlayer = FindObjectOfType<Player>();
        }


        localPlayer.TryEquipItem(eqpData);
    }
}
