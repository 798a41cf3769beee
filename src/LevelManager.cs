/*
 * Serves two roles: each instance holds one level's time limit, path and number, and the lazily
 * created shared Instance points through currentLevel to the level being played.
 */
using System;
using UnityEngine;

[System.Serializable]

public class LevelManager
{
    private static LevelManager instance;
    [HideInInspector]
    public LevelManager currentLevel;
    [HideInInspector]
    public int LevelNumber;
    public int TimeInSeconds;
    public HorsePaths path;


    LevelManager() { }

    public static LevelManager Instance
    {
        get
        {
            if (instance == null)
                instance = new LevelManager();
            return instance;
        }
    }
}
