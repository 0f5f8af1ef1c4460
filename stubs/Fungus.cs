// Stand-in for the Fungus dialogue engine's save system: FungusManager (kept across scenes) with a
// SaveManager, a CameraManager and the SaveMenu. Save points are names; saves live in PlayerPrefs.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Fungus
{
    public class FungusManager : MonoBehaviour
    {
        static FungusManager instance;

        public static FungusManager Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("FungusManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<FungusManager>();
                    go.AddComponent<SaveManager>();
                    go.AddComponent<CameraManager>();
                    go.AddComponent<SaveMenu>();
                }
                return instance;
            }
        }

        public SaveManager SaveManager { get { return GetComponent<SaveManager>(); } }
    }

    public class CameraManager : MonoBehaviour { }

    public class SaveManager : MonoBehaviour
    {
        List<string> history = new List<string>();

        public int NumSavePoints { get { return history.Count; } }

        // What a flowchart's Save Point command does.
        public void AddSavePoint(string name) { history.Add(name); }

        public void ClearHistory() { history.Clear(); }
        public void Save(string saveDataKey) { PlayerPrefs.SetString(saveDataKey, JsonSerializer.Serialize(history)); }
        public bool SaveDataExists(string saveDataKey) { return PlayerPrefs.HasKey(saveDataKey); }
        public void Delete(string saveDataKey) { PlayerPrefs.DeleteKey(saveDataKey); }

        /// <summary>
        /// Only restores the list of save point names, whereas Fungus's Load also loads the saved
        /// scene and resumes at the latest save point.
        /// </summary>
        public void Load(string saveDataKey)
        {
            if (SaveDataExists(saveDataKey))
                history = JsonSerializer.Deserialize<List<string>>(PlayerPrefs.GetString(saveDataKey)) ?? new List<string>();
        }
    }

    public class SaveMenu : MonoBehaviour
    {
        public static SaveMenu instance;
        public string saveDataKey = "save_data";

        void Awake() { instance = this; }
    }
}
