/*
 * Keeps one instance alive across scene loads, holding the sound setting and per-level solution
 * steps, stars and lock status, and stores them in a binary file under the persistent data path.
 * Awake picks the surviving instance. OnEnable loads the file or, when nothing valid was read,
 * sets first-run defaults, and OnDestroy and pausing save it again. SetStarsForLevel records a
 * best score and opens any level whose star threshold is now met; LoadLevelScript reads that
 * through StatusForLevel.
 */
using UnityEngine;
using System;
using System.IO;

public class PersistanceManager : MonoBehaviour {
    private bool isInitialiazed = false;
    private bool invalidInstance = false;
    /// <summary>
    /// Set by the first instance to wake; later copies destroy their own object.
    /// </summary>
    public static PersistanceManager instance = null;

    /*
     * Data
     */
    bool soundOn;
    /// <summary>
    /// All three arrays are indexed by the int value of RCGameLevels and hold nine entries, the
    /// length the file reader insists on.
    /// </summary>
    int[] solutionStepForLevel = new int[9];
    int[] starsForLevel = new int[9];
    RCLevelStatus[] statusForLevel = new RCLevelStatus[9];

    void Awake() {
        if (instance == null) {
            instance = this;

            DontDestroyOnLoad(this.gameObject);
        } else {
            if (instance != this) {
                Destroy(this.gameObject);
                // Marking the copy invalid makes its OnEnable and OnDestroy skip Load and Save, so
                // it never reads or writes the save file.
                invalidInstance = true;
            }
        }

    }

    private void FirstTimeInitialiazation() {
        isInitialiazed = true;
        soundOn = true;
        InitLevelStatuses();
    }

    private void InitLevelStatuses() {
        statusForLevel[0] = RCLevelStatus.RCLevelOpen;
        for (int i = 1; i < statusForLevel.Length; i++) {
            statusForLevel[i] = RCLevelStatus.RCLevelLocked;
        }
    }

    void OnEnable () {
        if (!invalidInstance) {
            // Load runs first; if the file is missing or unreadable, isInitialiazed stays false
            // and the defaults open only index 0 and turn sound on.
            Load();
            if (!isInitialiazed) {
                FirstTimeInitialiazation();
            }
        }
    }

    void OnDestroy () {
        if (!invalidInstance) {
            Save();
        }
    }

    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus) {
            Save();
        } else {
            Load();
        }
    }

    void Save () {
        // File.Create overwrites any earlier file, so each save replaces the whole record.
        FileStream file = File.Create(Application.persistentDataPath + "/RCGameData.dat");

        GameData data = new GameData();

        data.isInitialiazed = isInitialiazed;
        data.solutionStepForLevel = solutionStepForLevel;
        data.starsForLevel = starsForLevel;
        data.statusForLevel = statusForLevel;
        data.soundOn = soundOn;

        BinaryWriter writer = new BinaryWriter(file);
        WriteGameData(writer, data);
        writer.Flush();

        file.Close();
    }

    void Load () {
        if(File.Exists(Application.persistentDataPath + "/RCGameData.dat")) {
            FileStream file = File.Open(Application.persistentDataPath + "/RCGameData.dat", FileMode.Open);

            GameData data = ReadGameData(new BinaryReader(file));

            file.Close();

            if (data == null) {
                return;
            }
            
            isInitialiazed = data.isInitialiazed;
            solutionStepForLevel = data.solutionStepForLevel;
            starsForLevel = data.starsForLevel;
            statusForLevel = data.statusForLevel;
            soundOn = data.soundOn;
        }
    }

    /// <summary>
    /// Layout: two booleans (initialised flag, then sound), then three arrays each written as an
    /// int length followed by its ints: solution steps, stars, and statuses as ints. ReadGameData
    /// must read in exactly this order.
    /// </summary>
    private static void WriteGameData(BinaryWriter writer, GameData data) {
        writer.Write(data.isInitialiazed);
        writer.Write(data.soundOn);
        WriteIntArray(writer, data.solutionStepForLevel);
        WriteIntArray(writer, data.starsForLevel);
        writer.Write(data.statusForLevel.Length);
        for (int i = 0; i < data.statusForLevel.Length; i++) {
            writer.Write((int) data.statusForLevel[i]);
        }
    }

    private static void WriteIntArray(BinaryWriter writer, int[] values) {
        writer.Write(values.Length);
        for (int i = 0; i < values.Length; i++) {
            writer.Write(values[i]);
        }
    }

    /// <summary>
    /// Any array length other than nine, or a file that ends early, yields null, and Load then
    /// keeps the values already in memory.
    /// </summary>
    private static GameData ReadGameData(BinaryReader reader) {
        try {
            GameData data = new GameData();
            data.isInitialiazed = reader.ReadBoolean();
            data.soundOn = reader.ReadBoolean();
            data.solutionStepForLevel = ReadIntArray(reader);
            data.starsForLevel = ReadIntArray(reader);
            int[] statuses = ReadIntArray(reader);
            if (data.solutionStepForLevel == null || data.starsForLevel == null || statuses == null) {
                return null;
            }
            data.statusForLevel = new RCLevelStatus[statuses.Length];
            for (int i = 0; i < statuses.Length; i++) {
                data.statusForLevel[i] = (RCLevelStatus) statuses[i];
            }
            return data;
        } catch (EndOfStreamException) {
            return null;
        }
    }

    /// <summary>
    /// The length prefix must be exactly 9; any other value stops reading and returns null.
    /// </summary>
    private static int[] ReadIntArray(BinaryReader reader) {
        int length = reader.ReadInt32();
        if (length != 9) {
            return null;
        }
        int[] values = new int[length];
        for (int i = 0; i < length; i++) {
            values[i] = reader.ReadInt32();
        }
        return values;
    }

    public int SolutionStepForLevel(RCGameLevels gameLevel) {
        return solutionStepForLevel[(int) gameLevel];
    }

    public void IncreaseSolutionStepForLevel(RCGameLevels gameLevel) {
        solutionStepForLevel[(int) gameLevel]++;
    }

    public int StarsForLevel(RCGameLevels gameLevel) {
        return starsForLevel[(int) gameLevel];
    }

    /// <summary>
    /// Keeps the best score: storing 2 stars over a saved 3 leaves 3. Every level's lock status is
    /// then rechecked, since one new score can open several levels.
    /// </summary>
    public void SetStarsForLevel(RCGameLevels gameLevel, int stars) {
        if (StarsForLevel(gameLevel) < stars) {
            starsForLevel[(int) gameLevel] = stars; 
        }

        for (int i = 0; i < 9; i++) {
            UpdateStatusForLevel((RCGameLevels) i);
        }
    }

    public RCLevelStatus StatusForLevel(RCGameLevels gameLevel) {
        return statusForLevel[(int) gameLevel];
    }

    /// <summary>
    /// Only a locked level can change, and only to open. Level2 and Level3 compare their threshold
    /// with the stars of the enum value just before them. Level4 to Level9 need that threshold met
    /// by every level with a lower enum value.
    /// </summary>
    private void UpdateStatusForLevel(RCGameLevels gameLevel) {
        switch(gameLevel) {
            case RCGameLevels.Level2: 
            case RCGameLevels.Level3: {
                if (StatusForLevel(gameLevel) == RCLevelStatus.RCLevelLocked && LevelConstants.StarsToUnlockLevel(gameLevel) <= StarsForLevel(gameLevel - 1)) {
                    statusForLevel[(int) gameLevel] = RCLevelStatus.RCLevelOpen;
                }
                break;
            } case RCGameLevels.Level4: 
              case RCGameLevels.Level5: 
              case RCGameLevels.Level6: 
              case RCGameLevels.Level7: 
              case RCGameLevels.Level8: 
              case RCGameLevels.Level9: {
                if (StatusForLevel(gameLevel) == RCLevelStatus.RCLevelLocked) {
                    bool conditionIsRespected = true;
                    for (int i = 0; i < ((int) gameLevel); i++) {
                        if (LevelConstants.StarsToUnlockLevel(gameLevel) > StarsForLevel((RCGameLevels) i)) {
                            conditionIsRespected = false;
                        }
                    }
                    if (conditionIsRespected) {
                        statusForLevel[(int) gameLevel] = RCLevelStatus.RCLevelOpen;
                    }
                }

                break;
            } default: {
                break;
            }
        }
    }

    public bool IsSoundOn () {
        return soundOn;
    }

    public void ToggleSound () {
        soundOn = !soundOn;
    }
}

/// <summary>
/// Plain holder for one save record; the reader replaces each array with a freshly read one.
/// </summary>
[Serializable]
class GameData {
    public bool isInitialiazed;
    public bool soundOn;
    public int[] solutionStepForLevel = new int[9];
    public int[] starsForLevel = new int[9];
    public RCLevelStatus[] statusForLevel = new RCLevelStatus[9];
}
