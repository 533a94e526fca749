/*
 * Keeps the game's save state in memory and on disk. Awake makes one persistent DataManager
 * reachable through the static current field, then reads three separate BinaryFormatter files
 * under Application.persistentDataPath into a PlayerData, a PlayerDataNitrus and a PlayerDataDLC1
 * object. Almost every accessor reads ApplicationManager.CurrentSlot at call time to pick a
 * per-slot array entry or a per-slot field, and many also check
 * ApplicationManager.IS_DLC1_SELECTED to choose between the main object and the DLC1 object. Most
 * setters change the in-memory object and then rewrite that object's whole file through Save,
 * SavePlayerDataNitrus or SavePlayerDataDLC1. Several values are kept as pipe, caret or comma
 * delimited strings that are split and rebuilt on each access. Achievement members use the names
 * of the iOSGameCenterManager.Nitropia_AchivementList enum as ids and its integer values as
 * indexes into per-slot bool arrays.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Adding Save, Load support
/// This is component will be in event system game object since needs to be in scene all the time
/// </summary>
public class DataManager : MonoBehaviour
{
    #region local members

    /// <summary>
    /// Public compile-time constant of 10 for other classes to read. A const value is copied into
    /// each place that uses it at compile time, so callers see a change only once they are
    /// recompiled.
    /// </summary>
    public const int MAX_TOWER_UPGRADE_LEVEL = 10;
		
    /// <summary>
    /// File name of the main PlayerData save, which Awake joins to Application.persistentDataPath.
    /// Load looks the file up by exactly this name. If the name changes, saves written under the
    /// old name are no longer found and the game starts from a fresh PlayerData.
    /// </summary>
    private const string GAME_DATA_FILE_NAME = @"TDAndroid.game";		
    /// <summary>
    /// Separate file for the PlayerDataNitrus object, used only by LoadPlayerDataNitrus and
    /// SavePlayerDataNitrus. Nitrus counts can therefore be written without rewriting the main
    /// save.
    /// </summary>
    private const string GAME_DATA_FILE_NAME_NITRUS = @"TDNitrusAndroid.game";
    /// <summary>
    /// Separate file for the PlayerDataDLC1 object, used only by LoadPlayerDataDLC1 and
    /// SavePlayerDataDLC1.
    /// </summary>
    private const string GAME_DATA_FILE_NAME_DLC1 = @"TDAndroidDLC1.game";   
	
    /// <summary>
    /// Full paths are built once in Awake and are null before that. The load and save methods
    /// therefore depend on Awake having run on this instance.
    /// </summary>
    private string FilePath;
    private string FilePathNitrus;
    private string FilePathDLC1;


    #endregion

    //Singleton
    public static DataManager current;

    /// <summary>
    /// Main save object. Load replaces it with a new instance on every call. Any reference handed
    /// out earlier through CurrentSlotData or an array getter keeps pointing at the old object
    /// after a reload.
    /// </summary>
    private PlayerData currentPlayerData;
    /// <summary>
    /// Null until LoadPlayerDataNitrus runs in Awake. That method assigns a default instance before
    /// it tries the file, so after Awake the field is non-null even when the file is missing or
    /// unreadable.
    /// </summary>
    PlayerDataNitrus currentPlayerDataNitrus = null;
    /// <summary>
    /// Same lifecycle as the Nitrus object, filled by LoadPlayerDataDLC1. Every DLC1 branch below
    /// dereferences it directly.
    /// </summary>
    PlayerDataDLC1 currentPlayerDataDLC1 = null;

    #region Game Center Member
    /// <summary>
    /// Must be assigned before SetAchivement or SyncAchivement runs, because both call methods on
    /// it without a null check.
    /// </summary>
    public iOSGameCenterManager gameCenterMgmr = null;
    #endregion

    /// <summary>
    /// Unity calls Awake once when the component loads. It settles the singleton, builds the three
    /// file paths and loads all three save objects, so the properties below work only after it has
    /// run.
    /// </summary>
    void Awake()
    {
        // A second instance that reaches this point is destroyed. Unity defers Destroy until the
        // end of the frame, so that instance still builds its paths and runs the three loads
        // below. The static current still points at the first instance.
        if (current != null && current != this)
        {
            // Just to make sure          
            Destroy(this.gameObject);
        }
        else
        {
            // Persist local level manager
            DontDestroyOnLoad(this.gameObject);

            // Only one LocalDataManager instance is active
            current = this;
        }

        // Application.persistentDataPath is Unity's writable per-application folder, and each save
        // object gets its own file inside it.
        FilePath = Application.persistentDataPath + "/" + GAME_DATA_FILE_NAME;
        FilePathNitrus = Application.persistentDataPath + "/" + GAME_DATA_FILE_NAME_NITRUS;
        FilePathDLC1 = Application.persistentDataPath + "/" + GAME_DATA_FILE_NAME_DLC1;

        // Only the main save path is logged; the Nitrus and DLC1 files sit in the same folder.
        Debug.Log("File Path : " + FilePath);

        // Each load first installs a default object and then overwrites it from disk if it can.
        // The three loads touch different files and fields, so their order does not change the
        // result.
        Load(false);

        LoadPlayerDataNitrus();

        LoadPlayerDataDLC1();
    }

    /// <summary>
    /// Data we need for current user and current selection
    /// </summary>
    public PlayerData CurrentSlotData
    {
        // Returns the live object, not a copy. Changes a caller makes through it stay in memory
        // until one of the Save methods writes the whole object.
        get
        {
            return currentPlayerData;
        }
    }

    /// <summary>
    /// Live PlayerDataNitrus reference. ResetSlotData tests this property instead of the field,
    /// which gives the same result because the getter returns the field unchanged.
    /// </summary>
    public PlayerDataNitrus CurrentSlotDataNitrus
    {
        get
        {
            return currentPlayerDataNitrus;
        }
    }

    /// <summary>
    /// Live PlayerDataDLC1 reference. The DLC1 branches of the level, star, map-lock and cut-scene
    /// members read and write this object.
    /// </summary>
    public PlayerDataDLC1 CurrentSlotDataDLC1
    {
        get
        {
            return currentPlayerDataDLC1;
        }
    }

    /// <summary>
    /// Resetting slot data (resetting to default values)
    /// </summary>
    public void ResetSlotData(int SlotNumber)
    {
        // Each of the three save objects is reset for the slot and saved to its own file. The null
        // checks let a reset go ahead even if one object is not loaded; after Awake all three are
        // assigned.
        if (currentPlayerData != null)
        {
            // ResetPlayerSlot decides what the default values are for the main object; this class
            // only persists the result.
            currentPlayerData.ResetPlayerSlot(SlotNumber);
            Save();
        }

        if (CurrentSlotDataNitrus != null)
        {
            currentPlayerDataNitrus.ResetPlayerDataNitrusPerSlot(SlotNumber);
            SavePlayerDataNitrus();
        }

        // Delegates to ResetSlotDataDLC1, which applies the same null check and save step to the
        // DLC1 object.
        ResetSlotDataDLC1(SlotNumber);
    }

    /// <summary>
    /// Resetting slot data for DLC1 (resetting to default values)
    /// </summary>
    public void ResetSlotDataDLC1(int SlotNumber)
    {
        // Does nothing when the DLC1 object is null. Otherwise it resets only that slot's DLC1
        // entries and rewrites the DLC1 file.
        if (currentPlayerDataDLC1 != null)
        {
            currentPlayerDataDLC1.ResetPlayerSlotDLC1(SlotNumber);
            SavePlayerDataDLC1();
        }
    }

    #region Nitrus Data Save & Load

    /// <summary>
    /// Installs a default PlayerDataNitrus, then replaces it with the file contents if the file
    /// exists. If the file holds another type, the cast throws InvalidCastException. That, and any
    /// read or format error, is caught and logged, and the default object stays in place.
    /// </summary>
    public void LoadPlayerDataNitrus(bool useICloud = false)
    {
        try
        {
            // Assigned before the file check so the field is never null or stale when the file is
            // absent or deserialization fails.
            currentPlayerDataNitrus = new PlayerDataNitrus();
           
            
            {
                // An absent file is the normal first-run case and simply leaves the default
                // object.
                if (File.Exists(FilePathNitrus))
                {
                    // FileMode.Open throws if the file disappears between the Exists check and the
                    // open. The outer catch handles that the same way as a corrupt file.
                    using (Stream stream = File.Open(FilePathNitrus, FileMode.Open))
                    {
                        BinaryFormatter bformatter = new BinaryFormatter();
                        // BinaryFormatter rebuilds the object from the type information stored in
                        // the file, so PlayerDataNitrus must still match the saved layout. Added,
                        // renamed or retyped fields can make this call throw, which falls back to
                        // the default object.
                        currentPlayerDataNitrus = (PlayerDataNitrus)bformatter.Deserialize(stream);
                    }
                }
            }
        }
        catch (System.Exception exc)
        {
            // Failures are only logged. Callers get no signal and carry on with default data.
            Debug.Log("DataManager:Load - " + exc.Message + "\n" + exc.StackTrace);
        }
    }

    /// <summary>
    /// Writes the whole current Nitrus object to the file. The using block disposes the stream, so
    /// the data is flushed before the method returns.
    /// </summary>
    public void SavePlayerDataNitrus(bool useICloud = false)
    {
        try
        {
            using (Stream stream = File.Open(FilePathNitrus, FileMode.OpenOrCreate))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                // Serializes currentPlayerDataNitrus as it is at this moment. A null object makes
                // BinaryFormatter throw, and the catch below logs it.
                bformatter.Serialize(stream, currentPlayerDataNitrus);
            }
        }
        catch (System.Exception exc)
        {
            // Only the stack trace is logged here; the load methods also log the exception
            // message.
            Debug.Log("DataManager:Save - " + exc.StackTrace);
        }
    }

    #endregion


    #region DLC1 Data Save & Load

    /// <summary>
    /// Same default-then-overwrite pattern as LoadPlayerDataNitrus, applied to the DLC1 file and
    /// object.
    /// </summary>
    public void LoadPlayerDataDLC1(bool useICloud = false)
    {
        try
        {
            currentPlayerDataDLC1 = new PlayerDataDLC1();

            if (File.Exists(FilePathDLC1))
            {
                using (Stream stream = File.Open(FilePathDLC1, FileMode.Open))
                {
                    BinaryFormatter bformatter = new BinaryFormatter();
                    // A successful read replaces the default instance assigned above; a failure
                    // leaves that default in place.
                    currentPlayerDataDLC1 = (PlayerDataDLC1)bformatter.Deserialize(stream);
                }
            }
           
        }
        catch (System.Exception exc)
        {
            Debug.Log("DataManager:Load - " + exc.Message + "\n" + exc.StackTrace);
        }
    }

    /// <summary>
    /// Rewrites the DLC1 file from the in-memory object. Every DLC1-writing member in this class
    /// calls it, except setNitrusAwardedFor20Herats.
    /// </summary>
    public void SavePlayerDataDLC1(bool useICloud = false)
    {
        try
        {
            using (Stream stream = File.Open(FilePathDLC1, FileMode.OpenOrCreate))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                bformatter.Serialize(stream, currentPlayerDataDLC1);
            }
        }
        catch (System.Exception exc)
        {
            Debug.Log("DataManager:Save - " + exc.StackTrace);
        }
    }
    #endregion

    #region TD Save & Load

    /// <summary>
    /// Loading player data
    /// </summary>
    public void Load(bool useICloud = false)
    {
        // Loads the main save; Awake calls it with false. It replaces currentPlayerData, so
        // calling it again later discards unsaved in-memory changes and leaves references returned
        // earlier pointing at the old object.
        try
        {
            // The default object is assigned first, so a missing or unreadable file yields a fresh
            // PlayerData instead of null.
            currentPlayerData = new PlayerData();

            if (File.Exists(FilePath))
            {
                using (Stream stream = File.Open(FilePath, FileMode.Open))
                {
                    BinaryFormatter bformatter = new BinaryFormatter();
                    // The cast requires the file to hold a PlayerData. An InvalidCastException or
                    // SerializationException lands in the catch, and the default from above is
                    // kept.
                    currentPlayerData = (PlayerData)bformatter.Deserialize(stream);
                }
             }

        }
        catch (System.Exception exc)
        {
            // Logged with message and stack trace and not rethrown, so startup continues with
            // default data.
            Debug.Log("DataManager:Load - " + exc.Message + "\n" + exc.StackTrace);
        }

    }

    /// <summary>
    /// Save player data
    /// </summary>
    public void Save(bool useICloud = false)
    {
        try
        {

            // OpenOrCreate creates the file on the first save and otherwise opens the existing
            // file for writing from its start.
            using (Stream stream = File.Open(FilePath, FileMode.OpenOrCreate))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                // The whole PlayerData object is written on every call. Each setter that calls
                // Save therefore costs a full serialization of all slots and fields.
                bformatter.Serialize(stream, currentPlayerData);
            }
        }
        catch (System.Exception exc)
        {
            Debug.Log("DataManager:Save - " + exc.StackTrace);
        }
    }

    #endregion

    #region Data Array methods

    /// <summary>
    /// Test method (Debugging) for printing integer arrays
    /// </summary>
    /// <param name="l"></param>
    private void PrintData(int[] l)
    {
        // Logs each element on its own line. An empty array logs nothing and a null one throws.
        for (int i = 0; i < l.Length; i++)
        {
            Debug.Log("###################### :" + l[i]);
        }
    }

    /// <summary>
    /// Converts the formatted string to a bool array, where | serves as a delimiter (Conversion)
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public bool[] GetBoolArray(string val)
    {
        // Splits on '|' and parses each part with bool.Parse, which ignores case and surrounding
        // whitespace: "True|false| TRUE" becomes {true, false, true}. Any other text throws
        // FormatException, and nothing here catches it. That includes the single empty part that
        // an empty string produces.
        string[] enabledList = val.Split('|');
        bool[] enabledStatus = new bool[enabledList.Length];
        for (int i = 0; i < enabledList.Length; i++)
        {
            enabledStatus[i] = bool.Parse(enabledList[i]);
        }

        return enabledStatus;
    }

    /// <summary>
    /// Converts a bool array to a string, where | serves as a delimiter (Conversion)
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public string BoolArrayToString(bool[] arr)
    {
        // bool.ToString gives "True" or "False", so the output parses back with GetBoolArray. For
        // example, {true, false} first builds "True|False|".
        string str = string.Empty;
        for (int i = 0; i < arr.Length; i++)
        {
            str += arr[i].ToString() + '|';
        }
        // Cuts the trailing separator, turning "True|False|" into "True|False". With an empty
        // array, str is still empty and Substring(0, -1) throws ArgumentOutOfRangeException, so
        // callers must pass at least one element.
        str = str.Substring(0, str.Length - 1);

        return str;

    }

     //All Cos,Pcks Purchase String Array,StatRequiredToUnlock...Etc
    public string[] GetStringArray(string val)
    {
        // Splits on '^' instead of '|', so the stored elements may themselves contain pipes. The
        // loop copies the parts into a second array of the same length that holds the same string
        // references.
        string[] enabledList = val.Split('^');
        string[] enabledStatus = new string[enabledList.Length];
        for (int i = 0; i < enabledList.Length; i++)
        {
            enabledStatus[i] = ((enabledList[i]));
        }

        return enabledStatus;
    }

    public string StringArrayToString(string[] arr)
    {
        string str = string.Empty;
        for (int i = 0; i < arr.Length; i++)
        {
            // Appends '^' after each element. An element that itself contains '^' would come back
            // from GetStringArray as extra entries, so elements must not contain it.
            str += arr[i] + '^';
        }
        // Same trailing-separator trim as BoolArrayToString, with the same requirement of at least
        // one element.
        str = str.Substring(0, str.Length - 1);

        return str;
    }

    /// <summary>
    /// Converts the formatted string to an int array, where | serves as a delimiter (Conversion)
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public int[] GetIntArray(string val)
    {
        // "3|0|7" gives {3, 0, 7}. int.Parse throws FormatException on an empty or non-numeric
        // part and OverflowException on a value outside the Int32 range.
        string[] intList = val.Split('|');
        int[] intArray = new int[intList.Length];

        for (int i = 0; i < intList.Length; i++)
        {
            intArray[i] = int.Parse(intList[i]);
        }
        return intArray;
    }


    /// <summary>
    /// Converts the formatted string to an float array, where | serves as a delimiter (Conversion)
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public float[] GetFloatArray(string val)
    {
        // float.Parse follows the current culture's number format. FloatArrayToString's implicit
        // conversion uses that same culture, so strings round-trip when both run under the same
        // culture settings.
        string[] intList = val.Split('|');
        float[] intArray = new float[intList.Length];

        for (int i = 0; i < intList.Length; i++)
        {
            intArray[i] = float.Parse(intList[i]);
        }
        return intArray;
    }

    /// <summary>
    /// Converts a int array to a string, where | serves as a delimiter (Conversion)
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public string IntArrayToString(int[] arr)
    {
        string str = string.Empty;
        for (int i = 0; i < arr.Length; i++)
        {
            // Concatenating an int with "|" formats the number with ToString: {3, 0, 7} becomes
            // "3|0|7|" before the trim below.
            str += arr[i] + "|";
        }
        // Turns "3|0|7|" into "3|0|7". An empty input array makes Substring(0, -1) throw, as in
        // the other array-to-string helpers.
        str = str.Substring(0, str.Length - 1);

        return str;
    }

    /// <summary>
    /// Converts a float array to a string, where | serves as a delimiter (Conversion)
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public string FloatArrayToString(float[] arr)
    {
        string str = string.Empty;
        for (int i = 0; i < arr.Length; i++)
        {
            // Each float becomes text through concatenation: under a culture that uses '.' as the
            // decimal separator, {1.5f, 2f} gives "1.5|2" after the trim.
            str += arr[i] + "|";
        }
        str = str.Substring(0, str.Length - 1);

        return str;
    }



    #endregion

    #region ...Common setters and getters

    /// <summary>
    /// Whether the game is unlocked (After purchasing)
    /// </summary>
    public bool IsGameUnlocked
    {
        get
        {
            // Reads memory only; nothing is loaded from disk here.
            return currentPlayerData.isGameUnlocked;
        }
        set
        {
            currentPlayerData.isGameUnlocked = value;
            // Every assignment rewrites the whole main save immediately, even when the value is
            // unchanged.
            Save();
        }
    }

    /// <summary>
    /// Whether the sound is on or off
    /// </summary>
    public bool SoundToggle
    {
        get
        {
            return currentPlayerData.isSoundOn;
        }
        set
        {
            currentPlayerData.isSoundOn = value;
            // Like IsGameUnlocked, this is one flag for all slots rather than a per-slot entry,
            // and it is saved on each assignment.
            Save();
        }
    }


    /// <summary>
    /// Whether the music is on or off
    /// </summary>
    public bool MusicToggle
    {
        get
        {
            return currentPlayerData.isMusicOn;
        }
        set
        {
            currentPlayerData.isMusicOn = value;
            // Saved on each assignment, independently of SoundToggle.
            Save();
        }
    }

    /// <summary>
    /// Values: 1: Occupied, 0: Empty
    /// </summary>
    /// <param name="slotNum"></param>
    /// <param name="taken"></param>
    public void SetSlot(int slotNum, bool taken)
    {
        // slotNum indexes Slots directly and must lie within the array's bounds. Unlike most
        // members here, this method does not use ApplicationManager.CurrentSlot.
        currentPlayerData.Slots[slotNum] = taken;
        Save();
    }
    public bool[] GetAllSlotStatus()
    {
        // Returns the stored array itself. Writes into it bypass SetSlot and reach disk only with
        // a later Save.
        return currentPlayerData.Slots;

    }

    /// <summary>
    /// Storing which level was played in current slot
    /// </summary>
    public int LastLevelPlayed_OnSlot
    {
        get
        {
            // Reads the DLC1 object when IS_DLC1_SELECTED is true and the main object otherwise.
            // Both are indexed by the int value of CurrentSlot.
            if (ApplicationManager.IS_DLC1_SELECTED == true)
            {
                // Logs the value every time it is read in DLC1 mode.
                Debug.Log("##################################################### :::: " + currentPlayerDataDLC1.LastLevelPlayed[(int)ApplicationManager.CurrentSlot]);
                return currentPlayerDataDLC1.LastLevelPlayed[(int)ApplicationManager.CurrentSlot];
            }

            return currentPlayerData.LastLevelPlayed[(int)ApplicationManager.CurrentSlot];
        }
        set
        {
            if (ApplicationManager.IS_DLC1_SELECTED == true)
            {
                // The setter only ever raises the stored value. With 5 stored, assigning 3 is
                // ignored and nothing is saved; assigning 7 stores 7 and rewrites the DLC1 file.
                if (value > currentPlayerDataDLC1.LastLevelPlayed[(int)ApplicationManager.CurrentSlot])
                {
                    currentPlayerDataDLC1.LastLevelPlayed[(int)ApplicationManager.CurrentSlot] = value;
                    SavePlayerDataDLC1();
                }
            }
            else
            {
                // Same raise-only rule for the main save, so this property cannot lower the last
                // played level.
                if (value > currentPlayerData.LastLevelPlayed[(int)ApplicationManager.CurrentSlot])
                {
                    currentPlayerData.LastLevelPlayed[(int)ApplicationManager.CurrentSlot] = value;
                    Save();
                }
            }
        }
    }

    /// <summary>
    /// Storing the last level opened (In level selection)
    /// </summary>
    public int LastLevelOpened
    {
        get
        {
            // Main save only, with no DLC1 branch. Unlike LastLevelPlayed_OnSlot, any value, lower
            // or higher, is stored and saved.
            return currentPlayerData.lastLevelOpened[(int)ApplicationManager.CurrentSlot];
        }
        set
        {
            currentPlayerData.lastLevelOpened[(int)ApplicationManager.CurrentSlot] = value;
            Save();
        }
    }

    public int GameDifficulty
    {
        get
        {
            // Stored as a plain int per slot. No range check happens here; the value is saved as
            // given.
            return currentPlayerData.DifficultyMode[(int)ApplicationManager.CurrentSlot];
        }
        set
        {
            currentPlayerData.DifficultyMode[(int)ApplicationManager.CurrentSlot] = value;
            Save();
        }
    }

    #region Achievement methods and properties

    /// <summary>
    /// Sets the number of stars we got for a cell
    /// </summary>
    /// <param name="Cell"></param>
    /// <param name="stars"></param>
    public void SetStarsPerLevel(int level, int stars)
    {
        // The whole body sits inside a catch that swallows every exception without logging. An
        // out-of-range level, a null save object or a failure in the achievement step leaves the
        // call incomplete without any message.
        try
        {
            if (ApplicationManager.IS_DLC1_SELECTED == true)
            {
                // DLC1 star arrays are indexed by the level number minus 22, so level 25 reads and
                // writes index 3. A level below 22 gives a negative index, which throws and is
                // swallowed by the catch.
                level = level - 22;

                switch ((int)ApplicationManager.CurrentSlot)
                {
                    case 0:
                        // Stars are only ever raised: CheckStarAvailability(2, 3) allows the
                        // write, while (3, 3) or (3, 1) does not.
                        if (CheckStarAvailability(currentPlayerDataDLC1.Slot1Stars[level], stars))
                        {
                            currentPlayerDataDLC1.Slot1Stars[level] = stars;
                        }
                        break;
                    case 1:
                        if (CheckStarAvailability(currentPlayerDataDLC1.Slot2Stars[level], stars))
                        {
                            currentPlayerDataDLC1.Slot2Stars[level] = stars;
                        }
                        break;
                    case 2:
                        if (CheckStarAvailability(currentPlayerDataDLC1.Slot3Stars[level], stars))
                        {
                            currentPlayerDataDLC1.Slot3Stars[level] = stars;
                        }
                        break;
                }

                // The DLC1 file is saved whether or not a value changed. Star achievements are
                // checked only in the main branch below.
                SavePlayerDataDLC1();
            }
            else
            {

                // Main-save levels are used as array indexes without any offset.
                switch ((int)ApplicationManager.CurrentSlot)
                {
                    case 0:
                        if (CheckStarAvailability(currentPlayerData.Slot1Stars[level], stars))
                        {
                            currentPlayerData.Slot1Stars[level] = stars;
                        }
                        break;
                    case 1:
                        if (CheckStarAvailability(currentPlayerData.Slot2Stars[level], stars))
                        {
                            currentPlayerData.Slot2Stars[level] = stars;
                        }
                        break;
                    case 2:
                        if (CheckStarAvailability(currentPlayerData.Slot3Stars[level], stars))
                        {
                            currentPlayerData.Slot3Stars[level] = stars;
                        }
                        break;
                }

                // Runs before Save so that any achievement it grants is already marked in
                // currentPlayerData when the file is written. SetAchivement also saves by itself
                // whenever it grants one.
                HandlingStarsAchievement();

                Save();
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns number of stars we got for a cell for the current slot
    /// </summary>
    /// <param name="Cell"></param>
    /// <returns></returns>
    public int GetStarsPerLevelOnSlot(int level, bool isChapterAdded = true)
    {
        // Returns 0 when CurrentSlot is not 0 to 2. There is no catch here, so an out-of-range
        // level throws to the caller.
        int stars = 0;

        if (ApplicationManager.IS_DLC1_SELECTED == true)
        {
            // isChapterAdded says whether level still carries the offset of 22. With true, level
            // 25 becomes index 3; with false, 3 is used as given. The flag has no effect on the
            // main save.
            if (isChapterAdded == true)
            {
                level = level - 22;
            }

            switch ((int)ApplicationManager.CurrentSlot)
            {
                case 0: stars = currentPlayerDataDLC1.Slot1Stars[level]; break;
                case 1: stars = currentPlayerDataDLC1.Slot2Stars[level]; break;
                case 2: stars = currentPlayerDataDLC1.Slot3Stars[level]; break;
            }
        }
        else
        {
            switch ((int)ApplicationManager.CurrentSlot)
            {
                case 0: stars = currentPlayerData.Slot1Stars[level]; break;
                case 1: stars = currentPlayerData.Slot2Stars[level]; break;
                case 2: stars = currentPlayerData.Slot3Stars[level]; break;
            }
        }


        return stars;
    }

    //Checks if the new star value is higher than existing and can be over written
    private bool CheckStarAvailability(int ExistingStars, int newStars)
    {
        // Returns true only for a strictly higher new count, so an equal count never triggers a
        // write.
        if (ExistingStars >= newStars)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns number of stars per level a cell based on current slot - for all same level of all levels
    /// </summary>
    /// <returns></returns>
    public int[] GetStarsOnSlot()
    {
        try
        {
            // Always reads the main save, whatever IS_DLC1_SELECTED holds, and returns the stored
            // array itself. Returns null when CurrentSlot is not 0 to 2.
            int[] stars = null;

            switch ((int)ApplicationManager.CurrentSlot)
            {
                case 0: stars = currentPlayerData.Slot1Stars; break;
                case 1: stars = currentPlayerData.Slot2Stars; break;
                case 2: stars = currentPlayerData.Slot3Stars; break;
            }

            return stars;
        }
        catch (Exception exc)
        {
            Debug.Log("DataManager:GetStarsOnSlot - " + exc.StackTrace);
            return null;
        }

    }

    public int GetTotalStarsOnSlot()
    {
     
        try
        {
            // Sums the current slot's main-save star array: {3, 2, 0, 1} gives 6. When no slot
            // matches, stars stays null, the loop throws NullReferenceException, and the catch
            // returns 0.
            int[] stars = null;
           
            int total = 0;

            switch ((int)ApplicationManager.CurrentSlot)
            {
                case 0: stars = currentPlayerData.Slot1Stars; break;
                case 1: stars = currentPlayerData.Slot2Stars; break;
                case 2: stars = currentPlayerData.Slot3Stars; break;
            }

            for (int i = 0; i < stars.Length; i++)
            {
                total+= stars[i]; 

            }

            return total;
        }
        catch (Exception exc)
        {
            Debug.Log("DataManager:GetStarsOnSlot - " + exc.StackTrace);
            return 0;
        }
    }

    #endregion


    #endregion

    #region Setters and Getters for tower attributes and upgrades

    /// <summary>
    /// Returns the current levels of towers for this game slot
    /// </summary>
    /// <returns></returns>
    public int[] TowerUpgrade_CurrentLevels()
    {
        // Returns the live Upgrades_SlotN array for the current slot, or null when none matches.
        // These arrays are separate from the Tower_Upgrades_SlotN arrays that GetTowerUpgradeLevel
        // reads, so a write here does not change that method's result.
        int[] levels = null;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: levels = currentPlayerData.Upgrades_Slot1; break;
            case 1: levels = currentPlayerData.Upgrades_Slot2; break;
            case 2: levels = currentPlayerData.Upgrades_Slot3; break;
        }

        return levels;
    }


    /// <summary>
    /// Sets the level of a tower
    /// </summary>
    /// <param name="Tower"></param>
    /// <param name="level"></param>
    public void SetTowerUpgrade(int Tower, int level)
    {
        // Tower indexes the slot's Upgrades array with no bounds or level check, and the whole
        // main save is written afterwards.
        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: currentPlayerData.Upgrades_Slot1[Tower] = level; break;
            case 1: currentPlayerData.Upgrades_Slot2[Tower] = level; break;
            case 2: currentPlayerData.Upgrades_Slot3[Tower] = level; break;
        }
        Save();
    }

    public void ResetUpgrades()
    {
        // PlayerData.ResetUpgrade_ForSlot decides which fields go back to defaults. This method
        // passes the current slot as an int and saves.
        currentPlayerData.ResetUpgrade_ForSlot((int)ApplicationManager.CurrentSlot);
        Save();
    }



    #endregion


    #region Setters and Getters for HEROs team purchase and upgrade - Rig room and CO room

    /// <summary>
    /// Sets the id for team (HERO_TYPE and current team id as selected)
    /// </summary>
    /// <param name="type"></param>
    /// <param name="TeamID"></param>
    public void SetTeams(ApplicationManager.HERO_TYPE type, int TeamID, int ID)
    {
        // TeamID picks the position in the team array, and ID is the value stored there.
        // HERO_TYPE.CO writes the SelectedCOs array; every other HERO_TYPE value writes
        // SelectedMechs.
        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: if (type == ApplicationManager.HERO_TYPE.CO) currentPlayerData.SelectedCOs_Slot1[TeamID] = ID; else currentPlayerData.SelectedMechs_Slot1[TeamID] = ID; break;
            case 1: if (type == ApplicationManager.HERO_TYPE.CO) currentPlayerData.SelectedCOs_Slot2[TeamID] = ID; else currentPlayerData.SelectedMechs_Slot2[TeamID] = ID; break;
            case 2: if (type == ApplicationManager.HERO_TYPE.CO) currentPlayerData.SelectedCOs_Slot3[TeamID] = ID; else currentPlayerData.SelectedMechs_Slot3[TeamID] = ID; break;
        }
        Save();
    }


    /// <summary>
    /// Retrieves the player's current team data (COs/Rigs) -- (COs selected so far for team)
    /// Id of the co or rig is stored in the team array, so returns the ID for that particular team based on index
    /// creator knows which team belongs to with team index
    /// </summary>
    /// <param name="TeamID"></param>
    /// <returns></returns>
    public int GetTeamData(ApplicationManager.HERO_TYPE type, int TeamID)
    {
        // Starts at -1, which the caller gets when CurrentSlot is not 0 to 2. Otherwise the stored
        // entry is returned.
        int ID = -1;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: if (type == ApplicationManager.HERO_TYPE.CO) ID = currentPlayerData.SelectedCOs_Slot1[TeamID]; else ID = currentPlayerData.SelectedMechs_Slot1[TeamID]; break;
            case 1: if (type == ApplicationManager.HERO_TYPE.CO) ID = currentPlayerData.SelectedCOs_Slot2[TeamID]; else ID = currentPlayerData.SelectedMechs_Slot2[TeamID]; break;
            case 2: if (type == ApplicationManager.HERO_TYPE.CO) ID = currentPlayerData.SelectedCOs_Slot3[TeamID]; else ID = currentPlayerData.SelectedMechs_Slot3[TeamID]; break;
        }
        return ID;
    }


    /// <summary>
    /// Retrieves the current team array (Id of Cos/Rigs selected so far for teams)
    /// </summary>
    /// <returns></returns>
    public int[] GetTeamArray(ApplicationManager.HERO_TYPE type)
    {
        // Returns the array itself, so callers see later SetTeams changes. Callers can also write
        // into it without triggering a save. Returns null when no slot matches.
        int[] teamArray = null;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0:
                if (type == ApplicationManager.HERO_TYPE.CO)
                    teamArray = currentPlayerData.SelectedCOs_Slot1;
                else
                    teamArray = currentPlayerData.SelectedMechs_Slot1;
                break;
            case 1:
                if (type == ApplicationManager.HERO_TYPE.CO)
                    teamArray = currentPlayerData.SelectedCOs_Slot2;
                else
                    teamArray = currentPlayerData.SelectedMechs_Slot2;
                break;
            case 2:
                if (type == ApplicationManager.HERO_TYPE.CO)
                    teamArray = currentPlayerData.SelectedCOs_Slot3;
                else
                    teamArray = currentPlayerData.SelectedMechs_Slot3;
                break;
        }

        return teamArray;
    }


    /// <summary>
    /// Sets the team upgrade info for individual COs and Rigs 
    /// </summary>
    /// <param name="type"></param>
    /// <param name="HeroID"></param>
    /// <param name="TeamID"></param>
    public void SetHeroUpgrade(ApplicationManager.HERO_TYPE type, int HeroID, int UpgradeID)
    {
        // HeroID indexes the current slot's CO or RIG upgrade array, and UpgradeID replaces the
        // stored value rather than adding to it. Non-CO types go to the RIG array.
        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: if (type == ApplicationManager.HERO_TYPE.CO) currentPlayerData.CO_UpgradeLevel_Slot1[HeroID] = UpgradeID; else currentPlayerData.RIG_UpgradeLevel_Slot1[HeroID] = UpgradeID; break;
            case 1: if (type == ApplicationManager.HERO_TYPE.CO) currentPlayerData.CO_UpgradeLevel_Slot2[HeroID] = UpgradeID; else currentPlayerData.RIG_UpgradeLevel_Slot2[HeroID] = UpgradeID; break;
            case 2: if (type == ApplicationManager.HERO_TYPE.CO) currentPlayerData.CO_UpgradeLevel_Slot3[HeroID] = UpgradeID; else currentPlayerData.RIG_UpgradeLevel_Slot3[HeroID] = UpgradeID; break;
        }

        Save();
    }


    /// <summary>
    /// Retrieves the team upgrade info for individual CO / RIG 
    /// </summary>
    /// <param name="type"></param>
    /// <param name="HeroID"></param>
    /// <returns></returns>
    public int GetHeroUpgrade(ApplicationManager.HERO_TYPE type, int HeroID)
    {
        // Defaults to 0 when CurrentSlot is not 0 to 2.
        int upgradeId = 0;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: if (type == ApplicationManager.HERO_TYPE.CO) upgradeId = currentPlayerData.CO_UpgradeLevel_Slot1[HeroID]; else upgradeId = currentPlayerData.RIG_UpgradeLevel_Slot1[HeroID]; break;
            case 1: if (type == ApplicationManager.HERO_TYPE.CO) upgradeId = currentPlayerData.CO_UpgradeLevel_Slot2[HeroID]; else upgradeId = currentPlayerData.RIG_UpgradeLevel_Slot2[HeroID]; break;
            case 2: if (type == ApplicationManager.HERO_TYPE.CO) upgradeId = currentPlayerData.CO_UpgradeLevel_Slot3[HeroID]; else upgradeId = currentPlayerData.RIG_UpgradeLevel_Slot3[HeroID]; break;
        }
        return upgradeId;
    }


    /// <summary>
    /// Retrieves the id's of CO that have been purchase by user
    /// </summary>
    /// <returns></returns>
    public string  GetPurchasedCO()
    {
        // Returns the comma-separated ID list as stored, such as "2,5,7". The setters below treat
        // a null list and an empty list the same way.
        return currentPlayerData.puchasedCOs;
    }

    public string GetPurchasedRigs()
    {
        return currentPlayerData.puchasedMechs;
    }

    public void SetPurchasedCO(int COID)
    {
        // Appends COID to the comma list only if it is absent. The check compares text, so a
        // stored "5" matches COID 5 but " 5" or "05" does not.
        string IDs = currentPlayerData.puchasedCOs;

        bool alreadyPresent = false;

        if (IDs != null && IDs != string.Empty)
        {
            string[] currentValues = IDs.Split(',');

            foreach (string id in currentValues)
            {
                if (id.Equals(COID.ToString()))
                {
                    alreadyPresent = true;
                }
            }
        }

        if (!alreadyPresent)
        {
            if (currentPlayerData.puchasedCOs != null && currentPlayerData.puchasedCOs.Length > 0)
            {
                // A non-empty list gets a leading comma: "2,5" plus 7 becomes "2,5,7".
                currentPlayerData.puchasedCOs += ("," + COID.ToString());
            }
           else
            {
               // Covers the null and empty cases. String concatenation treats null as empty, so
               // null plus 7 yields "7".
               currentPlayerData.puchasedCOs += COID.ToString();
            }

            // Saved only when something was added; a duplicate call changes nothing and writes
            // nothing.
            Save();
        }

    }

    public void SetPurchasedRigs(int RIGID)
    {
        string IDs = currentPlayerData.puchasedMechs;

        bool alreadyPresent = false;

        if (IDs != null && IDs != string.Empty)
        {
            string[] currentValues = IDs.Split(',');


            foreach (string id in currentValues)
            {
                // Unlike SetPurchasedCO, entries are compared as integers, so "05" matches 5.
                // Every stored entry must parse, though; an empty or non-numeric entry throws
                // FormatException, which is not caught here.
                if (Int32.Parse(id) == RIGID)
                {
                    alreadyPresent = true;
                }
            }
        }

        if (!alreadyPresent)
        {
            if (currentPlayerData.puchasedMechs != null && currentPlayerData.puchasedMechs.Length > 0)
            {
                currentPlayerData.puchasedMechs += ("," + RIGID.ToString());
            }
            else
            {
                currentPlayerData.puchasedMechs += RIGID.ToString();
            }

            Save();
        }
    }

    /// <summary>
    /// RIGIDs is a comma list such as "3,5,5". Each ID is checked against the current stored list
    /// and appended if absent, with one save per appended ID.
    /// </summary>
    public void SetPurchasedRigPack(string RIGIDs)
    {
        string IDs = currentPlayerData.puchasedMechs;

        bool alreadyPresent = false;

        // dummy holds the incoming IDs. While the stored list is non-empty, each of them is passed
        // to Int32.Parse, so each must be an integer string.
        string[] dummy = RIGIDs.Split(',');
        string[] allPurchaseIDs = null;

        if (IDs != null && IDs != string.Empty)
        {
            allPurchaseIDs = IDs.Split(',');
        }

        for (int i = 0; i < dummy.Length; i++)
        {
            if (allPurchaseIDs != null)
            {
                foreach (string id in allPurchaseIDs)
                {
                    if (Int32.Parse(id) == Int32.Parse(dummy[i]))
                    {
                        alreadyPresent = true;
                        break;
                    }
                }
            }

            if (!alreadyPresent)
            {
                // Chooses the separator from the local IDs snapshot, which is refreshed after
                // every append. Only the first ID added to an empty list goes in without a comma.
                if (IDs != null && IDs != string.Empty)
                {
                    currentPlayerData.puchasedMechs += ("," + dummy[i].ToString());
                }
                else
                {
                    currentPlayerData.puchasedMechs += (dummy[i].ToString());
                }

                Save();

                // Re-reading and re-splitting the stored list after an append lets a repeated ID
                // later in the same pack be found. With "1,3" stored and pack "3,5,5", 3 is
                // skipped, 5 is appended to give "1,3,5", and the second 5 is skipped.
                allPurchaseIDs = null;

                IDs = currentPlayerData.puchasedMechs;

                allPurchaseIDs = IDs.Split(',');
            }

            // Cleared for the next incoming ID; otherwise one match would suppress every later ID
            // in the pack.
            alreadyPresent = false;
        }

    }

    /// <summary>
    /// Same algorithm as SetPurchasedRigPack applied to the CO list, including the integer
    /// comparison. It therefore treats "05" and "5" as equal, where SetPurchasedCO does not.
    /// </summary>
    public void SetPurchasedCOPack(string COIDs)
    {
        string IDs = currentPlayerData.puchasedCOs;

        bool alreadyPresent = false;

        string[] dummy = COIDs.Split(',');
        string[] allPurchaseIDs = null;

        if (IDs != null && IDs != string.Empty)
        {
            allPurchaseIDs = IDs.Split(',');
        }


        for (int i = 0; i < dummy.Length; i++)
        {
            if (allPurchaseIDs != null)
            {
                foreach (string id in allPurchaseIDs)
                {
                    if (Int32.Parse(id) == Int32.Parse(dummy[i]))
                    {
                        alreadyPresent = true;
                        break;
                    }
                }
            }

            if (!alreadyPresent)
            {
                if (IDs != null && IDs != string.Empty)
                {
                    currentPlayerData.puchasedCOs += ("," + dummy[i].ToString());
                }
                else
                {
                    currentPlayerData.puchasedCOs += (dummy[i].ToString());
                }

                Save();

                allPurchaseIDs = null;

                IDs = currentPlayerData.puchasedCOs;

                allPurchaseIDs = IDs.Split(',');
            }

            alreadyPresent = false;
        }

    }
    #endregion

    #region Setters and Getters for Rig Attributes

    public string GetRigAttribString(int RIGID)
    {
        // Returns the raw comma string of attribute levels for RIGID in the current slot. Returns
        // an empty string when CurrentSlot is not 0 to 2.
        string arrrrStr = string.Empty;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0:
                arrrrStr = currentPlayerData.RIG_ATTRIB_UPGRADES_slot1[RIGID];
                break;

            case 1:
                arrrrStr = currentPlayerData.RIG_ATTRIB_UPGRADES_slot2[RIGID];
                break;

            case 2:
                arrrrStr = currentPlayerData.RIG_ATTRIB_UPGRADES_slot3[RIGID];
                break;
        }

        return arrrrStr;
        
    }
	
    /// <summary>
    /// Rewrites one position in the rig's comma list of attribute levels and keeps the others.
    /// Positions follow the RIG_ATTRIBUTES ordinals: SPEED 0, ARMOR 1, TOTAL_DAMAGE 2, RELOAD_SPEED
    /// 3, FIELD_EFFECT 4, EFFECT_RELOAD 5.
    /// </summary>
    public void Set_Rig_Attribute(int RIGID, RIG_ATTRIBUTES attrib, int level)
    {
        string arrString = string.Empty;

        // These six empty entries are used only when the stored string is empty. Unset positions
        // then stay null and are written as empty text, so setting ARMOR to 2 on an empty record
        // stores ",2,,,,".
        string[] ArrayLevels = new string[6];

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot1[RIGID];
                break;

            case 1:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot2[RIGID];
                break;


            case 2:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot3[RIGID];
                
                break;
        }

        if (arrString != string.Empty)
        {
            // A stored string is split as it is, so it must already hold more entries than the
            // attribute's ordinal, or the assignment below throws IndexOutOfRangeException.
            ArrayLevels =  arrString.Split(',');
        }

        // Each case writes the index its own enum value casts to. The switch therefore acts like a
        // direct ArrayLevels[(int)attrib] write for these six values, and any other value changes
        // nothing.
        switch (attrib)
        {
            case RIG_ATTRIBUTES.SPEED:
                ArrayLevels[(int)RIG_ATTRIBUTES.SPEED] = level.ToString();
                break;

            case RIG_ATTRIBUTES.ARMOR:
                ArrayLevels[(int)RIG_ATTRIBUTES.ARMOR] = level.ToString();
                break;

            case RIG_ATTRIBUTES.TOTAL_DAMAGE:
                ArrayLevels[(int)RIG_ATTRIBUTES.TOTAL_DAMAGE] = level.ToString();
                break;

            case RIG_ATTRIBUTES.RELOAD_SPEED:
                ArrayLevels[(int)RIG_ATTRIBUTES.RELOAD_SPEED] = level.ToString();
                break;

            case RIG_ATTRIBUTES.FIELD_EFFECT:
                ArrayLevels[(int)RIG_ATTRIBUTES.FIELD_EFFECT] = level.ToString();
                break;

            case RIG_ATTRIBUTES.EFFECT_RELOAD:
                ArrayLevels[(int)RIG_ATTRIBUTES.EFFECT_RELOAD] = level.ToString();
                break;

        }

        string arrrrStr = string.Empty;

        for (int i = 0; i < ArrayLevels.Length; i++)
        {
            // Rebuilds the list with a trailing comma that the next line removes:
            // {"1","2","0","0","0","0"} becomes "1,2,0,0,0,0".
            arrrrStr = arrrrStr + ArrayLevels[i] + ',';
        }

        arrrrStr = arrrrStr.Substring(0, arrrrStr.Length - 1);

        // Written back to the same slot array it was read from, after which the whole main save is
        // rewritten.
        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0:
                currentPlayerData.RIG_ATTRIB_UPGRADES_slot1[RIGID] = arrrrStr;
                break;

            case 1:
                currentPlayerData.RIG_ATTRIB_UPGRADES_slot2[RIGID] = arrrrStr;
                break;

            case 2:
                currentPlayerData.RIG_ATTRIB_UPGRADES_slot3[RIGID] = arrrrStr;
                break;
        }

        Save();
    }

    /// <summary>
    /// Parses one position of the rig's level list: with "1,2,0,0,0,0" stored, ARMOR returns 2.
    /// Int32.Parse throws on an empty entry, so the position read must hold a number.
    /// </summary>
    public int GetRigCurrentLevel_Attrib(int RIGID, RIG_ATTRIBUTES attrib)
    {
        string arrString = string.Empty;

        int level = 0;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot1[RIGID];
                
                break;

            case 1:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot2[RIGID];
              
                break;


            case 2:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot3[RIGID];
              
                break;
        }

        // An empty stored string leaves six null entries, and Int32.Parse throws
        // ArgumentNullException on a null entry.
        string[] ArrayLevels = new string[6];

        if (arrString != string.Empty)
        {
            ArrayLevels = arrString.Split(',');
        }

        switch (attrib)
        {
            case RIG_ATTRIBUTES.SPEED:
                level = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.SPEED] );
                break;

            case RIG_ATTRIBUTES.ARMOR:
                level = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.ARMOR]);
                break;

            case RIG_ATTRIBUTES.TOTAL_DAMAGE:
                level = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.TOTAL_DAMAGE]);
                break;

            case RIG_ATTRIBUTES.RELOAD_SPEED:
                level = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.RELOAD_SPEED]);
                break;

            case RIG_ATTRIBUTES.FIELD_EFFECT:
                level = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.FIELD_EFFECT]);
                break;

            case RIG_ATTRIBUTES.EFFECT_RELOAD:
                level = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.EFFECT_RELOAD]);
                break;
        }
        return level;
    }

    /// <summary>
    /// Parses all six positions in one call, so the stored list must have six numeric entries. A
    /// missing or non-numeric entry throws to the caller.
    /// </summary>
    public void GetRigCurrentLevel_Attrib(int RIGID, out int speed, out int armor, out int totalDamage,out int reloadSpeed,out int fieldEffect, out int effectReload)
    {
        string arrString = string.Empty;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot1[RIGID];
                
                break;

            case 1:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot2[RIGID];
                
                break;

            case 2:
                arrString = currentPlayerData.RIG_ATTRIB_UPGRADES_slot3[RIGID];
                
                break;
        }

        string[] ArrayLevels = new string[6];

        if (arrString != string.Empty)
        {
            ArrayLevels = arrString.Split(',');
        }

        speed = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.SPEED]);

        armor = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.ARMOR]);

        totalDamage = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.TOTAL_DAMAGE]);

        reloadSpeed = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.RELOAD_SPEED]);

        fieldEffect = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.FIELD_EFFECT]);

        effectReload = Int32.Parse(ArrayLevels[(int)RIG_ATTRIBUTES.EFFECT_RELOAD]);
    }
    
    #endregion

    #region Experience related methods
    public float MaximumTimePlayedPerSlot
    {
        get
        {
            // The array is indexed by ApplicationManager.CurrentLevel, not by the slot.
            return currentPlayerData.MaxTimePlayed_Per_Slot[ApplicationManager.CurrentLevel];
        }
        set
        {
            // Only a longer time replaces the stored one, and the setter does not save. The new
            // maximum reaches disk with the next Save triggered by any other member.
            if (value > currentPlayerData.MaxTimePlayed_Per_Slot[ApplicationManager.CurrentLevel])
            {
                currentPlayerData.MaxTimePlayed_Per_Slot[ApplicationManager.CurrentLevel] = value;
            }
        }
    }

    /// <param name="COID"></param>
    /// <param name="value"></param>
    public void SetExperiencePointsNew(int COID, float value)
    {
        // Overwrites the CO's points for the current slot with value, without any level-up check,
        // and saves.
        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: currentPlayerData.ExperiencePoints_Slot1[COID] = value; break;
            case 1: currentPlayerData.ExperiencePoints_Slot2[COID] = value; break;
            case 2: currentPlayerData.ExperiencePoints_Slot3[COID] = value; break;
        }
        Save();
    }


    /// <summary>
    /// Adds some experience points and decide based on that, to increment the level
    /// </summary>
    /// <param name="value"></param>
    public bool SetExperiencePoints(int COID, float value)
    {
        bool haveLevelUp = false;

        int experienceLevel = 0;

        int maxExperience = 0;

        // The current level comes from GetExperienceLevel, which caps it at
        // ApplicationManager.ExperienceLevel.Length. The threshold for that level comes from
        // ApplicationManager.GetMaxExperienceForLevel.
        experienceLevel = GetExperienceLevel(COID);

        maxExperience = ApplicationManager.GetMaxExperienceForLevel(experienceLevel);

        switch ((int)ApplicationManager.CurrentSlot)
        {
            // Adds value to the stored points. If the sum reaches the threshold, the level rises
            // by one and the points restart at 0. For example, with 80 stored, value 30 and a
            // threshold of 100, the sum 110 levels up and the extra 10 are dropped. At most one
            // level is gained per call.
            case 0: currentPlayerData.ExperiencePoints_Slot1[COID] = currentPlayerData.ExperiencePoints_Slot1[COID] + value;

                // Level Up
                if (currentPlayerData.ExperiencePoints_Slot1[COID] >= maxExperience)
                {
                    experienceLevel++;

                    // SetExperienceLevel saves by itself. The Save at the end of this method
                    // writes again so that the reset points are stored too.
                    SetExperienceLevel(COID, experienceLevel);

                    currentPlayerData.ExperiencePoints_Slot1[COID] = 0f;

                    haveLevelUp = true;
                }

                break;

            case 1: currentPlayerData.ExperiencePoints_Slot2[COID] = currentPlayerData.ExperiencePoints_Slot2[COID] + value;

                // Level Up
                if (currentPlayerData.ExperiencePoints_Slot2[COID] >= maxExperience)
                {
                    experienceLevel++;

                    SetExperienceLevel(COID, experienceLevel);

                    currentPlayerData.ExperiencePoints_Slot2[COID] = 0f;

                    haveLevelUp = true;
                }

                break;

            case 2: currentPlayerData.ExperiencePoints_Slot3[COID] = currentPlayerData.ExperiencePoints_Slot3[COID] + value;

                // Level Up
                if (currentPlayerData.ExperiencePoints_Slot3[COID] >= maxExperience)
                {
                    experienceLevel++;

                    SetExperienceLevel(COID, experienceLevel);

                    currentPlayerData.ExperiencePoints_Slot3[COID] = 0f;

                    haveLevelUp = true;
                }

                break;
        }
        Save();

        // True only when this call crossed the threshold.
        return haveLevelUp;
    }


    /// <summary>
    /// Retrieves the experience points (to be displayed)
    /// </summary>
    /// <param name="COID"></param>
    /// <returns></returns>
    public int GetExperiencePoints(int COID)
    {
        float experience = 0;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: experience = currentPlayerData.ExperiencePoints_Slot1[COID]; break;
            case 1: experience = currentPlayerData.ExperiencePoints_Slot2[COID]; break;
            case 2: experience = currentPlayerData.ExperiencePoints_Slot3[COID]; break;
        }
        // The float points are truncated toward zero for display: 42.9 gives 42.
        return (int)experience;
    }


    /// <summary>
    /// Retrieves the normalized experience points based on current level
    /// </summary>
    /// <param name="COID"></param>
    /// <returns></returns>
    public float GetExperiencePointsNormalized(int COID)
    {
        float experience = 0;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: experience = currentPlayerData.ExperienceLevel_Slot1[COID]; break;
            case 1: experience = currentPlayerData.ExperienceLevel_Slot2[COID]; break;
            case 2: experience = currentPlayerData.ExperienceLevel_Slot3[COID]; break;
        }

        // Reads the experience level, not the points, and divides by 100: a level of 25 gives
        // 0.25.
        return experience / 100f;
    }


    /// <summary>
    /// for retrieving the current levels of the COs for effects
    /// </summary>
    /// <returns></returns>
    public int GetExperienceLevel(int COID)
    {
        int experience = 0;

        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: experience = currentPlayerData.ExperienceLevel_Slot1[COID]; break;
            case 1: experience = currentPlayerData.ExperienceLevel_Slot2[COID]; break;
            case 2: experience = currentPlayerData.ExperienceLevel_Slot3[COID]; break;
        }


        // Caps at ExperienceLevel.Length itself, so the result can equal the length. With a length
        // of 10, a stored 12 returns 10 and a stored 9 returns 9.
        experience = experience < ApplicationManager.ExperienceLevel.Length ? experience :
            ApplicationManager.ExperienceLevel.Length;

        return experience;
    }


    public int GetCOFieldEffectLevel(int COID)
    {
        int exeprience = GetExperienceLevel(COID);

        int cannon = 0;

        int rocket = 0;

        // coeff is (level + 1) times 0.1f, truncated: levels 0 to 8 give 0, 9 to 18 give 1, and 19
        // to 28 give 2. An even coeff splits evenly; an odd one gives the extra point to cannon.
        // Level 29 gives coeff 3, cannon 2 and rocket 1, and this method returns cannon.
        int coeff = (int)((exeprience + 1) * 0.1f);

        if (coeff % 2 == 0)
        {
            cannon = rocket = coeff / 2;
        }
        else
        {
            // For an odd coeff, (coeff - 1) / 2 + 1 rounds half up. Cannon is therefore half of
            // coeff rounded up and rocket half rounded down, and the two always add up to coeff.
            cannon = (coeff - 1) / 2 + 1;

            rocket = cannon - 1;
        }
        return cannon;
    }


    public int GetCOPassiveEffectLevel(int COID)
    {
        int exeprience = GetExperienceLevel(COID);

        int cannon = 0;

        int rocket = 0;

        int coeff = (int)((exeprience + 1) * 0.1f);

        if (coeff % 2 == 0)
        {
            cannon = rocket = coeff / 2;
        }
        else
        {
            cannon = (coeff - 1) / 2 + 1;

            rocket = cannon - 1;
        }

        // Same split as GetCOFieldEffectLevel but returns rocket, the rounded-down half: level 29
        // gives 1 and level 39 gives 2.
        return rocket;
    }


    /// <summary>
    /// Sets the experience level - In effect increasing (what is available on screen)
    /// </summary>
    /// <param name="COID"></param>
    /// <param name="level"></param>
    public void SetExperienceLevel(int COID, int level)
    {
        // Stores level as given; the cap applies only when GetExperienceLevel reads it back.
        switch ((int)ApplicationManager.CurrentSlot)
        {
            case 0: currentPlayerData.ExperienceLevel_Slot1[COID] = level; break;
            case 1: currentPlayerData.ExperienceLevel_Slot2[COID] = level; break;
            case 2: currentPlayerData.ExperienceLevel_Slot3[COID] = level; break;
        }
        Save();
    }
    #endregion

    #region Setters and Getters for Nitrus

    public void SetNitrous(int value)
    {
        // A negative value is a spend, taken first from the slot's own amount and then from
        // PurchasedNitrus for the rest. With 30 on the slot and 100 purchased, -50 leaves the slot
        // at 0 and purchased at 80, while -10 leaves 20 and 100.
        if (value < 0)
        {
            // With nothing on the slot, the whole spend comes off PurchasedNitrus: -10 with 100
            // purchased leaves 90.
            if (currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot] == 0)
            {
                currentPlayerDataNitrus.PurchasedNitrus += value;
            }
            else if (Math.Abs(value) > currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot])
            {
                int Deductvalue = Math.Abs(value) - currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot];
                currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot] = 0;
                currentPlayerDataNitrus.PurchasedNitrus -= Deductvalue;
            }
            else
            {
                // Reached when the spend is no larger than the slot amount; a spend equal to that
                // amount leaves the slot at exactly 0.
                currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot] += value;
            }


        }
        else
        {
            // Zero or positive values are added to the slot only, never to PurchasedNitrus.
            currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot] += value;
        }
        SavePlayerDataNitrus();
    }

    public void SetNitrusWhenWon(int value)
    {
        // Stores value minus PurchasedNitrus so that NitrousPerSlot reads back value. With 40
        // purchased, value 150 stores 110 and the getter returns 150.
        currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot] = value - currentPlayerDataNitrus.PurchasedNitrus;
        SavePlayerDataNitrus();
    }


    /// <summary>
    /// Nitrous available on slot
    /// </summary>
    public int NitrousPerSlot
    {
        // A slot's amount is its own stored Nitrus plus PurchasedNitrus. PurchasedNitrus is one
        // number shared by all slots.
        get { return currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot] + currentPlayerDataNitrus.PurchasedNitrus; }
        // Works like SetNitrusWhenWon: it stores the given total minus PurchasedNitrus, then saves
        // the Nitrus file.
        set { currentPlayerDataNitrus.NitrusPerSlot[(int)ApplicationManager.CurrentSlot] = value - currentPlayerDataNitrus.PurchasedNitrus; SavePlayerDataNitrus(); }
    }

    public int GetNitrusValueOnSlot(int slotNo)
    {
        // Same sum as NitrousPerSlot, but for any slot index, so a caller can read a slot other
        // than the current one.
        return currentPlayerDataNitrus.NitrusPerSlot[slotNo] + currentPlayerDataNitrus.PurchasedNitrus;
    }

    /// <summary>
    /// Purchased Nitrus
    /// </summary>
    public int PurchasedNitus
    {
        get { return currentPlayerDataNitrus.PurchasedNitrus; }
        // The setter adds rather than assigns: PurchasedNitus = 50 raises the stored amount by 50,
        // and assigning a negative number lowers it.
        set { currentPlayerDataNitrus.PurchasedNitrus += value; SavePlayerDataNitrus(); }
    }


    /// <summary>
    /// Double Nitrrous earned by default
    /// </summary>
    public bool NitrusDoubler
    {
        // Kept in the main save, not the Nitrus file, so it is written with Save.
        get { return currentPlayerData.NitrusDoublerOn; }
        set { currentPlayerData.NitrusDoublerOn = value; Save(); }
    }

    /// <summary>
    /// Nitrus Collector - Nitrus + Gold at finish
    /// </summary>
    public bool NitrusCollector
    {
        get { return currentPlayerData.NitrusCollecterOn; }
        set { currentPlayerData.NitrusCollecterOn = value; Save(); }
    }
    #endregion

    #region Get and save methods for Gold

    /// <summary>
    /// Get the gold value
    /// </summary>
    /// <returns></returns>
    public int GetGold()
    {
        // Reads the main save's gold entry at the int value of the current slot.
        return currentPlayerData.GoldPerSlot[(int)ApplicationManager.CurrentSlot];
    }

    /// <summary>
    /// Sets the gold
    /// </summary>
    /// <param name="value"></param>
    public void SetGold(int value)
    {
        // Only updates memory. The gold value reaches disk the next time any member calls Save,
        // since Save writes the whole main object.
        currentPlayerData.GoldPerSlot[(int)ApplicationManager.CurrentSlot] = value;
    }

    #endregion

    #region Methods for toewr upgrades

    /// <summary>
    /// Gets the tower upgrade level with the object id
    /// </summary>
    /// <param name="TowerID"></param>
    /// <returns></returns>
    public int GetTowerUpgradeLevel(int TowerID)
    {
        int level = 0;
        // Switches on the GAME_SLOTS values rather than ints. Any other value, NO_SLOT included,
        // returns 0.
        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                level = currentPlayerData.Tower_Upgrades_Slot1[TowerID];
                break;

            case ApplicationManager.GAME_SLOTS.SLOT2:
                level = currentPlayerData.Tower_Upgrades_Slot2[TowerID];
                break;

            case ApplicationManager.GAME_SLOTS.SLOT3:
                level = currentPlayerData.Tower_Upgrades_Slot3[TowerID];
                break;
        }
        return level;

    }

    /// <summary>
    /// Returns the tower upgrade level based on type (Towers have been distributed based on types)
    /// </summary>
    /// <param name="TowerID"></param>
    /// <returns></returns>
    public int GetTowerUpgradeLevelOnType(TOWER_TYPE towerType)
    {
        int level = 0;
        // The TOWER_TYPE ordinal is the array index: CANNON reads position 0 and COMMAND_CENTER
        // reads position 5.
        int towerID = (int)towerType;

        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                level = currentPlayerData.Tower_Upgrades_Slot1[towerID];
                break;

            case ApplicationManager.GAME_SLOTS.SLOT2:
                level = currentPlayerData.Tower_Upgrades_Slot2[towerID];
                break;

            case ApplicationManager.GAME_SLOTS.SLOT3:
                level = currentPlayerData.Tower_Upgrades_Slot3[towerID];
                break;
        }

        return level;
    }

    /// <summary>
    /// Save the tower level based on upgrade level
    /// </summary>
    /// <param name="level"></param>
    public void SaveTowerLevelOnType(int TowerID, int level)
    {
        // Takes a plain int index, the same index GetTowerUpgradeLevelOnType derives from a
        // TOWER_TYPE. The level is stored without a cap and saved.
        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                currentPlayerData.Tower_Upgrades_Slot1[TowerID] = level;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT2:
                currentPlayerData.Tower_Upgrades_Slot2[TowerID] = level;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT3:
                currentPlayerData.Tower_Upgrades_Slot3[TowerID] = level;
                break;
        }

        Save();
    }

    /// <summary>
    /// Tower attachments retrieval
    /// </summary>
    /// <returns></returns>
    public bool[] GetTowerAttachments()
    {

        // Returns the live unlock array for the current slot, or null when CurrentSlot is not one
        // of the three slots.
        bool[] level = null;
        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                level = currentPlayerData.TowerAttachmentsUnlocked_Slot1;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT2:
                level = currentPlayerData.TowerAttachmentsUnlocked_Slot2;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT3:
                level = currentPlayerData.TowerAttachmentsUnlocked_Slot3;
                break;
        }
        return level;

    }

    /// <summary>
    /// Unlock the tower type
    /// </summary>
    /// <param name="towerID"></param>
    public void SetTowerAttachments(int towerID)
    {
        // Only ever sets the flag to true; this method cannot clear it.
        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                currentPlayerData.TowerAttachmentsUnlocked_Slot1[towerID] = true;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT2:
                currentPlayerData.TowerAttachmentsUnlocked_Slot2[towerID] = true;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT3:
                currentPlayerData.TowerAttachmentsUnlocked_Slot3[towerID] = true;
                break;
        }

        Save();
    }



    #endregion

    #region Purchase Options
    public void setGameModePurchaseOptions(int i)
    {
        // Accepts 1, 2 or 3, each setting one flag. Any other number changes nothing, but the file
        // is still rewritten.
        switch (i)
        {
            case 1:
                currentPlayerData.purchasedFullGame_option1 = true;
                break;
            case 2:
                currentPlayerData.purchasedFullGameWithAdvancedTowers250Nitrus_option2 = true;
                break;
            case 3:
                currentPlayerData.purchasedFullGameWithAdvancedTowers3COs750Nitrus_option3 = true;
                break;
        }

        Save();
    }

    public bool getGameModePurchaseOptions(int i)
    {
        // False for any number other than 1, 2 or 3.
        bool ret = false;

        switch (i)
        {
            case 1:
                ret = currentPlayerData.purchasedFullGame_option1;
                break;
            case 2:
                ret = currentPlayerData.purchasedFullGameWithAdvancedTowers250Nitrus_option2;
                break;
            case 3:
                ret = currentPlayerData.purchasedFullGameWithAdvancedTowers3COs750Nitrus_option3;
                break;
        }

        return ret;
    }

    #endregion

    #region Purchased 3 Teams Option
    public bool Purchased3TeamOption
    {
        // Assigns the main-save flag and saves, like the other flag properties.
        set { currentPlayerData.puchased3TeamsOptions = value; Save(); }
        get { return currentPlayerData.puchased3TeamsOptions; }
    }

    #endregion

    #region ...Cheat methods
    public void UnlockAllTowersWithAttachments()
    {
        // Each SetAchivement call grants the named achievement on the current slot only, reports
        // it to gameCenterMgmr and saves. Names already earned on this slot, or absent from the
        // enum, are skipped.
        SetAchivement("T1_Unlock_Attachments_for_CANNON_TOWER");
        SetAchivement("T2_Unlock_Attachments_for_ROCKET_TOWER");
        SetAchivement("T3_Unlock_Attachments_for_NITRUS_TOWER");
        SetAchivement("T4_Unlock_Attachments_for_WAR_FACTORY");
        SetAchivement("T5_Unlock_Attachments_for_AIR_FORTRESS");
        SetAchivement("T6_Unlock_Attachments_for_COMMAND_CENTER");

        // The attachment flags, by contrast, are set for positions 0 to 5 in all three slots at
        // once, so each slot's array needs at least six entries.
        for (int i = 0; i < 6; i++)
        {
            currentPlayerData.TowerAttachmentsUnlocked_Slot1[i] = true;
            currentPlayerData.TowerAttachmentsUnlocked_Slot2[i] = true;
            currentPlayerData.TowerAttachmentsUnlocked_Slot3[i] = true;
        }

       
        Save();
    }

    #endregion

    #region Command center special methods
    /// <summary>
    /// The ordinals are positions in the per-slot comma strings: TIMEGATE 0, HEALING 1, IMPACTDRIVE
    /// 2. Reordering the members would change which stored flag each name reads.
    /// </summary>
    public enum COMMAND_CENTER_SPECIALS
    {
        TIMEGATE,
        HEALING,
        IMPACTDRIVE
    }

    /// <summary>
    /// Get the specials availability for current slot
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool GetCommandCenter_SpecialAvailability(COMMAND_CENTER_SPECIALS type)
    {
        bool specialsAvailable = false;

        // Stays empty when CurrentSlot is not one of the three slots. Splitting an empty string
        // gives a single empty entry, which Int32.Parse rejects.
        string array = string.Empty;

        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                array = currentPlayerData.CommandCenterSpecials_Slot1;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT2:
                array = currentPlayerData.CommandCenterSpecials_Slot2;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT3:
                array = currentPlayerData.CommandCenterSpecials_Slot3;
                break;
        }

        // The slot string is split on commas, and the entry at the special's ordinal is parsed.
        // With "1,0,1", HEALING is unavailable and IMPACTDRIVE is available. Only an exact value
        // of 1 counts, and a non-numeric entry throws FormatException.
        string [] values = array.Split(',');

        if (Int32.Parse(values[(int)type]) == 1) specialsAvailable = true;

        return specialsAvailable;
    }

    /// <summary>
    /// Set special availbility for current slot. Save and Retrieve based on slots
    /// </summary>
    /// <param name="type"></param>
    public void SetCommandCenter_SpecialAvailability(COMMAND_CENTER_SPECIALS type, bool isAvailable)
    {
        string array = string.Empty;

        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                array = currentPlayerData.CommandCenterSpecials_Slot1;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT2:
                array = currentPlayerData.CommandCenterSpecials_Slot2;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT3:
                array = currentPlayerData.CommandCenterSpecials_Slot3;
                break;
        }

        string[] values = array.Split(',');

        // Only the chosen position is rewritten: "0,0,0" with IMPACTDRIVE set to true becomes
        // "0,0,1".
        values[(int)type] = isAvailable == true? "1" : "0";

        // string.Join puts the commas back without a trailing one, keeping the number of entries
        // that was read.
        array = string.Join(",",values);

        // The rebuilt string goes back to the slot field it came from, and then the whole main
        // save is written.
        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                currentPlayerData.CommandCenterSpecials_Slot1 = array;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT2:
                currentPlayerData.CommandCenterSpecials_Slot2 = array;
                break;

            case ApplicationManager.GAME_SLOTS.SLOT3:
                currentPlayerData.CommandCenterSpecials_Slot3 = array;
                break;
        }
        Save();

    }

    #endregion

    #region Tutorial methods

    #region Rig Room Tutorial
    /// <summary>
    /// For Tutorial message on Rig Room (Comes up only once for a slot). Setter and Getter
    /// </summary>
    public bool is_Tute_RigRoomOpenedForFirstTimePerSlot
    {
        get
        {
            // Like every per-slot tutorial flag in this region, the getter returns false while
            // CurrentSlot is NO_SLOT. Otherwise the slot's int value indexes the flag array.
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_RigRoomOpenedForFirstTimePerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            // While CurrentSlot is NO_SLOT the setter does nothing and does not save; in the other
            // cases it stores the value and saves immediately, even if the value is unchanged.
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_RigRoomOpenedForFirstTimePerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }
    #endregion

    #region Shakti Tutorial stuff
    /// <summary>
    /// For Tutorial message on Rig Room / Shakti becomes available. Gets shown once per slot. Setter and Getter
    /// </summary>
    public bool is_Tute_ShakthiUnlockedPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_ShakthiUnlockedPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_ShakthiUnlockedPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }


    /// <summary>
    /// For Tutorial message on Rig Room when  user goin to upgrade / repair Shakti for the first time. gets shown once per slot. Setter and Getter
    /// </summary>
    public bool is_Tute_ShakthiSelectedPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_ShakthiSelectedPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_ShakthiSelectedPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }

    /// <summary>
    /// For Tutorial message on Rig Room when user is upgrading Shakti for the first time. Shows up once per slot
    /// </summary>
    public bool is_Tute_ShakthiUpgradedPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_ShakthiUpgradedPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_ShakthiUpgradedPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }

    #endregion

    #region CO room opened from rig room tutorial

    /// <summary>
    /// For Tutorial on Co room opened from rig room / when user goes to Arko for the first time from Rig room. Gets shown once per slot
    /// </summary>
    public bool is_Tute_CORoomOpenedFromRigRoomPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_CORoomOpenedFromRigRoomPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_CORoomOpenedFromRigRoomPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }

    #region Arko availability in CO room msg
    /// <summary>
    /// For Tutorial on Co room opened from rig room / when user goes to Arko for the first time from Rig room. Gets shown once per slot
    /// </summary>
    public bool is_Tute_ArkoUnlockedPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_ArkoUnlockedPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_ArkoUnlockedPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }

    /// <summary>
    /// For Tutorial message on CO room when user chooses Arko for the first time. Gets shown once per slot
    /// </summary>
    public bool is_Tute_ArkoSelectedPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_ArkoSelectedPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_ArkoSelectedPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }
    #endregion

    #endregion

    #region Rig Room opened from CO room tutorial

    /// <summary>
    /// For Tutorial on clicking Forge option from CO room - current tutorial ends after this. gets shown once per slot
    /// </summary>
    public bool is_Tute_RigRoomOpenedFromCORoomPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_RigRoomOpenedFromCORoomPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_RigRoomOpenedFromCORoomPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }
    #endregion

    #region CO Room Tutorial for the first time on current slot entry... easny medium hard... CO room

    /// <summary>
    /// For Tutorial message on CO room / first time CO room is opened. Gets shown once per slot
    /// </summary>
    public bool is_Tute_CORoomOpenedForFirstTimePerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_CORoomOpenedForFirstTimePerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_CORoomOpenedForFirstTimePerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }

    #endregion

    #region Cuff Decker purchase tutorial (CO room)

    /// <summary>
    /// For showing CO room - cuff decker message. Gets shown once per slot
    /// </summary>
    public bool IS_Tute_CuffDeckerMsgShownFirstTime
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_CuffDeckerMsgShownFirstTime[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_CuffDeckerMsgShownFirstTime[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }

    #endregion

    #region Tower Upgrade / Tower Attachment Tutorials
    /// <summary>
    /// For Tutorial on Game Room / Tower Upgrade is selected first time. Gets shown once per slot
    /// </summary>
    public bool is_Tute_TowerUpgradesOpenedForFirstTimePerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_TowerUpgradesOpenedForFirstTimePerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_TowerUpgradesOpenedForFirstTimePerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }


    /// <summary>
    /// For Tutorial on Game Room / Tower Upgrade is upgraded first time. Gets shown once per slot
    /// </summary>
    public bool is_Tute_TowerIsUpgradedPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_TowerIsUpgradedPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_TowerIsUpgradedPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }


    /// <summary>
    /// For Tutorial on Game Room / Tower Upgrade / Tower Attachment is  unlocked first time from Store. Not per slot
    /// </summary>
    public bool is_Tute_TowerAttachmentIsUnlockedFromStore
    {
        set
        {
            // Write-only. It sets the attachment tutorial flag for slots 0, 1 and 2 together,
            // regardless of CurrentSlot and without the NO_SLOT check, then saves once.
            currentPlayerData.is_Tute_TowerAttachmentIsUnlockedPerSlot[0] = value;
            currentPlayerData.is_Tute_TowerAttachmentIsUnlockedPerSlot[1] = value;
            currentPlayerData.is_Tute_TowerAttachmentIsUnlockedPerSlot[2] = value;
            Save();
        }
    }


    /// <summary>
    /// For Tutorial on Game Room / Tower Upgrade / Tower Attachment is  unlocked first time. Gets shown once per slot
    /// </summary>
    public bool is_Tute_TowerAttachmentIsUnlockedPerSlot
    {
        // Per-slot read of the same array that is_Tute_TowerAttachmentIsUnlockedFromStore fills
        // for all three slots at once.
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_TowerAttachmentIsUnlockedPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_TowerAttachmentIsUnlockedPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }
    #endregion

    #region Achieved message and Go back to campaign msg (archieve skilled + msg + button click)

    /// <summary>
    /// For Tutorial on Defeat screen / first time defeated message. Gets shown once per slot
    /// </summary>
    public bool is_Tute_SkilledMsgPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_SkilledMsgPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_SkilledMsgPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }

    /// <summary>
    /// For Tutorial on Defeat screen / Go back to campaign however defeated or not. gets shown once per slot
    /// </summary>
    public bool is_Tute_GoBackToCampaignPerSlot
    {
        get
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                return currentPlayerData.is_Tute_GoBackToCampaignPerSlot[(int)ApplicationManager.CurrentSlot];
            }
            return false;
        }
        set
        {
            if (ApplicationManager.CurrentSlot != ApplicationManager.GAME_SLOTS.NO_SLOT)
            {
                currentPlayerData.is_Tute_GoBackToCampaignPerSlot[(int)ApplicationManager.CurrentSlot] = value; Save();
            }
        }
    }
    #endregion

    #endregion


    #region Game center achievement

    /// <summary>
    /// Should be called from the Game Center Manager. ISAchievementReceived_Descr property - only used to manange tutorial message display
    /// </summary>
    public bool IsAchievementReceived_PerSlot
    {
        get
        {
            // Unlike the tutorial flags, there is no NO_SLOT guard here; the int value of
            // CurrentSlot is used directly as the index. SetAchivement sets this flag to true
            // whenever it grants an achievement.
            return currentPlayerData.isAchievementReceived_PerSlot[(int)ApplicationManager.CurrentSlot];
        }
        set
        {
            currentPlayerData.isAchievementReceived_PerSlot[(int)ApplicationManager.CurrentSlot] = value;
            Save();
        }
    }


    /// <summary>
    /// Syncs the game center achievement status on the device for this slot
    /// </summary>
    public void SyncAchivement()
    {
        // Enum.GetValues returns the members sorted by value. Each member's name serves as the
        // achievement id, and its int value is the index into the earned arrays.
        Array a = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));

        List<string> syncAchievements = new List<string>();

        for (int i = 0; i < a.Length; i++)
        {
            string achievementId = (System.Enum.GetName(typeof(iOSGameCenterManager.Nitropia_AchivementList), a.GetValue(i)));

            int index = (int)a.GetValue(i);

            // The else-if chain adds an id once if it is earned on any of the three slots. The
            // list sent is therefore the union of all slots, with no duplicates.
            if (currentPlayerData.AchievementsEarned_PerSlot1[index])
            {
                syncAchievements.Add(achievementId);
            }

            else if (currentPlayerData.AchievementsEarned_PerSlot2[index])
            {
                syncAchievements.Add(achievementId);
            }

            else if (currentPlayerData.AchievementsEarned_PerSlot3[index])
            {
                syncAchievements.Add(achievementId);
            }
        }

        // All gathered ids go to the manager in a single call.
        gameCenterMgmr.AuthenticateAndSyncAchievements(syncAchievements);

    }


    /// <summary>
    /// Setter for setting the achievement on this particular slot
    /// </summary>
    /// <param name="acievementID"></param>
    public void SetAchivement(string acievementID)
    {
        // Walks the enum to find the member whose name equals acievementID; a name with no match
        // does nothing. The comparison is ordinal and case-sensitive.
        Array a = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));

        for (int i = 0; i < a.Length; i++)
        {
            string achievementId = (System.Enum.GetName(typeof(iOSGameCenterManager.Nitropia_AchivementList), a.GetValue(i)));

            // IsAchivementExists is evaluated for each enum member, but at most one grant happens
            // per call, because only one member name can match.
            if (!IsAchivementExists(acievementID) && acievementID == achievementId)
            {
                int index = (int)a.GetValue(i);

                // The received flag is set and saved by its setter before the achievement is
                // reported and marked. The final Save then stores the earned flag.
                IsAchievementReceived_PerSlot = true;

                gameCenterMgmr.AuthenticateAndSetAchivement(achievementId);

                // The earned flag goes into the current slot's array only. Other slots must earn
                // it separately, and SyncAchivement merges all three.
                switch (ApplicationManager.CurrentSlot)
                {
                    case ApplicationManager.GAME_SLOTS.SLOT1:
                        currentPlayerData.AchievementsEarned_PerSlot1[index] = true;
                        break;
                    case ApplicationManager.GAME_SLOTS.SLOT2:
                        currentPlayerData.AchievementsEarned_PerSlot2[index] = true;
                        break;
                    case ApplicationManager.GAME_SLOTS.SLOT3:
                        currentPlayerData.AchievementsEarned_PerSlot3[index] = true;
                        break;
                }
                Save();
            }
        }
    }

    /// <summary>
    /// Check if the achievement already exixts on this particular slot
    /// </summary>
    /// <param name="acievementID"></param>
    /// <returns></returns>
    public bool IsAchivementExists(string acievementID)
    {
        // Reports whether acievementID is earned on the current slot. Returns false for unknown
        // names and when CurrentSlot is not one of the three slots.
        Array a = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));

        bool exists = false;

        for (int i = 0; i < a.Length; i++)
        {
            string achievementId = (System.Enum.GetName(typeof(iOSGameCenterManager.Nitropia_AchivementList), a.GetValue(i)));

            if (acievementID == achievementId)
            {
                int index = (int)a.GetValue(i);


                switch (ApplicationManager.CurrentSlot)
                {
                    case ApplicationManager.GAME_SLOTS.SLOT1:
                        if (currentPlayerData.AchievementsEarned_PerSlot1[index])
                            exists = true;
                        break;
                    case ApplicationManager.GAME_SLOTS.SLOT2:
                        if (currentPlayerData.AchievementsEarned_PerSlot2[index])
                            exists = true;
                        break;
                    case ApplicationManager.GAME_SLOTS.SLOT3:
                        if (currentPlayerData.AchievementsEarned_PerSlot3[index])
                            exists = true;
                        break;
                }
            }
        }
        return exists;
    }

    /// <summary>
    /// Marks an earned achievement of the current slot as claimed, saves, and returns its Nitrus
    /// amount; it does not add that amount anywhere itself. Returns 0 for unknown names, for
    /// achievements not earned on this slot, or when no slot matches.
    /// </summary>
    public int ClaimAchievement(string acievementID)
    {
        Array a = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));

        int newValue = 0;

        for (int i = 0; i < a.Length; i++)
        {
            string achievementId = (System.Enum.GetName(typeof(iOSGameCenterManager.Nitropia_AchivementList), a.GetValue(i)));

            if (acievementID == achievementId)
            {
                int index = (int)a.GetValue(i);

                switch (ApplicationManager.CurrentSlot)
                {
                    case ApplicationManager.GAME_SLOTS.SLOT1:
                        if (currentPlayerData.AchievementsEarned_PerSlot1[index])
                        {
                            currentPlayerData.AchievementsClaimed_PerSlot1[index] = true;

                            Save();

                            // achievementClaimNitrusValue is indexed by the enum's int value, the
                            // same index as the earned and claimed arrays, so all of these must
                            // line up with the enum.
                            newValue = iOSGameCenterManager.achievementClaimNitrusValue[index];
                        }
                        break;
                    case ApplicationManager.GAME_SLOTS.SLOT2:
                        if (currentPlayerData.AchievementsEarned_PerSlot2[index])
                        {
                            currentPlayerData.AchievementsClaimed_PerSlot2[index] = true;

                            Save();

                            newValue = iOSGameCenterManager.achievementClaimNitrusValue[index];
                        }
                        break;
                    case ApplicationManager.GAME_SLOTS.SLOT3:
                        if (currentPlayerData.AchievementsEarned_PerSlot3[index])
                        {
                            currentPlayerData.AchievementsClaimed_PerSlot3[index] = true;

                            Save();

                            newValue = iOSGameCenterManager.achievementClaimNitrusValue[index];
                        }
                        break;
                }
            }
        }

        return newValue;

    }

    /// <summary>
    /// For showing achievements - Achieved but not claimed
    /// </summary>
    /// <returns></returns>
    public List<NitropiaAchivement> ShowAchivedList_NotClaimed()
    {
        // Builds display entries, in enum value order, for achievements earned but not yet claimed
        // on the current slot. Returns an empty list when nothing qualifies or no slot matches.
        List<NitropiaAchivement> achievmentData = new List<NitropiaAchivement>();

        Array a = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));


        for (int i = 0; i < a.Length; i++)
        {
            string achievementId = (System.Enum.GetName(typeof(iOSGameCenterManager.Nitropia_AchivementList), a.GetValue(i)));

            int index = (int)a.GetValue(i);

            switch (ApplicationManager.CurrentSlot)
            {
                case ApplicationManager.GAME_SLOTS.SLOT1:
                    if (currentPlayerData.AchievementsEarned_PerSlot1[index])
                        if (!currentPlayerData.AchievementsClaimed_PerSlot1[index])
                        {
                            // Name, description and Nitrus amount come from iOSGameCenterManager
                            // arrays indexed by the enum value; the id is the enum member's name.
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = true;

                            achiev.isClimed = false;

                            achievmentData.Add(achiev);
                        }

                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    if (currentPlayerData.AchievementsEarned_PerSlot2[index])
                        if (!currentPlayerData.AchievementsClaimed_PerSlot2[index])
                        {
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = true;

                            achiev.isClimed = false;

                            achievmentData.Add(achiev);
                        }
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    if (currentPlayerData.AchievementsEarned_PerSlot3[index])
                        if (!currentPlayerData.AchievementsClaimed_PerSlot3[index])
                        {
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = true;

                            achiev.isClimed = false;

                            achievmentData.Add(achiev);
                        }
                    break;
            }
        }

        return achievmentData;
    }


    /// <summary>
    /// For showing achievements - Achieved and Claimed
    /// </summary>
    /// <returns></returns>
    public List<NitropiaAchivement> ShowAchivedList_Claimed()
    {
        // Same entries for achievements both earned and claimed. A claimed flag is only considered
        // when the earned flag is set, so for a matched slot every enum member appears in exactly
        // one of the three lists.
        List<NitropiaAchivement> achievmentData = new List<NitropiaAchivement>();

        Array a = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));


        for (int i = 0; i < a.Length; i++)
        {
            string achievementId = (System.Enum.GetName(typeof(iOSGameCenterManager.Nitropia_AchivementList), a.GetValue(i)));

            int index = (int)a.GetValue(i);

            switch (ApplicationManager.CurrentSlot)
            {
                case ApplicationManager.GAME_SLOTS.SLOT1:
                    if (currentPlayerData.AchievementsEarned_PerSlot1[index])
                        if (currentPlayerData.AchievementsClaimed_PerSlot1[index])
                        {
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = true;

                            achiev.isClimed = true;

                            achievmentData.Add(achiev);
                        }

                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    if (currentPlayerData.AchievementsEarned_PerSlot2[index])
                        if (currentPlayerData.AchievementsClaimed_PerSlot2[index])
                        {
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = true;

                            achiev.isClimed = true;

                            achievmentData.Add(achiev);
                        }
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    if (currentPlayerData.AchievementsEarned_PerSlot3[index])
                        if (currentPlayerData.AchievementsClaimed_PerSlot3[index])
                        {
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = true;

                            achiev.isClimed = true;

                            achievmentData.Add(achiev);
                        }
                    break;
            }
        }

        return achievmentData;
    }


    /// <summary>
    /// For showing achievements - Not Achieved
    /// </summary>
    /// <returns></returns>
    public List<NitropiaAchivement> ShowAchivedList_NotAchieved()
    {
        // Lists every member not earned on the current slot, whatever its claimed flag holds;
        // isAchieved and isClimed are both false here.
        List<NitropiaAchivement> achievmentData = new List<NitropiaAchivement>();

        Array a = Enum.GetValues(typeof(iOSGameCenterManager.Nitropia_AchivementList));

        for (int i = 0; i < a.Length; i++)
        {
            string achievementId = (System.Enum.GetName(typeof(iOSGameCenterManager.Nitropia_AchivementList), a.GetValue(i)));

            int index = (int)a.GetValue(i);

            switch (ApplicationManager.CurrentSlot)
            {
                case ApplicationManager.GAME_SLOTS.SLOT1:
                    if (!currentPlayerData.AchievementsEarned_PerSlot1[index])
                        {
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = false;

                            achiev.isClimed = false;

                            achievmentData.Add(achiev);
                        }

                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    if (!currentPlayerData.AchievementsEarned_PerSlot2[index])
                        {
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = false;

                            achiev.isClimed = false;

                            achievmentData.Add(achiev);
                        }
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    if (!currentPlayerData.AchievementsEarned_PerSlot3[index])
                        {
                            NitropiaAchivement achiev = new NitropiaAchivement();

                            achiev.achievementID = achievementId;

                            achiev.claimableNitrusAmount = iOSGameCenterManager.achievementClaimNitrusValue[index];

                            achiev.definition = iOSGameCenterManager.achievementDescription[index];

                            achiev.achievementName = iOSGameCenterManager.achievementName[index];

                            achiev.isAchieved = false;

                            achiev.isClimed = false;

                            achievmentData.Add(achiev);
                        }
                    break;
            }
        }

        return achievmentData;
    }


    /// <summary>
    /// Handling (star achievements)
    /// </summary>
    public void HandlingStarsAchievement()
    {
        int lastPlayedLevel = LastLevelPlayed_OnSlot;

        int endIndex = 0;

        // The total counts main-save stars only, summed over all levels of the current slot.
        endIndex = GetTotalStarsOnSlot();

        // The thresholds are independent ifs, so one call can grant several. A total of 32 grants
        // the 15- and 30-star achievements; a later total of 46 adds the 45-star one.
        if (endIndex >= 15)
        {
            if (!IsAchivementExists("T_Earn_15_stars"))
                SetAchivement("T_Earn_15_stars");
        }

        if (endIndex >= 30)
        {
            if (!IsAchivementExists("T_Earn_30_stars"))
                SetAchivement("T_Earn_30_stars");
        }
        if (endIndex >= 45)
        {
            if (!IsAchivementExists("T_Earn_45_stars"))
                SetAchivement("T_Earn_45_stars");
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_All_Towers
    {
        get
        {
            // Per-slot counter; the getter returns 0 when CurrentSlot is not 0 to 2.
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_All_Towers[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsKilledBy_All_Towers[1];
                    break;
                case 2:
                     value = currentPlayerData.creepsKilledBy_All_Towers[2];
                    break;
            }

            return value;
        }
        
        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_All_Towers[0] = value;
                    break;
                case 1:
                    currentPlayerData.creepsKilledBy_All_Towers[1] = value;
                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_All_Towers[2] = value;
                    break;
            }

            // Every assignment rewrites the main save, so an increment such as
            // creepsKilledBy_All_Towers++ performs one full serialization per increment.
            Save();
        }
    }
    #region Property for each tower and creep type   

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_ProtoLaser
    {
        get
        {
            // Same per-slot pattern as creepsKilledBy_All_Towers. The counters are independent, so
            // a caller that updates both must assign both, at a cost of two saves.
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_ProtoLaser[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsKilledBy_ProtoLaser[1];
                    break;
                case 2:
                    value = currentPlayerData.creepsKilledBy_ProtoLaser[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_ProtoLaser[0] = value;
                    break;
                case 1:
                    currentPlayerData.creepsKilledBy_ProtoLaser[1] = value;
                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_ProtoLaser[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_HeatSeaker
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_HeatSeaker[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsKilledBy_HeatSeaker[1];
                    break;
                case 2:
                    value = currentPlayerData.creepsKilledBy_HeatSeaker[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_HeatSeaker[0] = value;
                    break;
                case 1:
                    currentPlayerData.creepsKilledBy_HeatSeaker[1] = value;
                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_HeatSeaker[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_EMVoid
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_EMVoid[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsKilledBy_EMVoid[1];
                    break;
                case 2:
                   value = currentPlayerData.creepsKilledBy_EMVoid[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_EMVoid[0] = value;
                    break;
                case 1:
                    currentPlayerData.creepsKilledBy_EMVoid[1] = value;
                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_EMVoid[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_DeathScouts
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_DeathScouts[0];
                    break;
                case 1:
                   value = currentPlayerData.creepsKilledBy_DeathScouts[1];
                    break;
                case 2:
               value = currentPlayerData.creepsKilledBy_DeathScouts[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_DeathScouts[0] = value;
                    break;
                case 1:
                currentPlayerData.creepsKilledBy_DeathScouts[1] = value;
                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_DeathScouts[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_Snipers
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_Snipers[0];
                    break;
                case 1:
                   value = currentPlayerData.creepsKilledBy_Snipers[1];
                    break;
                case 2:
                    value = currentPlayerData.creepsKilledBy_Snipers[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_Snipers[0] = value;
                    break;
                case 1:
                  currentPlayerData.creepsKilledBy_Snipers[1] = value;

                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_Snipers[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_Swammers
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_Swammers[0];
                    break;
                case 1:
                   value = currentPlayerData.creepsKilledBy_Swammers[1];
                    break;
                case 2:
                 value = currentPlayerData.creepsKilledBy_Swammers[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_Swammers[0] = value;
                    break;
                case 1:
                  currentPlayerData.creepsKilledBy_Swammers[1] = value;
                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_Swammers[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_Ships
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                 value = currentPlayerData.creepsKilledBy_Ships[0];
                    break;
                case 1:
                value = currentPlayerData.creepsKilledBy_Ships[1];
                    break;
                case 2:
                   value = currentPlayerData.creepsKilledBy_Ships[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_Ships[0] = value;
                    break;
                case 1:
                 currentPlayerData.creepsKilledBy_Ships[1] = value;

                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_Ships[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_ImpactDrive
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_ImpactDrive[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsKilledBy_ImpactDrive[1];
                    break;
                case 2:
                    value = currentPlayerData.creepsKilledBy_ImpactDrive[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                   currentPlayerData.creepsKilledBy_ImpactDrive[0] = value;
                    break;
                case 1:
                   currentPlayerData.creepsKilledBy_ImpactDrive[1] = value;

                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_ImpactDrive[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_Dozer
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_Dozer[0];
                    break;
                case 1:
                   value = currentPlayerData.creepsKilledBy_Dozer[1];
                    break;
                case 2:
                  value = currentPlayerData.creepsKilledBy_Dozer[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_Dozer[0] = value;
                    break;
                case 1:
                   currentPlayerData.creepsKilledBy_Dozer[1] = value;

                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_Dozer[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_Hawkeye
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                   value = currentPlayerData.creepsKilledBy_Hawkeye[0];
                    break;
                case 1:
                   value = currentPlayerData.creepsKilledBy_Hawkeye[1];
                    break;
                case 2:
                  value = currentPlayerData.creepsKilledBy_Hawkeye[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_Hawkeye[0] = value;
                    break;
                case 1:
                   currentPlayerData.creepsKilledBy_Hawkeye[1] = value;

                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_Hawkeye[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_Knuckles
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_Knuckles[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsKilledBy_Knuckles[1];
                    break;
                case 2:
                  value = currentPlayerData.creepsKilledBy_Knuckles[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    currentPlayerData.creepsKilledBy_Knuckles[0] = value;
                    break;
                case 1:
                   currentPlayerData.creepsKilledBy_Knuckles[1] = value;

                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_Knuckles[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_Shakti
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                  value = currentPlayerData.creepsKilledBy_Shakti[0];
                    break;
                case 1:
                   value = currentPlayerData.creepsKilledBy_Shakti[1];
                    break;
                case 2:
                   value = currentPlayerData.creepsKilledBy_Shakti[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                   currentPlayerData.creepsKilledBy_Shakti[0] = value;
                    break;
                case 1:
                    currentPlayerData.creepsKilledBy_Shakti[1] = value;

                    break;
                case 2:
                   currentPlayerData.creepsKilledBy_Shakti[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creepsKilledBy_Thraxis
    {
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                  value = currentPlayerData.creepsKilledBy_Thraxis[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsKilledBy_Thraxis[1];
                    break;
                case 2:
                    value = currentPlayerData.creepsKilledBy_Thraxis[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                   currentPlayerData.creepsKilledBy_Thraxis[0] = value;
                    break;
                case 1:
                    currentPlayerData.creepsKilledBy_Thraxis[1] = value;

                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_Thraxis[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting volumes killed on current slot
    /// </summary>
    public int creespKilledBy_Urana
    {
        // The property is spelled creespKilledBy_Urana while its array is creepsKilledBy_Urana, so
        // callers must use the property's spelling.
        get
        {
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.creepsKilledBy_Urana[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsKilledBy_Urana[1];
                    break;
                case 2:
                  value = currentPlayerData.creepsKilledBy_Urana[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                  currentPlayerData.creepsKilledBy_Urana[0] = value;
                    break;
                case 1:
                   currentPlayerData.creepsKilledBy_Urana[1] = value;

                    break;
                case 2:
                    currentPlayerData.creepsKilledBy_Urana[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting towers built on current slot
    /// </summary>
    public int totalTowersBuilt
    {
        get
        {
            // Same pattern as the kill counters: 0 for an unmatched slot and a full Save on every
            // assignment.
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                    value = currentPlayerData.totalTowersBuilt[0];
                    break;
                case 1:
                   value = currentPlayerData.totalTowersBuilt[1];
                    break;
                case 2:
                   value = currentPlayerData.totalTowersBuilt[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                   currentPlayerData.totalTowersBuilt[0] = value;
                    break;
                case 1:
                    currentPlayerData.totalTowersBuilt[1] = value;
                    break;
                case 2:
                  currentPlayerData.totalTowersBuilt[2] = value;
                    break;
            }

            Save();
        }
    }

    /// <summary>
    /// Gettin and setting creep info opened count on current slot
    /// </summary>
    public int creepsInfoOpen
    {
        get
        {
            // Counter stored per slot with the same read-0-on-no-slot and save-on-set behaviour.
            int value = 0;

            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                   value = currentPlayerData.creepsInfoOpen[0];
                    break;
                case 1:
                    value = currentPlayerData.creepsInfoOpen[1];
                    break;
                case 2:
                   value = currentPlayerData.creepsInfoOpen[2];
                    break;
            }

            return value;
        }

        set
        {
            switch (((int)ApplicationManager.CurrentSlot))
            {
                case 0:
                   currentPlayerData.creepsInfoOpen[0] = value;
                    break;
                case 1:
                   currentPlayerData.creepsInfoOpen[1] = value;
                    break;
                case 2:
                   currentPlayerData.creepsInfoOpen[2] = value;
                    break;
            }

            Save();
        }
    }
    #endregion

    #endregion

    #region Animation of Start and End Nitrous on RigRoom

    /// <summary>
    /// Gettin and setting start and end Nitrus values of all slots for the rig room animation
    /// </summary>
    public string startAndEndNitrusRigRoom
    {
        get
        {
            // Holds all three slots in one string: entries are separated by '|' and each entry is
            // "start,end", as in "10,60|0,0|0,0". The setter replaces the whole string and saves.
            return currentPlayerData.startAndEndNitrusRigRoom;
        }
        set
        {
                currentPlayerData.startAndEndNitrusRigRoom = value;
            
            Save();
            
        }
    }
 
    public string GetStartAndEndNitrusStringRigRoom()
    {
        string ret = string.Empty;

        // Split never returns null, so the null checks below always pass. The string must contain
        // at least three '|'-separated parts, or the index for the second or third slot throws.
        string[] startAndEndNitruses = currentPlayerData.startAndEndNitrusRigRoom.Split('|');

        // Returns the raw "start,end" text for the current slot: for "10,60|0,0|5,5" the second
        // slot gets "0,0". An unmatched slot returns an empty string.
        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                if (startAndEndNitruses != null)
                    ret = startAndEndNitruses[0];
                break;
            case ApplicationManager.GAME_SLOTS.SLOT2:
                if (startAndEndNitruses != null) 
                    ret = startAndEndNitruses[1];
                break;
            case ApplicationManager.GAME_SLOTS.SLOT3:
                if(startAndEndNitruses != null)
                    ret = startAndEndNitruses[2];
                break;
        }

        return ret;
    }
    #endregion

    public void SetStartAndEndNitrusValueRigRoom(int startValue, int endValue)
    {
        // Builds the "start,end" entry: start 10 and end 60 give "10,60".
        string str = startValue.ToString() + "," + endValue.ToString();

        string[] startAndEndNitruses = currentPlayerData.startAndEndNitrusRigRoom.Split('|');

        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                if (startAndEndNitruses != null)
                    startAndEndNitruses[0] = str;
                break;
            case ApplicationManager.GAME_SLOTS.SLOT2:
                if (startAndEndNitruses != null)
                    startAndEndNitruses[1] = str;
                break;
            case ApplicationManager.GAME_SLOTS.SLOT3:
                if (startAndEndNitruses != null)
                    startAndEndNitruses[2] = str;
                break;
        }

        // Only the first three parts are written back, so the result always has exactly three
        // entries. With "0,0|0,0|0,0" and the first slot, it becomes "10,60|0,0|0,0".
        string getStr = startAndEndNitruses[0] + "|" + startAndEndNitruses[1] + "|" + startAndEndNitruses[2] ;


        // Concatenation never yields null, so this branch is always taken and the record is saved.
        if (getStr != null)
        {
            currentPlayerData.startAndEndNitrusRigRoom = getStr;

            Save();
        }

    }

    #region CutScene related methods

    public int LastCutScenePlayed
    {
        get
        {
             // Main save only, with no DLC1 branch; the setter stores any value and saves.
             return currentPlayerData.lastCutScenePlayed[(int)ApplicationManager.CurrentSlot];
        }
        set
        {
            currentPlayerData.lastCutScenePlayed[(int)ApplicationManager.CurrentSlot] = value;
            
            Save();
        }
    }

    public bool isLastCutScenePlayed
    {
        get
        {
            // In DLC1 mode, reads and writes the DLC1 object and saves only that object's file;
            // otherwise it uses the main save.
            if (ApplicationManager.IS_DLC1_SELECTED == true)
                return currentPlayerDataDLC1.isLastCutScenePlayed[(int)ApplicationManager.CurrentSlot];
            return currentPlayerData.isLastCutScenePlayed[(int)ApplicationManager.CurrentSlot];
        }
        set
        {
            if (ApplicationManager.IS_DLC1_SELECTED == true)
            {
                currentPlayerDataDLC1.isLastCutScenePlayed[(int)ApplicationManager.CurrentSlot] = value;
                SavePlayerDataDLC1();
            }
            else
            {
                currentPlayerData.isLastCutScenePlayed[(int)ApplicationManager.CurrentSlot] = value;
                Save();
            }

        }
    }
    #endregion

    

    //Lock Map animation


    public bool IsMapLockAnimationPlayed(int level)
    {
        bool isAnimationPlayed = false;

        if (ApplicationManager.IS_DLC1_SELECTED == true)
        {
            // In DLC1 mode only levels 23 and above are shifted down by 22, so level 23 reads
            // index 1 and level 5 reads index 5. The star methods, by contrast, subtract 22 from
            // every DLC1 level.
            if (level >= 23)
            {
                level = level - 22;
            }
        }

        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                if (ApplicationManager.IS_DLC1_SELECTED == true)
                {
                    isAnimationPlayed = currentPlayerDataDLC1.isMapLockAnimationPlayed_Slot1[level];
                }
                else
                {
                    isAnimationPlayed = currentPlayerData.isMapLockAnimationPlayed_Slot1[level];
                }

                break;
            case ApplicationManager.GAME_SLOTS.SLOT2:
                if (ApplicationManager.IS_DLC1_SELECTED == true)
                {
                    isAnimationPlayed = currentPlayerDataDLC1.isMapLockAnimationPlayed_Slot2[level];
                }
                else
                {
                    isAnimationPlayed = currentPlayerData.isMapLockAnimationPlayed_Slot2[level];
                }

                break;
            case ApplicationManager.GAME_SLOTS.SLOT3:
                if (ApplicationManager.IS_DLC1_SELECTED == true)
                {
                    isAnimationPlayed = currentPlayerDataDLC1.isMapLockAnimationPlayed_Slot3[level];
                }
                else
                {
                    isAnimationPlayed = currentPlayerData.isMapLockAnimationPlayed_Slot3[level];
                }


                break;
        }

        return isAnimationPlayed;
    }
    public void SetMapLockAnimationPlayed(int level, bool value)
    {
        if (ApplicationManager.IS_DLC1_SELECTED == true)
        {
            // Uses the same 23-and-above shift as IsMapLockAnimationPlayed, so a value set here is
            // read back there for the same level.
            if (level >= 23)
            {
                level = level - 22;
            }

            switch (ApplicationManager.CurrentSlot)
            {

                case ApplicationManager.GAME_SLOTS.SLOT1:
                    currentPlayerDataDLC1.isMapLockAnimationPlayed_Slot1[level] = value;
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    currentPlayerDataDLC1.isMapLockAnimationPlayed_Slot2[level] = value;
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    currentPlayerDataDLC1.isMapLockAnimationPlayed_Slot3[level] = value;
                    break;
            }

            SavePlayerDataDLC1();
        }
        else
        {
            switch (ApplicationManager.CurrentSlot)
            {

                case ApplicationManager.GAME_SLOTS.SLOT1:
                    currentPlayerData.isMapLockAnimationPlayed_Slot1[level] = value;
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    currentPlayerData.isMapLockAnimationPlayed_Slot2[level] = value;
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    currentPlayerData.isMapLockAnimationPlayed_Slot3[level] = value;
                    break;
            }

            Save();
        }
    }


    //Game unlock animation

    public bool IsGameUnlockAnimationPlayed
    {
        get
        {
            // A single flag shared by all slots, stored in the main save.
            return currentPlayerData.isGameUnlockAnimationPlayed;
        }
        set
        {
            currentPlayerData.isGameUnlockAnimationPlayed = value;
            Save();
        }
    }






    //Nitrus Rig Attribute Reword on 20 Rigs

    public bool getNitrusAwardedFor20Herats(int level)
    {
        bool flag = false;

        if (ApplicationManager.IS_DLC1_SELECTED == true)
        {
            // In DLC1 mode every level is shifted down by 22, as in the star methods. Level 24
            // reads index 2, and a level below 22 gives a negative index that throws.
            level = level - 22;

            switch (ApplicationManager.CurrentSlot)
            {
                case ApplicationManager.GAME_SLOTS.SLOT1:
                    flag = currentPlayerDataDLC1.NitrusAwardedFor20Herats_SLOT1[level];
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    flag = currentPlayerDataDLC1.NitrusAwardedFor20Herats_SLOT2[level];
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    flag = currentPlayerDataDLC1.NitrusAwardedFor20Herats_SLOT3[level];
                    break;
            }
        }
        else
        {
            switch (ApplicationManager.CurrentSlot)
            {
                case ApplicationManager.GAME_SLOTS.SLOT1:
                    flag = currentPlayerData.NitrusAwardedFor20Herats_SLOT1[level];
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    flag = currentPlayerData.NitrusAwardedFor20Herats_SLOT2[level];
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    flag = currentPlayerData.NitrusAwardedFor20Herats_SLOT3[level];
                    break;
            }
        }

        return flag;
    }
    public void setNitrusAwardedFor20Herats(int level, bool awarded)
    {
        // Neither branch saves. The flag stays in memory until a later SavePlayerDataDLC1 or Save
        // writes the object it was put in.
        if (ApplicationManager.IS_DLC1_SELECTED == true)
        {
            level = level - 22;

            switch (ApplicationManager.CurrentSlot)
            {

                case ApplicationManager.GAME_SLOTS.SLOT1:
                    currentPlayerDataDLC1.NitrusAwardedFor20Herats_SLOT1[level] = awarded;
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    currentPlayerDataDLC1.NitrusAwardedFor20Herats_SLOT2[level] = awarded;
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    currentPlayerDataDLC1.NitrusAwardedFor20Herats_SLOT3[level] = awarded;
                    break;
            }
        }
        else
        {
            switch (ApplicationManager.CurrentSlot)
            {

                case ApplicationManager.GAME_SLOTS.SLOT1:
                    currentPlayerData.NitrusAwardedFor20Herats_SLOT1[level] = awarded;
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT2:
                    currentPlayerData.NitrusAwardedFor20Herats_SLOT2[level] = awarded;
                    break;
                case ApplicationManager.GAME_SLOTS.SLOT3:
                    currentPlayerData.NitrusAwardedFor20Herats_SLOT3[level] = awarded;
                    break;
            }
        }
    }

    #region Promotion

    /// <summary>
    /// Is Promotion Starting
    /// </summary>
    public bool IsPromotionStarting
    {
        get
        {
            // Promotion state lives in the DLC1 object and file, independent of the slot and of
            // IS_DLC1_SELECTED.
            return currentPlayerDataDLC1.isPromotionStarting;
        }
        set
        {
            currentPlayerDataDLC1.isPromotionStarting = value;
            SavePlayerDataDLC1();
        }
    }

    public DateTime PromotionStartTime
    {
       
        get
        {
            // BinaryFormatter stores a DateTime with its ticks and Kind, so the value reads back
            // as it was written.
            return currentPlayerDataDLC1.PromotionStartTime;
        }
        set
        {
            currentPlayerDataDLC1.PromotionStartTime = value;
            SavePlayerDataDLC1();
        }

    }

    public DateTime PromotionEndTime
    {

        get
        {
            return currentPlayerDataDLC1.PromotionEndTime;
        }
        set
        {
            currentPlayerDataDLC1.PromotionEndTime = value;
            SavePlayerDataDLC1();
        }
    }
    #endregion






    public bool IsCutScenePlayed(int cutLevl)
    {
        // Always uses the DLC1 object, whatever IS_DLC1_SELECTED holds, and indexes by cutLevl
        // directly with no offset. Returns false when CurrentSlot is not one of the three slots.
        bool isCutScene = false;

        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                isCutScene = currentPlayerDataDLC1.isCutScenePlayed_Slot1[cutLevl];
                break;
            case ApplicationManager.GAME_SLOTS.SLOT2:
                isCutScene = currentPlayerDataDLC1.isCutScenePlayed_Slot2[cutLevl];
                break;
            case ApplicationManager.GAME_SLOTS.SLOT3:
                isCutScene = currentPlayerDataDLC1.isCutScenePlayed_Slot3[cutLevl];
                break;
        }

        return isCutScene;
    }

    public void SetCutScenePlayed(int cutLevl, bool played)
    {
        // Writes the current slot's DLC1 flag and saves the DLC1 file. If no slot matches, nothing
        // changes, but the file is still written.
        switch (ApplicationManager.CurrentSlot)
        {
            case ApplicationManager.GAME_SLOTS.SLOT1:
                currentPlayerDataDLC1.isCutScenePlayed_Slot1[cutLevl] = played;
                break;
            case ApplicationManager.GAME_SLOTS.SLOT2:
                currentPlayerDataDLC1.isCutScenePlayed_Slot2[cutLevl] = played;
                break;
            case ApplicationManager.GAME_SLOTS.SLOT3:
                currentPlayerDataDLC1.isCutScenePlayed_Slot3[cutLevl] = played;
                break;
        }
        SavePlayerDataDLC1();
    }

    /// <summary>
    /// Nested enum, referred to from outside as DataManager.DIFFICULTY_MODE, with EASY 0, NORMAL 1
    /// and HARD 2.
    /// </summary>
    public enum DIFFICULTY_MODE
    {
        EASY,
        NORMAL,
        HARD
    }

    /// <summary>
    /// The ordinals are positions in the rig attribute comma strings. Reordering or inserting
    /// members would make existing saved strings map to different attributes.
    /// </summary>
    public enum RIG_ATTRIBUTES
    {
        SPEED,
        ARMOR,
        TOTAL_DAMAGE,
        RELOAD_SPEED,
        FIELD_EFFECT,
        EFFECT_RELOAD
    }

    /// <summary>
    /// Nested enum with ARMOR 0, BUILD_TIME 1 and COST 2.
    /// </summary>
    public enum TOWER_ATTRIBUTES
    {
        ARMOR,
        BUILD_TIME,
        COST
    }

    /// <summary>
    /// The ordinals index the per-slot tower upgrade arrays through GetTowerUpgradeLevelOnType, so
    /// the member order fixes which stored entry each tower type uses.
    /// </summary>
    public enum TOWER_TYPE
    {
        CANNON,
        ROCKET,
        NITRUS_CANNON,
        WAR_FACTORY,
        AIR_FORTRESS,
        COMMAND_CENTER
    }

}
