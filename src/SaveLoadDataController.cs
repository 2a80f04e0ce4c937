/*
 * Drives every ISaveLoadInterface component under this object: on save each one writes its state
 * into the static DataContainer, which is then serialized to a binary cubdp stream; on load the
 * stream fills DataContainer first and each component then reads from it. An autosave file in the
 * persistent data folder is written when Mode2D closes or the application quits, and read when
 * Mode2D opens, at most once per instance. Callers can also save and load through a dialog-picked
 * file or through a BinaryWriter and BinaryReader supplied elsewhere.
 */
using System.IO;
using OneShot.Managers;
using OneShot.UI;
using OneShot.Utilities;
using Zalnorel.Global;
using Zalnorel.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadDataController : MonoBehaviour
{
    [SerializeField]
    private Button newDpButton;

    [SerializeField]
    private YesNoModal yesNoModal;

    public static event Action OnLoadData;
    public static event Action OnClearData;

    /// <summary>
    /// Filled in Awake including inactive children, so components on disabled objects also take
    /// part, in hierarchy order.
    /// </summary>
    private ISaveLoadInterface[] listSaveLoadData;
    private string autoSavePath;
    /// <summary>
    /// Set only after a successful autosave read, after which later Mode2D openings skip reloading;
    /// stays false when no file exists, so those openings retry.
    /// </summary>
    private bool _dataLoaded;


    private void Awake()
    {
        // Subscriptions are removed in OnDestroy.
        Mode2D.OnQuitMode2D += AutoSave;
        Mode2D.OnOpenMode2D += LoadAutoSave;

        Application.wantsToQuit += OnApplicationWantsToQuit; 

        listSaveLoadData = GetComponentsInChildren<ISaveLoadInterface>(true);
        Debug.Log("objects to save/load: "+listSaveLoadData.Length);

        autoSavePath = Application.persistentDataPath + "/AutoSaveDP.cubdp";

        // Covers Mode2D already being open when this object wakes.
        if(Mode2D.Instance.Mode2DState)
            LoadAutoSave();
        
    }


    void Start()
    {
        newDpButton.onClick.AddListener(()=>{
            // NewMode2D runs only through the confirmation callback.
            yesNoModal.ShowYesNoModal("Attention", "Toutes les données vont être effacées", ()=>{
                NewMode2D();
            });
            });
    }

    /// <summary>
    /// Components write into DataContainer before SaveFile serializes it; reversing the order would
    /// save stale data.
    /// </summary>
    public void SaveData()
    {

        Debug.Log("Save Data save DP");
        foreach (ISaveLoadInterface isl in listSaveLoadData)
            isl.Save();
        
        
        SaveFile();
    }

    public void LoadData(string userPath = "")
    {
        // With an empty path nothing is read and only OnLoadData is raised.
        if(!string.IsNullOrEmpty(userPath))
        {
            using (FileStream fs = new FileStream(userPath, FileMode.Open, FileAccess.Read))
            using (BinaryReader buf = new BinaryReader(fs))
            {
                // The reader is closed before any component Load runs, so components read only
                // from DataContainer.
                DataContainer.FormatDataFromBinary(buf);
            }

            Debug.Log("Load Data save DP");
            // Load Data
            foreach (ISaveLoadInterface isl in listSaveLoadData)
                isl.Load();
        }
        
        OnLoadData?.Invoke();
    }

    /// Load data
    public void LoadData(BinaryReader buf)
    {
        // Expects the leading true flag that SaveData(BinaryWriter) writes; when the flag is false
        // nothing else is read and OnLoadData is not raised.
        if (buf != null)
        {
            bool fileExist = buf.ReadBoolean();
            if (fileExist)
            {
                DataContainer.FormatDataFromBinary(buf);
                foreach (ISaveLoadInterface isl in listSaveLoadData)
                    isl.Load();
                OnLoadData?.Invoke();
            }
            else
            {
                Debug.LogError("Data in mode2d not saved");
            }
        }
        else
        {
            Debug.LogError("Reader buf is null mode2d");
        }
    }

    public void SaveData(BinaryWriter buf)
    {
        if (buf != null)
        {
            // The flag is written before the data so LoadData(BinaryReader) can tell an empty
            // record from a saved one.
            buf.Write(true);
            foreach (ISaveLoadInterface isl in listSaveLoadData)
                isl.Save();
            DataContainer.FormatDataToBinary(buf);
        }
        else
        {
            Debug.LogError("Writer buf is null mode2d");
        }
    }


    public void NewMode2D()
    {
        // Deleting the autosave first leaves LoadAutoSave nothing to restore later; _dataLoaded is
        // not reset.
        if(File.Exists(autoSavePath))
            File.Delete(autoSavePath);

        Debug.Log("Clear Data save DP");
        foreach (ISaveLoadInterface isl in listSaveLoadData)
            isl.Clear();
        
        OnClearData?.Invoke();
    }

    private void SaveFile()
    {

        // A cancelled dialog writes nothing; DataContainer is serialized as it stands, so callers
        // must run component Save first, as SaveData does.
        string path = AskPathDialogToSave();
        if (!string.IsNullOrEmpty(path))
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter buf = new BinaryWriter(ms))
            {
                DataContainer.FormatDataToBinary(buf);

                // Write the MemoryStream to FileStream first
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    ms.WriteTo(fs);
                }
            }
        }
    }

    private string AskPathDialogToSave()
    {
        return NativePanels.SaveFileDialog(TextManager.GetText("Files.TmpName"), "cubdp");
    }

    private string AskPathDialogToLoad()
    {
        return NativePanels.OpenFileDialog(new string[] { "cubdp"});
    }

    private void AutoSave()
    {
        Debug.Log("Call auto save DP");

        // Components save even when no path is set, so DataContainer always reflects the latest
        // state.
        foreach (ISaveLoadInterface isl in listSaveLoadData)
            isl.Save();

        if (!string.IsNullOrEmpty(autoSavePath))
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter buf = new BinaryWriter(ms))
            {
                DataContainer.FormatDataToBinary(buf);

                // Write the MemoryStream to FileStream first
                using (FileStream fs = new FileStream(autoSavePath, FileMode.Create, FileAccess.Write))
                {
                    ms.WriteTo(fs);
                }
            }
        
        }
        Debug.Log("DP saved");

    }

    private void LoadAutoSave()
    {
        if(_dataLoaded)
        {
            Debug.Log("Data is loaded before");
            return;
        }

        Debug.Log($"Call auto load save: {listSaveLoadData.Length} {autoSavePath}");
        
        // Without a file nothing is loaded, OnLoadData is not raised and _dataLoaded stays false.
        if(File.Exists(autoSavePath))
        {
            using (FileStream fs = new FileStream(autoSavePath, FileMode.Open, FileAccess.Read))
            using (BinaryReader buf = new BinaryReader(fs))
            {
                DataContainer.FormatDataFromBinary(buf);
            }

            Debug.Log("Load auto save DP");
            // Load Data
            foreach (ISaveLoadInterface isl in listSaveLoadData)
                isl.Load();

            OnLoadData?.Invoke();
            _dataLoaded = true;

        }
    }

        private void OnDestroy()
        {
            // The events are static, so unsubscribing stops them from calling into this component
            // after it is destroyed.
            Mode2D.OnQuitMode2D -= AutoSave;
            Mode2D.OnOpenMode2D -= LoadAutoSave;
            Application.wantsToQuit -= OnApplicationWantsToQuit; 
            
        }

        private bool OnApplicationWantsToQuit()
        {
            // The autosave is written synchronously and true is returned, so quitting is never
            // cancelled.
            AutoSave();
            
            // Return true to allow application to quit
            return true;
        }


}
