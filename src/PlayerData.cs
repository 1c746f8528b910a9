using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;
using System;


#if UNITY_EDITOR
using UnityEditor;
#endif

public class PlayerData : MonoBehaviour
{
    public static PlayerData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PlayerData>();
                instance.Init();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }
    static PlayerData instance = null;

    [SerializeField]
    int gold;

    public int Gold
    {
        get
        {
            return gold;
        }

        set
        {
            gold = value;
            OnGoldChange(gold);
            OnGoldChanged();
        }
    }

    public static Action<int> OnGoldChange = gold => { };
    public static Action OnGoldChanged = () => { };


    public int MaxLevels;
    public int missionLevel;
    public Tribe OpponentTribe = Tribe.Savages;
    Dictionary<Tribe, int> HighestLevels;
    public int highestLevel
    {
        get
        {
           return HighestLevels[PlayerTribe];
        }

        set
        {
            HighestLevels[PlayerTribe] = value;
        }
    }
    public Tribe PlayerTribe;
    public UpgradeData upgradeData;
    public TribeData tribeData;
    string savePath = "/playerDatav0_1.dat";

	void Awake ()
    {
		if(instance == null)
        {
            instance = this;
            Init();
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }        
	}

    public bool HaveGold(int price)
    {
        return Gold - price >= 0;
    }

    #region Saving Loading
    public void LoadData()
    {
        var load = File.Exists(Application.persistentDataPath + savePath);

        if (!load)
        {
            LoadDefault();
            Save();
        }
        else
        {
            LoadBinaryFile();
        }
       
    }

    void LoadDefault()
    {
        gold = Debug.isDebugBuild?115200:  100 ;
        HighestLevels = new Dictionary<Tribe, int>();
        foreach (var item in Enum.GetValues(typeof(Tribe)))
        {
            HighestLevels.Add((Tribe)item, 1);
        }

        foreach (var item in tribeData.Tribes)
        {
            foreach (var unit in item.Units)
            {
                unit.ControllerPrefab.Stats.LevelStats = new Dictionary<Stat, int>();
                foreach (var type in Enum.GetValues(typeof(Stat)))
                {
                    unit.ControllerPrefab.Stats.LevelStats.Add((Stat)type, 0);
                }
            }
        }
    }

    public void Save()
    {
        SaveToBinaryFile();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Save();
        }
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {
            Save();
        }
    }

    void OnApplicationQuit()
    {
        Save();
    }

    void SaveToBinaryFile()
    {
        using (var fileStream = System.IO.File.Create(Application.persistentDataPath + savePath))
        {
            var writer = new BinaryWriter(fileStream);

            SaveData save = new SaveData()
            {
                gold = gold,
                HighestLevels = HighestLevels,
                Upgrades = GetUpgrades(),
            };

            WriteSaveData(writer, save);
            writer.Flush();
            fileStream.Close();
        }
    }

    static void WriteSaveData(BinaryWriter writer, SaveData save)
    {
        writer.Write(save.gold);

        writer.Write(save.HighestLevels == null ? -1 : save.HighestLevels.Count);
        if (save.HighestLevels != null)
        {
            foreach (var level in save.HighestLevels)
            {
                writer.Write((int)level.Key);
                writer.Write(level.Value);
            }
        }

        writer.Write(save.Upgrades == null ? -1 : save.Upgrades.Count);
        if (save.Upgrades != null)
        {
            foreach (var tribe in save.Upgrades)
            {
                writer.Write((int)tribe.Key);
                writer.Write(tribe.Value == null ? -1 : tribe.Value.Count);
                if (tribe.Value == null)
                    continue;
                foreach (var unit in tribe.Value)
                {
                    writer.Write(unit.Key);
                    writer.Write(unit.Value == null ? -1 : unit.Value.Count);
                    if (unit.Value == null)
                        continue;
                    foreach (var stat in unit.Value)
                    {
                        writer.Write((int)stat.Key);
                        writer.Write(stat.Value);
                    }
                }
            }
        }
    }

    static SaveData ReadSaveData(BinaryReader reader)
    {
        SaveData save = new SaveData();
        save.gold = reader.ReadInt32();

        int levelCount = reader.ReadInt32();
        if (levelCount >= 0)
        {
            save.HighestLevels = new Dictionary<Tribe, int>();
            for (int i = 0; i < levelCount; i++)
            {
                Tribe tribe = (Tribe)reader.ReadInt32();
                int level = reader.ReadInt32();
                save.HighestLevels[tribe] = level;
            }
        }

        int tribeCount = reader.ReadInt32();
        if (tribeCount >= 0)
        {
            save.Upgrades = new Dictionary<Tribe, Dictionary<int, Dictionary<Stat, int>>>();
            for (int i = 0; i < tribeCount; i++)
            {
                Tribe tribe = (Tribe)reader.ReadInt32();
                int unitCount = reader.ReadInt32();
                Dictionary<int, Dictionary<Stat, int>> units = null;
                if (unitCount >= 0)
                {
                    units = new Dictionary<int, Dictionary<Stat, int>>();
                    for (int j = 0; j < unitCount; j++)
                    {
                        int unitId = reader.ReadInt32();
                        int statCount = reader.ReadInt32();
                        Dictionary<Stat, int> stats = null;
                        if (statCount >= 0)
                        {
                            stats = new Dictionary<Stat, int>();
                            for (int k = 0; k < statCount; k++)
                            {
                                Stat stat = (Stat)reader.ReadInt32();
                                int value = reader.ReadInt32();
                                stats[stat] = value;
                            }
                        }
                        units[unitId] = stats;
                    }
                }
                save.Upgrades[tribe] = units;
            }
        }

        return save;
    }


    Dictionary<Tribe, Dictionary<int, Dictionary<Stat,int>>> GetUpgrades()
    {
        var tribedata = new Dictionary<Tribe, Dictionary<int, Dictionary<Stat, int>>>();

        for (int j = 0; j < tribeData.Tribes.Count; j++)
        {
            TribeData.UnitsOfTribe item = tribeData.Tribes[j];
            tribedata.Add(item.tribe, new Dictionary<int, Dictionary<Stat, int>>());
            for (int i = 0; i < item.Units.Count; i++)
            {
                UnitData unit = item.Units[i];
                tribedata[item.tribe].Add(unit.IDType, unit.ControllerPrefab.Stats.LevelStats);
            }
        }
        return tribedata;

    }


    void SetUpgrades(Dictionary<Tribe, Dictionary<int,Dictionary< Stat,int>>> Upgrades)
    {
        foreach (var keytribes in Upgrades)
        {  
            var listTribes = tribeData[keytribes.Key];
            foreach (var unit in keytribes.Value)
            {
                listTribes.Find((u) => u.IDType.Equals(unit.Key)).ControllerPrefab.Stats.LevelStats = unit.Value;
            }
        }
    }

    [Serializable]
    public class SaveData
    {
        public int gold;
        public Dictionary<Tribe, int> HighestLevels;
        public Dictionary<Tribe, Dictionary<int, Dictionary<Stat, int>>> Upgrades;
    }

    void LoadBinaryFile()
    {
        if (File.Exists(Application.persistentDataPath + savePath))
        {
            using (var fileStream = System.IO.File.Open(Application.persistentDataPath + savePath, FileMode.Open))
            {
                var reader = new BinaryReader(fileStream);

                SaveData save = ReadSaveData(reader);
                Gold = save.gold;
                HighestLevels = save.HighestLevels;
                SetUpgrades(save.Upgrades);

                fileStream.Close();
            }
        }
        else
        {
            SaveToBinaryFile();
        }
    }

    #endregion Saving Loading


    void Init()
    {
        HighestLevels = new Dictionary<Tribe, int>();
        HighestLevels.Add(Tribe.Norsemen, 1);
        HighestLevels.Add(Tribe.Savages, 1);
        HighestLevels.Add(Tribe.Legion, 1);
        tribeData.Init();
        LoadData();
    }

    [ContextMenu("Clear")]
    public void Clear()
    {
        System.IO.File.Delete(Application.persistentDataPath + savePath);
    }

    [Header("Test")]
    public int GoldFromAdd = 100;

    [ContextMenu("Add Gold")]
    public void AddGold()
    {
        Gold+= GoldFromAdd;
    }

}
