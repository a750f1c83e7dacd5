/*
 * Lets the player cycle among five cameras in a modal panel that pauses the game. Opening the
 * panel records the current index. The arrow methods apply each step immediately as a preview.
 * Confirm keeps the choice, while Cancel restores the recorded index; both then close the panel
 * and resume time. Each change enables exactly one camera and moves the damage-text anchor to
 * match that view. The chosen index is saved to CameraView.dat and restored on load.
 */
using UnityEngine;
using System.IO;

public class ChangeCameraView : MonoBehaviour, ISaveable
{
    public Camera[] CameraView;

    /// <summary>
    /// Also read by AnimatedFont to choose which way floating damage text animates.
    /// </summary>
    public int CameraIndex;

    /// <summary>
    /// Snapshot taken when the panel opens; Cancel reverts to it.
    /// </summary>
    private int cameraIndexOnOpen;

    public Canvas mainUI;

    public Canvas settingUI;

    public Animator mainUIAnimator;

    public Transform damageTextPos;

    public void OpenCameraViewPanel()
    {
        cameraIndexOnOpen = CameraIndex;
        GetComponent<Canvas>().enabled = true;
        mainUI.enabled = false;
        settingUI.enabled = false;
        mainUIAnimator.enabled = false;
        // A time scale of 0 stops time-scaled updates and animations until CloseCameraViewPanel
        // sets it back to 1.
        Time.timeScale = 0;
    }

    void CloseCameraViewPanel()
    {
        GetComponent<Canvas>().enabled = false;
        mainUI.enabled = true;
        settingUI.enabled = true;
        mainUIAnimator.enabled = true;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Wraps forward: with five cameras, index 4 becomes 0.
    /// </summary>
    public void ChangeCamera()
    {
        CameraIndex++;
        if (CameraIndex >= CameraView.Length)
        {
            CameraIndex = 0;
        }
        CheckCameraView();
    }

    /// <summary>
    /// Wraps backward: index 0 becomes CameraView.Length - 1, which is 4 with five cameras.
    /// </summary>
    public void ChangeCameraLeft()
    {
        CameraIndex--;
        if (CameraIndex < 0)
        {
            CameraIndex = CameraView.Length - 1;
        }
        CheckCameraView();
    }

    /// <summary>
    /// Written for exactly five cameras at indices 0 to 4, so CameraView needs at least five
    /// entries. An index outside 0..4 changes nothing. Views 1 and 3 place the damage text at the
    /// left (-274, 500), views 2 and 4 at the right (274, 500), and view 0 at (28, 257).
    /// </summary>
    void CheckCameraView()
    {
        if (CameraIndex == 0)
        {
            CameraView[0].enabled = true;
            CameraView[1].enabled = false;
            CameraView[2].enabled = false;
            CameraView[3].enabled = false;
            CameraView[4].enabled = false;
            damageTextPos.localPosition = new Vector3(28, 257, 0);
        }
        else if (CameraIndex == 1)
        {
            CameraView[0].enabled = false;
            CameraView[1].enabled = true;
            CameraView[2].enabled = false;
            CameraView[3].enabled = false;
            CameraView[4].enabled = false;
            damageTextPos.localPosition = new Vector3(-274, 500, 0);
        }
        else if (CameraIndex == 2)
        {
            CameraView[0].enabled = false;
            CameraView[1].enabled = false;
            CameraView[2].enabled = true;
            CameraView[3].enabled = false;
            CameraView[4].enabled = false;
            damageTextPos.localPosition = new Vector3(274, 500, 0);
        }
        else if (CameraIndex == 3)
        {
            CameraView[0].enabled = false;
            CameraView[1].enabled = false;
            CameraView[2].enabled = false;
            CameraView[3].enabled = true;
            CameraView[4].enabled = false;
            damageTextPos.localPosition = new Vector3(-274, 500, 0);
        }
        else if (CameraIndex == 4)
        {
            CameraView[0].enabled = false;
            CameraView[1].enabled = false;
            CameraView[2].enabled = false;
            CameraView[3].enabled = false;
            CameraView[4].enabled = true;
            damageTextPos.localPosition = new Vector3(274, 500, 0);
        }
    }

    public void Confirm()
    {
        cameraIndexOnOpen = CameraIndex;
        CheckCameraView();
        CloseCameraViewPanel();
    }

    public void Cancel()
    {
        CameraIndex = cameraIndexOnOpen;
        CheckCameraView();
        CloseCameraViewPanel();
    }

    public void WriteObjectState()
    {
        using (FileStream fileStream = File.OpenWrite(Utils.filePath("CameraView.dat")))
        {
            BinaryWriter Writer = new BinaryWriter(fileStream);
            // CameraIndex is an int, so this writes four little-endian bytes.
            Writer.Write(CameraIndex);
        }
    }

    public void ReadObjectState()
    {
        if (File.Exists(Utils.filePath("CameraView.dat")))
        {
            using (FileStream fileStream = File.OpenRead(Utils.filePath("CameraView.dat")))
            {
                BinaryReader Reader = new BinaryReader(fileStream);
                // ReadInt16 takes only the first two of those four bytes. For indices 0 to 4,
                // those two bytes equal the stored value.
                CameraIndex = Reader.ReadInt16();
            }
        }

        // Applied even when no file exists, in which case the current CameraIndex is used.
        CheckCameraView();
    }
}
