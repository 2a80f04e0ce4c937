/*
 * Drives this object's local rotation from a gyroscope attitude passed in by callers. InitGyro
 * enables the device gyro and creates a pivot object beside this one under the same parent. The
 * landscape setup methods then orient that pivot and pick a correction rotation, so they need
 * InitGyro to run first. CalculateFromGyroData applies attitude times correction relative to the
 * pivot, then restores the yaw captured in OnEnable.
 */
using Zalnorel;
using Zalnorel.Tools;
using UnityEngine;

public class GyroControl : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static GyroControl instance;

    /// <summary>
    /// When true, the next CalculateFromGyroData call skips the update and then resets this to
    /// false, so it cancels exactly one call.
    /// </summary>
    public bool Cancelled;

    private bool gyroActive;
    private float _oldPan;

    private Quaternion rotationFix = Quaternion.identity;
    private Gyroscope gyro;

    private GameObject gyroPivot;
    private Transform originalParent;

    private bool gyroInitialized = false;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        gyroActive = SystemInfo.supportsGyroscope;

        // Editor runs count as gyro-capable, so InitGyro still creates the pivot there.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            gyroActive = true;
        }

        InitGyro();

        if (!SystemInfo.supportsGyroscope)
        {
            Debug.LogError("Gyro not supported on this platform.");
            return;
        }
    }

    void OnEnable()
    {

        _oldPan = transform.localRotation.eulerAngles.y;
        InitGyro();
    }

    private void OnDestroy()
    {
        Input.gyro.enabled = false;
        if (gyroPivot)
            Destroy(gyroPivot);
    }

    public void CalculateFromGyroData(Quaternion gyroAttitude)
    {
        if (!gyroInitialized)
        {
            InitGyro();
        }

        Debug.Log($"Calculating from gyro attitude {gyroAttitude.eulerAngles}");

        if (!Cancelled)
        {
            // The local rotation is set while the object is parented to the pivot, so the attitude
            // applies in pivot space. Restoring the parent keeps the resulting world rotation,
            // which carries the pivot's orientation over.
            transform.parent = gyroPivot.transform;

            gyroActive = true;
            transform.localRotation = gyroAttitude * rotationFix;

            transform.parent = originalParent;

            // Overwrite only the yaw with the stored pan, leaving pitch and roll from the device.
            Quaternion gyroRotation = transform.localRotation;
            Vector3 editedRotation = gyroRotation.eulerAngles;
            editedRotation.y = _oldPan;
            gyroRotation.eulerAngles = editedRotation;
            transform.localRotation = gyroRotation;
            
            Zalnorel.Global.PC.objSceneControl.setLIPH(true);
        }
        Cancelled = false;
    }

    public void InitGyro()
    {
        if (gyroActive)
        {
            // The pivot is built once and reused until ExitGyro destroys it. It copies the
            // object's world position and sits under the same parent.
            if (gyroPivot == null)
            {
                originalParent = transform.parent;
                gyroPivot = new GameObject("GyroPivot");
                gyroPivot.transform.position = transform.position;
                gyroPivot.transform.parent = originalParent;
            }

            gyro = Input.gyro;
            gyro.enabled = true;
            gyroInitialized = true;
        }
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
            Input.gyro.enabled = true;
            
    }

    public void ExitGyro()
    {
        if (gyroActive)
        {
            gyro.enabled = false;
            // The check uses Unity's destroyed-object test. After destruction, InitGyro
            // builds a new pivot.
            if (gyroPivot)
                Destroy(gyroPivot);
            gyroInitialized = false;
        }
    }

    public void InitGyroIPhone()
    {
        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            // Both landscape orientations get the same local pivot rotation. Only the correction
            // below differs: a 180 degree roll for LandscapeLeft and none for LandscapeRight.
            Quaternion realRotation = new Quaternion(0, 0, 0, 0);
            realRotation.eulerAngles = new Vector3(90f, 90f, 0);
            gyroPivot.transform.localRotation = realRotation;
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            Quaternion realRotation = new Quaternion(0, 0, 0, 0);
            realRotation.eulerAngles = new Vector3(90f, 90f, 0);
            gyroPivot.transform.localRotation = realRotation;
        }

        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            rotationFix = new Quaternion(0, 0, 0, 0);
            rotationFix.eulerAngles = new Vector3(0, 0, 180f);
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            rotationFix = new Quaternion(0, 0, 0, 0);
            rotationFix.eulerAngles = new Vector3(0f, 0f, 0f);
        }
    }

    public void InitGyroAndroid()
    {
        // Sets the pivot's world euler angles and a 180 degree roll correction for either
        // landscape orientation. Other orientations leave both unchanged.
        if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            gyroPivot.transform.eulerAngles = new Vector3(90f, 90f, 90f);
        }

        if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            rotationFix = new Quaternion(0, 0, 0, 0);
            rotationFix.eulerAngles = new Vector3(0, 0, 180);
        }
    }
}
